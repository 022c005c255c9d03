/*
 * Maps three access names to the fixed integers 0, 1 and 2.
 */
namespace RenneDor.Ezsocio.DataProvider
{
    public enum Access
    {
        Personal = 0,
        Friend = 1,
        Guest = 2
    }
}
