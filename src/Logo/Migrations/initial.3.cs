namespace Logo.Migrations {
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class initial : DbMigration {
        /// <summary>
        /// Every key below is a plain int without identity, so the database never generates IDs.
        /// Each insert must supply a unique key value or it fails on the primary key.
        /// </summary>
        public override void Up() {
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
            
        }
    }
}
