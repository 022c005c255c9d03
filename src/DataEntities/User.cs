/*
 * An account row. EF fills in the generated Id on insert, and InsertUser sets CreateTime.
 * LastLoginDate stays null until UpdateLastLoginDate sets it. Profile and Contact are filled only
 * when the user is queried with Load.Normal.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class User
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string TrueName { get; set; }
        public int Sex { get; set; }
        public string City { get; set; }
        public bool HasAvatar { get; set; }
        public bool Online { get; set; }
        public DateTime? LastLoginDate { get; set; }
        public DateTime CreateTime { get; set; }
        public string RssAddress { get; set; }
        public string BlogSource { get; set; }
        public Profile Profile { get; set; }
        public Contact Contact { get; set; }
    }
}
