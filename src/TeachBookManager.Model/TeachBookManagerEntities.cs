/*
 * Entity Framework context that maps the three model classes to tables named exactly after the
 * classes. It exposes each one as an ObjectSet taken from the underlying ObjectContext. The static
 * constructor turns off database initialization, so the schema must already exist.
 */
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace TeachBookManagerModel
{
    public class TeachBookManagerEntities : DbContext
    {
        static TeachBookManagerEntities()
        {
            Database.SetInitializer<TeachBookManagerEntities>(null);
        }

        ObjectContext Context => ((IObjectContextAdapter)this).ObjectContext;

        /// <summary>
        /// Each read builds a new ObjectSet over the same ObjectContext.
        /// </summary>
        public ObjectSet<BookStore> BookStore => Context.CreateObjectSet<BookStore>();
        public ObjectSet<BookOut> BookOut => Context.CreateObjectSet<BookOut>();
        public ObjectSet<BookOutList> BookOutList => Context.CreateObjectSet<BookOutList>();
        public ObjectStateManager ObjectStateManager => Context.ObjectStateManager;

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            modelBuilder.Entity<BookStore>();
            modelBuilder.Entity<BookOut>();
            modelBuilder.Entity<BookOutList>();
        }
    }
}
