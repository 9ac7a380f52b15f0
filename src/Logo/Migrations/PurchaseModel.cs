/*
 * Entity Framework migration that turns VenderID in dbo.PurchaseModels into a required int column,
 * with Down turning it back into a string.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PurchaseModel : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.PurchaseModels", "VenderID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.PurchaseModels", "VenderID", c => c.String());
        }
    }
}
