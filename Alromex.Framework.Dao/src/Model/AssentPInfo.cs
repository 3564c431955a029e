/*
 * Flat record that splits its registration moment into a DateTime and a TimeSpan; IsAssent is a
 * byte, so it holds 0 to 255 rather than just true or false.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class AssentPInfo
    {
        public int Seq { get; set; }
        public string Cno { get; set; }

        public byte IsAssent { get; set; }
        public string JsUId { get; set; }

        public DateTime RegDate { get; set; }

        public TimeSpan RegTime { get; set; }

        public DateTime SendDate { get; set; }
    }
}
