/*
 * Groups static drawing routines for glossy, pill-shaped highlights. Each routine takes a
 * Graphics, a target rectangle and a colour or brush, and the Aqua routines also take an
 * orientation. The private constructor prevents instances.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace AppControl
{
    public sealed class DrawMACStyleHelper
    {
        private DrawMACStyleHelper()
        {

        }

        /// <summary>
        /// 绘制复古的水滴风格
        /// </summary>
        public static void DrawAquaPill(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
        {
            DrawAquaPillSingleLayer(g, drawRectF, drawColor, orientation);
            // White highlight over the upper (horizontal) or leading (vertical) half, then the outline.
            bool horizontal = orientation == Orientation.Horizontal;
            RectangleF glossRectF = horizontal
                ? new RectangleF(drawRectF.X + drawRectF.Height / 4, drawRectF.Y + 1, drawRectF.Width - drawRectF.Height / 2, drawRectF.Height / 2)
                : new RectangleF(drawRectF.X + 1, drawRectF.Y + drawRectF.Width / 4, drawRectF.Width / 2, drawRectF.Height - drawRectF.Width / 2);
            using (LinearGradientBrush brush = new LinearGradientBrush(glossRectF, Color.FromArgb(200, Color.White), Color.FromArgb(40, Color.White),
                horizontal ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                FillPill(brush, glossRectF, g);
            using (GraphicsPath path = PillPath(drawRectF))
            using (Pen pen = new Pen(ControlPaint.Dark(drawColor)))
                g.DrawPath(pen, path);
        }

        public static void DrawAquaPillSingleLayer(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(drawRectF, ControlPaint.LightLight(drawColor), drawColor,
                orientation == Orientation.Horizontal ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                FillPill(brush, drawRectF, g);
        }

        public static void FillPill(Brush b, RectangleF rect, Graphics g)
        {
            using (GraphicsPath path = PillPath(rect))
                g.FillPath(b, path);
        }

        /// <summary>
        /// A rectangle with semicircular ends on its shorter sides.
        /// </summary>
        private static GraphicsPath PillPath(RectangleF rect)
        {
            GraphicsPath path = new GraphicsPath();
            float d = Math.Min(rect.Width, rect.Height);
            if (rect.Width >= rect.Height)
            {
                path.AddArc(rect.X, rect.Y, d, d, 90, 180);
                path.AddArc(rect.Right - d, rect.Y, d, d, 270, 180);
            }
            else
            {
                path.AddArc(rect.X, rect.Y, d, d, 180, 180);
                path.AddArc(rect.X, rect.Bottom - d, d, d, 0, 180);
            }
            path.CloseFigure();
            return path;
        }
    }
}
