/*
 * A code string stored against an email address, with a creation time.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class VerifyCode
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Code { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
