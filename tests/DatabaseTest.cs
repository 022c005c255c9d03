/*
 * Gives each test class instance its own empty database in a temp file, built from the model with
 * EnsureCreated, plus a helper that adds a user. xUnit makes a new instance for each test, so no
 * test sees another's rows, and ids start at 1. Dispose closes the context before deleting the
 * file.
 */
using System;
using System.IO;
using RenneDor.Ezsocio.DataEntities;
using RenneDor.Ezsocio.DataProvider;

namespace RenneDor.Ezsocio.Tests
{
    public abstract class DatabaseTest : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates the file on disk right away.
        /// </summary>
        private readonly string path = Path.GetTempFileName();
        protected readonly DataContext db;

        protected DatabaseTest()
        {
            db = new DataContext("Data Source=" + path);
            db.Database.EnsureCreated();
        }

        protected User AddUser(string name)
        {
            return new AccountRepository(db).InsertUser(new User { Email = name + "@example.org", Password = "secret", TrueName = name });
        }

        public void Dispose()
        {
            // The context is disposed before the file is deleted.
            db.Dispose();
            File.Delete(path);
        }
    }
}
