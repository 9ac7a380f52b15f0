namespace Logo.Migrations
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    public sealed partial class initial : DbMigration, IMigrationMetadata
    {
    }
}
