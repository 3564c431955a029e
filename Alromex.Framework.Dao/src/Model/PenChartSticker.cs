/*
 * Holds one sticker record whose CategoryId matches the int ID of PenChartStickerCategory by type
 * only; nothing here checks that the category exists.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PenChartSticker
    {
        public int ID { get; set; }

        public int CategoryId { get; set; }

        public string StickerHashPath { get; set; }

        public string StickerUBRSPath { get; set; }

        public string ThumbnailHashPath { get; set; }

        public string ThumbnailUBRSPath { get; set; }

        public DateTime UsedAt { get; set; }

        public DateTime CreatedAt { get; set; }

        public string CreatedUserID { get; set; }
    }
}
