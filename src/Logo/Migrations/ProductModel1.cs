/*
 * Replaces the PurchaseRate, SaleRate and RatewithGST columns of dbo.ProductModels with Rate,
 * Price and a GSTInclusive flag, all non-nullable; Down restores the old shape.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel1 : DbMigration
    {
        public override void Up()
        {
            // New columns are added before the old ones are dropped, but no step copies values
            // across, so the old rates are lost.
            AddColumn("dbo.ProductModels", "Rate", c => c.Double(nullable: false));
            AddColumn("dbo.ProductModels", "Price", c => c.Double(nullable: false));
            AddColumn("dbo.ProductModels", "GSTInclusive", c => c.Boolean(nullable: false));
            DropColumn("dbo.ProductModels", "PurchaseRate");
            DropColumn("dbo.ProductModels", "SaleRate");
            DropColumn("dbo.ProductModels", "RatewithGST");
        }
        
        public override void Down()
        {
            // Re-added columns come back without their former values.
            AddColumn("dbo.ProductModels", "RatewithGST", c => c.Double(nullable: false));
            AddColumn("dbo.ProductModels", "SaleRate", c => c.Double(nullable: false));
            AddColumn("dbo.ProductModels", "PurchaseRate", c => c.Double(nullable: false));
            DropColumn("dbo.ProductModels", "GSTInclusive");
            DropColumn("dbo.ProductModels", "Price");
            DropColumn("dbo.ProductModels", "Rate");
        }
    }
}
