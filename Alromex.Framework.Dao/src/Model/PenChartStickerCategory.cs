/*
 * Names one category by an int ID, with its creation time and creating user.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PenChartStickerCategory
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public DateTime CreatedAt { get; set; }

        public string CreatedUserID { get; set; }
    }
}
