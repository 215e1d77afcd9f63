/*
 * Entity Framework context bound to the ArsivDB connection string, exposing the EFATURA set;
 * OnModelCreating throws, so code-first model building is refused.
 */
namespace eFaturaPortal
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class ArsivDB : DbContext
    {
        public ArsivDB()
            : base("name=ArsivDB")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<EFATURA> EFATURA { get; set; }
    }
}
