/*
 * A row pairing an Hz string with a Py string, plus an integer KeyType and a UsedTimes count.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class HzPyDictionary
    {
        public int Id { get; set; }
        public string Hz { get; set; }
        public string Py { get; set; }
        public int KeyType { get; set; }
        public int UsedTimes { get; set; }
    }
}
