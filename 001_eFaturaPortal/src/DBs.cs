/*
 * Entity Framework context for the DBs connection string, exposing nine sets, three of them
 * VW_-prefixed. OnModelCreating throws UnintentionalCodeFirstException, so the model must come
 * from mapping metadata named by that connection string.
 */
namespace eFaturaPortal
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class DBs : DbContext
    {
        public DBs()
            : base("name=DBs")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<VW_ECARI> VW_ECARI { get; set; }
        public DbSet<VW_EFATURA> VW_EFATURA { get; set; }
        public DbSet<VW_EFATURAISL> VW_EFATURAISL { get; set; }
        /// <summary>
        /// SAYACLAR, SUBELER and EFATURA_FIRMA use the same entity types that ETSDBs also exposes.
        /// </summary>
        public DbSet<CONFIG> CONFIG { get; set; }
        public DbSet<SUBELER> SUBELER { get; set; }
        public DbSet<SAYACLAR> SAYACLAR { get; set; }
        public DbSet<EFATURA_FIRMA> EFATURA_FIRMA { get; set; }
        public DbSet<USER> USER { get; set; }
        public DbSet<ETS_CARI> ETS_CARI { get; set; }
    }
}
