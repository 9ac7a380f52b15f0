/*
 * Adds a required integer CompanyID column to dbo.PaymentModels; Down removes it.
 */
namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class PaymentModel : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PaymentModels", "CompanyID", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            // Rollback discards every stored CompanyID value.
            DropColumn("dbo.PaymentModels", "CompanyID");
        }
    }
}
