/*
 * Links a user to an org with a RoleId, an integer State, a remark and a join time.
 * GetAccountsByOrgId loads the User and Org navigations when called with Load.Normal.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class UserOrgMap
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int OrgId { get; set; }
        public int RoleId { get; set; }
        public int State { get; set; }
        public string Remark { get; set; }
        public DateTime JoinTime { get; set; }
        public User User { get; set; }
        public Org Org { get; set; }
    }
}
