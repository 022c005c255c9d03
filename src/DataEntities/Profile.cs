/*
 * One profile per user, keyed by UserId as configured in DataContext. Each value field is followed
 * by a Ck flag of the same name. UpdateBaseInfo overwrites every value field but keeps a flag when
 * its nullable argument is null. UppdateDefaultProfileAndContact_Userid creates the row with
 * default values.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Profile
    {
        public int UserId { get; set; }
        public string Gender { get; set; }
        public bool CkGender { get; set; }
        /// <summary>
        /// The field is non-nullable, so a row created by UppdateDefaultProfileAndContact_Userid
        /// holds DateTime.MinValue here.
        /// </summary>
        public DateTime Birthday { get; set; }
        public bool CkBirthday { get; set; }
        public string Constellation { get; set; }
        public bool CkConstellation { get; set; }
        public string Zodia { get; set; }
        public bool CkZodia { get; set; }
        public string BloodType { get; set; }
        public bool CkBloodType { get; set; }
        public string Hometown { get; set; }
        public bool CkHometown { get; set; }
        public string Body { get; set; }
        public bool CkBody { get; set; }
        public string Emotional { get; set; }
        public bool CkEmotional { get; set; }
        public string DatingPurpose { get; set; }
        public bool CkDatingPurpose { get; set; }
        public string CurrentStatus { get; set; }
        public bool CkCurrentStatus { get; set; }
    }
}
