using System;

namespace Alromex.Framework.Dao.Model
{
    /// <summary>
    /// Labels of the free vital values, in force from Sdate on.
    /// </summary>
    public class VitalName
    {
        public DateTime Sdate { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Name3 { get; set; }
        public string Name4 { get; set; }
        public string Name5 { get; set; }
    }
}
