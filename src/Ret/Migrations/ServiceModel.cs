/*
 * Renames the Estimate date and amount columns of dbo.ProposalModels to Proposal columns by adding
 * new columns, copying the data and dropping the old ones, and adds Charge and GSTInclusive to
 * dbo.ServiceModels. Down undoes Up in reverse. The add, copy and drop steps must stay in that
 * order, or the existing values are lost.
 */
namespace Ret.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class ServiceModel : DbMigration
    {
        public override void Up()
        {
            // The Estimate values are copied into the new Proposal columns before the old
            // columns are dropped.
            AddColumn("dbo.ProposalModels", "ProposalDate", c => c.DateTime());
            // The new non-nullable amount columns start with an initial value on existing rows,
            // which the UPDATE below then overwrites.
            AddColumn("dbo.ProposalModels", "ProposalValue", c => c.Double(nullable: false));
            AddColumn("dbo.ProposalModels", "ProposalGST", c => c.Double(nullable: false));
            AddColumn("dbo.ProposalModels", "ProposalTotal", c => c.Double(nullable: false));
            // Nothing is copied into Charge or GSTInclusive, so existing service rows keep only
            // the value the column is created with.
            AddColumn("dbo.ServiceModels", "Charge", c => c.Double(nullable: false));
            AddColumn("dbo.ServiceModels", "GSTInclusive", c => c.Boolean(nullable: false));
            // With no WHERE clause every row is copied, and a null EstimateDate stays null because
            // ProposalDate is nullable.
            Sql("UPDATE dbo.ProposalModels SET ProposalDate = EstimateDate, ProposalValue = EstimateValue, ProposalGST = EstimateGST, ProposalTotal = EstimateTotal");
            DropColumn("dbo.ProposalModels", "EstimateDate");
            DropColumn("dbo.ProposalModels", "EstimateValue");
            DropColumn("dbo.ProposalModels", "EstimateGST");
            DropColumn("dbo.ProposalModels", "EstimateTotal");
        }
        
        public override void Down()
        {
            // Down adds the Estimate columns back and copies the Proposal values into them.
            AddColumn("dbo.ProposalModels", "EstimateTotal", c => c.Double(nullable: false));
            AddColumn("dbo.ProposalModels", "EstimateGST", c => c.Double(nullable: false));
            AddColumn("dbo.ProposalModels", "EstimateValue", c => c.Double(nullable: false));
            AddColumn("dbo.ProposalModels", "EstimateDate", c => c.DateTime());
            Sql("UPDATE dbo.ProposalModels SET EstimateDate = ProposalDate, EstimateValue = ProposalValue, EstimateGST = ProposalGST, EstimateTotal = ProposalTotal");
            // These two columns have no Estimate counterpart, so their values are lost on
            // downgrade.
            DropColumn("dbo.ServiceModels", "GSTInclusive");
            DropColumn("dbo.ServiceModels", "Charge");
            DropColumn("dbo.ProposalModels", "ProposalTotal");
            DropColumn("dbo.ProposalModels", "ProposalGST");
            DropColumn("dbo.ProposalModels", "ProposalValue");
            DropColumn("dbo.ProposalModels", "ProposalDate");
        }
    }
}
