/*
 * Creates the PaymentModels table, keyed on PaymentID, and drops it on rollback.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ProductModel : DbMigration
    {
        public override void Up()
        {
            // PaymentID is declared without identity, so each insert must supply its own key;
            // PaymentDate is the only nullable column besides the string ones.
            CreateTable(
                "dbo.PaymentModels",
                c => new
                    {
                        PaymentID = c.Int(nullable: false),
                        ProductName = c.String(),
                        ProductDescription = c.String(),
                        PaymentDate = c.DateTime(),
                        Amount = c.Double(nullable: false),
                        SerialOrBatchNo = c.String(),
                        Unit = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PaymentID);
            
        }
        
        public override void Down()
        {
            // Removes the table together with all its rows.
            DropTable("dbo.PaymentModels");
        }
    }
}
