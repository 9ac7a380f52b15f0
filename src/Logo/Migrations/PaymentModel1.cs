/*
 * Entity Framework migration that reshapes the dbo.PaymentModels table: Up adds nullable
 * TransactionDate and PaymentMethod columns, two required integer ID columns, then drops
 * RecieptDate, and Down undoes each step.
 */
namespace Logo.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class PaymentModel1 : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PaymentModels", "TransactionDate", c => c.DateTime());
            AddColumn("dbo.PaymentModels", "PaymentMethod", c => c.String());
            AddColumn("dbo.PaymentModels", "VenderID", c => c.Int(nullable: false));
            AddColumn("dbo.PaymentModels", "EmployeeID", c => c.Int(nullable: false));
            // Dropping RecieptDate discards its stored values.
            DropColumn("dbo.PaymentModels", "RecieptDate");
        }
        
        public override void Down()
        {
            // Down re-creates RecieptDate only as an empty nullable column, so earlier dates are
            // not restored.
            AddColumn("dbo.PaymentModels", "RecieptDate", c => c.DateTime());
            DropColumn("dbo.PaymentModels", "EmployeeID");
            DropColumn("dbo.PaymentModels", "VenderID");
            DropColumn("dbo.PaymentModels", "PaymentMethod");
            DropColumn("dbo.PaymentModels", "TransactionDate");
        }
    }
}
