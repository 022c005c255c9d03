/*
 * A letter row from FromUserId to ToUserId with a title, content, a SendTime and an integer
 * ReadState.
 */
using System;

namespace RenneDor.Ezsocio.DataEntities
{
    public class Letter
    {
        public int Id { get; set; }
        public int FromUserId { get; set; }
        public int ToUserId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime SendTime { get; set; }
        public int ReadState { get; set; }
    }
}
