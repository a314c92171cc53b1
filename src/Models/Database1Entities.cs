/*
 * An Entity Framework context that reads its connection string by name and exposes the Ads and
 * Users tables. The model comes from mapping metadata, not from code-first conventions.
 */
namespace MvcApplication2.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public class Database1Entities : DbContext
    {
        public Database1Entities()
            : base("name=Database1Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops code-first model building, so the named connection string must
            // supply the model.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Ad> Ads { get; set; }
        public DbSet<User> Users { get; set; }
    }
}
