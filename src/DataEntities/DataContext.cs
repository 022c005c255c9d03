/*
 * An EF Core context over SQLite that exposes one DbSet per entity and is passed to each
 * repository's constructor. Queries run without change tracking, so the entities they return are
 * detached. Writes go through Add or Update followed by SaveChanges, or through ExecuteUpdate and
 * ExecuteDelete. SaveChanges clears the tracker after each save, so a later Update can attach a
 * freshly queried instance with the same key.
 */
using Microsoft.EntityFrameworkCore;

namespace RenneDor.Ezsocio.DataEntities
{
    public class DataContext : DbContext
    {
        private readonly string connectionString;

        public DataContext(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbSet<User> Users { get; set; }
        public DbSet<Profile> Profiles { get; set; }
        public DbSet<Contact> Contacts { get; set; }
        public DbSet<UserStatus> UserStatuses { get; set; }
        public DbSet<UserOrgMap> UserOrgMaps { get; set; }
        public DbSet<Org> Orgs { get; set; }
        public DbSet<OrgRole> OrgRoles { get; set; }
        public DbSet<Approve> Approves { get; set; }
        public DbSet<IndividualPopedom> IndividualPopedoms { get; set; }
        public DbSet<Blog> Blogs { get; set; }
        public DbSet<BlogType> BlogTypes { get; set; }
        public DbSet<Visited> Visiteds { get; set; }
        public DbSet<Comment> Comments { get; set; }
        public DbSet<Reply> Replies { get; set; }
        public DbSet<Feed> Feeds { get; set; }
        public DbSet<FriendGroup> FriendGroups { get; set; }
        public DbSet<Friendship> Friendships { get; set; }
        public DbSet<GameArea> GameAreas { get; set; }
        public DbSet<Game> Games { get; set; }
        public DbSet<UserGameMap> UserGameMaps { get; set; }
        public DbSet<Server> Servers { get; set; }
        public DbSet<OrgGameMap> OrgGameMaps { get; set; }
        public DbSet<OrgServerMap> OrgServerMaps { get; set; }
        public DbSet<HzPyDictionary> HzPyDictionaries { get; set; }
        public DbSet<Letter> Letters { get; set; }
        public DbSet<MessageBoard> MessageBoards { get; set; }
        public DbSet<Message> Messages { get; set; }
        public DbSet<Module> Modules { get; set; }
        public DbSet<UserModuleMap> UserModuleMaps { get; set; }
        public DbSet<OrgFriendship> OrgFriendships { get; set; }
        public DbSet<OrgPopedom> OrgPopedoms { get; set; }
        public DbSet<OrgContact> OrgContacts { get; set; }
        public DbSet<GameRole> GameRoles { get; set; }
        public DbSet<ServerNews> ServerNews { get; set; }
        public DbSet<Shared> Shareds { get; set; }
        public DbSet<TagRelation> TagRelations { get; set; }
        public DbSet<Tag> Tags { get; set; }
        public DbSet<UserCustomTag> UserCustomTags { get; set; }
        public DbSet<VerifyCode> VerifyCodes { get; set; }
        public DbSet<Suggestion> Suggestions { get; set; }

        /// <summary>
        /// Clearing matters because Add leaves the new entity tracked. A later Update of a
        /// separately queried instance with the same key would then fail on the duplicate identity;
        /// UpdateProfile after UppdateDefaultProfileAndContact_Userid is such a case. The method
        /// still returns the base row count, which Replace turns into its bool.
        /// </summary>
        public override int SaveChanges()
        {
            int saved = base.SaveChanges();
            ChangeTracker.Clear();
            return saved;
        }

        /// <summary>
        /// The connection string comes from the constructor. NoTracking makes every LINQ query
        /// return detached objects, which is why the repositories call Update before saving an
        /// object they have changed.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            options.UseSqlite(connectionString).UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);
        }

        protected override void OnModelCreating(ModelBuilder model)
        {
            // Profile and Contact use the user's id as their own key, so each user has at most one
            // row of each, and lookups by UserId find one row or none.
            model.Entity<Profile>().HasKey(p => p.UserId);
            model.Entity<Contact>().HasKey(c => c.UserId);
            // These are seed rows with fixed ids 1 and 2. EnsureCreated writes them into every new
            // database, so changing them here changes what a fresh database starts with.
            model.Entity<OrgRole>().HasData(new OrgRole { Id = 1, Name = "管理员" }, new OrgRole { Id = 2, Name = "成员" });
        }
    }
}
