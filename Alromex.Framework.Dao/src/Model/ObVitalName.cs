/*
 * Holds an Sdate with five Name strings. ObVital has the same five names, but neither class
 * references the other.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class ObVitalName
    {
        public DateTime Sdate { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
        public string Name4 { get; set; }
        public string Name5 { get; set; }
    }
}
