/*
 * Draws a check box from an eight-image ImageList, choosing the image by enabled, checked and
 * mouse state, with the text beside it. Mouse handlers set MouseState before calling the base
 * handlers. OnPaint falls back to standard CheckBox painting unless an ImageList with at least
 * eight images is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AppWin32;
using AppResource;

namespace AppControl
{
    /// <summary>
    /// 自绘复选框
    /// </summary>
    [DefaultEvent("CheckedChanged"), DefaultProperty("Checked"), ToolboxBitmap(typeof(CheckBox))]
    public class MyCheckBox : CheckBox
    {
        EMouseState _mouseState = EMouseState.MouseLeave;

        public MyCheckBox()
        {
        }
        //绘制按钮的文本范围
        internal Rectangle TextRect
        {
            // Text starts 20 px from the left, just right of the 16-px image, and is limited to a
            // 16-px-high band.
            get { return new Rectangle(20, ClientRectangle.Y, Width - 20, 16); }
        }
        //绘制按钮图像的区域范围
        internal Rectangle ImageRect
        {
            get { return new Rectangle(0, 0, 16, 16); }
        }
        //返回或设置按钮的状态
        internal EMouseState MouseState
        {
            get { return _mouseState; }
            // Does not invalidate; the state is read the next time the control paints.
            set { _mouseState = value; }
        }
        [DefaultValue("MyCheckBox")]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Fewer than eight images would make the indexes below fail, so standard painting is
            // used instead.
            if (ImageList == null || ImageList.Images.Count < 8)
            {
                base.OnPaint(e);
                return;
            }
            Image img;
            // Index map: 4 is disabled; checked uses 0 normal, 2 pressed and 3 hover; unchecked
            // uses 5 normal, 6 pressed and 7 hover. Index 1 is not read.
            if (this.Enabled == false)
            {
                img = ImageList.Images[4];
            }
            else
            {
                if (this.Checked == true)
                {
                    switch (MouseState)
                    {
                        case EMouseState.MouseDown:
                            img = ImageList.Images[2];
                            break;
                        case EMouseState.MouseMove:
                            img = ImageList.Images[3];
                            break;
                        default:
                            img = ImageList.Images[0];
                            break;
                    }
                }
                else
                {
                    switch (MouseState)
                    {
                        case EMouseState.MouseDown:
                            img = ImageList.Images[6];
                            break;
                        case EMouseState.MouseMove:
                            img = ImageList.Images[7];
                            break;
                        default:
                            img = ImageList.Images[5];
                            break;
                    }
                }
            }
            if (RightToLeft == RightToLeft.Yes)
            {
                if (img != null)
                {
                    // In right-to-left layout the chosen image is mirrored horizontally, while the
                    // image and text positions stay the same.
                    img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
            }
            if (img != null)
            {
                // Drawn scaled into the 16×16 area at the top-left corner. The image list hands out
                // a copy of its image, which is disposed once drawn.
                g.DrawImage(img, ImageRect);
                img.Dispose();
            }
            using (StringFormat sr = new StringFormat())
            {
                sr.Alignment = StringAlignment.Near;
                sr.LineAlignment = StringAlignment.Center;
                // Text is left-aligned, vertically centered in TextRect and kept on one line.
                sr.FormatFlags = StringFormatFlags.NoWrap;
                if (Enabled)
                {
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    {
                        g.DrawString(Text, base.Font, brush, TextRect, sr);
                    }
                }
                else
                {
                    // Disabled text is drawn twice in the same rectangle, and the ControlDark pass,
                    // drawn last, ends up on top.
                    g.DrawString(Text, base.Font, SystemBrushes.Control, TextRect, sr);
                    g.DrawString(Text, base.Font, SystemBrushes.ControlDark, TextRect, sr);
                }
            }
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            MouseState = EMouseState.MouseMove;
            base.OnMouseEnter(eventargs);
        }
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            MouseState = EMouseState.MouseDown;
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseLeave(EventArgs eventargs)
        {
            MouseState = EMouseState.MouseLeave;
            base.OnMouseLeave(eventargs);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            MouseState = EMouseState.MouseMove;
            base.OnMouseUp(mevent);
        }
    }
}
