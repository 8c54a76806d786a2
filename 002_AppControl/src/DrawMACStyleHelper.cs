/*
 * Groups static drawing routines for glossy, pill-shaped highlights. Each routine takes a
 * Graphics, a target rectangle and a colour or brush, and the Aqua routines also take an
 * orientation. The private constructor prevents instances.
 */
using System.Drawing;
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
        }

        public static void DrawAquaPillSingleLayer(Graphics g, RectangleF drawRectF, Color drawColor, Orientation orientation)
        {
        }

        public static void FillPill(Brush b, RectangleF rect, Graphics g)
        {
            
        }
    }
}
