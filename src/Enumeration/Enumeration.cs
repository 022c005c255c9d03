/*
 * Enumerations for load timing, which records are selected, sort order and source type; Selected
 * and SourceType start numbering at 1, not 0.
 */
namespace RenneDor.Ezsocio.DataProvider.Enumeration
{
    public enum Load
    {
        Delay,
        Normal
    }

    public enum Selected
    {
        Joined = 1,
        Created,
        All,
        AllByServer,
    }

    public enum Sort
    {
        Popular,
        Latest,
        Default,
    }

    public enum SourceType
    {
        FromSelf = 1,
        FromOrg,
        FromGame,
        FromServer,
    }
}
