/*
 * Entity Framework context for the ETSDBs connection string, exposing ten sets. OnModelCreating
 * throws UnintentionalCodeFirstException, so the model must come from mapping metadata rather than
 * code-first building. Its SAYACLAR, SUBELER and EFATURA_FIRMA types are shared with DBs.
 */
namespace eFaturaPortal
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class ETSDBs : DbContext
    {
        public ETSDBs()
            : base("name=ETSDBs")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<FATISL> FATISL { get; set; }
        public DbSet<FATURA> FATURA { get; set; }
        public DbSet<MUH_HESAP> MUH_HESAP { get; set; }
        public DbSet<WV_EFATURA_ALIS> WV_EFATURA_ALIS { get; set; }
        public DbSet<VW_EFATURAISL_ALIS> VW_EFATURAISL_ALIS { get; set; }
        public DbSet<SAYACLAR> SAYACLAR { get; set; }
        /// <summary>
        /// The property is named EFATURA_FIRMA1, not EFATURA_FIRMA, so queries against this context
        /// must use that name.
        /// </summary>
        public DbSet<EFATURA_FIRMA> EFATURA_FIRMA1 { get; set; }
        public DbSet<EFATURA_BIRIM> EFATURA_BIRIM { get; set; }
        public DbSet<EFATURA_DOVIZ> EFATURA_DOVIZ { get; set; }
        public DbSet<SUBELER> SUBELER { get; set; }
    }
}
