/*
 * Draws a button either as a standard Button or, with ShowNice on, as a rounded gradient shape
 * with an optional left icon, clipped text and a border. Mouse enter, leave, down and up set
 * ControlState and invalidate, and OnPaint chooses the gradient colours from that state.
 * CalculateRect splits the client area into icon and text rectangles, and GetTextFormatFlags turns
 * a ContentAlignment into TextRenderer flags. With ShowNice on, a mouse release also raises
 * OnClick with null event data when MyApp.IsCanClick() returns true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AppWin32;
using AppHelper;
using AppResource;

namespace AppControl
{
    /// <summary>
    /// 按钮基类
    /// </summary>
    public class MyBaseButton : Button
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 按钮底色
        /// </summary>
        private Color _baseColor = Color.FromArgb(128, 208, 255);
        /// <summary>
        /// 鼠标控制按钮状态
        /// </summary>
        private ControlState _controlState;
        /// <summary>
        /// 图片大小
        /// </summary>
        private int _imageWidth = 18;
        /// <summary>
        /// 圆角路径样式
        /// </summary>
        private RoundStyle _roundStyle = RoundStyle.All;
        /// <summary>
        /// 圆弧大小
        /// </summary>
        private int _radius = 4;
        /// <summary>
        /// 是否显示自绘模式
        /// </summary>
        private bool _showNice;
        private bool _showBorder = true;

        public MyBaseButton()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, and double
            // buffering avoids flicker when state changes trigger a repaint.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// 按钮底色
        /// </summary>
        [Category("附加属性"), DefaultValue(typeof(Color), "128, 208, 255"), Description("背景色")]
        public Color BaseColor
        {
            // Like the other setters in this class, this only stores the value and does not call
            // Invalidate, so a change shows at the next repaint.
            get { return _baseColor; }
            set { _baseColor = value; }
        }

        /// <summary>
        /// 图片宽度
        /// </summary>
        [Category("附加属性"), Description("图片宽度"), DefaultValue(18)]
        public int ImageWidth
        {
            get { return _imageWidth; }
            set { _imageWidth = value; }
        }

        /// <summary>
        /// 圆角路径样式
        /// </summary>
        [Category("附加属性"), Description("圆角路径样式"), DefaultValue(typeof(RoundStyle), "1")]
        public RoundStyle RoundStyle
        {
            get { return _roundStyle; }
            set { _roundStyle = value; }
        }

        /// <summary>
        /// 圆弧大小
        /// </summary>
        [Category("附加属性"), Description("圆弧大小"), DefaultValue(4)]
        public int Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>
        /// 是否显示自绘模式
        /// </summary>
        [Category("附加属性"), Description("是否显示自绘模式"), DefaultValue(false)]
        public bool ShowNice
        {
            get
            {
                return this._showNice;
            }
            set
            {
                this._showNice = value;
            }

        }

        /// <summary>
        /// 是否显示边框
        /// </summary>
        [Category("附加属性"), Description("是否显示边框"), DefaultValue(true)]
        public bool ShowBorder
        {
            get
            {
                return this._showBorder;
            }
            set
            {
                this._showBorder = value;
            }

        }


        /// <summary>
        /// 是否选中: a toggled (latched down) button, painted as pressed while set.
        /// </summary>
        [Category("附加属性"), Description("是否选中"), DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }
        private bool _checked;

        /// <summary>
        /// 按钮按下: the same latched state as Checked.
        /// </summary>
        [Browsable(false)]
        public bool ButtonDown
        {
            get { return Checked; }
            set { Checked = value; }
        }

        /// <summary>
        /// 字体颜色: the ForeColor.
        /// </summary>
        [Browsable(false)]
        public Color FontColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>
        /// 图标: the Image, drawn at the left in the owner-drawn mode.
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get { return Image; }
            set { Image = value; }
        }

        /// <summary>
        /// 图标位置: the ImageAlign.
        /// </summary>
        [Browsable(false)]
        public ContentAlignment IconImageAlign
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }

        /// <summary>
        /// 文字位置 in the owner-drawn mode, where OnPaint keeps TextAlign centred.
        /// </summary>
        [Category("附加属性"), Description("文字位置"), DefaultValue(typeof(ContentAlignment), "MiddleCenter")]
        public ContentAlignment TextAlighn
        {
            get { return _textAlighn; }
            set { _textAlighn = value; Invalidate(); }
        }
        private ContentAlignment _textAlighn = ContentAlignment.MiddleCenter;

        /// <summary>
        /// 按钮状态
        /// </summary>
        internal ControlState ControlState
        {
            get { return _controlState; }
            set { _controlState = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 指示控件是否显示焦点
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                // Focus cues are always requested, whether or not keyboard navigation was used.
                return true;
            }
        }

        /// <summary>
        /// 鼠标进入控件
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // OnPaint distinguishes Normal and Hover only; any other state value is painted as
            // pressed.
            ControlState = ControlState.Hover;
            Cursor = Cursors.Hand;
            Invalidate();
        }

        /// <summary>
        /// 鼠标离开控件
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            ControlState = ControlState.Normal;
            Cursor = Cursors.Default;
            Invalidate();
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Pressed lasts until OnMouseUp or OnMouseLeave resets it to Normal.
            ControlState = ControlState.Pressed;
            Invalidate();
        }
        /// <summary>
        /// 鼠标弹起
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // A release always returns to Normal, not Hover, even while the cursor is still over
            // the button.
            ControlState = ControlState.Normal;
            Invalidate();
            // Only the owner-drawn mode raises the extra click below; in standard mode the base
            // Button handling is all that runs.
            if (this._showNice == false)
            {
                return;
            }
            if (MyApp.IsCanClick() == false)
            {
                return;
            }
            // Click handlers receive null as their EventArgs when the event is raised from here.
            this.OnClick(null);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            //指示是否显示自绘模式
            if (this._showNice == false)
            {
                base.OnPaint(e);
                // A checked button keeps a sunken (latched down) edge.
                if (_checked)
                {
                    ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
                }
                return;
            }
            Button pb = this;
            // These assignments run on every paint; the text is placed by TextAlighn instead.
            pb.FlatStyle = FlatStyle.Standard;
            pb.TextAlign = ContentAlignment.MiddleCenter;
            pb.ImageAlign = ContentAlignment.MiddleLeft;
            Graphics g = e.Graphics;

            Rectangle imageRect = new Rectangle();
            Rectangle textRect = new Rectangle();

            CalculateRect(out imageRect, out textRect);

            //绘制底色
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            // rect is one pixel smaller than the client area so that the fill and border path stay
            // inside the drawable pixels.
            Color startColor, endColor;
            LinearGradientMode gradientMode;
            if (_controlState == ControlState.Normal && _checked == false)
            {
                //按钮正常状态
                startColor = _baseColor;
                // Normal is a vertical gradient from BaseColor to a lighter shade of it; Hover
                // uses fixed blues, and Pressed a flat fill.
                endColor = ControlPaint.Light(_baseColor, 32);
                gradientMode = LinearGradientMode.Vertical;
            }
            else if (_controlState == ControlState.Hover && _checked == false)
            {
                //鼠标经过状态
                startColor = Color.FromArgb(32, 138, 255);
                endColor = Color.FromArgb(32, 64, 255);
                gradientMode = LinearGradientMode.Vertical;
            }
            else
            {
                //鼠标按下状态, and the checked (latched down) state
                startColor = Color.FromArgb(128, 208, 255);
                endColor = Color.FromArgb(128, 208, 255);
                gradientMode = LinearGradientMode.Vertical;
            }
            using (LinearGradientBrush b = new LinearGradientBrush(rect, startColor, endColor, gradientMode))
            using (GraphicsPath p = MethodApp.GetRoundRectPath(rect, _radius, _roundStyle))
            {
                // The corners that RoundStyle names are rounded with Radius.
                g.FillPath(b, p);
                // After the fill, the clip is set to the rounded path so the icon cannot draw past
                // the rounded corners.
                g.SetClip(p, CombineMode.Replace);
            }

            //绘制图片
            if (this.Image != null)
            {
                // imageRect comes from CalculateRect; this step is skipped when there is no Image.
                RectangleF rectF = new RectangleF(imageRect.X, imageRect.Y, imageRect.Width, imageRect.Height);
                g.DrawImage(this.Image, rectF);
            }

            //绘制文字
            using (SolidBrush solidBrush = new SolidBrush(ForeColor))
            {
                TextFormatFlags flags = GetTextFormatFlags(this._textAlighn, RightToLeft == RightToLeft.Yes);
                // The clip is replaced by the text rectangle, so text is cut at the icon side and
                // the inner margins rather than at the rounded outline.
                g.SetClip(textRect, CombineMode.Replace);
                TextRenderer.DrawText(g, Text, this.Font, textRect, ForeColor, flags);
            }


            //绘制边框
            if (this._showBorder)
            {
                // The path is rebuilt, SetClip with one argument replaces the clip with it, and
                // the border is drawn in a fixed dark blue.
                using (GraphicsPath p = MethodApp.GetRoundRectPath(rect, _radius, _roundStyle))
                using (Pen pen = new Pen(Color.FromArgb(20, 53, 143), 1.0f))
                {
                    g.SetClip(p);
                    g.DrawPath(pen, p);
                }
            }
        }

        /// <summary>
        /// Example: a 100×30 client area with ImageWidth 18 gives imageRect (4, 6, 18, 18) and
        /// textRect (24, 0, 74, 30). Without an image, textRect is (2, 0, 96, 30) and imageRect
        /// stays empty.
        /// </summary>
        private void CalculateRect(out Rectangle imageRect, out Rectangle textRect)
        {
            imageRect = new Rectangle();
            textRect = new Rectangle();

            Rectangle contentRect = ClientRectangle;

            if (this.Image == null)
            {
                textRect = new Rectangle(contentRect.X + 2, contentRect.Y, contentRect.Width - 4, contentRect.Height);
                return;
            }
            imageRect = new Rectangle(contentRect.X + 4, contentRect.Y + (contentRect.Height - ImageWidth) / 2, ImageWidth, ImageWidth);
            textRect = new Rectangle(imageRect.Right + 2, contentRect.Y, contentRect.Right - imageRect.Right - 4, contentRect.Height);
        }

        /// <summary>
        /// 获取文本绘制方式
        /// </summary>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // MiddleCenter and any value not listed in the switch keep this centered default.
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    flags = TextFormatFlags.Top | TextFormatFlags.Left;
                    break;
                case ContentAlignment.TopCenter:
                    flags = TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.TopRight:
                    flags = TextFormatFlags.Top | TextFormatFlags.Right;
                    break;
                case ContentAlignment.MiddleLeft:
                    flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left;
                    break;
                case ContentAlignment.MiddleRight:
                    flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Right;
                    break;
                case ContentAlignment.BottomLeft:
                    flags = TextFormatFlags.Bottom | TextFormatFlags.Left;
                    break;
                case ContentAlignment.BottomCenter:
                    flags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;
                    break;
                case ContentAlignment.BottomRight:
                    flags = TextFormatFlags.Bottom | TextFormatFlags.Right;
                    break;
            }
            // OR-ed into the alignment flags, so right-to-left reading order combines with any
            // alignment.
            if (rightToleft)
            {
                flags |= TextFormatFlags.RightToLeft;
            }
            return flags;
        }
    }
}
