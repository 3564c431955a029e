/*
 * Holds an age split into whole years, months and days.
 */
namespace Alromex.Framework.Common.Global.CommonType
{
    public class Age
    {
        public int Years { get; set; }
        public int Months { get; set; }
        public int Days { get; set; }
    }
}
