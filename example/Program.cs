/*
 * Runs the account repository against a fresh SQLite file: it registers two users, creates the
 * first user's profile and contact rows, loads that user by email together with the related rows,
 * edits and saves the profile, and then searches users by a name fragment. Each step prints its
 * result to the console.
 */
using System;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;
using RenneDor.Ezsocio.DataProvider.Enumeration;

namespace RenneDor.Ezsocio.Example
{
    public static class Program
    {
        public static void Main()
        {
            using DataContext db = new DataContext("Data Source=backend.db");
            // Dropping and then recreating the database gives an empty schema on every run, so the
            // two inserts never collide with rows left over from an earlier run.
            db.Database.EnsureDeleted();
            db.Database.EnsureCreated();
            IAccountRepository accounts = new AccountRepository(db);

            User li = accounts.InsertUser(new User { Email = "li@example.org", Password = "secret", TrueName = "李逍遥", City = "杭州" });
            User lin = accounts.InsertUser(new User { Email = "lin@example.org", Password = "secret", TrueName = "林月如", City = "苏州" });
            Console.WriteLine($"registered: {li.Id} {li.TrueName}, {lin.Id} {lin.TrueName}");

            // This call must come before the profile edit, because UpdateProfile only writes when
            // a Profile row already exists, and found.Profile would otherwise be null.
            accounts.UppdateDefaultProfileAndContact_Userid(li.Id);
            // Load.Normal joins in Profile and Contact, which the next lines read; with any other
            // Load value both stay null and the dereference throws.
            User found = accounts.GetSingleByEmail("li@example.org", Load.Normal);
            Console.WriteLine($"by email: {found.TrueName}, contact email {found.Contact.Email}");

            found.Profile.Hometown = "余杭";
            found.Profile.CkHometown = true;
            Console.WriteLine($"profile updated: {accounts.UpdateProfile(found.Profile)}, hometown {accounts.GetProfileInfo(li.Id).Hometown}");

            // Load.Delay skips the Profile and Contact joins, which is enough because the loop
            // reads only scalar columns.
            foreach (User user in accounts.GetAccountsByName("林", Load.Delay))
            {
                Console.WriteLine($"name search: {user.Id} {user.TrueName} {user.City}");
            }
        }
    }
}
