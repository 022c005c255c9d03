using System;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class VerifyCodeRepository : IVerifyCodeRepository
    {
        private readonly DataContext db;

        public VerifyCodeRepository(DataContext db)
        {
            this.db = db;
        }

        public bool Create(VerifyCode code)
        {
            code.CreateTime = DateTime.Now;
            db.VerifyCodes.Add(code);
            return db.SaveChanges() > 0;
        }
    }
}
