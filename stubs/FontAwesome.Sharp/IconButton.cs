// Stand-in for FontAwesome.Sharp (not served for net48): IconButton, a Button with an icon. Instead of the icon font
// it draws a plain line glyph for each IconChar (pen on a square, trash can) in IconColor, IconSize pixels wide.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    public class IconButton : Button
    {
        private IconChar _iconChar = IconChar.None;
        private Color _iconColor = Color.Black;
        private IconFont _iconFont = IconFont.Auto;
        private int _iconSize = 48;

        [DefaultValue(IconChar.None)]
        public IconChar IconChar
        {
            get => _iconChar;
            set
            {
                _iconChar = value;
                Invalidate();
            }
        }

        public Color IconColor
        {
            get => _iconColor;
            set
            {
                _iconColor = value;
                Invalidate();
            }
        }

        [DefaultValue(IconFont.Auto)]
        public IconFont IconFont
        {
            get => _iconFont;
            set
            {
                _iconFont = value;
                Invalidate();
            }
        }

        [DefaultValue(48)]
        public int IconSize
        {
            get => _iconSize;
            set
            {
                _iconSize = Math.Max(1, value);
                Invalidate();
            }
        }

        /// <summary>
        /// Draws straight onto the button on every paint and leaves Image unset, whereas the
        /// library's IconButton renders the icon into its Image property. Because of that,
        /// ImageAlign and TextImageRelation do not move this glyph, which is always centred and at
        /// most IconSize - 2 pixels wide.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_iconChar == IconChar.None) return;

            var side = Math.Min(_iconSize, Math.Min(ClientSize.Width, ClientSize.Height)) - 2;
            if (side < 4) return;
            var box = new RectangleF((ClientSize.Width - side) / 2f, (ClientSize.Height - side) / 2f, side, side);

            var graphics = e.Graphics;
            var oldMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(Enabled ? _iconColor : SystemColors.GrayText, Math.Max(1f, side / 12f)))
            {
                switch (_iconChar)
                {
                    case IconChar.PenToSquare:
                        DrawPenToSquare(graphics, pen, box);
                        break;
                    case IconChar.TrashCan:
                        DrawTrashCan(graphics, pen, box);
                        break;
                }
            }

            graphics.SmoothingMode = oldMode;
        }

        private static void DrawPenToSquare(Graphics g, Pen pen, RectangleF r)
        {
            float X(float f) => r.Left + f * r.Width;
            float Y(float f) => r.Top + f * r.Height;

            // open square (gap at the top right where the pen comes in)
            g.DrawLines(pen, new[]
            {
                new PointF(X(0.5f), Y(0.2f)), new PointF(X(0.15f), Y(0.2f)), new PointF(X(0.15f), Y(0.85f)),
                new PointF(X(0.8f), Y(0.85f)), new PointF(X(0.8f), Y(0.5f)),
            });
            // pen: a slanted bar with a tip
            g.DrawLine(pen, X(0.45f), Y(0.55f), X(0.85f), Y(0.15f));
            g.DrawLine(pen, X(0.45f), Y(0.55f), X(0.4f), Y(0.6f));
        }

        private static void DrawTrashCan(Graphics g, Pen pen, RectangleF r)
        {
            float X(float f) => r.Left + f * r.Width;
            float Y(float f) => r.Top + f * r.Height;

            g.DrawLine(pen, X(0.15f), Y(0.25f), X(0.85f), Y(0.25f)); // lid
            g.DrawLines(pen, new[] { new PointF(X(0.4f), Y(0.25f)), new PointF(X(0.4f), Y(0.12f)), new PointF(X(0.6f), Y(0.12f)), new PointF(X(0.6f), Y(0.25f)) }); // handle
            g.DrawLines(pen, new[] { new PointF(X(0.22f), Y(0.25f)), new PointF(X(0.28f), Y(0.88f)), new PointF(X(0.72f), Y(0.88f)), new PointF(X(0.78f), Y(0.25f)) }); // body
            g.DrawLine(pen, X(0.42f), Y(0.4f), X(0.43f), Y(0.75f));
            g.DrawLine(pen, X(0.58f), Y(0.4f), X(0.57f), Y(0.75f));
        }
    }
}
