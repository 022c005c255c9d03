/*
 * A row in the Approves set. ApproveRepository forces IsNew and CreateTime on insert, filters rows
 * by ToUserId and Type, and rewrites Operate.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Approve
    {
        public int Id { get; set; }
        public int FromUserId { get; set; }
        public int ToUserId { get; set; }
        public int Type { get; set; }
        public string Content { get; set; }
        public bool IsNew { get; set; }
        public int Operate { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
