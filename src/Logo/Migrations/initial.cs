namespace Logo.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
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
            
        }
        
        public override void Down()
        {
            DropTable("dbo.Rets");
            DropTable("dbo.OtherSafetyStocks");
            DropTable("dbo.KurumsalMusteris");
            DropTable("dbo.Banks");
        }
    }
}
