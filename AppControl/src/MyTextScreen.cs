/*
 * Paints a control that shows its Text as a large centered or bottom-left label, a title and a
 * gradient progress bar, and lets the user drag it with the left button. Every property setter
 * stores its value and calls Invalidate, so OnPaint rebuilds the whole picture from the fields.
 * IsInBottom and ShowLargeText pick the layout branch, and ShowBar adds a lower bar in the bottom
 * layout. Mouse down records the grab offset, and mouse move repositions the control while the
 * left button is held. Mouse up ends the drag and opens the help text named by TitleLogNoPathName
 * when that file exists.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AppWin32;
using AppHelper;
using System.IO;
using AppResource;

namespace AppControl
{
    /// <summary>
    /// 文本文字展示X
    /// </summary>
    public class MyTextScreen : System.Windows.Forms.Control
    {
        /// <summary>
        /// Negated cursor position inside the control at the left press; adding it to the cursor
        /// position gives the new Location while dragging.
        /// </summary>
        private Point mouseOff;//鼠标移动位置变量
        /// <summary>
        /// True between a left press and the next left release; OnMouseMove only moves the control
        /// while it is set.
        /// </summary>
        private bool leftFlag;//标签是否为左键
        private string _titleText = "";
        private bool _showLargeText = true;
        private bool _showBar = false;
        /// <summary>
        /// Default bar state is 50 of 160. Value is not clamped here; DrawProgressBar limits only
        /// its colour channels to 0–255.
        /// </summary>
        private float _value = 50f;
        private float _maxValue = 160f;
        private Font _largeTextFont = new Font("微软雅黑", 32, FontStyle.Regular);
        private Color _largeForeColor = Color.Cyan;
        private Color _titleForeColor = Color.Black;
        private Font _titleFont = new Font("微软雅黑", 16, FontStyle.Regular);
        /// <summary>
        /// True selects the bottom-anchored layouts in OnPaint; false draws Text centered around
        /// mid-height.
        /// </summary>
        private bool _isInBottom = false;
        /// <summary>
        /// File name only; OnMouseUp prefixes it with the system root folder and Cfgs\LogNos.
        /// </summary>
        private string _titleLogNoPathName = "";

        public MyTextScreen()
        {
            // Double buffering keeps the repaint on every property change or drag from flickering,
            // and a transparent BackColor is allowed.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Text is drawn only in OnPaint, so without this call the old text would stay on
                // screen until some other repaint.
                this.Invalidate();
            }
        }
        /// <summary>
        /// 标题文本
        /// </summary>
        [Category("附加属性")]
        [Description("标题文本")]
        public string TitleText
        {
            get
            {
                return _titleText;
            }
            set
            {
                _titleText = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 指示是否只显示大文本
        /// </summary>
        [Description("指示是否只显示大文本")]
        [Category("附加属性")]
        public bool ShowLargeText
        {
            get
            {
                return _showLargeText;
            }
            set
            {
                _showLargeText = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 指示是否显示连接进度条
        /// </summary>
        [Category("附加属性")]
        [Description("指示是否显示连接进度条")]
        public bool ShowBar
        {
            get
            {
                return _showBar;
            }
            set
            {
                _showBar = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 进度条值
        /// </summary>
        [Category("附加属性")]
        [Description("进度条值")]
        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 进度条最大值
        /// </summary>
        [Description("进度条最大值")]
        [Category("附加属性")]
        public float MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 大文本字体
        /// </summary>
        [Category("附加属性")]
        [Description("大文本字体")]
        public Font LargeTextFont
        {
            get
            {
                return _largeTextFont;
            }
            set
            {
                _largeTextFont = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 大文本颜色
        /// </summary>
        [Category("附加属性")]
        [Description("大文本颜色")]
        public Color LargeForeColor
        {
            get
            {
                return _largeForeColor;
            }
            set
            {
                _largeForeColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 标题文本颜色
        /// </summary>
        [Category("附加属性")]
        [Description("标题文本颜色")]
        public Color TitleForeColor
        {
            get
            {
                return _titleForeColor;
            }
            set
            {
                _titleForeColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 指示标题的字体
        /// </summary>
        [DefaultValue(typeof(Color))]
        [Category("附加属性")]
        [Description("指示标题的字体")]
        public Font TitleFont
        {
            get
            {
                return _titleFont;
            }
            set
            {
                _titleFont = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 指示是否在界面上方
        /// </summary>
        [Category("附加属性")]
        [Description("指示是否在界面上方")]
        [DefaultValue(false)]
        public bool IsInBottom
        {
            get
            {
                return _isInBottom;
            }
            set
            {
                _isInBottom = value;
                Invalidate();
            }
        }
        /// <summary>
        /// 标题LogNo文件路径
        /// </summary>
        [Category("附加属性")]
        [Description("标题LogNo文件路径")]
        public string TitleLogNoPathName
        {
            get
            {
                return _titleLogNoPathName;
            }
            set
            {
                _titleLogNoPathName = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
            // With ShowLargeText off, a bar covering the client area less a 2-px margin is painted
            // first in either layout, and bottom layouts then draw over it. This happens before
            // the empty-Text checks below, so the bar still shows when Text is empty.
            if (ShowLargeText == false)
            {
                RectangleF barRect = new RectangleF(2f, 2f, this.Width - 4f, this.Height - 4f);
                DrawProgressBar(g, barRect);
            }
            if (_isInBottom == false)
            {
                // Empty Text ends painting here, after any bar has been drawn.
                if (Text == "")
                {
                    g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                    return;
                }
                TextFormatFlags flags = TextFormatFlags.NoPadding;
                string strContent = Text;
                SizeF size = new SizeF();
                Color textColor = this.LargeForeColor;
                Font textFont = this.LargeTextFont;
                // The large colour and font are used only when large text is shown; otherwise the
                // control's ForeColor and Font apply.
                if (ShowLargeText == false)
                {
                    textColor = ForeColor;
                    textFont = Font;
                }
                size = TextRenderer.MeasureText(strContent, textFont, this.ClientRectangle.Size, flags);

                int width = (int)size.Width;
                // Centered horizontally and starting 25 px above mid-height. Example: Width 200,
                // Height 100 and a measured width of 60 give x = 70, y = 25.
                Rectangle rect = new Rectangle((Width - width) / 2, Height / 2 - 25, width, (int)(size.Height + 8));
                g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                TextRenderer.DrawText(g, strContent, textFont, rect, textColor, flags);
                // The title is centered below, starting 10 px under the first line's measured
                // height, in a rectangle that extends Height further down.
                Size titleSize = TextRenderer.MeasureText(TitleText, TitleFont, this.ClientRectangle.Size, flags);
                Rectangle titleRect = new Rectangle((Width - titleSize.Width) / 2, Height / 2 - 25 + (int)(size.Height) + 10, titleSize.Width, Height);
                TextRenderer.DrawText(g, TitleText, TitleFont, titleRect, TitleForeColor, flags);
            }
            else if (_isInBottom == true)
            {
                // Bottom layouts: exactly one of the three branches runs, chosen by ShowLargeText
                // and ShowBar.
                if (ShowLargeText)
                {
                    if (Text == "")
                    {
                        g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                        return;
                    }
                    TextFormatFlags flags = TextFormatFlags.NoPadding;
                    string strContent = Text;
                    SizeF size = new SizeF();
                    Color textColor = this.LargeForeColor;
                    Font textFont = this.LargeTextFont;
                    size = TextRenderer.MeasureText(strContent, textFont, this.ClientRectangle.Size, flags);

                    int width = (int)size.Width;
                    // Left-aligned, with its top one LargeTextFont line height above the bottom
                    // edge.
                    Rectangle rect = new Rectangle(0, Height - textFont.Height, width, (int)(size.Height + 8));
                    g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                    TextRenderer.DrawText(g, strContent, textFont, rect, textColor, flags);
                }
                else if (ShowLargeText == false && ShowBar == true)
                {
                    // A 20-px bar whose top sits at three quarters of the height using integer
                    // division. Example: Height 100 gives 50 + 50/2 = 75, and Height 101 gives 50
                    // + 51/2 = 75.
                    RectangleF barRect = new RectangleF(2f, this.Height / 2 + (Height - this.Height / 2) / 2, this.Width - 4f, 20f);
                    DrawProgressBar(g, barRect);
                    if (TitleText != "")
                    {
                        TextFormatFlags flags = TextFormatFlags.NoPadding;
                        string strContent = TitleText;
                        SizeF size = new SizeF();
                        Color textColor = this.TitleForeColor;
                        Font textFont = this.TitleFont;

                        size = TextRenderer.MeasureText(strContent, textFont, this.ClientRectangle.Size, flags);

                        int width = (int)size.Width;
                        // The title sits one font height plus a quarter of the height above the
                        // bottom, just above the bar. Example: Height 100 and font height 21 give
                        // y = 100 − 21 − 25 = 54.
                        Rectangle rect = new Rectangle(0, Height - textFont.Height - (Height - this.Height / 2) / 2, width, (int)(size.Height + 8));
                        g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                        TextRenderer.DrawText(g, strContent, textFont, rect, textColor, flags);

                    }

                }
                else if (ShowLargeText == false && ShowBar == false)
                {
                    // Without a bar, the title top is placed its font height plus 10 px above the
                    // bottom; with an empty TitleText nothing more is drawn.
                    if (TitleText != "")
                    {
                        TextFormatFlags flags = TextFormatFlags.NoPadding;
                        string strContent = TitleText;
                        SizeF size = new SizeF();
                        Color textColor = this.TitleForeColor;
                        Font textFont = this.TitleFont;

                        size = TextRenderer.MeasureText(strContent, textFont, this.ClientRectangle.Size, flags);


                        int width = (int)size.Width;
                        Rectangle rect = new Rectangle(0, Height - textFont.Height - 10, width, (int)(size.Height + 8));
                        g.FillRectangle(Brushes.Transparent, e.ClipRectangle);
                        TextRenderer.DrawText(g, strContent, textFont, rect, textColor, flags);

                    }
                }


            }

        }

        /// <summary>
        /// Draws a gray outline, fills rec with BackColor and insets a 2-px BackColor frame. It
        /// then fills the part proportional to Value/MaxValue with a left-to-right gradient ending
        /// in red, and finally paints the top half of the whole bar white. Example: width 200,
        /// Value 50 and MaxValue 160 give a 62-px fill whose start colour has red 176 (256*110/160)
        /// and green 80 (256*50/160).
        /// </summary>
        private void DrawProgressBar(Graphics g, RectangleF rec)
        {
            //绘制进度条
            System.Drawing.Rectangle outline = new Rectangle();
            outline.Y = (int)rec.Y;
            outline.Height = (int)rec.Height;
            outline.X = (int)rec.X;
            outline.Width = (int)rec.Width;
            using (Pen pen = new Pen(Color.Gray, 1))
                g.DrawRectangle(pen, outline);
            using (SolidBrush back = new SolidBrush(this.BackColor))
                g.FillRectangle(back, rec);
            outline.X += 1;
            outline.Y += 1;
            outline.Height -= 2;
            outline.Width -= 2;
            using (Pen pen = new Pen(this.BackColor, 2))
                g.DrawRectangle(pen, outline);
            int width = 0;
            // MaxValue 0 leaves the filled width at 0, so no gradient rectangle is painted.
            if (MaxValue != 0)
            {
                width = (int)(rec.Width * Value / MaxValue);
            }
            RectangleF rec1 = new RectangleF(rec.X, rec.Y, width, rec.Height);
            // The red channel falls as Value rises. Both channels are clamped to 0–255 because a
            // Value outside 0..MaxValue gives numbers outside the colour range.
            int red = (int)(256 * (MaxValue - Value) / MaxValue);
            if (red < 0)
            {
                red = 0;
            }
            if (red > 255)
            {
                red = 255;
            }

            int green = (int)(256 * Value / MaxValue);
            if (green < 0)
            {
                green = 0;
            }
            if (green > 255)
            {
                green = 255;
            }

            // LinearGradientBrush needs a non-empty rectangle, so a zero or negative fill is
            // skipped.
            if (rec1.Width > 0 && rec1.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rec1, Color.FromArgb(red, green, 0), Color.Red, 0, false))
                    g.FillRectangle(brush, rec1);
            }
            // The white top half is painted over both the fill and the background, leaving only
            // the lower half coloured.
            rec1 = new RectangleF(rec.X, rec.Y, rec.Width, rec.Height / 2);
            g.FillRectangle(Brushes.White, rec1);//上半段白色画刷
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                leftFlag = true;//如果是左键，则置标签为true
                // Stored negated so OnMouseMove can apply it with Offset.
                mouseOff = new Point(-e.X, -e.Y); //得到变量的值
            }
            base.OnMouseDown(e);

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (leftFlag)
            {
                // Control.MousePosition, taken into the parent's client coordinates and shifted by
                // the grab offset, becomes the new Location on every move while the left button is
                // held.
                Point mouseSet = Parent.PointToClient(Control.MousePosition);
                mouseSet.Offset(mouseOff.X, mouseOff.Y);  //设置移动后的位置
                Location = mouseSet;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                leftFlag = false;//释放鼠标后，标签置为false
            }
            base.OnMouseUp(e);
            // Runs on every release of any button, including the end of a drag, whenever
            // TitleLogNoPathName is set.
            if (!string.IsNullOrEmpty(TitleLogNoPathName))
            {
                try
                {
                    // Any exception while building the path or reading and showing the file is
                    // caught and ignored, so a failed help lookup leaves the control unchanged.
                    string pathname = Path.Combine(HelperHHTEnvironment.GetSystemRootFolder(), "Cfgs", "LogNos", TitleLogNoPathName);
                    if (File.Exists(pathname))
                    {
                        // The text returned by FrmShowHTML.GetHtmlText is passed to
                        // FrmShowHTML.ShowAsModalDialog with the title 帮助.
                        string text = FrmShowHTML.GetHtmlText(pathname);
                        FrmShowHTML.ShowAsModalDialog("帮助", text);
                    }
                }
                catch { }
            }
        }
    }
}
