/*
 * Entity Framework context for the app's SQLite database, with one set per entity table, and a
 * configuration that tells EF which provider factory serves a connection. SQLite connections
 * resolve to SQLiteFactory, and any other connection falls back to the factory registered for it.
 * EF picks up a DbConfiguration subclass in the context's assembly by itself, so
 * SQLiteDbConfiguration needs no registration.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;

namespace Ret
{
    public class dbContext : DbContext
    {
        static dbContext()
        {
            // The schema ships as SQL with the app (App_Data/Schema.sql); EF creates and checks nothing.
            Database.SetInitializer<dbContext>(null);
        }

        /// <summary>
        /// The name= form makes EF take the connection string from the dbContext config entry and
        /// throw when that entry is absent, instead of building a database by convention.
        /// </summary>
        public dbContext() : base("name=dbContext")
        {
        }

        public DbSet<CustomerPaymentModel> CustomerPaymentModels { get; set; }
        public DbSet<SalesModel> SalesModels { get; set; }
        public DbSet<VenderPaymentModel> VenderPaymentModels { get; set; }
        public DbSet<PurchaseModel> PurchaseModels { get; set; }
        public DbSet<EmployeeModel> EmployeeModels { get; set; }
        public DbSet<UserModel> UserModels { get; set; }
        public DbSet<VenderModel> VenderModels { get; set; }
        public DbSet<PurchaseTransModel> PurchaseTransModels { get; set; }
        public DbSet<ProductModel> ProductModels { get; set; }
        public DbSet<CompanyModel> CompanyModels { get; set; }
        public DbSet<SMSTransModel> SMSTransModels { get; set; }
        public DbSet<CustomerModel> CustomerModels { get; set; }
        public DbSet<SMSSetupModel> SMSSetupModels { get; set; }
        public DbSet<SMSTempleteModel> SMSTempleteModels { get; set; }
        public DbSet<SupplyOrderModel> SupplyOrderModels { get; set; }
        public DbSet<SupplyOrderTransModel> SupplyOrderTransModels { get; set; }
    }

    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            SetProviderFactoryResolver(new SQLiteFactoryResolver());
        }

        private class SQLiteFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
