/*
 * A contact row keyed by UserId, as configured in DataContext, so each user has at most one. It is
 * created with the user's email.
 */
namespace RenneDor.Ezsocio.DataEntities
{
    public class Contact
    {
        public int UserId { get; set; }
        public string Email { get; set; }
        public string QQ { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
    }
}
