/*
 * Stores one VerifyCode record and returns a bool result.
 */
using RenneDor.Ezsocio.DataEntities;

namespace RenneDor.Ezsocio.DataProvider
{
    public interface IVerifyCodeRepository
    {
        bool Create(VerifyCode code);
    }
}
