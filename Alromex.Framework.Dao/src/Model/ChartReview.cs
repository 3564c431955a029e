/*
 * Flat record where Iscomplete, Isasterisk and Isoutpatient are ints, not bools, so any integer is
 * accepted; Lastsavedatetime keeps date and time together in one DateTime.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ChartReview
    {
        public int Visitnumber { get; set; }
        public int Chartyear { get; set; }
        public int Iscomplete { get; set; }
        public int Isasterisk { get; set; }
        public string Memo { get; set; }
        public string Lastsavedoctorid { get; set; }
        public DateTime Lastsavedatetime { get; set; }
        public int Isoutpatient { get; set; }
    }
}
