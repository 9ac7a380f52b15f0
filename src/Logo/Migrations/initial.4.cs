namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class initial : DbMigration
    {
        /// <summary>
        /// Only primary keys are declared here, with no foreign keys or indexes. Link columns such
        /// as LVLID, PARENTID, LEVELID and LBPID are plain ints the database never checks, and the
        /// tables can be created in any order.
        /// </summary>
        public override void Up()
        {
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
        
        /// <summary>
        /// This removes every table Up created, and dropping a table deletes all of its rows, so
        /// running it loses all stored data.
        /// </summary>
        public override void Down()
        {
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
        }
    }
}
