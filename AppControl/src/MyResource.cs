/*
 * Placeholder art. The product's images are not in this repository, so every image here is a
 * plain placeholder drawn in code: a rectangle of one colour with a darker outline, in the size
 * the controls show it. The brushes are the overlays that MyTextBar paints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// Images and brushes of MyTextBar (placeholders).
    /// </summary>
    internal static class MyResource
    {
        /// <summary>
        /// A width x height image filled with color and outlined one step darker.
        /// </summary>
        internal static Bitmap Placeholder(int width, int height, Color color)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush brush = new SolidBrush(color))
            using (Pen pen = new Pen(ControlPaint.Dark(color)))
            {
                g.FillRectangle(brush, 0, 0, width, height);
                g.DrawRectangle(pen, 0, 0, width - 1, height - 1);
            }
            return bmp;
        }

        internal static Image CtrlPanel { get; } = Placeholder(80, 480, Color.FromArgb(45, 45, 48));
        internal static Image Mute { get; } = Placeholder(32, 20, Color.FromArgb(0, 84, 132));
        internal static Image MuteDown { get; } = Placeholder(32, 20, Color.FromArgb(200, 40, 40));
        internal static Image Phase { get; } = Placeholder(32, 20, Color.FromArgb(0, 84, 132));
        internal static Image PhaseDown { get; } = Placeholder(32, 20, Color.FromArgb(230, 160, 0));
        internal static Image DwonImage { get; } = Placeholder(64, 20, Color.FromArgb(30, 144, 255));
        internal static Image NormImage { get; } = Placeholder(64, 20, Color.FromArgb(70, 70, 70));
        internal static Image SubEQ { get; } = Placeholder(8, 8, Color.FromArgb(0, 200, 120));
        internal static Image SubHPF { get; } = Placeholder(8, 8, Color.FromArgb(255, 200, 0));
        internal static Image SubLPF { get; } = Placeholder(8, 8, Color.FromArgb(255, 120, 0));
        internal static Brush MapBrushReadOnly { get; } = new SolidBrush(Color.FromArgb(120, 128, 128, 128));
        internal static Brush MapBrushBack { get; } = new SolidBrush(Color.FromArgb(60, 30, 144, 255));
    }
}
