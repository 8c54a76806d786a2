/*
 * Implements a channel-strip control drawn on a PictureBox. It hosts a fader (tBar), a numeric
 * text box (upDowTxt), a level meter, mute and phase buttons, a channel button and an EQ
 * thumbnail, and keeps the fader and the text box in step. A float Value becomes an integer fader
 * position by subtracting MinValue and multiplying by the fader's PlaceValue (10 to the power
 * Places); fader moves map back the same way. Text-box clicks, edits, Enter and focus loss parse
 * the text and move the fader. OnSizeChanged and SetControlSize place the children from tBarTop
 * and levelHeight, while OnPaint, DrawTickLine, DrawTickText and pTick_Paint draw the scale and
 * the value text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using AppHelper;
namespace AppControl
{
    public partial class MyTextBar : PictureBox, IText
    {
        public MyTextBar()
        {
            // Creates and wires every child control; the property setters below dereference these
            // children, so nothing may set a property before this call.
            InitializeComponent();
            // Double-buffered owner painting with a repaint on resize lets OnPaint redraw the
            // whole strip without flicker whenever the size changes.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // normalize is the font for scale labels and value text; bold is derived from it by
            // adding the bold flag to its existing style.
            this.normalize = Control.DefaultFont;
            this.bold = new Font(this.normalize, this.normalize.Style | FontStyle.Bold);
        }

        #region 属性

        /// <summary>
        /// OnPaint stretches this image over the whole control; when it is left null, the first
        /// paint substitutes MyResource.CtrlPanel.
        /// </summary>
        [Category("附加属性")]
        [Description("背景图片")]
        [DefaultValue(typeof(Image))]
        public  Image BackImage
        {
            get { return _backImage; }
            set { _backImage = value; this.Invalidate(); }
        }
        public  Image SelectedImage
        {
            get { return _selectedImage; }
            set { _selectedImage = value; }
        }
        public  Image NormalImage
        {
            get { return _normalImage; }
            set { _normalImage = value; }
        }
        /// <summary>
        /// OnPaint passes this to the channel button and, when true, fills the area left of the
        /// meter (selectionRect) with the selection brush.
        /// </summary>
        public  bool Selected
        {
            get { return _selected; }
            set 
            {
                _selected = value; 
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("是否显示EQ视屏")]
        [DefaultValue(typeof(Color))]
        public bool ShowEqIco
        {
            get { return _showEqIco; }
            set { _showEqIco = value; this.EqIcon.Visible = value; this.Invalidate(); }
        }

        [Category("附加属性")]
        [Description("EQ段数")]
        public int PeqCount { get; set; }

        /// <summary>
        /// Colour for the scale labels, unit text and value text drawn by OnPaint and pTick_Paint;
        /// the invalidate repaints them.
        /// </summary>
        [Category("附加属性")]
        [Description("按钮字体颜色")]
        [DefaultValue(typeof(Color))]
        public Color FontColor
        {
            get { return _buttonfontColor; }
            set { _buttonfontColor = value; this.Invalidate(); }
        }

        /// <summary>
        /// When non-empty, DrawTickText and pTick_Paint draw it under the scale.
        /// </summary>
        [Category("附加属性")]
        [Description("单位")]
        [DefaultValue("")]
        public string Unit { get; set; }

        /// <summary>
        /// Locks the fader through untouchable, and OnPaint lays the read-only brush over the whole
        /// control; the text box is not changed here.
        /// </summary>
        [Category("附加属性")]
        [Description("只读")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _readonly; }
            set
            {
                _readonly = value;
                if (value == true)
                    tBar.untouchable = true;
                else if (value == false)
                    tBar.untouchable = false;
            }
        }

        /// <summary>
        /// The fader counts in scaled integer steps, so its Maximum is the span times PlaceValue:
        /// with 20 and -80 at one decimal place (PlaceValue 10), it becomes 1000.
        /// </summary>
        [Category("附加属性")]
        [Description("最大值")]
        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                tBar.Maximum = (int)((_maxValue - _minValue) * tBar.PlaceValue);
                upDowTxt.MaxValue = (decimal)value;
                // Pulls the current value down through the Value setter when it exceeds the new
                // maximum, which also moves the fader and rewrites the text.
                if (_value > value)
                    Value = value;
            }
        }

        [Category("附加属性")]
        [Description("最小值")]
        public float MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                tBar.Maximum = (int)((_maxValue - _minValue) * tBar.PlaceValue);
                upDowTxt.MinValue = (decimal)value;

                // Raises the current value through Value when it is below the new minimum, so the
                // text and the fader follow.
                if (_value < value)
                    Value = value;
            }
        }

        [Category("附加属性")]
        [Description("电平最大值")]
        public float LevelMaxValue
        {
            get
            {
                return this.level.MaxValue;
                
            }
            set
            {
                // Forwards to the meter and never lets the maximum fall below the meter's minimum;
                // an unchanged value skips the repaint.
                if (this.level.MaxValue != value)
                {
                    if (value < this.level.MinValue)
                    {
                        this.level.MaxValue = this.level.MinValue;
                    }
                    else
                    {
                        this.level.MaxValue = value;
                    }
                    // Repaints only the meter's strip. mod is a tenth of the meter height, or of
                    // Height - 2 while levelHeight is 0. With levelHeight 170, Height 210 and a
                    // meter 170 high, mod is 17 and the top is 210 - (170 - 17) - 1 = 56; buffer
                    // widens the rectangle.
                    int mod = ((this.levelHeight == 0) ? (this.Height - 2) : this.levelHeight) / 10;
                    int meterTop = (this.Height - (this.level.Height - mod)) - 1;
                    base.Invalidate(new Rectangle(this.level.Location.X, meterTop, this.level.Width + this.buffer, this.level.Height + this.buffer));
                }
            }
        }

        [Category("附加属性")]
        [Description("电平最小值")]
        public float LevelMinValue
        {
            get
            {
                return this.level.MinValue;
            }
            set
            {
                // Mirrors LevelMaxValue: a minimum above the maximum is clamped to the maximum,
                // and the same meter rectangle is invalidated.
                if (this.level.MinValue != value)
                {
                    if (this.level.MaxValue < value)
                    {
                        this.level.MinValue = this.level.MaxValue;
                    }
                    else
                    {
                        this.level.MinValue = value;
                    }
                    int mod = ((this.levelHeight == 0) ? (this.Height - 2) : this.levelHeight) / 10;
                    int meterTop = (this.Height - (this.level.Height - mod)) - 1;
                    base.Invalidate(new Rectangle(this.level.Location.X, meterTop, this.level.Width + this.buffer, this.level.Height + this.buffer));
                }
            }
        }

        [Category("附加属性")]
        [Description("电平值")]
        public float LevelValue
        {
            get
            {
                return this.level.Value;
            }
            set
            {
                // There is no equality check, so every call invalidates the meter rectangle, and
                // only that region is repainted.
                this.level.Value = value;
                int mod = ((this.levelHeight == 0) ? (this.Height - 2) : this.levelHeight) / 10;
                int meterTop = (this.Height - (this.level.Height - mod)) - 1;
                base.Invalidate(new Rectangle(this.level.Location.X, meterTop, this.level.Width + this.buffer, this.level.Height + this.buffer));
            }
        }

        [Category("附加属性")]
        [Description("控件滑块的值")]
        public float Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Stores the value, then formats the text box to exactly Places decimals and moves
                // the fader; the block runs only when upDowTxt exists, which InitializeComponent
                // ensures.
                _value = value;
                string text = value + "";
                if (this.upDowTxt != null)
                {
                    // Trims or pads the decimals. For 1.2345 with Places 2, the dot is at index 1,
                    // extra = (6 - 1) - 1 - 2 = 2, and two characters are cut, giving 1.23. For 1.5
                    // with Places 3, extra = -2 and two zeros give 1.500. Text with no dot, such as
                    // 2, or text formatted with a comma decimal separator under the current
                    // culture, is left as it is.
                    int startIndex = text.LastIndexOf('.');
                    if (startIndex > 0)
                    {
                        int extra = ((text.Length - startIndex) - 1) - this.Places;
                        if (extra != 0)
                        {
                            if (extra > 0)
                            {
                                text = text.Substring(0, text.Length - extra);
                            }
                            else
                            {
                                for (int i = -1 * extra; i > 0; i--)
                                {
                                    text = text + "0";
                                }
                            }
                        }
                    }
                    this.upDowTxt.Text = text;
                    // Maps to fader steps by offsetting from MinValue and scaling: with MinValue
                    // -80 and PlaceValue 10, -12.5 becomes 67.5 * 10 = 675. The tooltip shows the
                    // same formatted text.
                    this.tBar.Value = (int)Math.Round((value + (0f - this.MinValue)) * this.tBar.PlaceValue);
                    this.TkBar.ToolTipText = text;
                }
            }
        }

        /// <summary>
        /// Only BottomRight and Both make OnPaint draw the scale lines and labels; other values
        /// skip them, while pTick still paints its own scale.
        /// </summary>
        [Description("指示在TrackBar哪些位置显示刻度")]
        [Category("附加属性")]
        public TickStyle TickStyle
        {
            get
            {
                return _tickStyle;
            }
            set
            {
                this._tickStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Spacing between scale marks in fader steps; zero or less makes DrawTickText and
        /// pTick_Paint return without drawing.
        /// </summary>
        [Category("附加属性")]
        [Description("指示在TrackBar刻度线间的位置数")]
        public int TickFrequency
        {
            get
            {
                return this._tickFrequency;
            }
            set
            {
                _tickFrequency = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("滑块为响应键盘输入（箭头键）而移动的位置数")]
        public float SmallChange
        {
            get
            {
                return _smallChange;
            }
            set
            {
                this._smallChange = value;
            }
        }

        [Category("附加属性")]
        [Description("指定显示的小数位")]
        [DefaultValue(0)]
        public virtual int Places
        {
            get
            {
                return this._places;
            }
            set
            {
                // Negative counts are ignored. scale becomes 10 to the power Places (2 gives 100),
                // the scale the text box and the fader share.
                if (value >= 0)
                {
                    this._places = value;
                    double scale = 1.0;
                    for (int i = 0; i < this._places; i++)
                    {
                        scale *= 10.0;
                    }
                    if (this.upDowTxt != null)
                    {
                        this.upDowTxt.Places = value;
                        this.tBar.PlaceValue = (int)scale;
                    }
                    // Rerunning the setters rescales the fader range and position with the new
                    // PlaceValue and reformats the text. Maximum is set first, then Minimum, then
                    // the value, so each clamp compares against bounds already updated.
                    this.MaxValue = _maxValue;
                    this.MinValue = _minValue;
                    this.Value = _value;
                }
            }
        }

        [Category("附加属性")]
        [Description("指示是否隐藏标题")]
        [DefaultValue(true)]
        public bool TitleVisible
        {
            get
            {
                return this._titleVisible;
            }
            set
            {
                // OnPaint reapplies this to lbl_Text and draws the title only when it is true.
                this._titleVisible = value;
                this.lbl_Text.Visible = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("通道名称")]
        public string ChannelName
        {
            get
            {
                return this._channelName;
            }
            set
            {
                this._channelName = value;
                this.btn_ChannelText.Text = _channelName;
                // Refresh repaints immediately instead of queuing a paint, so the new name shows
                // at once.
                this.Refresh();
            }
        }

        /// <summary>
        /// Keeps the value only in _borderStyle; OnPaint overwrites it on every paint, based on
        /// whether _backImage is set.
        /// </summary>
        [Description("控件中的边框样式")]
        [Category("附加属性")]
        public BorderStyle BorderStyle
        {
            get
            {
                return this._borderStyle;
            }
            set
            {
                this._borderStyle = value;
            }
        }

        /// <summary>
        /// Exposes the fader itself; changes made through it bypass the scaling and clamping in
        /// Value, MaxValue and MinValue.
        /// </summary>
        [Description("控件中的TrackBar")]
        [Category("附加属性")]
        public MyNewTrackBar TkBar
        {
            get
            {
                return this.tBar;
            }
        }

        /// <summary>
        /// Exposes the text box itself; text set here reaches the fader only through the commit
        /// handlers below.
        /// </summary>
        [Description("控件中的MyUpDownText")]
        [Category("附加属性")]
        public MyUpDownText UpDownText
        {
            get
            {
                return upDowTxt;
            }
        }

        [Category("附加属性")]
        [Description("是否显示文本的上下微调按钮")]
        public bool ShowUpDown
        {
            get
            {
                return this.bshowupdown;
            }
            set
            {
                // Reruns the OnSizeChanged layout so the fader, text box and scale are placed
                // again, and always makes the text box visible, whatever value is given; when
                // true, OnPaint also draws the integer value beside the thumb.
                this.bshowupdown = value;
                this.upDowTxt.ShowUpDown = value;
                this.SetControlSize();
                this.tBar.Location = new Point(0, (this.tBarTop - this.tBar.Height) / 2);
                this.upDowTxt.Top = this.tBarTop - this.upDowTxt.Height;
                this.pTick.Top = this.tBarTop + this.tBarHeight;
                this.ShowUpDowText = true;
                this.Invalidate();
            }
        }

        [DefaultValue("")]
        [Description("显示最小值时用来替换原文本的字符串")]
        [Category("附加属性")]
        public string MinValueText
        {
            get
            {
                return this.upDowTxt.MinValueText;
            }
            set
            {
                this.upDowTxt.MinValueText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Marks whose index is a multiple of this get a long line and a label; zero makes Mod
        /// return true, so every mark counts as large.
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最大格步进值")]
        [DefaultValue(100)]
        public int TickLargeStep
        {
            get
            {
                return this._tickLargeStep;
            }
            set
            {
                this._tickLargeStep = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("是否显示静音(Mute)按钮")]
        [DefaultValue(true)]
        public bool ShowMuteButton
        {
            get
            {
                return this._showMuteButton;
            }
            set
            {
                this._showMuteButton = value;
                this.btn_Mute.Visible = value;
                this.Invalidate();
            }
        }
		
		[Category("附加属性")]
        [Description("是否显示静音(Mute)按钮")]
        [DefaultValue(true)]
        public bool ShowLevel
        {
            get
            {
                return this._showLevel;
            }
            set
            {
                this._showLevel = value;
                this.level.Visible = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("是否显示反相(Invert)按钮")]
        [DefaultValue(true)]
        public bool ShowInvertButton
        {
            get
            {
                return this._showInvertButton;
            }
            set
            {
                this._showInvertButton = value;
                this.btn_Phase.Visible = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("是否显示文本框")]
        [DefaultValue(false)]
        public bool ShowUpDowText
        {
            get
            {
                return this._showUpDowText;
            }
            set
            {
                this._showUpDowText = value;
                this.upDowTxt.Visible = value;
                this.Invalidate();
            }
        }

        [Category("附加属性")]
        [Description("指示当前是否静音模式")]
        [DefaultValue(typeof(byte))]
        public byte MuteValue
        {
            get
            {
                return this._muteValue;
            }
            set
            {
                // 0 shows MuteDown and any other value shows the Mute image; no event fires here,
                // only from a click.
                this._muteValue = value;
                if (value == 0)
                {
                    this.btn_Mute.Image = MyResource.MuteDown;
                }
                else
                {
                    this.btn_Mute.Image = MyResource.Mute;
                }
            }
        }

        [Category("附加属性")]
        [Description("指示当前是否反相模式")]
        [DefaultValue(typeof(byte))]
        public byte PhaseValue
        {
            get
            {
                return this._phaseValue;
            }
            set
            {
                // Same image rule as MuteValue: 0 shows PhaseDown and anything else shows Phase.
                this._phaseValue = value;
                if (value == 0)
                {
                    this.btn_Phase.Image = MyResource.PhaseDown;
                }
                else
                {
                    this.btn_Phase.Image = MyResource.Phase;
                }
            }
        }

       
        [Category("附加属性")]
        [Description("拉杆经过后杆的颜色")]
        public Color TrackBarColor { get; set; }

        [Description("通道名称文本")]
        [Category("附加属性")]
        public string ChannleText 
        {
            get { return this.btn_ChannelText.ChannleText; }
            set { this.btn_ChannelText.ChannleText = value; this.Invalidate(); }
        }

        [Description("汽车通道名称文本")]
        [Category("附加属性")]
        public string CarChannleText 
        {
            get { return this.btn_ChannelText.CarChannleText; }
            set { this.btn_ChannelText.CarChannleText = value;  this.Invalidate(); } 
        }

        public int Link
        {
            get
            {
                return this._link;
            }
            set
            {
                // Stored here and forwarded to the mute button.
                this._link = value;
                this.btn_Mute.Link = value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Places the fader anchor and the meter from tBarTop, levelHeight, levelOffsetTop and
        /// btnMuteTop; OnSizeChanged and ShowUpDown call it before they position the fader, text
        /// box and pTick.
        /// </summary>
        private void SetControlSize()
        {
            // A negative tBarTop is replaced with the top of the text box, placed at the control's
            // bottom edge.
            if (this.tBarTop < 0)
            {
                this.tBarTop = Height - this.upDowTxt.Height;
            }
            // position carries tBarTop in X; OnPaint reads position.X as a vertical coordinate for
            // the tick column and the value text.
            this.tBar.position = new Point(this.tBarTop, this.pTick.Left);
            this.tBar.FlashTrack = true;
            // An unset levelHeight, or one within 40 pixels of tBarTop, is reset to tBarTop - 30:
            // with tBarTop 195 the meter is 165 high and SetMeterPosition receives 16.
            if ((this.levelHeight == 0) || (this.levelHeight >= (this.tBarTop - 40)))
            {
                this.levelHeight = this.tBarTop - 30;
            }
            this.level.Height = this.levelHeight;
            this.level.SetMeterPosition(this.levelHeight / 10);
            this.level.TickType = 0;
            if (this.levelOffsetTop < 0)
            {
                this.levelOffsetTop = this.btnMuteTop - 12;
            }
            // X centres the meter (a 120-wide control and a 10-wide meter give 55); the Y set here
            // is replaced on the next line, which puts the meter's bottom 5 pixels below
            // btnMuteTop.
            this.level.Location = new Point((Width - this.level.Width) / 2, this.levelOffsetTop);
            this.level.Top = 5 + (this.btnMuteTop - this.level.Height);
            // The meter is repainted only when the fader anchor is at or below the top of a text
            // box resting on the control's bottom edge.
            if (this.tBarTop >= (this.Height - this.upDowTxt.Height))
            {
                this.level.Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.SetControlSize();
            // Centres the fader vertically in the space above tBarTop, rests the text box's bottom
            // edge on tBarTop and starts the scale box tBarHeight below it.
            this.tBar.Location = new Point(0, (this.tBarTop - this.tBar.Height) / 2);
            this.upDowTxt.Top = this.tBarTop - this.upDowTxt.Height;
            this.pTick.Top = this.tBarTop + this.tBarHeight;
        }


        [Description("Mute按钮事件")]
        [Category("附加属性")]
        public event EventHandler MuteButtonClick;
        private void btn_Mute_Click(object sender, EventArgs e)
        {
            // Toggles between 0 and 1 through MuteValue, so the image follows; any non-zero value
            // goes to 0. Subscribers then read MuteValue for the new state.
            if (MuteValue == 0)
            {
                this.MuteValue = 1;
            }
            else
            {
                this.MuteValue = 0;
            }
            if (this.MuteButtonClick != null)
            {
                this.MuteButtonClick(this, e);
            }
        }

        [Category("附加属性")]
        [Description("反相按钮事件")]
        public event EventHandler PhaseButtonClick;
        private void btn_Phase_Click(object sender, EventArgs e)
        {
            // Same toggle as the mute button, applied to PhaseValue before PhaseButtonClick is
            // raised.
            if (PhaseValue == 0)
            {
                this.PhaseValue = 1;
            }
            else
            {
                this.PhaseValue = 0;
            }
            if (this.PhaseButtonClick != null)
            {
                this.PhaseButtonClick(this, e);
            }
        }

        [Category("附加属性")]
        [Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged;
        private void tBar_Scroll(object sender, EventArgs e)
        {
            // Wired to the fader's ValueChanged. It inverts the mapping in Value (steps /
            // PlaceValue + MinValue), in decimal so that 833 steps give 3.3 and not 3.300003, and
            // writes _value and the text directly, so the decimal formatting in Value is not
            // applied. Only this path raises ValueChanged; text-box commits raise UpDowClick instead.
            _value = (float)((decimal)tBar.Value / this.tBar.PlaceValue + (decimal)this._minValue);
            upDowTxt.Text = _value + "";

            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        [Category("附加属性")]
        [Description("点击文本框右边的上下按钮时触发")]
        public event EventHandler UpDowClick;
        private void upDowTxt_Click(object sender, EventArgs e)
        {
            // Parses the text into _value. A failed parse leaves _value as it was and returns
            // with no event. A parsed value outside MinValue to MaxValue stays in _value but the
            // fader does not move; UpDowClick fires in both parsed cases.
            bool r = float.TryParse(upDowTxt.Text, out float parsed);
            if (!r)
                return;
            _value = parsed;

            if (_value <= MaxValue && _value >= MinValue)
            {
                tBar.Value = (int)Math.Round((_value - MinValue) * tBar.PlaceValue);
            }
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }

        private void upDowTxt_ValueChanged(object sender, EventArgs e)
        {
            // Same parse, move and raise sequence as upDowTxt_Click, run when the text box reports
            // a value change.
            bool r = float.TryParse(upDowTxt.Text, out float parsed);
            if (!r)
                return;
            _value = parsed;

            // The strip's own write from tBar_Scroll comes back here too: a fader already at the
            // value is left alone, as it raises ValueChanged on every assignment.
            int steps = (int)Math.Round((_value - MinValue) * tBar.PlaceValue);
            if (_value <= MaxValue && _value >= MinValue && steps != tBar.Value)
            {
                tBar.Value = steps;
            }
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }

        private void upDowTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Commits on Enter (character 13) only, with the same sequence; UpDowClick is raised
            // with null event args, so handlers must not read them.
            if (e.KeyChar == 13)
            {
                bool r = float.TryParse(upDowTxt.Text, out float parsed);
                if (!r)
                    return;
                _value = parsed;

                if (_value <= MaxValue && _value >= MinValue)
                {
                    tBar.Value = (int)Math.Round((_value - MinValue) * tBar.PlaceValue);
                }
                if (this.UpDowClick != null)
                {
                    this.UpDowClick(this, null);
                }
            }
        }

        private void upDowTxt_LostFocus(object sender, EventArgs e)
        {
            // Commits the typed text when the box loses focus, again passing null event args.
            bool r = float.TryParse(upDowTxt.Text, out float parsed);
            if (!r)
                return;
            _value = parsed;

            if (_value <= MaxValue && _value >= MinValue)
            {
                tBar.Value = (int)Math.Round((_value - MinValue) * tBar.PlaceValue);
            }
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, null);
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Nothing in this class clears _lostfocus, so from now on OnPaint frames the value
            // area and prints the raw text box text; Refresh repaints at once with the new text
            // box border.
            this._lostfocus = true;
            this.upDowTxt.BorderStyle = BorderStyle.FixedSingle;
            this.Refresh();
        }

        [Description("点击TrackBar上的画片松开鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseUp;
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.BarMouseUp != null)
            {
                this.BarMouseUp(this, e);
            }
        }

        [Description("在TrackBar的滑片上滑动鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseMove;
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.BarMouseMove != null)
            {
                this.BarMouseMove(this, e);
            }
        }

        /// <summary>
        /// Command keys go on to the base handling, so Tab moves focus on as in any form.
        /// </summary>
        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Sends wheel steps to the text box: it takes focus, D is cleared for the step, UpRow
            // runs for a positive Delta and DownRow for zero or negative, then D is set again.
            this.upDowTxt.D = false;
            this.upDowTxt.Focus();
            if (e.Delta > 0)
            {
                this.upDowTxt.UpRow();
            }
            else
            {
                this.upDowTxt.DownRow();
            }
            this.upDowTxt.Refresh();
            this.upDowTxt.D = true;
        }

        private void tBar_MouseUpFocus(object sender, MouseEventArgs e)
        {
            // Focusing the strip when a fader press ends (not while it drags: the fader ends a drag
            // when it loses focus) means a later focus loss reaches OnLostFocus.
            this.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Rectangles are rebuilt on every paint. drawRect is the 17-pixel column right of the
            // meter for tick lines, starting 5 pixels above the fader anchor (position.X);
            // tickTextRect holds the labels and selectionRect is the area left of the meter.
            this.drawRect = new RectangleF(this.level.Right + 10, this.tBar.position.X-5, 17f, this.tBarHeight + 8);
            this.readOnlyRect = new RectangleF(0f, 0f, Width, Height);
            this.controlRect = new RectangleF(0f, 0f, Width, Height);
            this.selectionRect = new RectangleF(3f, 0f, this.level.Left - 13, Height - 15);
            this.rightOfMeterRect = new RectangleF(this.level.Right + 10, 0f, (Width - this.level.Right) - 16, Height - 15);
            this.tickTextRect = new RectangleF(this.level.Right + 10, 0f, Width - 24, Height - 15);
            Graphics graphics = e.Graphics;
            this.lbl_Text.Visible = this.TitleVisible;

            // The first paint with no image stores CtrlPanel in _backImage, so later paints find
            // it set and take the other branch.
            if (_backImage == null)
            {
                _backImage = MyResource.CtrlPanel;
                this.BorderStyle = BorderStyle.None;
            }
            else
            {
                this.BorderStyle = BorderStyle.FixedSingle;
            }
            this.btn_ChannelText.ImageS = MyResource.DwonImage;

            this.btn_ChannelText.ImageN = MyResource.NormImage;
            this.btn_ChannelText.Selected = this.Selected;
            // Drawing order is background, read-only overlay, selection fill, scale, value text
            // and title, each painted over the last.
            graphics.DrawImage(this._backImage, 0, 0, this.Width, this.Height);
            if (this._readonly)
            {
                graphics.FillRectangle(MyResource.MapBrushReadOnly, this.readOnlyRect);
            }
            if (this._selected)
            {
                graphics.FillRectangle(MyResource.MapBrushBack, this.selectionRect);
            }
            // tickTop is the row just under the fader band where DrawTickLine starts its lines.
            int tickTop = (this.tBarTop + this.tBarHeight) + 1;
            if (this._tickStyle == TickStyle.BottomRight)
            {
                DrawTickLine(graphics, this.drawRect, this.tBarHeight, this._tickLargeStep, this.drawRect.X, tickTop, this.tBar.Minimum, this.tBar.Maximum, this.TickColor);
                DrawTickText(graphics, this.tickTextRect, this._tickFrequency, this.tBar.Minimum, this.tBar.Maximum, this.FontColor, this.normalize);
            }
            // The Both style passes a band one pixel taller; otherwise it draws the same as
            // BottomRight.
            if (this._tickStyle == TickStyle.Both)
            {
                DrawTickLine(graphics, this.drawRect, this.tBarHeight + 1, this._tickLargeStep, this.drawRect.X, tickTop, this.tBar.Minimum, this.tBar.Maximum, this.TickColor);
                DrawTickText(graphics, this.tickTextRect, this._tickFrequency, this.tBar.Minimum, this.tBar.Maximum, this.FontColor, this.normalize);
            }
            if (this.ShowUpDown)
            {
                using (SolidBrush brush = new SolidBrush(this.FontColor))
                {
                    int textHeight = 12;
                    // Shows only the integer part of the text box value, left-padded to two
                    // characters: 5.7 gives 05, 0.5 gives 00 and -3.5 gives -3.
                    string intPart = this.upDowTxt.Value.ToString();
                    int dot = intPart.IndexOf('.');
                    if (dot > 0)
                    {
                        intPart = intPart.Substring(0, dot);
                    }
                    if (intPart.Length < 2)
                    {
                        for (int i = 2 - intPart.Length; i >= 1; i--)
                        {
                            intPart = "0" + intPart;
                        }
                    }

                    // Places the text just right of the thumb's right edge, at position.X + 19
                    // vertically, as a single 15-pixel line.
                    Rectangle rect = new Rectangle(this.tBar.Location.X + ((int)this.tBar.ThumbRect.Right) + 4, (this.tBar.position.X - (15 - textHeight)) + 22, base.Width - this.tBar.Right, 15);
                    // Before the strip first loses focus, the padded integer is drawn; afterwards
                    // a frame is drawn and the raw text box text shows instead.
                    if (_lostfocus != true)
                        graphics.DrawString(intPart, this.normalize, brush, rect);
                    else
                    {
                        using (System.Drawing.Pen pen = new System.Drawing.Pen(FontColor))
                        {
                            graphics.DrawRectangle(pen, rect);
                        }
                        graphics.DrawString(upDowTxt.Text, normalize, brush, rect);
                    }
                }
            }
            if (this.TitleVisible)
            {
                this.DrawTitle(graphics);
            }
        }

        /// <summary>
        /// Returns true when a is negative, b is zero or b divides a: Mod(-5, 3), Mod(10, 0) and
        /// Mod(12, 4) are true, and Mod(10, 4) is false. The zero check keeps % from dividing by
        /// zero.
        /// </summary>
        private bool Mod(int a, int b)
        {
            if (a < 0)
                return true;

            if (b == 0)
                return true;

            if ((a % b) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Labels the scale at multiples of TickLargeStep, choosing one of two layouts by whether
        /// tBarHeight is a multiple of the frequency.
        /// </summary>
        private void DrawTickText(Graphics g, RectangleF drawRect, int tickFrequency, int minimum, int maximum, Color foreColor, Font font)
        {
            if (tickFrequency <= 0)
                return;
            int i;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Rounds the span up to whole tick steps: a span of 1000 with frequency 30 gives
            // round(33.33 + 0.5) = 34 steps, or 1020 units, so pixelsPerUnit spreads them over the
            // rectangle height.
            int roundedSpan = (int)Math.Round((double)(maximum - minimum) / tickFrequency + 0.5) * tickFrequency;
            float pixelsPerUnit = drawRect.Height / roundedSpan;
            using (SolidBrush brush = new SolidBrush(foreColor))
            {
                if (Mod(this.tBarHeight, tickFrequency))
                {
                    for (i = minimum; i <= maximum; i += tickFrequency)
                    {
                        if (Mod(i, this._tickLargeStep))
                        {
                            // Labels in this layout show the raw fader step i in black, placed
                            // from pTick.Top at half the step times the pixel scale.
                            g.DrawString(i.ToString(), font, Brushes.Black, this.pTick.Left + 15, (this.pTick.Top + ((i / 2) * pixelsPerUnit)) - 4.5f);
                        }
                    }
                }
                else
                {
                    // The other layout spreads the scale over tBarHeight times PlaceValue scaled
                    // by 1.13 and rounded. It uses the fader's own range and labels marks in
                    // display units ((i + Minimum) / PlaceValue), one row per frequency step.
                    int scaleHeight = this.tBarHeight * (int)Math.Round(this.tBar.PlaceValue * 1.13);
                    maximum = this.tBar.Maximum;
                    minimum = this.tBar.Minimum;
                    roundedSpan = (int)Math.Round((double)(maximum - minimum) / tickFrequency + 0.5) * tickFrequency;
                    pixelsPerUnit = (float)scaleHeight / roundedSpan;
                    for (i = tickFrequency; i < roundedSpan; i += tickFrequency)
                    {
                        if (Mod(i, this._tickLargeStep))
                        {
                            g.DrawString((((float)i + minimum) / this.tBar.PlaceValue).ToString(), font, brush, this.pTick.Left + 15, (3.5f + (i / tickFrequency) * pixelsPerUnit) - 4.5f);
                        }

                    }
                }
                // The unit sits below the last mark; its vertical offset differs by 7 pixels
                // between the two layouts.
                if (string.IsNullOrEmpty(this.Unit) == false)
                {
                    if (Mod(tBarHeight, tickFrequency))
                        g.DrawString(this.Unit, font, brush, this.pTick.Left + 15, this.pTick.Top + (this.tBarHeight / tickFrequency) * pixelsPerUnit + 2.5f);
                    else
                        g.DrawString(this.Unit, font, brush, this.pTick.Left + 15, this.pTick.Top + (this.tBarHeight / tickFrequency) * pixelsPerUnit - 4.5f);
                }

            }
        }

        /// <summary>
        /// Draws tick lines in the column at smallX from smallY: short lines reach 20 pixels right
        /// and lines at TickLargeStep multiples reach 25. OnPaint passes tBarHeight as
        /// tickFrequency, so Mod(tBarHeight, tickFrequency) holds and the first layout, stepping by
        /// tBarHeight from Minimum to Maximum, is the one taken from there.
        /// </summary>
        private void DrawTickLine(Graphics g, RectangleF drawRect, int tickFrequency, int smallTickFrequency, float smallX, float smallY, int minimum, int maximum, Color tickColor)
        {
            if (tickFrequency <= 0)
                return;
            int i;
            g.SmoothingMode = SmoothingMode.HighQuality;
            int roundedSpan = (int)Math.Round((double)(maximum - minimum) / tickFrequency + 0.5) * tickFrequency;
            float pixelsPerUnit = drawRect.Height / roundedSpan;
            // One pen for all the lines, disposed at the end.
            System.Drawing.Pen pen = new System.Drawing.Pen(tickColor);
            if (Mod(this.tBarHeight, tickFrequency))
            {
                for (i = minimum; i <= maximum; i += tickFrequency)
                {
                    if (!Mod(i, this._tickLargeStep))
                    {
                        g.DrawLine(pen, smallX + 13.5f, smallY + (i * pixelsPerUnit), smallX + 20f, smallY + (i * pixelsPerUnit));
                    }
                    else
                    {
                        g.DrawLine(pen, smallX + 13.5f, smallY + (i * pixelsPerUnit), smallX + 25f, smallY + (i * pixelsPerUnit));
                    }
                }
            }
            else
            {
                // Same scaled-height layout as in DrawTickText, with one row per frequency step.
                int scaleHeight = this.tBarHeight * (int)Math.Round(this.tBar.PlaceValue * 1.13);
                maximum = this.tBar.Maximum;
                minimum = this.tBar.Minimum;
                roundedSpan = (int)Math.Round((double)(maximum - minimum) / tickFrequency + 0.5) * tickFrequency;
                pixelsPerUnit = (float)scaleHeight / roundedSpan;
                for (i = tickFrequency; i < roundedSpan; i += tickFrequency)
                {
                    if (!Mod(i, this._tickLargeStep))
                    {
                        g.DrawLine(pen, smallX + 13.5f, smallY + ((i / tickFrequency) * pixelsPerUnit), smallX + 20f, smallY + ((i / tickFrequency) * pixelsPerUnit));
                    }
                    else
                    {
                        g.DrawLine(pen, smallX + 13.5f, smallY + ((i / tickFrequency) * pixelsPerUnit), smallX + 25f, smallY + ((i / tickFrequency) * pixelsPerUnit));
                    }
                }
            }
            pen.Dispose();
        }

        /// <summary>
        /// Draws the scale inside pTick in its own coordinates, 2 pixels down (yOffset), with lines
        /// from 13.5 to 20 pixels in and labels at 25. Labels show the negated display value: mark
        /// 20 with Minimum 0 and PlaceValue 1 reads -20.
        /// </summary>
        private void pTick_Paint(object sender, PaintEventArgs e)
        {
            if (this._tickFrequency <= 0)
                return;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            float x = 3f;
            float yOffset = 2f;
            using (SolidBrush brush = new SolidBrush(this.FontColor))
            {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(this.TickColor))
                {
                    if (Mod(this.tBarHeight, this._tickFrequency))
                    {
                        // Divisible layout: walks from 0 to tBarHeight inclusive and draws a line
                        // and label only at TickLargeStep multiples.
                        for (int i = 0; i <= this.tBarHeight; i += this._tickFrequency)
                        {
                            if (Mod(i, this._tickLargeStep))
                            {
                                e.Graphics.DrawLine(pen, x + 13.5f, i + yOffset, x + 20f, i + yOffset);
                                e.Graphics.DrawString(((float)i + this.tBar.Minimum) / this.tBar.PlaceValue*-1 + "", this.normalize, brush, x + 25f, (i + yOffset) - 4.5f);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise it lists the multiples of the frequency below tBarHeight
                        // (tBarHeight 100 and frequency 30 give 30, 60, 90) and marks the large
                        // ones. The guard skips the list when the frequency exceeds tBarHeight.
                        if ((this.tBarHeight / this._tickFrequency) > 0)
                        {
                            int[] marks = new int[((this.tBarHeight / this._tickFrequency) - 1) + 1];
                            for (int i = 0; i < marks.Length; i++)
                            {
                                marks[i] = (i + 1) * this._tickFrequency;
                            }
                            foreach (int mark in marks)
                            {
                                if (Mod(mark, this._tickLargeStep))
                                {
                                    e.Graphics.DrawLine(pen, x + 13.5f, mark + yOffset, x + 20f, mark + yOffset);
                                    e.Graphics.DrawString(((float)mark + this.tBar.Minimum) / this.tBar.PlaceValue*-1 + "", this.normalize, brush, x + 25f, (mark + yOffset) - 4.5f);
                                }
                            }
                        }
                        // A closing mark and label at tBarHeight are always drawn in this layout,
                        // so the scale ends at the band's edge.
                        e.Graphics.DrawLine(pen, x + 13.5f, this.tBarHeight + yOffset, x + 20f, this.tBarHeight + yOffset);
                        e.Graphics.DrawLine(pen, x + 13.5f, this.tBarHeight + yOffset, x + 20f, this.tBarHeight + yOffset);
                        e.Graphics.DrawString(((float)this.tBarHeight + this.tBar.Minimum) / this.tBar.PlaceValue * -1 + "", this.normalize, brush, x + 25f, ((this.tBarHeight + yOffset) - 4.5f) + 1f);
                    }
                    // The unit goes under the bottom mark, 1 pixel lower in the divisible layout
                    // than the label offset used otherwise.
                    if (string.IsNullOrEmpty(this.Unit) == false)
                    {
                        if (Mod(tBarHeight, _tickFrequency))
                            e.Graphics.DrawString(this.Unit, normalize, brush, x + 25f, ((this.tBarHeight + yOffset) - 4.5f) + 1f);
                        else
                            e.Graphics.DrawString(this.Unit, normalize, brush, x + 25f, (this.tBarHeight - 4.5f) + 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards one EQ band to the thumbnail; in the forwarded call, type moves after Qvalue.
        /// </summary>
        public void SetEq(int eqIndex, byte type, float fc, float gain, float Qvalue, byte bypass)
        {
            this.EqIcon.SetEq(eqIndex, fc, gain, Qvalue, type, bypass);
        }

        /// <summary>
        /// Passes HorL, fc, slope and bypass to the thumbnail's SetHlp unchanged.
        /// </summary>
        public void SetHlp(string HorL, float fc, byte slope, byte bypass)
        {
            this.EqIcon.SetHlp(HorL, fc, slope, bypass);
        }

        /// <summary>
        /// Reads the title label text that DrawTitle and lbl_Text show.
        /// </summary>
        public string GetLableText()
        {
            return this.lbl_Text.Text;
        }

        public void SetLableText(string NameAndTexts)
        {
            this.lbl_Text.Text = NameAndTexts;
        }

        [Category("附加属性")]
        [Description("点击EQ曲线缩略图时触发")]
        public event EventHandler EqIconClick; 
        /// <summary>
        /// Re-raises the thumbnail click with this control as sender.
        /// </summary>
        private void EqIcon_Click(object sender, EventArgs e)
        {
            if (this.EqIconClick != null)
            {
                this.EqIconClick(this, e);
            }
        }

        

        #region 释放
        /// <summary>
        /// Disposes the designer container when disposing; the base Control.Dispose disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
        #region 组件设计器生成的代码
        /// <summary>
        /// Creates the children, sets their design-time values and wires the handlers: the fader's
        /// ValueChanged goes to tBar_Scroll, its mouse events to the pass-through handlers, the
        /// button clicks to the toggles, and the text box's Click, KeyPress, ValueChanged and
        /// LostFocus to the commit handlers. The text box and the meter both start with the range
        /// -80 to 20. Controls added earlier sit above later ones in z-order, so pBox_Lock is on
        /// top.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyTextBar));
            this.lbl_Text = new MyLable();
            this.btn_ChannelText = new MyImageButton();
            this.tBar = new MyNewTrackBar();
            this.btn_Phase = new MyImageButton();
            this.btn_Mute = new MyImageButton();
            this.upDowTxt = new MyUpDownText();
            this.level = new AppControl.MyLevel();
            this.pTick = new System.Windows.Forms.PictureBox();
            this.pEq = new System.Windows.Forms.PictureBox();
            this.EqIcon = new AppControl.MyEqIcon();
            this.pBox_Lock = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pEq)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Text
            // 
            this.lbl_Text.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Text.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lbl_Text.Font = new System.Drawing.Font("Times New Roman", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.lbl_Text.ForeColor = System.Drawing.Color.Black;
            this.lbl_Text.LableText = "CHL1";
            this.lbl_Text.Location = new System.Drawing.Point(-2, 2);
            this.lbl_Text.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.NormalImage = null;
            this.lbl_Text.SelectedImage = null;
            this.lbl_Text.Size = new System.Drawing.Size(42, 21);
            this.lbl_Text.TabIndex = 3;
            this.lbl_Text.Text = "CHL1";
            this.lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_ChannelText
            // 
            this.btn_ChannelText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_ChannelText.BackColor = System.Drawing.Color.Transparent;
            this.btn_ChannelText.CarChannleText = null;
            this.btn_ChannelText.ChannleText = "LF";
            this.btn_ChannelText.ImageN = null;
            this.btn_ChannelText.ImageS = null;
            this.btn_ChannelText.Location = new System.Drawing.Point(0, 0);
            this.btn_ChannelText.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_ChannelText.Name = "btn_ChannelText";
            this.btn_ChannelText.Selected = false;
            this.btn_ChannelText.Size = new System.Drawing.Size(30, 20);
            this.btn_ChannelText.TabIndex = 8;
            // 
            // tBar
            // 
            this.tBar.BackColor = System.Drawing.Color.Transparent;
            this.tBar.FlashTrack = false;
            this.tBar.Location = new System.Drawing.Point(0, 195);
            this.tBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tBar.Name = "tBar";
            this.tBar.position = new System.Drawing.Point(195, 42);
            this.tBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tBar.Size = new System.Drawing.Size(27, 120);
            this.tBar.SmallChange = 0.25F;
            this.tBar.TabIndex = 10;
            this.tBar.TrackLineColor = System.Drawing.Color.Transparent;
            this.tBar.untouchable = false;
            this.tBar.Value = 0;
            this.tBar.ValueChanged += new ValueChangedHandler(this.tBar_Scroll);
            this.tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseUpFocus);
            this.tBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseMove);
            this.tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseUp);
            this.tBar.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseWheel);
            // 
            // btn_Phase
            // 
            this.btn_Phase.BackColor = System.Drawing.Color.Transparent;
            this.btn_Phase.CarChannleText = null;
            this.btn_Phase.ChannleText = null;
            this.btn_Phase.ImageN = global::AppControl.MyResource.Phase;
            this.btn_Phase.ImageS = null;
            this.btn_Phase.Location = new System.Drawing.Point(59, 2);
            this.btn_Phase.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Phase.Name = "btn_Phase";
            this.btn_Phase.Selected = false;
            this.btn_Phase.Size = new System.Drawing.Size(26, 18);
            this.btn_Phase.TabIndex = 5;
            this.btn_Phase.Click += new System.EventHandler(this.btn_Phase_Click);
            // 
            // btn_Mute
            // 
            this.btn_Mute.BackColor = System.Drawing.Color.Transparent;
            this.btn_Mute.CarChannleText = null;
            this.btn_Mute.ChannleText = null;
            this.btn_Mute.ImageN = global::AppControl.MyResource.Mute;
            this.btn_Mute.ImageS = null;
            this.btn_Mute.Location = new System.Drawing.Point(31, 2);
            this.btn_Mute.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btn_Mute.Name = "btn_Mute";
            this.btn_Mute.Selected = false;
            this.btn_Mute.Size = new System.Drawing.Size(22, 18);
            this.btn_Mute.TabIndex = 4;
            this.btn_Mute.Click += new System.EventHandler(this.btn_Mute_Click);
            // 
            // upDowTxt
            // 
            this.upDowTxt.BackColor = System.Drawing.Color.White;
            this.upDowTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.upDowTxt.Location = new System.Drawing.Point(0, 0);
            this.upDowTxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.upDowTxt.MaxValue = 20m;
            this.upDowTxt.MinimumSize = new System.Drawing.Size(0, 14);
            this.upDowTxt.MinValue = -80m;
            this.upDowTxt.MinValueText = "";
            this.upDowTxt.Name = "upDowTxt";
            this.upDowTxt.Places = 0;
            this.upDowTxt.ShowUpDown = true;
            this.upDowTxt.Size = new System.Drawing.Size(55, 14);
            this.upDowTxt.SmallChange = 0.0001F;
            this.upDowTxt.TabIndex = 3;
            this.upDowTxt.Value = 0m;
            this.upDowTxt.Click += new System.EventHandler(this.upDowTxt_Click);
            this.upDowTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.upDowTxt_KeyPress);
            this.upDowTxt.ValueChanged += new System.EventHandler(this.upDowTxt_ValueChanged);
            this.upDowTxt.LostFocus += new System.EventHandler(this.upDowTxt_LostFocus);
            // 
            // level
            // 
            this.level.BackColor = System.Drawing.Color.Transparent;
            this.level.Back = null;
            this.level.Location = new System.Drawing.Point(83, 70);
            this.level.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.level.MaxValue = 20F;
            this.level.MinimumSize = new System.Drawing.Size(20, 10);
            this.level.MinValue = -80F;
            this.level.Name = "level";
            this.level.Size = new System.Drawing.Size(10, 170);
            this.level.SmallChange = 1F;
            this.level.Style = 0;
            this.level.SubHeight = 17;
            this.level.SubWidth = 16;
            this.level.TabIndex = 13;
            this.level.Text = "myLevel1";
            this.level.Value = 0F;
            // 
            // pTick
            // 
            this.pTick.BackColor = System.Drawing.Color.Transparent;
            this.pTick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pTick.Location = new System.Drawing.Point(97, 200);
            this.pTick.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pTick.Name = "pTick";
            this.pTick.Size = new System.Drawing.Size(40, 28);
            this.pTick.TabIndex = 28;
            this.pTick.TabStop = false;
            this.pTick.Paint += new System.Windows.Forms.PaintEventHandler(this.pTick_Paint);
            // 
            // pEq
            // 
            this.pEq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pEq.BackColor = System.Drawing.Color.Transparent;
            this.pEq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pEq.Location = new System.Drawing.Point(100, 0);
            this.pEq.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pEq.Name = "pEq";
            this.pEq.Size = new System.Drawing.Size(18, 18);
            this.pEq.TabIndex = 29;
            this.pEq.TabStop = false;
            // 
            // EqIcon
            // 
            this.EqIcon.BackColor = System.Drawing.Color.Transparent;
            this.EqIcon.Back_Color = System.Drawing.Color.Gray;
            this.EqIcon.CancelGain = false;
            this.EqIcon.EqInfoGain = null;
            this.EqIcon.GainValue = -110F;
            this.EqIcon.HPFInfoGain = null;
            this.EqIcon.IsHPF = 0;
            this.EqIcon.IsLPF = 0;
            this.EqIcon.Line_Color = System.Drawing.Color.Yellow;
            this.EqIcon.Location = new System.Drawing.Point(74, 24);
            this.EqIcon.LPFInfoGain = null;
            this.EqIcon.Main_Line_Color = System.Drawing.Color.Lime;
            this.EqIcon.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EqIcon.MySubList = null;
            this.EqIcon.Name = "EqIcon";
            this.EqIcon.OldInfo = "113-3-500-B-0-30-0-A-0-49";
            this.EqIcon.SubEq = global::AppControl.MyResource.SubEQ;
            this.EqIcon.SubHeadPassFilter = global::AppControl.MyResource.SubHPF;
            this.EqIcon.SubLowPassFilter = global::AppControl.MyResource.SubLPF;
            this.EqIcon.Size = new System.Drawing.Size(44, 28);
            this.EqIcon.Text_Color = System.Drawing.Color.White;
            this.EqIcon.Writeable = false;
            this.EqIcon.Click += new System.EventHandler(this.EqIcon_Click);
            // 
            // pBox_Lock
            // 
            this.pBox_Lock.BackColor = System.Drawing.Color.Beige;
            this.pBox_Lock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pBox_Lock.BackgroundImage")));
            this.pBox_Lock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pBox_Lock.Location = new System.Drawing.Point(0, 0);
            this.pBox_Lock.Name = "pBox_Lock";
            this.pBox_Lock.Size = new System.Drawing.Size(20, 20);
            this.pBox_Lock.TabIndex = 30;
            this.pBox_Lock.TabStop = false;
            // 
            // MyTextBar
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pBox_Lock);
            this.Controls.Add(this.pTick);
            this.Controls.Add(this.pEq);
            this.Controls.Add(this.EqIcon);
            this.Controls.Add(this.lbl_Text);
            this.Controls.Add(this.btn_ChannelText);
            this.Controls.Add(this.tBar);
            this.Controls.Add(this.btn_Phase);
            this.Controls.Add(this.btn_Mute);
            this.Controls.Add(this.upDowTxt);
            this.Controls.Add(this.level);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MyTextBar";
            this.Size = new System.Drawing.Size(120, 210);
            ((System.ComponentModel.ISupportInitialize)(this.pEq)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region 变量
        /// <summary>
        /// Height in pixels of the fader band; the tick code divides it by the frequency and sizes
        /// the scale against it.
        /// </summary>
        private int tBarHeight = 120;
        /// <summary>
        /// Meter height; 0 means unset, and SetControlSize then derives it from tBarTop.
        /// </summary>
        private int levelHeight = 110;
        /// <summary>
        /// Row dividing the fader area from the text box: the text box's bottom rests on it, and
        /// pTick starts tBarHeight below it.
        /// </summary>
        private int tBarTop = 160;
        /// <summary>
        /// Meter top offset; only a negative value is replaced, with btnMuteTop - 12.
        /// </summary>
        private int levelOffsetTop;
        /// <summary>
        /// Reference row for the meter; the meter's bottom is placed 5 pixels below it.
        /// </summary>
        private int btnMuteTop = 135;
        private int btnPhaseTop;
        /// <summary>
        /// Current value in display units; the commit handlers write it directly, even for input
        /// outside the range.
        /// </summary>
        private float _value;
        private float _maxValue;
        private float _minValue;
        private TickStyle _tickStyle;
        private int _tickFrequency;
        private float _smallChange;
        /// <summary>
        /// Decimal places; the fader's PlaceValue is 10 to this power.
        /// </summary>
        private int _places;
        private bool _titleVisible;
        private MyUpDownText upDowTxt;
        private MyImageButton btn_Mute;
        private MyImageButton btn_Phase;
        private MyNewTrackBar tBar;
        private int _tickLargeStep;
        /// <summary>
        /// 0 or non-zero; the click handler toggles it between 0 and 1.
        /// </summary>
        private byte _muteValue;
        private byte _phaseValue;
        private bool _showMuteButton;
        private bool _showInvertButton;
        private bool _showEqIco;
        private bool _showUpDowText;
        private bool _showLevel;
        private Color _tickColor;
        private Color _buttonfontColor;
        private Image _backImage;
        private int _link;
        private Image _selectedImage;
        private Image _normalImage;
        private bool _selected;
        private bool _readonly;
        private string _channelName;
        private BorderStyle _borderStyle;
        private MyImageButton btn_ChannelText;
        private System.ComponentModel.IContainer components;
        private MyLable lbl_Text;
        private int offsety;
        /// <summary>
        /// Layout rectangles rebuilt at the start of each OnPaint.
        /// </summary>
        private System.Drawing.RectangleF drawRect;
        private System.Drawing.RectangleF readOnlyRect;
        private System.Drawing.RectangleF controlRect;
        private System.Drawing.RectangleF selectionRect;
        private System.Drawing.RectangleF rightOfMeterRect;
        private System.Drawing.RectangleF tickTextRect;
        private MyLevel level;
        private System.Windows.Forms.PictureBox pTick;
        private System.Windows.Forms.PictureBox pEq;
        private MyEqIcon EqIcon;
        /// <summary>
        /// Set by OnLostFocus and read by OnPaint to choose how the value text is drawn.
        /// </summary>
        private bool _lostfocus;
        private PictureBox pBox_Lock;
        #endregion
    }
}
