using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alromex.Server.EmbedIO.Properties
{
    /// <summary>
    /// The program's images, written by hand in the shape the resource designer generates (a
    /// static property per resource, a new object on every read). The images are drawn here, so the
    /// project carries no .resx.
    /// </summary>
    internal class Resources
    {
        private static readonly Size DocumentSize = new Size(90, 115);

        /// <summary>
        /// A blank page with a folded corner: the thumbnail shown while a sample document has no
        /// thumbnail of its own. The size matches the sample-document card's thumbnail box.
        /// </summary>
        internal static Bitmap document
        {
            get
            {
                var bitmap = new Bitmap(DocumentSize.Width, DocumentSize.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                using (var border = new Pen(Color.FromArgb(160, 160, 160)))
                using (var line = new Pen(Color.FromArgb(210, 210, 210), 2))
                using (var fold = new SolidBrush(Color.FromArgb(225, 225, 225)))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.Clear(Color.Transparent);

                    const int margin = 8;
                    const int corner = 18;
                    var right = DocumentSize.Width - margin;
                    var bottom = DocumentSize.Height - margin;
                    var page = new[]
                    {
                        new Point(margin, margin),
                        new Point(right - corner, margin),
                        new Point(right, margin + corner),
                        new Point(right, bottom),
                        new Point(margin, bottom)
                    };
                    graphics.FillPolygon(Brushes.White, page);
                    graphics.DrawPolygon(border, page);

                    var flap = new[]
                    {
                        new Point(right - corner, margin),
                        new Point(right - corner, margin + corner),
                        new Point(right, margin + corner)
                    };
                    graphics.FillPolygon(fold, flap);
                    graphics.DrawPolygon(border, flap);

                    for (var y = margin + corner + 12; y < bottom - 10; y += 11)
                    {
                        graphics.DrawLine(line, margin + 10, y, right - 10, y);
                    }
                }

                return bitmap;
            }
        }
    }
}
