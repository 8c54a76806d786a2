using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// The fonts, tick colour and title of the channel strip.
    /// </summary>
    public partial class MyTextBar
    {
        /// <summary>
        /// Font of the scale labels and the value text; bold is the title font.
        /// </summary>
        private Font normalize;
        private Font bold;
        /// <summary>
        /// Pixels added to the meter rectangle that a level change repaints.
        /// </summary>
        private int buffer = 2;
        private bool bshowupdown;

        [Category("附加属性")]
        [Description("刻度颜色")]
        public Color TickColor
        {
            get { return _tickColor; }
            set { _tickColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// Writes the title (the text of lbl_Text) in bold and FontColor, centred in the band of
        /// 15 pixels at the bottom that the layout rectangles of OnPaint leave free.
        /// </summary>
        private void DrawTitle(Graphics g)
        {
            Rectangle rect = new Rectangle(0, this.Height - 15, this.Width, 15);
            TextRenderer.DrawText(g, this.lbl_Text.Text, this.bold, rect, this.FontColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
