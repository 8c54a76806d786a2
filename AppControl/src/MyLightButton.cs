/*
 * Extends the standard button with designer-visible colour, border, gradient, opacity and shape
 * settings, each stored in a private field that triggers a repaint when it changes. The mouse
 * handlers record the current interaction state in _controlState, and OnPaint draws the button
 * from it. When DrawImage is on, they also swap the button's Image to the matching hover, pressed
 * or normal picture, drawn in the image-mode colour of that state. BackColor and
 * BackgroundImage are hidden and pinned to transparent and null. A static helper turns a
 * ContentAlignment and a right-to-left flag into TextFormatFlags. SetRegion clips the control to
 * its size at the moment it is called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// Inherits click and focus behaviour from Button; OnPaint draws the button over the base look
    /// from the state and the settings below.
    /// </summary>
    public class MyLightButton : Button
    {
        /// <summary>
        /// 基准颜色
        /// </summary>
        private Color _baseColor = Color.Gray;

        /// <summary>
        /// 是否显示为椭圆
        /// </summary>
        private bool _ellipse;

        /// <summary>
        /// 不透明度
        /// </summary>
        private int _opacity = 200;

        /// <summary>
        /// 焦点状态
        /// </summary>
        private ControlState _controlState = ControlState.Normal;

        /// <summary>
        /// 是否启用图片模式
        /// </summary>
        private bool _drawimage = false;

        /// <summary>
        /// 颜色：图片模式
        /// </summary>
        private Image _hover = null;

        private Color _hoverImageColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：图片模式
        /// </summary>
        private Image _normal = null;

        /// <summary>
        /// 颜色：图片模式
        /// </summary>
        private Color _normalImageColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：图片模式
        /// </summary>
        private Image _pressed = null;

        /// <summary>
        /// 颜色：图片模式
        /// </summary>
        private Color _pressedImageColor = MyColorManager.Normal;

        #region 自定义属性

        /// <summary>
        /// 颜色：焦点状态时
        /// </summary>
        private Color _focusColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：鼠标悬浮状态时
        /// </summary>
        private Color _hoverColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：正常状态下
        /// </summary>
        private Color _normalColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：点击状态时
        /// </summary>
        private Color _pressedColor = MyColorManager.Normal;

        /// <summary>
        /// 起始渐变颜色
        /// </summary>
        private Color _beginColor;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色:焦点状态时
        /// </summary>
        private Color _borderFocusColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色:鼠标悬浮状态时
        /// </summary>
        private Color _borderHoverColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色:正常状态下
        /// </summary>
        private Color _borderNormalColor = MyColorManager.Normal;

        /// <summary>
        /// 颜色：点击状态时
        /// </summary>
        private Color _borderPressedColor = MyColorManager.Normal;

        /// <summary>
        /// 结束渐变颜色
        /// </summary>
        private Color _endColor;

        /// <summary>
        /// 一像素的边框颜色
        /// </summary>
        private Color _innerBorderColor;
        #endregion

        #region 自定义属性

        /// <summary>
        /// Browsable(false) keeps this out of the designer's property grid. Because it uses `new`
        /// rather than override, it hides Control.BackColor only for code that holds a
        /// MyLightButton reference; a Button or Control reference still reaches the base property.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor
        {
            get
            {
                // Always reports Transparent, whatever was assigned, because the setter below
                // keeps nothing. The constructor's assignment to BackColor also lands in that
                // empty setter.
                return Color.Transparent;
            }
            set
            {
            }
        }

        [Browsable(false)]
        public new Image BackgroundImage
        {
            get { return null; }
            // Any image a caller assigns is replaced by null on the base control, so no background
            // image is ever kept.
            set { base.BackgroundImage = null; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("被选中颜色")]
        public virtual Color FocusColor
        {
            set
            {
                // Setters in this class return early on an equal value so an unchanged assignment
                // does not repaint. Color.Equals also compares the colour's name and known-colour
                // state, not just ARGB. For example, Color.Red and Color.FromArgb(255, 0, 0) are
                // unequal, so swapping one for the other still stores the value and invalidates.
                if (_focusColor.Equals(value))
                {
                    return;
                }
                _focusColor = value;
                // Invalidate only queues a repaint; the new colour takes effect on the next paint
                // cycle.
                Invalidate();
            }
            get { return _focusColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("鼠标在控件上静止颜色")]
        public virtual Color HoverColor
        {
            set
            {
                if (_hoverColor.Equals(value))
                {
                    return;
                }
                _hoverColor = value;
                Invalidate();
            }
            get { return _hoverColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("正常颜色")]
        public virtual Color NormalColor
        {
            set
            {
                if (_normalColor.Equals(value))
                {
                    return;
                }
                _normalColor = value;
                Invalidate();
            }
            get { return _normalColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("点击颜色")]
        public virtual Color PressedColor
        {
            set
            {
                if (_pressedColor.Equals(value))
                {
                    return;
                }
                _pressedColor = value;
                Invalidate();
            }
            get { return _pressedColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("初始颜色")]
        public virtual Color BeginColor
        {
            set
            {
                // _beginColor starts as the default Color, so the first assignment, made in the
                // constructor, always passes this check.
                if (_beginColor.Equals(value))
                {
                    return;
                }
                _beginColor = value;
                Invalidate();
            }
            get { return _beginColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("边框颜色")]
        public virtual Color BorderColor
        {
            set
            {
                if (_borderColor.Equals(value))
                {
                    return;
                }
                _borderColor = value;
                Invalidate();
            }
            get { return _borderColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("选中边框颜色")]
        public virtual Color BorderFocusColor
        {
            set
            {
                if (_borderFocusColor.Equals(value))
                {
                    return;
                }
                _borderFocusColor = value;
                Invalidate();
            }
            get { return _borderFocusColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("鼠标在控件上静止边框颜色")]
        public virtual Color BorderHoverColor
        {
            set
            {
                if (_borderHoverColor.Equals(value))
                {
                    return;
                }
                _borderHoverColor = value;
                Invalidate();
            }
            get { return _borderHoverColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("正常边框颜色")]
        public virtual Color BorderNormalColor
        {
            set
            {
                if (_borderNormalColor.Equals(value))
                {
                    return;
                }
                _borderNormalColor = value;
                Invalidate();
            }
            get { return _borderNormalColor; }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Description("点击边框颜色")]
        public virtual Color BorderPressedColor
        {
            set
            {
                if (_borderPressedColor.Equals(value))
                {
                    return;
                }
                _borderPressedColor = value;
                Invalidate();
            }
            get { return _borderPressedColor; }
        }

        public virtual Color EndColor
        {
            set
            {
                if (_endColor.Equals(value))
                {
                    return;
                }
                _endColor = value;
                Invalidate();
            }
            get { return _endColor; }
        }

        public virtual Color InnerBorderColor
        {
            set
            {
                if (_innerBorderColor.Equals(value))
                {
                    return;
                }
                _innerBorderColor = value;
                Invalidate();
            }
            get { return _innerBorderColor; }
        }

        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("外形是否显示为椭圆")]
        public bool Ellipse
        {
            set
            {
                // The field starts false, so the constructor's assignment of true passes this
                // check and triggers a repaint.
                if (_ellipse == value)
                {
                    return;
                }
                _ellipse = value;
                Invalidate();
            }
            get { return _ellipse; }
        }

        [Category("附加属性")]
        [DefaultValue(200)]
        [Description("不透明度度")]
        public int Opacity
        {
            set
            {
                // Unlike the colour setters, this has no equality check and no range check. Every
                // assignment, even an unchanged value, invalidates, and any int is stored.
                _opacity = value;
                Invalidate();
            }
            get { return _opacity; }
        }

        [Category("附加属性")]
        [Description("按钮状态")]
        internal ControlState ControlState { get; set; }

        [Category("附加属性")]
        [DefaultValue(false)]
        [Description("否以图片显示UI")]
        public bool DrawImage
        {
            set
            {
                // Turning the mode on makes the three pictures (placeholders in the image-mode
                // colours) once and shows the normal one.
                if (_drawimage == value)
                {
                    return;
                }
                _drawimage = value;
                if (_drawimage && _normal == null)
                {
                    _normal = MyResource.Placeholder(Math.Max(Width, 1), Math.Max(Height, 1), _normalImageColor);
                    _hover = MyResource.Placeholder(Math.Max(Width, 1), Math.Max(Height, 1), _hoverImageColor);
                    _pressed = MyResource.Placeholder(Math.Max(Width, 1), Math.Max(Height, 1), _pressedImageColor);
                }
                if (_drawimage)
                {
                    Image = _normal;
                }
                Invalidate();
            }
            get { return _drawimage; }
        }

        #endregion 自定义属性
        #region 构造函数

        public MyLightButton()
        {
            // Turns on buffered painting for whatever the base class draws.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Passing false switches every listed style off. With UserPaint off, the standard
            // button draws itself, and ResizeRedraw off means a resize alone does not force a full
            // repaint.
            SetStyle(ControlStyles.SupportsTransparentBackColor
                     | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.Opaque
                     | ControlStyles.SupportsTransparentBackColor, false);
            // Copies Text as it is at construction time. Nothing in this class updates
            // AccessibleName when Text changes later.
            AccessibleName = Text;

            BackColor = Color.Transparent;

            // These fields already hold MyColorManager.Normal from their initialisers, so these
            // setters hit the early return and do not invalidate. BeginColor, EndColor and
            // InnerBorderColor start as the default Color and are actually assigned.
            FocusColor = MyColorManager.Normal;
            HoverColor = MyColorManager.Normal;
            NormalColor = MyColorManager.Normal;
            PressedColor = MyColorManager.Normal;

            BeginColor = MyColorManager.Normal;
            BorderColor = MyColorManager.Normal;
            BorderFocusColor = MyColorManager.Normal;
            BorderHoverColor = MyColorManager.Normal;
            BorderNormalColor = MyColorManager.Normal;
            BorderPressedColor = MyColorManager.Normal;
            EndColor = MyColorManager.Normal;
            InnerBorderColor = MyColorManager.Normal;
            Ellipse = true;
            // Opacity has no equality guard, so this line always invalidates, even though the
            // field already holds 200.
            Opacity = 200;

            //图片模式的颜色
            HoverColor = MyColorManager.Normal;
            NormalColor = MyColorManager.Normal;
            PressedColor = MyColorManager.Normal;
        }

        #endregion

        #region 服务器代码

        /// <summary>
        /// 获取文本格式
        /// </summary>
        /// <param name="alignment"></param>
        /// <param name="rightToleft"></param>
        /// <returns></returns>
        internal static TextFormatFlags GetTextFormatFlags(ContentAlignment alignment, bool rightToleft)
        {
            // Base flags for every alignment: TextBoxControl and WordBreak wrap long text onto
            // further lines. For example, MiddleLeft with rightToleft true yields Default |
            // TextBoxControl | WordBreak | VerticalCenter | Left | RightToLeft.
            var flags = TextFormatFlags.Default
                        | TextFormatFlags.TextBoxControl
                        | TextFormatFlags.WordBreak;
            switch (alignment)
            {
                // Centre alignments ignore rightToleft and never add the RightToLeft flag; only
                // left and right placements do.
                case ContentAlignment.BottomCenter:
                    return flags | TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter;

                case ContentAlignment.BottomLeft:
                    return !rightToleft ? flags | TextFormatFlags.Bottom | TextFormatFlags.Left
                            : flags | TextFormatFlags.Bottom | TextFormatFlags.Left | TextFormatFlags.RightToLeft;

                case ContentAlignment.BottomRight:
                    return !rightToleft ? flags | TextFormatFlags.Bottom | TextFormatFlags.Right
                            : flags | TextFormatFlags.Bottom | TextFormatFlags.Right | TextFormatFlags.RightToLeft;

                case ContentAlignment.MiddleCenter:
                    return flags | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;

                case ContentAlignment.MiddleLeft:
                    return !rightToleft ? flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left
                            : flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.RightToLeft;

                case ContentAlignment.MiddleRight:
                    return !rightToleft ? flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right
                            : flags | TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.RightToLeft;

                case ContentAlignment.TopCenter:
                    return flags | TextFormatFlags.Top | TextFormatFlags.HorizontalCenter;

                case ContentAlignment.TopLeft:
                    return !rightToleft ? flags | TextFormatFlags.Top | TextFormatFlags.Left
                            : flags | TextFormatFlags.Top | TextFormatFlags.Left | TextFormatFlags.RightToLeft;

                case ContentAlignment.TopRight:
                    return !rightToleft ? flags | TextFormatFlags.Top | TextFormatFlags.Right
                            : flags | TextFormatFlags.Top | TextFormatFlags.Right | TextFormatFlags.RightToLeft;
            }
            // Any alignment not matched above returns the base flags alone. Top and Left are
            // zero-valued in TextFormatFlags, so that lays text out as top-left.
            return flags;
        }

        #endregion

        #region 重载

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base call runs first, so MouseDown subscribers see the state from before the
            // press.
            base.OnMouseDown(e);
            _controlState = ControlState.Pressed;
            if (DrawImage)
            {
                // Assigns the pressed picture, or null if none is set, which leaves the button
                // showing no image.
                Image = _pressed;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Entering always resets the state to Hover, even if a press was recorded before the
            // pointer left.
            _controlState = ControlState.Hover;
            if (DrawImage)
            {
                Image = _hover;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving drops the state back to Normal whether or not a button is still held down.
            _controlState = ControlState.Normal;
            if (DrawImage)
            {
                Image = _normal;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Releasing returns to the hover look, the pointer still being over the button.
            base.OnMouseUp(e);
            _controlState = ControlState.Hover;
            if (DrawImage)
            {
                Image = _hover;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);//将调用基类方法确保接收Paint事件
            // The button is drawn over the base look. Mono calls OnPaint although UserPaint is off.
            // Colours by state: pressed, hover, focused, normal; a disabled button uses the base
            // colour and BorderColor.
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color fill = _controlState == ControlState.Pressed ? _pressedColor : _controlState == ControlState.Hover ? _hoverColor : Focused ? _focusColor : _normalColor;
            Color border = _controlState == ControlState.Pressed ? _borderPressedColor : _controlState == ControlState.Hover ? _borderHoverColor : Focused ? _borderFocusColor : _borderNormalColor;
            if (!Enabled)
            {
                fill = _baseColor;
                border = _borderColor;
            }
            // BackColor is pinned to transparent: the corners show the parent's colour.
            g.Clear(Parent == null ? SystemColors.Control : Parent.BackColor);
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = CreateShape(rect))
            {
                if (_drawimage && Image != null)
                {
                    // 图片模式: the state's picture fills the shape.
                    g.SetClip(path);
                    g.DrawImage(Image, rect);
                    g.ResetClip();
                }
                else
                {
                    // The body in the state colour at Opacity, its upper half glossed from
                    // BeginColor to EndColor.
                    using (SolidBrush brush = new SolidBrush(Color.FromArgb(_opacity, fill)))
                    {
                        g.FillPath(brush, path);
                    }
                    Rectangle upper = new Rectangle(rect.X, rect.Y, rect.Width, Math.Max(rect.Height / 2, 1));
                    using (LinearGradientBrush gloss = new LinearGradientBrush(upper, Color.FromArgb(_opacity / 2, _beginColor), Color.FromArgb(_opacity / 2, _endColor), LinearGradientMode.Vertical))
                    {
                        g.SetClip(upper);
                        g.FillPath(gloss, path);
                        g.ResetClip();
                    }
                }
                using (Pen pen = new Pen(_innerBorderColor))
                using (GraphicsPath inner = CreateShape(Rectangle.Inflate(rect, -1, -1)))
                {
                    g.DrawPath(pen, inner);
                }
                using (Pen pen = new Pen(border))
                {
                    g.DrawPath(pen, path);
                }
            }
            TextRenderer.DrawText(g, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText, GetTextFormatFlags(TextAlign, RightToLeft == RightToLeft.Yes));
        }

        /// <summary>
        /// The button's outline in rect: an ellipse when Ellipse is set, else the rectangle.
        /// </summary>
        private GraphicsPath CreateShape(Rectangle rect)
        {
            var path = new GraphicsPath();
            if (_ellipse)
            {
                path.AddEllipse(rect);
            }
            else
            {
                path.AddRectangle(rect);
            }
            return path;
        }

        public void SetRegion()
        {
            using (var path = new GraphicsPath())
            {
                // Covers the control's full bounds as they are now. A later resize does not update the
                // region unless this method is called again.
                path.AddRectangle(new Rectangle(0, 0, Width, Height));

                // Replaces and disposes any region assigned earlier, so the control is clipped to
                // this rectangle from now on.
                Region old = Region;
                Region = new Region(path); //设置窗体Region为GraphicsPath
                if (old != null) old.Dispose();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Passes every message to the base class unchanged.
            base.WndProc(ref m);
        }

        #endregion
    }
}
