/*
 * Holds one image record with two path strings each for the image and its thumbnail, plus last-use
 * and creation times; PenChartSticker uses the same layout of paths and times.
 */
using System;

namespace Alromex.Framework.Dao.Model
{
    public class PenChartImage
    {
        public int Id { get; set; }

        public string PatientNumber { get; set; }

        public string ImageHashPath { get; set; }

        public string ImageUBRSPath { get; set; }

        public string ThumbnailHashPath { get; set; }

        public string ThumbnailUBRSPath { get; set; }

        public DateTime UsedAt { get; set; }

        public DateTime CreatedAt { get; set; }

        public string CreatedUserID { get; set; }
    }
}
