/*
 * Saves a verify code stamped with the current local time and reports whether rows were written.
 */
using System;
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public class VerifyCodeRepository(DataContext db) : IVerifyCodeRepository
    {
        public bool Create(VerifyCode code)
        {
            code.CreateTime = DateTime.Now;
            db.VerifyCodes.Add(code);
            return db.SaveChanges() > 0;
        }
    }
}
