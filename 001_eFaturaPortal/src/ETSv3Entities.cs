/*
 * Entity Framework context for the ETSv3Entities connection string. Its four sets use
 * ETSv3-specific types rather than the similarly named ones in DBs and ETSDBs, and code-first
 * model building is refused.
 */
namespace eFaturaPortal
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class ETSv3Entities : DbContext
    {
        public ETSv3Entities()
            : base("name=ETSv3Entities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<ETSv3_ETS_CARI> ETS_CARI { get; set; }
        public DbSet<ETSv3_FATISL> FATISL { get; set; }
        public DbSet<ETSv3_FATURA> FATURA { get; set; }
        public DbSet<ETSv3SUBELER> SUBELER { get; set; }
    }
}
