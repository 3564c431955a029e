/*
 * Holds four text fields, Date, Time, Size and Name, without parsing or checks.
 */
namespace Alromex.Framework.Common.Global.Model
{
    public class WinFtp
    {
        public string Date { get; set; }
        public string Time { get; set; }

        public string Size { get; set; }

        public string Name { get; set; }
    }
}
