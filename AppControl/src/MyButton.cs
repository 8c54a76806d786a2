/*
 * Paints a button entirely from one of three images chosen by mouse state, with text drawn over
 * it. MouseEnter, MouseLeave, MouseDown and MouseUp set MouseState, whose setter invalidates.
 * OnPaint maps that state to DownImage, MoveImage or NormalImage, and a disabled button always
 * shows NormalImage with gray text. Click is also raised at press time when MyApp.IsCanClick()
 * allows it.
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
    /// 重画功能的按钮
    /// </summary>
    [DefaultEvent("Click")]
    [DefaultProperty("Text"), ToolboxBitmap(typeof(Button))]
    public class MyButton : Button
    {
        /// <summary>
        /// Starts as MouseLeave, which OnPaint treats like any unlisted state, so NormalImage is
        /// shown.
        /// </summary>
        EMouseState _mouseState = EMouseState.MouseLeave;
        /// <summary>
        /// The text is drawn centered with these flags while TextAlign is not set.
        /// </summary>
        TextFormatFlags _textAlign = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;

        Image _normalImage;
        Image _downImage;
        Image _moveImage;

        bool _isShowBorder;

        /// <summary>
        /// 默认图片
        /// </summary>
        [Description("默认图片")]
        public virtual Image NormalImage
        {
            get { return _normalImage; }
            // Unlike Image, these setters do not invalidate; a new picture appears at the next
            // repaint.
            set { _normalImage = value; }
        }

        /// <summary>
        /// 鼠标按下时的图片
        /// </summary>
        [Description("鼠标按下时的图片")]
        public virtual Image DownImage
        {
            get { return _downImage; }
            set { _downImage = value; }
        }

        /// <summary>
        /// 鼠标划过时的图片
        /// </summary>
        [Description("鼠标划过时的图片")]
        public virtual Image MoveImage
        {
            get { return _moveImage; }
            set { _moveImage = value; }
        }

        /// <summary>
        /// 是否显示发光边框
        /// </summary>
        [Description("是否显示发光边框")]
        public virtual bool IsShowBorder
        {
            get { return _isShowBorder; }
            set { _isShowBorder = value; }
        }

        protected override Size DefaultSize
        {
            get
            {
                return new Size(75, 23);
            }
        }
        [DefaultValue("MyButton")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Refresh repaints at once instead of only queuing an invalidation.
                Refresh();
            }
        }

        /// <summary>
        /// 按钮上显示的图片
        /// </summary>
        [Description("按钮上显示的图片")]
        public new virtual Image Image
        {
            // Hides Button.Image and reads and writes the same field as NormalImage.
            get
            {
                return _normalImage;
            }
            set
            {
                _normalImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 按钮上文字的对齐方式
        /// </summary>
        [Description("按钮上文字的对齐方式")]
        public new ContentAlignment TextAlign
        {
            get;
            set;
        }

        internal Rectangle AllRect
        {
            get { return new Rectangle(0, 0, Width, Height); }
        }

        internal Rectangle TextRect
        {
            // Leaves a 2-px margin on each side for the text.
            get
            { return new Rectangle(2, 0, Width - 4, Height); }
        }

        internal EMouseState MouseState
        {
            get { return _mouseState; }
            set
            {
                _mouseState = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Button pb = this;
            pb.FlatStyle = FlatStyle.Standard;
            // pb is typed as Button, so this sets the base TextAlign and not the TextAlign
            // property that this class hides.
            pb.TextAlign = ContentAlignment.MiddleCenter;
            pb.ImageAlign = ContentAlignment.MiddleLeft;
            Image img;
            Graphics g = pevent.Graphics;

            if (this.Enabled == true)
            {
                switch (MouseState)
                {
                    case EMouseState.MouseDown:
                        img = this.DownImage;
                        break;
                    case EMouseState.MouseMove:
                        img = this.MoveImage;
                        break;
                    default:
                        img = this.NormalImage;
                        break;
                }
            }
            else
            {
                img = this.NormalImage;
            }
            // A missing image for the current state falls back to a flat light-gray fill, not to
            // NormalImage. Example: hovering with MoveImage null shows gray.
            if (img == null)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(218, 218, 218)))
                {
                    g.FillRectangle(brush, this.AllRect);//背景
                }
            }
            else
            {
                // The image is stretched over the full client area.
                g.DrawImage(img, this.AllRect);
            }

            //发光边框: two rings of the normal colour, the inner one stronger.
            if (_isShowBorder)
            {
                using (Pen outer = new Pen(Color.FromArgb(90, MyColorManager.Normal), 3f))
                using (Pen inner = new Pen(MyColorManager.Normal, 1f))
                {
                    g.DrawRectangle(outer, 1, 1, Width - 3, Height - 3);
                    g.DrawRectangle(inner, 1, 1, Width - 3, Height - 3);
                }
            }

            TextFormatFlags flags = TextAlign == 0 ? _textAlign : MyBaseButton.GetTextFormatFlags(TextAlign, RightToLeft == RightToLeft.Yes);
            if (this.Enabled == true)
            {
                TextRenderer.DrawText(g, this.Text, this.Font, this.TextRect, this.ForeColor, flags);
            }
            else
            {
                TextRenderer.DrawText(g, this.Text, this.Font, this.TextRect, SystemColors.GrayText, flags);
            }
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            MouseState = EMouseState.MouseMove;
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            MouseState = EMouseState.MouseLeave;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            MouseState = EMouseState.MouseDown;
            base.OnMouseDown(mevent);
            // Click is raised on the press, with null EventArgs, only when MyApp.IsCanClick()
            // returns true.
            if (MyApp.IsCanClick() == false) return;
            base.OnClick(null);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // A release shows the hover image; MouseLeave later switches back to the normal image.
            MouseState = EMouseState.MouseMove;
            base.OnMouseUp(mevent);
        }
    }
}
