/*
 * Changes CustomerID from string to required integer in the estimate, quotation and sales tables;
 * Down turns all three back into strings.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class SaleModel : DbMigration
    {
        public override void Up()
        {
            // Existing rows must hold text convertible to int and no nulls, or the alter fails.
            AlterColumn("dbo.EstimateModels", "CustomerID", c => c.Int(nullable: false));
            AlterColumn("dbo.QuotationModels", "CustomerID", c => c.Int(nullable: false));
            AlterColumn("dbo.SalesModels", "CustomerID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.SalesModels", "CustomerID", c => c.String());
            AlterColumn("dbo.QuotationModels", "CustomerID", c => c.String());
            AlterColumn("dbo.EstimateModels", "CustomerID", c => c.String());
        }
    }
}
