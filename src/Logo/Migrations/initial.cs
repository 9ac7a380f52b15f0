namespace Logo.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class initial : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.Banks",
                c => new
                    {
                        BankID = c.Decimal(precision: 38, scale: 0, nullable: false, identity: true),
                        BankName = c.String(),
                    })
                .PrimaryKey(t => t.BankID);
            
            CreateTable(
                "dbo.KurumsalMusteris",
                c => new
                    {
                        KurumsalMusteriID = c.Decimal(precision: 38, scale: 0, nullable: false, identity: true),
                        KisaAd = c.String(),
                        UzunAd = c.String(),
                        cariHesapID = c.Long(),
                        VergiNumarasi = c.String(),
                        Currency = c.Decimal(precision: 38, scale: 0, nullable: false),
                        BorcBakiye = c.Decimal(precision: 38, scale: 0, nullable: false),
                        AlacakBakiye = c.Decimal(precision: 38, scale: 0, nullable: false),
                        Bakiye = c.Decimal(precision: 38, scale: 0, nullable: false),
                        CiroVGoster = c.Decimal(precision: 38, scale: 0, nullable: false),
                        FisHesapCalistir = c.Decimal(precision: 38, scale: 0, nullable: false),
                        NormalRetKullan = c.Decimal(precision: 38, scale: 0, nullable: false),
                        IadeFtrKullan = c.Decimal(precision: 38, scale: 0, nullable: false),
                        VerilenBarFatCarpan = c.Decimal(precision: 38, scale: 0, nullable: false),
                        SatisFtrTuru = c.Decimal(precision: 38, scale: 0, nullable: false),
                        BarkodBasimYap = c.Decimal(precision: 38, scale: 0, nullable: false),
                        SalTicariBolgeID = c.Int(),
                        KurumsalMusteriIsTanimiID = c.Int(),
                        KurumsalSube = c.Int(),
                        OtherSafetyStockDistribute = c.Int(),
                        SalIl = c.Int(),
                        BorcAlacakDengelendi = c.Decimal(precision: 38, scale: 0, nullable: false),
                        BorcYazdir = c.Decimal(precision: 38, scale: 0, nullable: false),
                        BlokeSatis = c.Decimal(precision: 38, scale: 0, nullable: false),
                    })
                .PrimaryKey(t => t.KurumsalMusteriID);
            
            CreateTable(
                "dbo.OtherSafetyStocks",
                c => new
                    {
                        OtherSafetyStockID = c.Decimal(precision: 38, scale: 0, nullable: false, identity: true),
                        EmniyetStokAdedi = c.Double(nullable: false),
                        DataDate = c.DateTime(),
                        IsStockManuel = c.Decimal(precision: 38, scale: 0, nullable: false),
                        CreateTime = c.DateTime(),
                        KunYari = c.Decimal(precision: 38, scale: 0, nullable: false),
                        CalcDate = c.DateTime(),
                        SpecialStockType = c.Int(),
                        SatirKalan = c.Decimal(precision: 38, scale: 0, nullable: false),
                        Gun = c.Decimal(precision: 38, scale: 0),
                        GliSira = c.Decimal(precision: 38, scale: 0),
                        BrmInden = c.Decimal(precision: 38, scale: 0),
                        BrmaEkle = c.Decimal(precision: 38, scale: 0),
                        DahilInden = c.Decimal(precision: 38, scale: 0),
                        ResitFlag = c.Decimal(precision: 38, scale: 0),
                        MmFlag = c.Decimal(precision: 38, scale: 0),
                        GlFlag = c.Decimal(precision: 38, scale: 0),
                        HrBelFlag = c.Decimal(precision: 38, scale: 0),
                        GrFlag = c.Decimal(precision: 38, scale: 0),
                        PlFlag = c.Decimal(precision: 38, scale: 0),
                        PpFlag = c.Decimal(precision: 38, scale: 0),
                        PrFlag = c.Decimal(precision: 38, scale: 0),
                        ReFlag = c.Decimal(precision: 38, scale: 0),
                        SyFlag = c.Decimal(precision: 38, scale: 0),
                        SaFlag = c.Decimal(precision: 38, scale: 0),
                        TsFlag = c.Decimal(precision: 38),
                        GtFlag = c.Decimal(precision: 38),
                        BaTutar = c.Decimal(),
                        OzelStokTutarı = c.Decimal(),
                        bFirst = c.Decimal(),
                        FiyatID = c.Decimal(precision: 38, scale: 0),
                        IsPaid = c.Decimal(precision: 38, scale: 0),
                        bPunchin = c.Decimal(precision: 38),
                        PaymentTime = c.DateTime(),
                        SelectedReportDate = c.Decimal(precision: 38, scale: 0),
                        StockManuelExpDate = c.DateTime(),
                        EXP = c.Decimal(precision: 38, scale: 0),
                        AE_StdDeviation = c.Double(),
                        IsRestockedManuelSipFis = c.Decimal(precision: 38, scale: 0),
                        RestockSiparisFisID = c.Decimal(precision: 38, scale: 0),
                        StatisticAverage = c.Double(),
                        StatisticStdDeviation = c.Double(),
                        StatisticBetaFirst = c.Double(),
                        StatisticBetaSecond = c.Double(),
                        StatisticAverageFirst31 = c.Double(),
                        StatisticAverageSecond31 = c.Double(),
                        StatisticStdDeviationFirst = c.Double(),
                        StatisticStdDeviationSecond = c.Double(),
                        StatisticTstatFirst = c.Double(),
                        StatisticTstatSecond = c.Double(),
                        StatisticLowUp = c.Double(),
                        StatisticLowDown = c.Double(),
                        StdDeviationLowUp = c.Double(),
                        StdDeviationLowDown = c.Double(),
                        StatisticTstatLowUp = c.Double(),
                        StatisticTstatLowDown = c.Double(),
                        TakibeAlinan = c.Decimal(precision: 38, scale: 0),
                        Kod = c.String(maxLength: 30),
                        FiyatKod = c.String(maxLength: 30),
                        ListeFiyat = c.Decimal(precision: 38, scale: 0),
                        BasimSur = c.Decimal(precision: 38, scale: 0, nullable: false),
                        DepoKod = c.String(maxLength: 100),
                        DegisiklikYilBas = c.DateTime(),
                        StokKartiDegisiklikYapilsin = c.Decimal(precision: 38, scale: 0),
                        SiraNo = c.Decimal(precision: 38),
                        CikisTipi = c.Decimal(precision: 38),
                        TestFirma = c.Decimal(precision: 38),
                        MalFazlasıKontrolMiktarı = c.Decimal(precision: 38),
                        HareketSanKarPayı = c.Decimal(precision: 38),
                        NDovizli = c.Decimal(precision: 38),
                        TakSicNo = c.Double(),
                        EdiToleranceType = c.Decimal(precision: 38),
                        AmbDepartman = c.Decimal(precision: 38),
                        PerakendeSatisYapilsin = c.Decimal(precision: 38),
                        VadeFarkiOran = c.Decimal(precision: 38),
                        VadeFarkiIskontoOran = c.Decimal(precision: 38),
                        VadeFarki = c.Decimal(precision: 38),
                        VadeFarkiIskontoli = c.Decimal(precision: 38, scale: 0),
                    })
                .PrimaryKey(t => t.OtherSafetyStockID);
            
            CreateTable(
                "dbo.Rets",
                c => new
                    {
                        RetID = c.Decimal(precision: 38, scale: 0, nullable: false, identity: true),
                        InvoiceDate = c.DateTime(nullable: false),
                        Amount = c.Decimal(precision: 38, scale: 0, nullable: false),
                        DueDate = c.DateTime(),
                        MusteriKod = c.String(),
                        MalKod = c.String(),
                        BankID = c.Decimal(precision: 38, scale: 0, nullable: false),
                        InvoiceNumber = c.String(),
                        TransactionReference = c.String(),
                        PaymentTypeCode = c.String(),
                        Description = c.String(),
                        SubBankID = c.Int(),
                        ActivityAreaCode = c.String(),
                        InvoiceSerial = c.String(),
                        LineExchangeRate = c.Decimal(),
                        EFatIrsaliyeUUID = c.String(),
                        CreateTime = c.Decimal(precision: 38, scale: 0, nullable: false),
                        EFatIrsaliye = c.Decimal(precision: 38, scale: 0, nullable: false),
                        AutoKurCalistir = c.Decimal(precision: 38, scale: 0, nullable: false),
                        NetToplam = c.Decimal(precision: 38, scale: 0, nullable: false),
                        SALKUR_D = c.Decimal(precision: 38, scale: 0, nullable: false),
                        ABZAKT = c.Decimal(precision: 38, scale: 0, nullable: false),
                        eCommerce = c.Decimal(precision: 38, scale: 0),
                    })
                .PrimaryKey(t => t.RetID);
            

            // From here to TqcInspection, identity keys start at 1 and count up separately in
            // each table. A key value in one table refers to another table only where a foreign key
            // below says so, and only three foreign keys exist.
            // Neither Code nor Key is unique, so a lookup by either may return several rows.
            CreateTable(
                "dbo.m_ButtonPopup",
                c => new {
                    Idx = c.Int(nullable: false, identity: true),
                    Code = c.Int(nullable: false),
                    Key = c.String(maxLength: 30),
                    Text = c.String()
                })
                .PrimaryKey(t => t.Idx);
            
            // idx ties each code row to its header in m_HCode. With cascadeDelete, deleting a
            // header row also deletes all of its m_Code rows in the same statement. The index on
            // idx serves both that join and the cascade.
            CreateTable(
                "dbo.m_Code",
                c => new {
                    C_Idx = c.Int(nullable: false, identity: true),
                    idx = c.Int(nullable: false),
                    Code = c.String(maxLength: 30),
                    Name = c.String(maxLength: 50)
                })
                .PrimaryKey(t => t.C_Idx)
                .ForeignKey("dbo.m_HCode", t => t.idx, cascadeDelete: true)
                .Index(t => t.idx);
            
            // HCode is required but has no unique index, so two headers may carry the same HCode.
            // Child rows attach through the identity idx, not through HCode.
            CreateTable(
                "dbo.m_HCode",
                c => new {
                    idx = c.Int(nullable: false, identity: true),
                    HCode = c.String(nullable: false, maxLength: 30),
                    HName = c.String(maxLength: 50)
                })
                .PrimaryKey(t => t.idx);
            
            // ApproverType and ApproverOrder are non-nullable ints with no column default, so
            // every insert must give both. TypeIsSpecial holds a single character.
            CreateTable(
                "dbo.Approver_Master",
                c => new {
                    Approver_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.Int(nullable: false),
                    ApproverArea = c.String(nullable: false, maxLength: 30),
                    ApproverType = c.Int(nullable: false),
                    ApproverOrder = c.Int(nullable: false),
                    ApproverReqUserType = c.String(nullable: false, maxLength: 30),
                    ApproverReqUserId = c.String(maxLength: 30),
                    TypeIsSpecial = c.String(maxLength: 1)
                })
                .PrimaryKey(t => t.Approver_PKey)
                .ForeignKey("dbo.Plant_Master", t => t.Plant, cascadeDelete: true)
                .Index(t => t.Plant);
            
            // Plant_Code is required but not unique at the database level; rows are keyed only by
            // the identity Plant_PKey. InsertDate is smalldatetime, which rounds seconds to the
            // nearest minute. default(DateTime) lies below the smalldatetime range, so an unset
            // InsertDate makes the insert fail. The many single-character columns reject any
            // longer value.
            CreateTable(
                "dbo.Plant_Master",
                c => new {
                    Plant_PKey = c.Int(nullable: false, identity: true),
                    Plant_Code = c.String(nullable: false, maxLength: 30),
                    Plant_Name = c.String(nullable: false, maxLength: 30),
                    Use_Total_Process = c.String(nullable: false, maxLength: 1),
                    Over_Date_Alarm = c.String(nullable: false, maxLength: 1),
                    Use_DiscardCost_TotalCost = c.String(nullable: false, maxLength: 1),
                    UserId = c.String(nullable: false, maxLength: 30),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    IsWorkBook = c.String(maxLength: 1),
                    IsQCMAT = c.String(),
                    Region = c.String(),
                    Plant_SalarypPeList = c.String(),
                    Plant_WorkCalendar = c.String(),
                    Comparision_Criteria = c.Decimal(precision: 18, scale: 2),
                    charg_comparision_criteria = c.Decimal(precision: 18, scale: 2),
                    Plant_Company_Class = c.String(),
                    SecondSupervisor = c.String(),
                    PD = c.String(),
                    DefineNewPartPriceDecimal = c.String(),
                    PriceByTFA = c.String(),
                    RegionCode = c.String(),
                    BlankCostPriceByTFA = c.String(),
                    DepCheck = c.String(),
                    OverMax = c.String(),
                    OverLoss = c.String(),
                    Dhh = c.String(),
                    MailExceptCount = c.String(),
                    MIT_G_DaejungLinkCode = c.String(),
                    IntergrationCode = c.String(),
                    IntergrationCode2 = c.String(),
                    ERPCode = c.String(),
                    CompanyCode = c.String(),
                    ReceiveMaterial = c.String(),
                    ReceiveMaterialApply = c.String(),
                    ReceiveMaterialPrice = c.String(),
                    Required_Material = c.String(),
                    HRDMR = c.String(),
                    EXR = c.String(),
                    OPC = c.String(),
                    AlarmTime = c.String(),
                    Security = c.String(),
                    MonthlyPayment = c.String(),
                    ISLME = c.String(),
                    FHC = c.String(),
                    IQC_ProcessCode = c.String(),
                    LBSH = c.String(),
                    Flexible_QC = c.String(),
                    Flxible_PP = c.String(),
                    IQC_Code_Room = c.String(),
                    IQC_Person_code = c.String(),
                    IORT_CopyList = c.String(),
                    PPAP = c.String(),
                    IQC_CR_N = c.String(),
                    CheckTarget = c.String(),
                    ItemRegirstrationLimit = c.String(),
                    Table = c.String(),
                    DataColumn1 = c.String(),
                    DataColumn2 = c.String(),
                    ChartDefenderKey = c.String(),
                    DataColumn3 = c.String(),
                    DataColumn4 = c.String(),
                    DataColumn5 = c.String(),
                    DataColumn6 = c.String(),
                    DataColumn7 = c.String(),
                    DataColumn8 = c.String(),
                    DataColumn9 = c.String(),
                    DataColumn10 = c.String(),
                    DataColumn11 = c.String(),
                    DataColumn12 = c.String(),
                    DataColumn13 = c.String(),
                    DataColumn14 = c.String(),
                    DataColumn15 = c.String(),
                    DataColumn16 = c.String(),
                    SpecialNotify = c.String(),
                    IS_PlatingBath_Recover = c.String(maxLength: 1)
                })
                .PrimaryKey(t => t.Plant_PKey);
            
            // Nothing here makes Plant, ItemCode and Period unique together. Plant is stored as
            // text with no foreign key to Plant_Master. Price and UsedPrice keep four decimal
            // places and Usage keeps seven, so a usage of 0.00000125 cannot be held as entered.
            // The non-nullable int and double columns have no default, so every insert must supply
            // them. These include StdPacking, MoldQty, Product_Qty, Final_Yield and the Capa sums.
            CreateTable(
                "dbo.PartsList_Master",
                c => new {
                    PartList_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    TotalPkey = c.Int(nullable: false),
                    ItemCode = c.String(nullable: false, maxLength: 20),
                    Region_Code = c.String(maxLength: 30),
                    Period = c.String(nullable: false, maxLength: 20),
                    Description = c.String(),
                    StartDate = c.DateTime(storeType: "smalldatetime"),
                    EndDate = c.DateTime(storeType: "smalldatetime"),
                    AppliedDate = c.DateTime(storeType: "smalldatetime"),
                    Apply_Part = c.String(maxLength: 30),
                    ItemPriceRemark = c.String(maxLength: 127),
                    Price = c.Decimal(precision: 18, scale: 4),
                    Usage = c.Decimal(precision: 18, scale: 7),
                    UsedPrice = c.Decimal(precision: 18, scale: 4),
                    Loss = c.Decimal(precision: 18, scale: 2),
                    ItemType = c.String(nullable: false, maxLength: 1),
                    PrleadCode = c.String(maxLength: 30),
                    Material = c.String(maxLength: 50),
                    Color = c.String(maxLength: 50),
                    Plating = c.String(maxLength: 50),
                    StdPackingUnit = c.String(maxLength: 30),
                    StdPacking = c.Int(nullable: false),
                    Standard_Usage = c.String(maxLength: 30),
                    Standard_UsedPrice = c.String(maxLength: 30),
                    Remark = c.String(maxLength: 50),
                    LocationCode = c.String(nullable: false, maxLength: 30),
                    UserId = c.String(nullable: false, maxLength: 30),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Product_Code = c.String(maxLength: 30),
                    Product_Qty = c.Double(nullable: false),
                    Scheduledate = c.DateTime(storeType: "smalldatetime"),
                    ProductionDate = c.DateTime(storeType: "smalldatetime"),
                    Half_Yield_Rate = c.Decimal(precision: 18, scale: 2),
                    SizeBoatLoading_A = c.Int(nullable: false),
                    Cavity_B = c.Int(nullable: false),
                    FamilyMold_C = c.Int(nullable: false),
                    ItemLossWeight_E = c.Decimal(precision: 18, scale: 4),
                    SizeUnitWeight_G = c.Decimal(precision: 18, scale: 4),
                    CycleShot_D = c.String(),
                    CalL = c.String(),
                    CalP = c.String(),
                    YesOrNo = c.String(maxLength: 30),
                    sor_0000 = c.String(maxLength: 30),
                    ItemKind = c.String(maxLength: 20),
                    Structure = c.String(maxLength: 20),
                    Size_Class = c.String(maxLength: 30),
                    Manage_Code = c.String(maxLength: 30),
                    CompareItemcode = c.String(maxLength: 30),
                    ComparePeriod = c.String(maxLength: 30),
                    Remark2 = c.String(maxLength: 50),
                    Price1 = c.Decimal(precision: 18, scale: 4),
                    MoldQty = c.Int(nullable: false),
                    TPYOrNTPY = c.String(maxLength: 10),
                    Unit = c.String(maxLength: 30),
                    StandarWage = c.String(maxLength: 30),
                    StandarLaborRate = c.String(maxLength: 30),
                    Stanar4MContent = c.String(maxLength: 30),
                    UpperMoldYield = c.Decimal(precision: 18, scale: 2),
                    LowerMoldYield = c.Decimal(precision: 18, scale: 2),
                    Stat4M_UpperMold = c.String(maxLength: 10),
                    Stat4M_LowerMold = c.String(maxLength: 10),
                    StanarLossYield = c.Decimal(precision: 18, scale: 2),
                    StanarOverMax = c.Decimal(precision: 18, scale: 2),
                    Final_Yield = c.Double(nullable: false),
                    Final_LossMass4M = c.Double(nullable: false),
                    Resources_Cost = c.Double(nullable: false),
                    CapaSpeed = c.Double(nullable: false),
                    CapaSumHour1 = c.Double(nullable: false),
                    CapaSumDay1 = c.Double(nullable: false),
                    CapaSumMonth1 = c.Double(nullable: false),
                    CapaSumYear1 = c.Double(nullable: false),
                    CapaSumHour2 = c.Double(nullable: false),
                    CapaSumDay2 = c.Double(nullable: false),
                    CapaSumMonth2 = c.Double(nullable: false),
                    CapaSumYear2 = c.Double(nullable: false),
                    DeltaPrice = c.String(maxLength: 10),
                    Parentitem = c.String(maxLength: 30),
                    Packing_Qty = c.String(maxLength: 30)
                })
                .PrimaryKey(t => t.PartList_PKey);
            
            // Auth_PKey is the only key, so nothing stops two rows with the same DivisionCode,
            // UserId and OrderNo. IsLast holds a single character.
            CreateTable(
                "dbo.Approver_Authority",
                c => new {
                    Auth_PKey = c.Int(nullable: false, identity: true),
                    UseApproval = c.String(nullable: false, maxLength: 30),
                    DivisionCode = c.String(nullable: false, maxLength: 30),
                    Authority = c.String(nullable: false, maxLength: 30),
                    UserId = c.String(nullable: false, maxLength: 30),
                    ApprovalUserId = c.String(nullable: false, maxLength: 30),
                    OrderNo = c.Int(nullable: false),
                    PlacingListControl = c.String(nullable: false, maxLength: 30),
                    IsLast = c.String(nullable: false, maxLength: 1),
                    ApprovalProcess = c.Int(nullable: false),
                    IsTeam = c.String(nullable: false, maxLength: 10),
                    SignPath = c.String(maxLength: 100)
                })
                .PrimaryKey(t => t.Auth_PKey);
            
            // Same columns and types as Approver_Authority, but a separate table with its own
            // identity sequence. An Auth_PKey here does not point at the same-numbered row there,
            // and a column change made to one is not applied to the other.
            CreateTable(
                "dbo.Approver_AuthorityTwin",
                c => new {
                    Auth_PKey = c.Int(nullable: false, identity: true),
                    UseApproval = c.String(nullable: false, maxLength: 30),
                    DivisionCode = c.String(nullable: false, maxLength: 30),
                    Authority = c.String(nullable: false, maxLength: 30),
                    UserId = c.String(nullable: false, maxLength: 30),
                    ApprovalUserId = c.String(nullable: false, maxLength: 30),
                    OrderNo = c.Int(nullable: false),
                    PlacingListControl = c.String(nullable: false, maxLength: 30),
                    IsLast = c.String(nullable: false, maxLength: 1),
                    ApprovalProcess = c.Int(nullable: false),
                    IsTeam = c.String(nullable: false, maxLength: 10),
                    SignPath = c.String(maxLength: 100)
                })
                .PrimaryKey(t => t.Auth_PKey);
            
            // ApprovalNo is required but not unique. The column named Order is a reserved word in
            // T-SQL, so hand-written SQL must bracket it as [Order]; Entity Framework quotes it
            // itself. complete_flag and rework_flag allow two characters and cannot be null.
            CreateTable(
                "dbo.ApprovalL_Master",
                c => new {
                    ApprovalNo_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    ApprovalNo = c.String(nullable: false, maxLength: 30),
                    Title = c.String(maxLength: 50),
                    Contents = c.String(),
                    Request_UserId = c.String(nullable: false, maxLength: 30),
                    Request_time = c.DateTime(storeType: "smalldatetime"),
                    Division = c.String(nullable: false, maxLength: 30),
                    currentApprover = c.String(nullable: false, maxLength: 30),
                    complete_flag = c.String(nullable: false, maxLength: 2),
                    rework_flag = c.String(nullable: false, maxLength: 2),
                    request_remark = c.String(),
                    Approver_userid = c.String(maxLength: 30),
                    Approver_time = c.DateTime(storeType: "smalldatetime"),
                    Applylist_No = c.String(nullable: false, maxLength: 30),
                    Order = c.Int(nullable: false),
                    PlacingListControl = c.String(nullable: false, maxLength: 30)
                })
                .PrimaryKey(t => t.ApprovalNo_PKey);
            
            // Email_Receiver is required and unbounded in length, while Email_Sender is capped at
            // 50 characters. InputDate is smalldatetime and must be set, because default(DateTime)
            // is below its range.
            CreateTable(
                "dbo.Email_Master",
                c => new {
                    Email_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    UserId = c.String(nullable: false, maxLength: 30),
                    Email_Sender = c.String(nullable: false, maxLength: 50),
                    Email_Receiver = c.String(nullable: false),
                    Contents = c.String(),
                    isOrder = c.String(maxLength: 1),
                    InputDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Email_Reference = c.String()
                })
                .PrimaryKey(t => t.Email_PKey);
            
            // Rate is text, not a number, so SQL sorting and comparison work character by
            // character: "10.5" sorts before "9.8". Date is not unique, so several rates may exist
            // for one date and type, and only RateNo identifies a row.
            CreateTable(
                "dbo.ExchangeRateM_Master",
                c => new {
                    RateNo = c.Int(nullable: false, identity: true),
                    ExchangeType = c.String(maxLength: 30),
                    Date = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Rate = c.String(nullable: false, maxLength: 30),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    UserId = c.String(nullable: false, maxLength: 30),
                    ExchangeNation = c.String(maxLength: 30),
                    SendRate = c.String(maxLength: 30),
                    DealingDate = c.String(maxLength: 30)
                })
                .PrimaryKey(t => t.RateNo);
            
            // Narrower than ExchangeRateM_Master, with no type, nation, send rate or dealing date.
            // It has its own RateNo sequence, and Rate is text here too.
            CreateTable(
                "dbo.ExchangeRateU_Master",
                c => new {
                    RateNo = c.Int(nullable: false, identity: true),
                    Date = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Rate = c.String(nullable: false, maxLength: 30),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    UserId = c.String(nullable: false, maxLength: 30)
                })
                .PrimaryKey(t => t.RateNo);
            
            // Every column is required, and Item_Level holds at most five characters.
            CreateTable(
                "dbo.Level_Master",
                c => new {
                    LevelPkey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    Factory_line = c.String(nullable: false, maxLength: 30),
                    CompanyClasstype = c.String(nullable: false, maxLength: 30),
                    Item_Level = c.String(nullable: false, maxLength: 5),
                    Item_Type = c.String(nullable: false, maxLength: 30),
                    Cost_Calulation = c.String(nullable: false, maxLength: 30),
                    Active = c.String(nullable: false, maxLength: 30)
                })
                .PrimaryKey(t => t.LevelPkey);
            
            // The request, approval, apply and SOP dates here use SQL date, which drops the time
            // of day, and they may be null. The six Period start and end dates are stored as text
            // of up to 30 characters, and all six are required whatever PeriodCount holds.
            // ApprovalProcess, Packing_Qty2, POLIBoat, Cavity, FamilyMold, CycleShot and
            // ItemLossWeight are non-nullable ints, so they take whole numbers only.
            CreateTable(
                "dbo.ApplyPrintL_Master",
                c => new {
                    Pkey = c.Int(nullable: false, identity: true),
                    Applylist_No = c.String(nullable: false, maxLength: 30),
                    ApprovalNo = c.String(nullable: false, maxLength: 30),
                    Plant = c.String(nullable: false, maxLength: 30),
                    TotalPkey = c.Int(nullable: false),
                    ItemCode = c.String(nullable: false, maxLength: 30),
                    ApplyDate = c.DateTime(storeType: "date"),
                    Item_Name = c.String(nullable: false, maxLength: 50),
                    SupplyType = c.String(nullable: false, maxLength: 30),
                    Material = c.String(nullable: false, maxLength: 50),
                    Plating = c.String(nullable: false, maxLength: 50),
                    Weight = c.String(nullable: false, maxLength: 30),
                    Consumer = c.String(nullable: false, maxLength: 30),
                    Color = c.String(nullable: false, maxLength: 30),
                    Maker = c.String(nullable: false, maxLength: 30),
                    RegionCode = c.String(nullable: false, maxLength: 30),
                    CertificationClass = c.String(nullable: false, maxLength: 30),
                    Packing_Unit = c.String(nullable: false, maxLength: 30),
                    Packing_Qty = c.Int(nullable: false),
                    Local = c.String(nullable: false, maxLength: 30),
                    currency = c.String(nullable: false, maxLength: 30),
                    FreeRateby = c.String(nullable: false, maxLength: 30),
                    FreeRate = c.String(nullable: false, maxLength: 30),
                    PeriodCount = c.String(nullable: false, maxLength: 30),
                    Period1Startdate = c.String(nullable: false, maxLength: 30),
                    Period1Enddate = c.String(nullable: false, maxLength: 30),
                    Period2Startdate = c.String(nullable: false, maxLength: 30),
                    Period2Enddate = c.String(nullable: false, maxLength: 30),
                    Period3Startdate = c.String(nullable: false, maxLength: 30),
                    Period3Enddate = c.String(nullable: false, maxLength: 30),
                    Apply_Part = c.String(maxLength: 30),
                    Customer_Spec = c.String(maxLength: 80),
                    Price = c.Decimal(precision: 18, scale: 4),
                    Usage = c.Decimal(precision: 18, scale: 7),
                    Yield = c.Decimal(precision: 18, scale: 2),
                    UsedPrice = c.Decimal(precision: 18, scale: 4),
                    Remark = c.String(nullable: false, maxLength: 50),
                    UserId = c.String(nullable: false, maxLength: 30),
                    Request_Datetime = c.DateTime(storeType: "date"),
                    Approver_Datetime = c.DateTime(storeType: "date"),
                    Use_Attachment = c.String(maxLength: 10),
                    Use_Report = c.String(maxLength: 30),
                    NonUse_Report = c.String(maxLength: 200),
                    ETC_General_CR_Admit = c.String(maxLength: 50),
                    First_15Day_Price = c.Decimal(precision: 18, scale: 4),
                    First_15Day_Qty = c.Decimal(precision: 18, scale: 4),
                    Second_8Day_Price = c.Decimal(precision: 18, scale: 4),
                    Second_8Day_Qty = c.Decimal(precision: 18, scale: 4),
                    LastPeriod_Price = c.Decimal(precision: 18, scale: 4),
                    LastPeriod_Qty = c.Decimal(precision: 18, scale: 4),
                    Prior_Usage = c.Decimal(precision: 18, scale: 7),
                    Prior_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    B4_Usage = c.Decimal(precision: 18, scale: 7),
                    B4_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    ProductionQty = c.Decimal(precision: 18, scale: 2),
                    Percentageof4MChange = c.Decimal(precision: 18, scale: 2),
                    Request = c.String(maxLength: 80),
                    Request_Date = c.DateTime(storeType: "date"),
                    Emergency_Plating = c.String(maxLength: 50),
                    Period1Price = c.String(),
                    MoldQty = c.String(),
                    lastperiod_First_15Day_Qty = c.Decimal(precision: 18, scale: 2),
                    Last_Second_8Day_Qty = c.Decimal(precision: 18, scale: 2),
                    lastperiod_F = c.Decimal(precision: 18, scale: 2),
                    lastperiod_Yield = c.Decimal(precision: 18, scale: 2),
                    LastPeriod_Usage = c.Decimal(precision: 18, scale: 7),
                    LastPeriod_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    lastP_Codedate = c.String(nullable: false, maxLength: 30),
                    DiscardCost = c.Decimal(precision: 18, scale: 4),
                    L_Level = c.String(nullable: false, maxLength: 30),
                    C_Level = c.String(nullable: false, maxLength: 30),
                    LMA = c.String(nullable: false, maxLength: 30),
                    PP_Cash = c.String(nullable: false, maxLength: 30),
                    SP_Cash = c.String(nullable: false, maxLength: 30),
                    Released = c.String(nullable: false, maxLength: 30),
                    SOP_Date = c.DateTime(storeType: "date"),
                    Shipping = c.String(nullable: true, maxLength: 30),
                    ApprovalProcess = c.Int(nullable: false),
                    Packing_Qty2 = c.Int(nullable: false),
                    POLIBoat = c.Int(nullable: false),
                    Cavity = c.Int(nullable: false),
                    FamilyMold = c.Int(nullable: false),
                    CycleShot = c.Int(nullable: false),
                    ItemLossWeight = c.Int(nullable: false),
                    SizeUnitWeight_B = c.Decimal(precision: 18, scale: 4),
                    Half_Yield_Rate = c.Decimal(precision: 18, scale: 2),
                    CalL = c.String(),
                    CalP = c.String(),
                    ItemStatus = c.String(maxLength: 30),
                    LossMass4M_pc = c.Decimal(precision: 18, scale: 2),
                    LossingCost_pc = c.Decimal(precision: 18, scale: 2),
                    Business_Group = c.String(maxLength: 30),
                    creator = c.String(maxLength: 30),
                    CarModel = c.String(maxLength: 30),
                    Customer = c.String(maxLength: 30),
                    Item_DNY = c.String(maxLength: 30),
                    Applier = c.String(maxLength: 30),
                    ConsumerFlag = c.String(maxLength: 30),
                    update_able = c.String(maxLength: 30)
                })
                .PrimaryKey(t => t.Pkey);
            
            // Close copy of ApplyPrintL_Master, with these differences: an extra required
            // Requestdate, and Consumer widened to 50 characters. PolBoat replaces POLIBoat.
            // ApplyDate, Request_Date and SOP_Date are required smalldatetime rather than nullable
            // date. Copying a row across means mapping PolBoat by name and supplying those three
            // dates, since a null is rejected here and the time is rounded to the minute.
            CreateTable(
                "dbo.ApplyPrintLS_Master",
                c => new {
                    Pkey = c.Int(nullable: false, identity: true),
                    Applylist_No = c.String(nullable: false, maxLength: 30),
                    ApprovalNo = c.String(nullable: false, maxLength: 30),
                    Plant = c.String(nullable: false, maxLength: 30),
                    TotalPkey = c.Int(nullable: false),
                    ItemCode = c.String(nullable: false, maxLength: 30),
                    ApplyDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Requestdate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Item_Name = c.String(nullable: false, maxLength: 50),
                    SupplyType = c.String(nullable: false, maxLength: 30),
                    Material = c.String(nullable: false, maxLength: 50),
                    Plating = c.String(nullable: false, maxLength: 50),
                    Weight = c.String(nullable: false, maxLength: 30),
                    Consumer = c.String(nullable: false, maxLength: 50),
                    Color = c.String(nullable: false, maxLength: 30),
                    Maker = c.String(nullable: false, maxLength: 30),
                    RegionCode = c.String(nullable: false, maxLength: 30),
                    CertificationClass = c.String(nullable: false, maxLength: 30),
                    Packing_Unit = c.String(nullable: false, maxLength: 30),
                    Packing_Qty = c.Int(nullable: false),
                    Local = c.String(nullable: false, maxLength: 30),
                    currency = c.String(nullable: false, maxLength: 30),
                    FreeRateby = c.String(nullable: false, maxLength: 30),
                    FreeRate = c.String(nullable: false, maxLength: 30),
                    PeriodCount = c.String(nullable: false, maxLength: 30),
                    Period1Startdate = c.String(nullable: false, maxLength: 30),
                    Period1Enddate = c.String(nullable: false, maxLength: 30),
                    Period2Startdate = c.String(nullable: false, maxLength: 30),
                    Period2Enddate = c.String(nullable: false, maxLength: 30),
                    Period3Startdate = c.String(nullable: false, maxLength: 30),
                    Period3Enddate = c.String(nullable: false, maxLength: 30),
                    Apply_Part = c.String(maxLength: 30),
                    Customer_Spec = c.String(maxLength: 80),
                    Price = c.Decimal(precision: 18, scale: 4),
                    Usage = c.Decimal(precision: 18, scale: 7),
                    Yield = c.Decimal(precision: 18, scale: 2),
                    UsedPrice = c.Decimal(precision: 18, scale: 4),
                    Remark = c.String(nullable: false, maxLength: 50),
                    UserId = c.String(nullable: false, maxLength: 30),
                    Request_Datetime = c.DateTime(storeType: "smalldatetime"),
                    Approver_Datetime = c.DateTime(storeType: "smalldatetime"),
                    Use_Attachment = c.String(maxLength: 10),
                    Use_Report = c.String(maxLength: 30),
                    NonUse_Report = c.String(maxLength: 200),
                    ETC_General_CR_Admit = c.String(maxLength: 50),
                    First_15Day_Price = c.Decimal(precision: 18, scale: 4),
                    First_15Day_Qty = c.Decimal(precision: 18, scale: 4),
                    Second_8Day_Price = c.Decimal(precision: 18, scale: 4),
                    Second_8Day_Qty = c.Decimal(precision: 18, scale: 4),
                    LastPeriod_Price = c.Decimal(precision: 18, scale: 4),
                    LastPeriod_Qty = c.Decimal(precision: 18, scale: 4),
                    Prior_Usage = c.Decimal(precision: 18, scale: 7),
                    Prior_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    B4_Usage = c.Decimal(precision: 18, scale: 7),
                    B4_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    ProductionQty = c.Decimal(precision: 18, scale: 2),
                    Percentageof4MChange = c.Decimal(precision: 18, scale: 2),
                    Request = c.String(maxLength: 80),
                    Request_Date = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Emergency_Plating = c.String(maxLength: 50),
                    Period1Price = c.String(),
                    MoldQty = c.String(),
                    lastperiod_First_15Day_Qty = c.Decimal(precision: 18, scale: 2),
                    Last_Second_8Day_Qty = c.Decimal(precision: 18, scale: 2),
                    lastperiod_F = c.Decimal(precision: 18, scale: 2),
                    lastperiod_Yield = c.Decimal(precision: 18, scale: 2),
                    LastPeriod_Usage = c.Decimal(precision: 18, scale: 7),
                    LastPeriod_UsedPrice = c.Decimal(precision: 18, scale: 4),
                    lastP_Codedate = c.String(nullable: false, maxLength: 30),
                    DiscardCost = c.Decimal(precision: 18, scale: 4),
                    L_Level = c.String(nullable: false, maxLength: 30),
                    C_Level = c.String(nullable: false, maxLength: 30),
                    LMA = c.String(nullable: false, maxLength: 30),
                    PP_Cash = c.String(nullable: false, maxLength: 30),
                    SP_Cash = c.String(nullable: false, maxLength: 30),
                    Released = c.String(nullable: false, maxLength: 30),
                    SOP_Date = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Shipping = c.String(maxLength: 30),
                    ApprovalProcess = c.Int(nullable: false),
                    Packing_Qty2 = c.Int(nullable: false),
                    PolBoat = c.Int(nullable: false),
                    Cavity = c.Int(nullable: false),
                    FamilyMold = c.Int(nullable: false),
                    CycleShot = c.Int(nullable: false),
                    ItemLossWeight = c.Int(nullable: false),
                    SizeUnitWeight_B = c.Decimal(precision: 18, scale: 4),
                    Half_Yield_Rate = c.Decimal(precision: 18, scale: 2),
                    CalL = c.String(),
                    CalP = c.String(),
                    ItemStatus = c.String(maxLength: 30),
                    LossMass4M_pc = c.Decimal(precision: 18, scale: 2),
                    LossingCost_pc = c.Decimal(precision: 18, scale: 2),
                    Business_Group = c.String(maxLength: 30),
                    creator = c.String(maxLength: 30),
                    CarModel = c.String(maxLength: 30),
                    Customer = c.String(maxLength: 30),
                    Item_DNY = c.String(maxLength: 30),
                    Applier = c.String(maxLength: 30),
                    ConsumerFlag = c.String(maxLength: 30),
                    update_able = c.String(maxLength: 30)
                })
                .PrimaryKey(t => t.Pkey);
            
            // Revenue and the four cost columns are required decimal(18,2), so amounts keep two
            // decimal places. The labor rate columns are free text. Fiscal_Year is text and
            // nothing makes it unique per Plant.
            CreateTable(
                "dbo.Budget_Master",
                c => new {
                    BudgetPKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    Fiscal_Year = c.String(nullable: false, maxLength: 30),
                    Revenue = c.Decimal(nullable: false, precision: 18, scale: 2),
                    MAT_Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    DL_Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    MOH_Cost = c.Decimal(nullable: false, precision: 18, scale: 2),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    UserId = c.String(nullable: false, maxLength: 30),
                    ExceptDL_Cost = c.String(),
                    Local_Labor_Rate = c.String(),
                    Overseas_Labor_Rate = c.String(),
                    Direct_Labor_Expense = c.Decimal(precision: 18, scale: 2),
                    Change4M_ExceptFNCost = c.Decimal(precision: 18, scale: 2),
                    Change4M_IncludeFNCost = c.Decimal(precision: 18, scale: 2)
                })
                .PrimaryKey(t => t.BudgetPKey);
            
            // BudgetPKey is nullable, so a reconciliation row may exist without a budget. The
            // foreign key has no cascade, so deleting a Budget_Master row that still has
            // reconciliation rows is refused. Those rows must first be removed, or their
            // BudgetPKey cleared.
            CreateTable(
                "dbo.Budget_Reconciliation",
                c => new {
                    BRPKey = c.Int(nullable: false, identity: true),
                    BudgetPKey = c.Int(),
                    PeriodID = c.String(maxLength: 30),
                    Type = c.String(nullable: false, maxLength: 30),
                    Actual_Costing = c.Decimal(nullable: false, precision: 18, scale: 2),
                    BMT = c.Decimal(nullable: false, precision: 18, scale: 2),
                    BMT_VAR_Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                    BMT_PRICE = c.Decimal(nullable: false, precision: 18, scale: 2),
                    BMT_VAR_USAGE = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ACT = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ACT_Var_Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ACT_Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ACT_Var_Usage = c.Decimal(nullable: false, precision: 18, scale: 2)
                })
                .PrimaryKey(t => t.BRPKey)
                .ForeignKey("dbo.Budget_Master", t => t.BudgetPKey)
                .Index(t => t.BudgetPKey);
            
            // Version is stored with one decimal place, so 1.25 cannot be kept as entered.
            // FilePath holds at most 50 characters including any folders, and Modify_Description
            // holds 30.
            CreateTable(
                "dbo.Drawing_Master",
                c => new {
                    DwgMasterPKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    ItemCode = c.String(nullable: false, maxLength: 20),
                    ItemName = c.String(nullable: false, maxLength: 30),
                    Version = c.Decimal(nullable: false, precision: 18, scale: 1),
                    DwgNo = c.String(nullable: false, maxLength: 30),
                    Modify_Description = c.String(maxLength: 30),
                    FilePath = c.String(maxLength: 50),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    UserId = c.String(nullable: false, maxLength: 30)
                })
                .PrimaryKey(t => t.DwgMasterPKey);
            
            // Plant holds only 10 characters here against 30 in Plant_Master, so a longer plant
            // code fits there but not here. Of the three fixed package slots only Package1 is
            // required. All three Usage columns are non-nullable ints, though, so an unused slot
            // still needs a number such as 0.
            CreateTable(
                "dbo.PackingCost_Master",
                c => new {
                    Packing_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 10),
                    ItemCode = c.String(nullable: false, maxLength: 20),
                    Region_Code = c.String(maxLength: 30),
                    AppliedDate = c.DateTime(storeType: "date"),
                    PrleadCode = c.String(maxLength: 30),
                    Package1 = c.String(nullable: false, maxLength: 20),
                    Package1_Usage = c.Int(nullable: false),
                    Package1_Unit = c.String(maxLength: 30),
                    Package1_Unit_Price = c.Decimal(precision: 18, scale: 4),
                    Package2 = c.String(maxLength: 20),
                    Package2_Usage = c.Int(nullable: false),
                    Package2_Unit = c.String(maxLength: 30),
                    Package2_Unit_Price = c.Decimal(precision: 18, scale: 4),
                    Package3 = c.String(maxLength: 20),
                    Package3_Usage = c.Int(nullable: false),
                    Package3_Unit = c.String(maxLength: 30),
                    Package3_Unit_Price = c.Decimal(precision: 18, scale: 4)
                })
                .PrimaryKey(t => t.Packing_PKey);
            
            // Keyed by ItemCode itself rather than an identity, so each item code appears once and
            // a second insert with the same code fails. EnactDate and EndDate are required
            // datetime, and default(DateTime) is below the datetime range and is rejected.
            CreateTable(
                "dbo.PurchaseItem_APM",
                c => new {
                    ItemCode = c.String(nullable: false, maxLength: 30),
                    ItemName = c.String(maxLength: 30),
                    Model = c.String(maxLength: 50),
                    Specification = c.String(maxLength: 50),
                    Material = c.String(maxLength: 50),
                    Coating = c.String(maxLength: 30),
                    Color = c.String(maxLength: 50),
                    Maker = c.String(maxLength: 50),
                    Customer = c.String(maxLength: 50),
                    Priceunit = c.String(maxLength: 30),
                    Spec_weight = c.String(maxLength: 30),
                    Packingqty = c.String(maxLength: 30),
                    Packingunit = c.String(maxLength: 30),
                    Vendorcode = c.String(maxLength: 30),
                    VendorName = c.String(maxLength: 30),
                    Localforeign = c.String(maxLength: 30),
                    Pricemethod = c.String(maxLength: 30),
                    Regioncode = c.String(maxLength: 30),
                    Currency = c.String(maxLength: 10),
                    ExchangeclassP = c.String(maxLength: 30),
                    Exchangerate = c.String(maxLength: 20),
                    Exchangedate = c.String(maxLength: 30),
                    PriceTerm = c.String(maxLength: 20),
                    FixTerm = c.String(maxLength: 20),
                    PriceType = c.String(maxLength: 20),
                    Price = c.Decimal(precision: 18, scale: 4),
                    PreUnitType = c.String(maxLength: 30),
                    PreUnitQuantity = c.String(maxLength: 30),
                    EnactDate = c.DateTime(nullable: false, storeType: "datetime"),
                    EndDate = c.DateTime(nullable: false, storeType: "datetime"),
                    Goldpurchaseyn = c.String(nullable: false, maxLength: 1),
                    Goldvolatilepricesettingyn = c.String(nullable: false, maxLength: 1),
                    GoldMinimumprice = c.Decimal(precision: 18, scale: 4),
                    WeightAlarm = c.Decimal(precision: 18, scale: 4),
                    Silverpurchaseyn = c.String(nullable: false, maxLength: 1),
                    Silvervolatilepricesettingyn = c.String(nullable: false, maxLength: 1),
                    SilverMinimumprice = c.Decimal(precision: 18, scale: 4),
                    SilverWeight = c.Decimal(precision: 18, scale: 4),
                    Nickelpurchaseyn = c.String(nullable: false, maxLength: 1),
                    Nickelvolatilepricesettingyn = c.String(nullable: false, maxLength: 1),
                    NickelMinimumprice = c.Decimal(precision: 18, scale: 4),
                    NickelWeight = c.Decimal(precision: 18, scale: 4),
                    Honam_Cu = c.Decimal(precision: 18, scale: 2),
                    Yoosang_Cu = c.Decimal(precision: 18, scale: 2),
                    Honam_Sn = c.Decimal(precision: 18, scale: 2),
                    Honam_Ni = c.Decimal(precision: 18, scale: 2),
                    Oginam_Pp = c.Decimal(precision: 18, scale: 2)
                })
                .PrimaryKey(t => t.ItemCode);
            
            // Composite key of ItemNumber and EnactDate. One item may have rows for several enact
            // dates, but the same pair twice is refused. Because EnactDate is datetime, two values
            // that differ only in time count as different. ItemNumber allows 12 characters, fewer
            // than the 30 of ItemCode in PurchaseItem_APM. APPLYD_EQVRT takes whole numbers of up
            // to twelve digits.
            CreateTable(
                "dbo.Purchase_Interface",
                c => new {
                    ItemNumber = c.String(nullable: false, maxLength: 12),
                    ItemDescription = c.String(maxLength: 30),
                    Model = c.String(maxLength: 50),
                    Specification = c.String(maxLength: 50),
                    MaterialN = c.String(maxLength: 50),
                    Coating = c.String(maxLength: 30),
                    ColorN = c.String(maxLength: 50),
                    Maker = c.String(maxLength: 50),
                    Customer = c.String(maxLength: 50),
                    PriceUnit = c.String(maxLength: 30),
                    SpecWeight = c.String(maxLength: 30),
                    PackingQty = c.String(maxLength: 30),
                    PackingUnit = c.String(maxLength: 30),
                    VendorCode = c.String(maxLength: 30),
                    VendorName = c.String(maxLength: 30),
                    LocalForeign = c.String(maxLength: 30),
                    PriceMethod = c.String(maxLength: 30),
                    RegionCode = c.String(maxLength: 30),
                    CurrencyC = c.String(maxLength: 30),
                    ExchangeClass = c.String(maxLength: 30),
                    ExchangeRate = c.String(maxLength: 30),
                    ExchangeDate = c.DateTime(nullable: false, storeType: "datetime"),
                    PriceTerm = c.String(maxLength: 30),
                    FixTerm = c.String(maxLength: 30),
                    PriceType = c.String(maxLength: 30),
                    Price1 = c.String(maxLength: 30),
                    PreUnitType = c.String(maxLength: 30),
                    PreUnitQuantity = c.String(maxLength: 30),
                    EnactDate = c.DateTime(nullable: false, storeType: "datetime"),
                    EndDate = c.DateTime(nullable: false, storeType: "datetime"),
                    STDATE = c.String(maxLength: 20),
                    MFGNUM = c.String(maxLength: 20),
                    MFGNUM_ORG = c.String(maxLength: 20),
                    MFGDOC = c.String(),
                    REGDATE = c.DateTime(nullable: false, storeType: "datetime"),
                    NEXTDAY = c.String(maxLength: 20),
                    REASON = c.String(maxLength: 20),
                    APPLYD_EQVRT = c.Decimal(precision: 12, scale: 0),
                    APPLYD_ROHS = c.String(maxLength: 20),
                    GLASSFIBER = c.String(maxLength: 20),
                    HALOGEN = c.String(maxLength: 20),
                    LGPROPERTY = c.String(maxLength: 20),
                    EDISUPPLY = c.String(maxLength: 20),
                    TRANS_PRICE = c.String(maxLength: 20),
                    // SQL Server compares column names without case, so this one is named apart from EndDate.
                    ENDDATE = c.String(maxLength: 20, name: "ENDDATE1"),
                    IMP_CI_NO = c.String(maxLength: 20),
                    IMP_CI_DATE = c.String(maxLength: 20),
                    IMP_CI_QTY = c.String(maxLength: 20),
                    IMP_CUST_NO = c.String(maxLength: 20),
                    IMP_CUST_DATE = c.String(maxLength: 20),
                    IMP_CUST_QTY = c.String(maxLength: 20),
                    IMP_REMAIN = c.String(maxLength: 20),
                    IMP_REM_DATE = c.String(maxLength: 20),
                    UPDSTO = c.String(maxLength: 20),
                    UPDTORODATE = c.String(maxLength: 20),
                    UPDAUTH = c.String(maxLength: 20),
                    UPDNO = c.String(maxLength: 20),
                    UPDQTY = c.String(maxLength: 20),
                    PP_CASH = c.String(maxLength: 20),
                    STOPNO = c.String(maxLength: 20),
                    STOPSTDATE = c.String(maxLength: 20),
                    STOPEDDATE = c.String(maxLength: 20),
                    STOPCLSDATE = c.String(maxLength: 20),
                    STOPCAUSE = c.String(maxLength: 20),
                    SCNO = c.String(maxLength: 20),
                    BPNAME = c.String(maxLength: 20),
                    TAXFLAG = c.String(maxLength: 20),
                    PAYTERM = c.String(maxLength: 20),
                    MONEY_UNIT = c.String(maxLength: 20),
                    REMARK = c.String(maxLength: 20),
                    CHANGE_TYPE = c.String(maxLength: 30),
                    GroupCode = c.String(maxLength: 30),
                    CoatingForeign = c.String(maxLength: 30),
                    SO_Exch_CODE = c.String(maxLength: 20),
                    SO_Exch_Date = c.String(maxLength: 20),
                    SO_Exch_Rate = c.String(maxLength: 20)
                })
                .PrimaryKey(t => new { t.ItemNumber, t.EnactDate });
            
            // Contract_Start_Date, Contract_End_Date, Delivery_Date and
            // Standard_Status_Regist_Date are required date columns, so each insert must give
            // them. The date type does accept default(DateTime). Itemcode is the only required
            // text column. Price keeps two decimal places, against four in PartsList_Master.
            CreateTable(
                "dbo.Receive_Master",
                c => new {
                    ReceivePKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(maxLength: 10),
                    Balju_Company = c.String(maxLength: 30),
                    Company_PK = c.String(maxLength: 10),
                    Customer_Gubun = c.String(maxLength: 20),
                    Make_Date = c.DateTime(storeType: "date"),
                    Make_Person = c.String(maxLength: 30),
                    In_Region = c.String(maxLength: 30),
                    Currency = c.String(maxLength: 10),
                    Balju_No = c.String(maxLength: 30),
                    Balju_Grade = c.String(maxLength: 30),
                    Item_Grade = c.String(maxLength: 30),
                    Item_Status = c.String(maxLength: 30),
                    Division = c.String(maxLength: 30),
                    Remark = c.String(maxLength: 30),
                    GL_Classification = c.String(maxLength: 30),
                    Balju_Period_Flag = c.String(maxLength: 10),
                    Balju_Price_TYPE = c.String(maxLength: 10),
                    Contract_Unit_Price = c.Decimal(precision: 18, scale: 2),
                    TP_Discount_Rate = c.Decimal(precision: 18, scale: 2),
                    Contract_Currency = c.String(maxLength: 30),
                    Contract_Start_Date = c.DateTime(nullable: false, storeType: "date"),
                    Contract_End_Date = c.DateTime(nullable: false, storeType: "date"),
                    Contract_Quantity = c.Decimal(precision: 18, scale: 0),
                    Tax_Type = c.String(maxLength: 10),
                    Payment_Term = c.String(maxLength: 50),
                    Delivery_Date = c.DateTime(nullable: false, storeType: "date"),
                    Delivery_Quantity = c.Decimal(precision: 18, scale: 0),
                    Delivery_Package_Type = c.String(maxLength: 10),
                    Packing_Unit_Qty = c.Decimal(precision: 18, scale: 0),
                    Packing_Qty = c.Decimal(precision: 18, scale: 0),
                    MFR_Grade1 = c.String(maxLength: 20),
                    MFR_Grade2 = c.String(maxLength: 20),
                    Halogen_Free = c.String(maxLength: 10),
                    RoHS = c.String(maxLength: 10),
                    REACH = c.String(maxLength: 10),
                    Inspection_Yn = c.String(maxLength: 10),
                    Standard_Status = c.String(maxLength: 30),
                    Standard_Status_Regist_Date = c.DateTime(nullable: false, storeType: "date"),
                    Sales_MFR = c.String(maxLength: 50),
                    Product_MFR = c.String(maxLength: 50),
                    Customer_Item_Name = c.String(maxLength: 50),
                    Customer_Item_Code = c.String(maxLength: 50),
                    DC_Code = c.String(maxLength: 30),
                    Extra_Message1 = c.String(maxLength: 30),
                    Extra_Message2 = c.String(maxLength: 30),
                    Extra_Message3 = c.String(maxLength: 30),
                    Extra_Message4 = c.String(maxLength: 30),
                    Extra_Message5 = c.String(maxLength: 30),
                    Receive_Type = c.String(maxLength: 10),
                    Apply_Dwg = c.String(maxLength: 10),
                    Packing_BOX_QTY = c.Decimal(precision: 18, scale: 0),
                    Itemcode = c.String(nullable: false, maxLength: 30),
                    ItemName = c.String(maxLength: 50),
                    Price = c.Decimal(precision: 18, scale: 2),
                    RegionCode = c.String(maxLength: 30),
                    Model = c.String(maxLength: 50),
                    Material = c.String(maxLength: 50),
                    Plating = c.String(maxLength: 50),
                    Coating = c.String(maxLength: 30),
                    CoatingForeign = c.String(maxLength: 30),
                    Color = c.String(maxLength: 50),
                    Maker = c.String(maxLength: 50),
                    Customer = c.String(maxLength: 50),
                    PriceUnit = c.String(maxLength: 10),
                    Spec_Weight = c.String(maxLength: 30),
                    Local_Foreign = c.String(maxLength: 30),
                    Logistics_Group = c.String(maxLength: 30)
                })
                .PrimaryKey(t => t.ReceivePKey);
            
            // ReceivePKey is nullable and has no foreign key. The database neither checks that it
            // names a Receive_Master row nor removes these rows when that row is deleted. Besides
            // the key, Ipchul_Jaryosaup_Ja is the only required value.
            CreateTable(
                "dbo.Receiveing_Record_BOM",
                c => new {
                    Subin_Pkey = c.Int(nullable: false, identity: true),
                    ReceivePKey = c.Int(),
                    Balju_Qty = c.Decimal(precision: 18, scale: 0),
                    Packing_BOX_QTY = c.Decimal(precision: 18, scale: 0),
                    // SQL Server compares column names without case, so this one is named apart from Packing_BOX_QTY.
                    Packing_BOX_Qty = c.Decimal(precision: 18, scale: 0, name: "Packing_BOX_QTY2"),
                    Material = c.String(maxLength: 30),
                    Logistics_ClassType = c.String(maxLength: 10),
                    Price_Flag = c.String(maxLength: 10),
                    Itemcode = c.String(maxLength: 30),
                    Price = c.Decimal(precision: 18, scale: 2),
                    Quantity = c.Decimal(precision: 18, scale: 0),
                    Location_Code = c.String(maxLength: 30),
                    Packing_Unit = c.String(maxLength: 30),
                    Packing_Qty = c.Decimal(precision: 18, scale: 0),
                    Guk_Nae_Qty = c.Decimal(precision: 18, scale: 0),
                    Inspection_YN = c.String(maxLength: 10),
                    InspctionGungye_UP_SquareCenti = c.String(maxLength: 50),
                    FreightExclude = c.String(maxLength: 30),
                    Packing_BOX_QTY1 = c.Decimal(precision: 18, scale: 0),
                    InspectionCertification_Num = c.Decimal(precision: 18, scale: 0),
                    Ipchul_Jaryosaup_Ja = c.DateTime(nullable: false, storeType: "date"),
                    Balju_Qty1 = c.Decimal(precision: 18, scale: 0),
                    Delivery_Quantity1 = c.Decimal(precision: 18, scale: 0),
                    Price1 = c.Decimal(precision: 18, scale: 2)
                })
                .PrimaryKey(t => t.Subin_Pkey);
            
            // Continue_Count and Level1 to Level3 are required ints with no default. Nothing ties
            // a row to Plant_Master or enforces one row per Plant and ItemCode.
            CreateTable(
                "dbo.Security_Master",
                c => new {
                    Security_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    ItemCode = c.String(nullable: false, maxLength: 20),
                    Security_Level = c.String(nullable: false, maxLength: 30),
                    Continue_Count = c.Int(nullable: false),
                    Level1 = c.Int(nullable: false),
                    Level2 = c.Int(nullable: false),
                    Level3 = c.Int(nullable: false),
                    Remark = c.String(),
                    Limitdate = c.DateTime(storeType: "smalldatetime")
                })
                .PrimaryKey(t => t.Security_PKey);
            
            // Uses the same names, types and scales as the matching PartsList_Master columns, so
            // values copied across keep their precision. The exceptions are Yield_Rate and
            // DiscardCost, which are free text here.
            CreateTable(
                "dbo.SG_Master",
                c => new {
                    SG_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(nullable: false, maxLength: 30),
                    ItemCode = c.String(nullable: false, maxLength: 20),
                    Region_Code = c.String(maxLength: 30),
                    Period = c.String(nullable: false, maxLength: 20),
                    StartDate = c.DateTime(storeType: "smalldatetime"),
                    EndDate = c.DateTime(storeType: "smalldatetime"),
                    AppliedDate = c.DateTime(storeType: "smalldatetime"),
                    Apply_Part = c.String(maxLength: 30),
                    Price = c.Decimal(precision: 18, scale: 4),
                    Usage = c.Decimal(precision: 18, scale: 7),
                    UsedPrice = c.Decimal(precision: 18, scale: 4),
                    ItemType = c.String(nullable: false, maxLength: 1),
                    PrleadCode = c.String(maxLength: 30),
                    Material = c.String(maxLength: 50),
                    Color = c.String(maxLength: 50),
                    Plating = c.String(maxLength: 50),
                    StdPackingUnit = c.String(maxLength: 30),
                    StdPacking = c.Int(nullable: false),
                    LocationCode = c.String(nullable: false, maxLength: 30),
                    UserId = c.String(nullable: false, maxLength: 30),
                    InsertDate = c.DateTime(nullable: false, storeType: "smalldatetime"),
                    Yield_Rate = c.String(),
                    DiscardCost = c.String()
                })
                .PrimaryKey(t => t.SG_PKey);
            
            // Unlike the other masters, Plant and ItemCode are nullable here, so a row may exist
            // without either. The TOOL_PRICE_CUR columns, including the rate, are text; only
            // Tool_Price is numeric, with two decimal places.
            CreateTable(
                "dbo.StandardInfo_Master",
                c => new {
                    Info_PKey = c.Int(nullable: false, identity: true),
                    Plant = c.String(maxLength: 30),
                    ItemCode = c.String(maxLength: 20),
                    SecurityLevel = c.String(),
                    Line = c.String(),
                    Shot_Cycle = c.String(),
                    Weight = c.String(),
                    Project_Code = c.String(),
                    Project_Name = c.String(),
                    ECO_No = c.String(),
                    Remark = c.String(),
                    Tool_Price = c.Decimal(precision: 18, scale: 2),
                    TOOL_PRICE_CUR = c.String(maxLength: 50),
                    TOOL_PRICE_CUR_DATE = c.DateTime(storeType: "datetime"),
                    TOOL_PRICE_CUR_FROM = c.String(maxLength: 50),
                    TOOL_PRICE_CUR_TO = c.String(maxLength: 50),
                    TOOL_PRICE_CUR_XCHG = c.String(maxLength: 50),
                    TOOL_PRICE_CUR_RATE = c.String(maxLength: 50),
                    SCHEDULE_RECEIPT_DATE = c.DateTime(storeType: "datetime"),
                    Use_QTY_TOOL = c.String(),
                    USE_QTY_ACT = c.String(),
                    Cap_Validity = c.DateTime(storeType: "datetime"),
                    SP_YN = c.String(),
                    PSP = c.String(),
                    MES = c.String(),
                    MPS = c.String(),
                    FIRST_ORDER = c.String(),
                    DEVELOP_ROUTER = c.String(),
                    Update_MES = c.String(),
                    QCM_YN = c.String(),
                    MP_DELIVERY = c.String(),
                    Fwd_Cap = c.String(),
                    Route = c.String(),
                    Nc_Program = c.String(),
                    Sop_Date = c.String(),
                    PP_YN = c.String(),
                    PP_DATE_mold = c.String(),
                    PP_DATE_mass = c.String(),
                    ORD_CHG_DATE_MC = c.String(),
                    ORD_CHG_DATE_PPAP = c.String(),
                    ORD_CHG_DATE_AQC = c.String()
                })
                .PrimaryKey(t => t.Info_PKey);
            
            // Matches TqcInspectionBML field for field. InspectionDate is SQL date and keeps no
            // time. InspectionUnixDate, despite its name, is a nullable datetime rather than a
            // number. The schema does not check that GoodCount and NgCount add up to PlanCount.
            CreateTable(
                "dbo.TqcInspection",
                c => new {
                    PKey = c.Int(nullable: false, identity: true),
                    Itemnum = c.String(nullable: false, maxLength: 50),
                    UserId = c.String(nullable: false, maxLength: 30),
                    UserName = c.String(maxLength: 30),
                    Shift = c.Int(nullable: false),
                    Company_Name = c.String(maxLength: 100),
                    Machine_Low = c.String(nullable: false, maxLength: 30),
                    Parent_Machine = c.String(nullable: false, maxLength: 30),
                    Unit = c.String(maxLength: 30),
                    Version = c.String(maxLength: 30),
                    InspectionDate = c.DateTime(nullable: false, storeType: "date"),
                    PlanCount = c.Int(nullable: false),
                    GoodCount = c.Int(nullable: false),
                    NgCount = c.Int(nullable: false),
                    OqcLotUid = c.String(maxLength: 50),
                    Inventory_Count = c.Int(nullable: false),
                    CarryOver = c.String(maxLength: 1),
                    LotInspection = c.Int(nullable: false),
                    IsConfirm = c.String(maxLength: 1),
                    SampleSize = c.Int(nullable: false),
                    LotInspectionResult = c.String(maxLength: 50),
                    Lastseq = c.Int(nullable: false),
                    First = c.String(maxLength: 30),
                    Last = c.String(maxLength: 30),
                    InspectionUnixDate = c.DateTime(storeType: "datetime")
                })
                .PrimaryKey(t => t.PKey);
            

            // From here to TEDARIKCIs, every key is a plain int without identity, so the database never generates IDs.
            // Each insert must supply a unique key value or it fails on the primary key.
            CreateTable(
                "dbo.Artikllers",
                c => new {
                    ArtikId = c.Int(nullable: false),
                    ArtikDK = c.String(),
                    ArtiIN = c.String(),
                    ArtiKod = c.String(),
                    ArtiAD = c.String(),
                    ArtiUrNO = c.String(),
                    ArtiYedekParNO = c.String(),
                })
                .PrimaryKey(t => t.ArtikId);
            
            CreateTable(
                "dbo.offilogkodus",
                c => new {
                    KodumID = c.Int(nullable: false),
                    UserCode = c.String(nullable: false),
                    UserName = c.String(nullable: false),
                    Password = c.String(nullable: false),
                })
                .PrimaryKey(t => t.KodumID);
            
            // Deleting a Masters row cascades to its Details rows, and MastrID is indexed for that
            // lookup. DetMiktarBirim is a non-null datetime, so a default DateTime (year 1) is out
            // of range and the insert is rejected. DetTutarSip is time(7), which holds only values
            // under 24 hours.
            CreateTable(
                "dbo.Details",
                c => new {
                    DetID = c.Int(nullable: false),
                    DetMiktarBirim = c.DateTime(nullable: false),
                    DetTutarSip = c.Time(nullable: false, precision: 7),
                    DetTutarTeslimEdildi = c.Int(nullable: false),
                    DetDK = c.String(),
                    DetCGrup1 = c.String(),
                    DetBirim1 = c.String(),
                    DetBirim2 = c.String(),
                    DetBirim3 = c.String(),
                    DetSipTarih = c.String(),
                    DetTermT = c.String(),
                    DetNot = c.String(),
                    MastrID = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.DetID)
                .ForeignKey("dbo.Masters", t => t.MastrID, cascadeDelete: true)
                .Index(t => t.MastrID);
            
            // MastrUser and MastrIrsaliyeNo are capped at 10 characters, and longer values fail on
            // save. The other strings are unbounded nvarchar(max).
            CreateTable(
                "dbo.Masters",
                c => new {
                    MastrID = c.Int(nullable: false),
                    MastrCGrup1 = c.String(nullable: false),
                    MastrDK = c.String(),
                    MastrIN = c.String(nullable: false),
                    MastrSehir = c.String(),
                    MastrEKSIK = c.String(),
                    MastrDurum = c.String(),
                    MastrUser = c.String(nullable: false, maxLength: 10),
                    MastrIrsaliyeNo = c.String(maxLength: 10),
                    MastrMusteri = c.String(nullable: false),
                    MastrSiparisT = c.DateTime(),
                    MastrTeslimT = c.DateTime(),
                    MastrTutar = c.Double(nullable: false),
                    MastrNot = c.String(),
                    MastrAciklama = c.String(),
                    MastrKonentre = c.Int(nullable: false),
                    MastrKutuCNT = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.MastrID);
            
            // MsefMastrID has no foreign key, so log rows keep their master ID after that master
            // is deleted, and nothing checks that the ID exists.
            CreateTable(
                "dbo.offilogkodus_Islemlog",
                c => new {
                    IslemlogID = c.Int(nullable: false),
                    IslemSecilenKey = c.Int(nullable: false),
                    IslemlogDate = c.DateTime(),
                    IslemlogBitisDate = c.DateTime(),
                    IslemlogUserCode = c.String(),
                    IslemlogUserName = c.String(),
                    DetMiktar = c.Double(nullable: false),
                    DetKalanMiktar = c.Double(nullable: false),
                    TeslimEdilenTutar = c.Double(nullable: false),
                    MsefMastrID = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.IslemlogID);
            
            // MastrID and DetID carry no foreign keys here. The cascade from Masters does not
            // reach DetPlans, and nothing checks that either value exists.
            CreateTable(
                "dbo.DetPlans",
                c => new {
                    DetPlanID = c.Int(nullable: false),
                    DetArtikID = c.Int(nullable: false),
                    DetMiktar = c.Int(nullable: false),
                    DetPlanMiktar = c.Int(nullable: false),
                    DetPlanMiktarBirim = c.Double(nullable: false),
                    MastrID = c.Int(nullable: false),
                    DetEsMiktar = c.Double(nullable: false),
                    DetKalanMiktar = c.Double(nullable: false),
                    DetToplamKalan = c.Double(nullable: false),
                    DetTeslimMiktar = c.Double(nullable: false),
                    DetFark = c.String(),
                    DetID = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.DetPlanID);
            
            CreateTable(
                "dbo.offigrups",
                c => new {
                    GrupsID = c.Int(nullable: false),
                    GrupsAD = c.String(nullable: false),
                    GrupsDK = c.String(),
                    KacLojistikUrun = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.GrupsID);
            
            CreateTable(
                "dbo.offippmgrups",
                c => new {
                    PPMGrupID = c.Int(nullable: false),
                    PPMGrupAD = c.String(nullable: false),
                    PPMGrupDK = c.String(),
                    PPMGrupSira = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.PPMGrupID);
            
            CreateTable(
                "dbo.TEDARIKCIs",
                c => new {
                    TedarikcilerID = c.Int(nullable: false),
                    TedarikciAD = c.String(nullable: false),
                    TedarikciPuan = c.Double(nullable: false),
                    TedarikciDK = c.String(),
                    TedarikciSira = c.Int(nullable: false),
                })
                .PrimaryKey(t => t.TedarikcilerID);
            

            // From here to the end, only primary keys are declared, with no foreign keys or indexes. Link columns such
            // as LVLID, PARENTID, LEVELID and LBPID are plain ints the database never checks, and the
            // tables can be created in any order.
            // VARNUM has no identity, so the application must supply a unique key on every insert,
            // and a repeated value violates the primary key. The same holds for every table here
            // except TENT, TLABPOS and TSEGPHOTO.
            CreateTable(
                "dbo.STDLIST",
                c => new
                    {
                        VARNUM = c.Int(nullable: false),
                        LEVELNAME = c.String(),
                        LEVELDATE = c.DateTime(nullable: false),
                        BEARING = c.String(),
                        TOTALD = c.Double(nullable: false),
                        TOTALS = c.Double(nullable: false),
                        AREA = c.Double(nullable: false),
                        WORKPLACE = c.String(),
                        PERIOD = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.VARNUM);
            
            CreateTable(
                "dbo.TDES",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        CHILD = c.Int(nullable: false),
                        LEVELID = c.Int(nullable: false),
                        ROLE = c.Double(nullable: false),
                        NATURE = c.Int(nullable: false),
                        TECTONIC = c.Double(nullable: false),
                        HYDRATION = c.Double(nullable: false),
                        WEATHER = c.Double(nullable: false),
                        VERVAL = c.Double(nullable: false),
                        TPROJECT = c.String(),
                        TEMPERATURE1 = c.Int(nullable: false),
                        TEMPERATURE2 = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // PARENTID is non-null, so every row must carry a value, but no constraint ties it to
            // an existing ID.
            CreateTable(
                "dbo.TLEVEL",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        NAME = c.String(nullable: false),
                        DESCRIPTION = c.String(),
                        PARENTID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.TPOINT",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        NAME = c.String(nullable: false),
                        DESCRIPTION = c.String(),
                        LVLID = c.Int(nullable: false),
                        X = c.Int(nullable: false),
                        Y = c.Int(nullable: false),
                        Z = c.Int(nullable: false),
                        DEPTH = c.Double(nullable: false),
                        ORDERNO = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // All 24 flags are non-null with no default, so every insert must set each one.
            CreateTable(
                "dbo.TPERMISSION",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        FLAG1 = c.Boolean(nullable: false),
                        FLAG2 = c.Boolean(nullable: false),
                        FLAG3 = c.Boolean(nullable: false),
                        FLAG4 = c.Boolean(nullable: false),
                        FLAG5 = c.Boolean(nullable: false),
                        FLAG6 = c.Boolean(nullable: false),
                        FLAG7 = c.Boolean(nullable: false),
                        FLAG8 = c.Boolean(nullable: false),
                        FLAG9 = c.Boolean(nullable: false),
                        FLAG10 = c.Boolean(nullable: false),
                        FLAG11 = c.Boolean(nullable: false),
                        FLAG12 = c.Boolean(nullable: false),
                        FLAG13 = c.Boolean(nullable: false),
                        FLAG14 = c.Boolean(nullable: false),
                        FLAG15 = c.Boolean(nullable: false),
                        FLAG16 = c.Boolean(nullable: false),
                        FLAG17 = c.Boolean(nullable: false),
                        FLAG18 = c.Boolean(nullable: false),
                        FLAG19 = c.Boolean(nullable: false),
                        FLAG20 = c.Boolean(nullable: false),
                        FLAG21 = c.Boolean(nullable: false),
                        FLAG22 = c.Boolean(nullable: false),
                        FLAG23 = c.Boolean(nullable: false),
                        FLAG24 = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.TCATEGORY",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        NAME = c.String(nullable: false),
                        DESCRIPTION = c.String(),
                        ENABLED = c.Boolean(nullable: false),
                        MEMO = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            // Strings without maxLength become nvarchar(max) and accept null.
            CreateTable(
                "dbo.TSETTINGS",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        NAME = c.String(),
                        ADDRESS = c.String(),
                        PHONE = c.String(),
                        FAX = c.String(),
                        EMAIL = c.String(),
                        WEBSITE = c.String(),
                        LOGO = c.String(),
                    })
                .PrimaryKey(t => t.ID);
            
            // USERNAME has no unique constraint, so the database accepts two rows with the same
            // name.
            CreateTable(
                "dbo.TUSER",
                c => new
                    {
                        ID = c.Int(nullable: false),
                        USERNAME = c.String(nullable: false),
                        PASSWORD = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // These non-null DateTime columns map to SQL Server datetime, which starts in 1753, so
            // saving a row with an unset DateTime (year 1) fails. FILES, FILES2, FILES3, REASONS
            // and DIR hold at most 200 single-byte characters and ID2 at most 50; longer values
            // are rejected rather than cut. ID is assigned by the database.
            CreateTable(
                "dbo.TENT",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        LTYPE = c.Int(nullable: false),
                        PREVFLAG = c.Boolean(nullable: false),
                        PRECTFLAG = c.Boolean(nullable: false),
                        PORTFLAG = c.Boolean(nullable: false),
                        PipesFlag = c.Boolean(nullable: false),
                        FacilityFlag = c.Boolean(nullable: false),
                        TunnelFlag = c.Boolean(nullable: false),
                        BridgeFlag = c.Boolean(nullable: false),
                        ParkingFlag = c.Boolean(nullable: false),
                        EntranceFlag = c.Boolean(nullable: false),
                        CanalFlag = c.Boolean(nullable: false),
                        RoadDfFlag = c.Boolean(nullable: false),
                        PKnumFlag = c.Boolean(nullable: false),
                        OtherFlag = c.Boolean(nullable: false),
                        WEATHER2 = c.Int(nullable: false),
                        TEMPERATURE2 = c.Boolean(nullable: false),
                        TEMPERATURE = c.Int(nullable: false),
                        TIMEZ = c.Boolean(nullable: false),
                        TIMEZ2 = c.Boolean(nullable: false),
                        DIVEDATE = c.DateTime(nullable: false),
                        NORTHING = c.DateTime(nullable: false),
                        EASTING = c.DateTime(nullable: false),
                        ALTITUDE = c.DateTime(nullable: false),
                        DEP = c.Boolean(nullable: false),
                        SUPER = c.Boolean(nullable: false),
                        DRILINGMETHOD = c.DateTime(nullable: false),
                        FILES = c.String(maxLength: 200, unicode: false),
                        FILES2 = c.String(maxLength: 200, unicode: false),
                        FILES3 = c.String(maxLength: 200, unicode: false),
                        OURINFO = c.String(unicode: false),
                        MEMO = c.String(unicode: false),
                        SPECIAL = c.String(unicode: false),
                        REASONS = c.String(maxLength: 200, unicode: false),
                        DIR = c.String(maxLength: 200, unicode: false),
                        ID2 = c.String(maxLength: 50, unicode: false),
                        LVLID = c.Int(nullable: false),
                        COORDX = c.Int(nullable: false),
                        COORDY = c.Int(nullable: false),
                        COORDZ = c.Int(nullable: false),
                        SPID = c.Int(nullable: false),
                        DURATION = c.Int(nullable: false),
                        Angle = c.Double(nullable: false),
                        DEPTH = c.Double(nullable: false),
                        ORIENTATION = c.DateTime(nullable: false),
                        INDIP = c.DateTime(nullable: false),
                        OFFSET = c.DateTime(nullable: false),
                        LAG = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
            // LVLID is this table's identity key and is generated by the database. POSDEPTH is
            // single precision, so it keeps only about seven significant digits.
            CreateTable(
                "dbo.TLABPOS",
                c => new
                    {
                        LVLID = c.Int(nullable: false, identity: true),
                        LABNUM = c.String(maxLength: 50, unicode: false),
                        FACE = c.String(maxLength: 50, unicode: false),
                        POSSTA = c.String(maxLength: 50, unicode: false),
                        POSDEPTH = c.Single(nullable: false),
                        N = c.Double(nullable: false),
                        E = c.Double(nullable: false),
                        H = c.Double(nullable: false),
                    })
                .PrimaryKey(t => t.LVLID);
            
            // ID comes from the database; LVLID and LBPID are not checked against any other table.
            CreateTable(
                "dbo.TSEGPHOTO",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        LVLID = c.Int(nullable: false),
                        SEG = c.Int(nullable: false),
                        LBPID = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            // This removes every table Up created, and dropping a table deletes all of its rows, so
            // running it loses all stored data.
            // Tables are dropped in the reverse of their creation order, mirroring Up. With no
            // foreign keys between them, no constraint forces this order.
            DropTable("dbo.TSEGPHOTO");
            DropTable("dbo.TLABPOS");
            DropTable("dbo.TENT");
            DropTable("dbo.TUSER");
            DropTable("dbo.TSETTINGS");
            DropTable("dbo.TCATEGORY");
            DropTable("dbo.TPERMISSION");
            DropTable("dbo.TPOINT");
            DropTable("dbo.TLEVEL");
            DropTable("dbo.TDES");
            DropTable("dbo.STDLIST");

            // The foreign keys must go first. Without this step the drops below fail, because
            // m_HCode is dropped before m_Code and Plant_Master before Approver_Master while
            // constraints still reference them.
            DropForeignKey("dbo.Budget_Reconciliation", "BudgetPKey", "dbo.Budget_Master");
            DropForeignKey("dbo.m_Code", "idx", "dbo.m_HCode");
            DropForeignKey("dbo.Approver_Master", "Plant", "dbo.Plant_Master");
            // These mirror the three .Index calls in Up and are taken down before their tables.
            DropIndex("dbo.Budget_Reconciliation", new[] { "BudgetPKey" });
            DropIndex("dbo.Approver_Master", new[] { "Plant" });
            DropIndex("dbo.m_Code", new[] { "idx" });
            // With the foreign keys gone, the tables can be dropped in any order; this order is
            // the reverse of creation.
            DropTable("dbo.TqcInspection");
            DropTable("dbo.StandardInfo_Master");
            DropTable("dbo.SG_Master");
            DropTable("dbo.Security_Master");
            DropTable("dbo.Receiveing_Record_BOM");
            DropTable("dbo.Receive_Master");
            DropTable("dbo.Purchase_Interface");
            DropTable("dbo.PurchaseItem_APM");
            DropTable("dbo.PackingCost_Master");
            DropTable("dbo.Drawing_Master");
            DropTable("dbo.Budget_Reconciliation");
            DropTable("dbo.Budget_Master");
            DropTable("dbo.ApplyPrintLS_Master");
            DropTable("dbo.ApplyPrintL_Master");
            DropTable("dbo.Level_Master");
            DropTable("dbo.ExchangeRateU_Master");
            DropTable("dbo.ExchangeRateM_Master");
            DropTable("dbo.Email_Master");
            DropTable("dbo.ApprovalL_Master");
            DropTable("dbo.Approver_AuthorityTwin");
            DropTable("dbo.Approver_Authority");
            DropTable("dbo.PartsList_Master");
            DropTable("dbo.Plant_Master");
            DropTable("dbo.Approver_Master");
            DropTable("dbo.m_HCode");
            DropTable("dbo.m_Code");
            DropTable("dbo.m_ButtonPopup");

            DropTable("dbo.Rets");
            DropTable("dbo.OtherSafetyStocks");
            DropTable("dbo.KurumsalMusteris");
            DropTable("dbo.Banks");
        }
    }
}
