namespace Logo.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class PaymentModel2 : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(PaymentModel2));
        
        string IMigrationMetadata.Id
        {
            get { return "202012030235575_PaymentModel2"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.CustomerPaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false, identity: true),
                        PertinentCustomer = c.String(),
                        InvoceNumber = c.String(),
                        DueDate = c.DateTime(nullable: false),
                        OpenBalance = c.Double(nullable: false),
                        PaymentMethod = c.String(),
                        ReferenceNumber = c.String(),
                        PaymentDate = c.Int(nullable: false),
                        AppliedAmount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
            CreateTable(
                "dbo.EmployeePaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false, identity: true),
                        PertinentCustomer = c.String(),
                        InvoceNumber = c.String(),
                        DueDate = c.DateTime(nullable: false),
                        OpenBalance = c.Double(nullable: false),
                        PaymentMethod = c.String(),
                        ReferenceNumber = c.String(),
                        PaymentDate = c.Int(nullable: false),
                        AppliedAmount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
            CreateTable(
                "dbo.VenderPaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false, identity: true),
                        PertinentCustomer = c.String(),
                        InvoceNumber = c.String(),
                        DueDate = c.DateTime(nullable: false),
                        OpenBalance = c.Double(nullable: false),
                        PaymentMethod = c.String(),
                        ReferenceNumber = c.String(),
                        PaymentDate = c.Int(nullable: false),
                        AppliedAmount = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
            DropColumn("dbo.PaymentModels", "VenderID");
            DropColumn("dbo.PaymentModels", "EmployeeID");
        }
        
        public override void Down()
        {
            AddColumn("dbo.PaymentModels", "EmployeeID", c => c.Int(nullable: false));
            AddColumn("dbo.PaymentModels", "VenderID", c => c.Int(nullable: false));
            DropTable("dbo.VenderPaymentModels");
            DropTable("dbo.EmployeePaymentModels");
            DropTable("dbo.CustomerPaymentModels");
        }
    }
}
