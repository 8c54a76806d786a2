/*
 * Builds a composite channel-strip control in which a numeric text box (upDowTxt) and a custom
 * slider (tBar) both mirror one float Value. Mute and phase buttons are passed on to the host as
 * events. Input from either child goes through a private handler that writes Value, which pushes
 * the number into both children, and then raises ValueChanged. Mouse events from the slider are
 * re-raised to the host after Value has been brought up to date. Most styling setters only store a
 * field and call Refresh. InitializeComponent must run before any setter, because the setters
 * reach into tBar and upDowTxt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using AppHelp;
using AppResource;
using Melvenix;
using CommonHelper;

namespace AppControl
{
    /// <summary>
    /// Implements IText. Every public event reaches the host only through the private handlers that
    /// InitializeComponent wires to the child controls.
    /// </summary>
    public class MyNiceTextBar : UserControl, IText
    {
        /// <summary>
        /// Selects the tick style held by TickType; changing it triggers a repaint.
        /// </summary>
        public enum TickMode
        {
            Standard,
            Precision
        }

        /// <summary>
        /// Controls how Text behaves: with Line, Text reads and writes the base text; with Box,
        /// reads return null and writes are dropped.
        /// </summary>
        public enum TitleMode
        {
            Line,
            Box
        }

        private int _locationX;
        /// <summary>
        /// Master copy of the value. The slider keeps an int copy and the text box keeps a decimal
        /// copy, both refreshed by the Value setter.
        /// </summary>
        private float _value;
        private float _maxValue;
        private float _minValue;
        /// <summary>
        /// Written by the TickStyle setter, but the getter reads tBar.TickStyle instead, so the two
        /// agree only once the setter has run.
        /// </summary>
        private TickStyle _tickStyle = TickStyle.Both;      //TrackBar的属性
        private int _tickFrequency = 1;                     //TrackBar的属性
        /// <summary>
        /// Base width for the text box used by ShowUpDown: the full width when the arrows are
        /// hidden, 18 less when they are shown (47 gives 29).
        /// </summary>
        private int _upDownTextWith = 47;
        private float _smallChange = 1f;                    //滑块步长为1
        private int _places = 0;
        private bool _titleVisible = true;
        /// <summary>
        /// Serves two roles: the interval between labelled or full-height ticks, and the
        /// mouse-wheel step. With 100, one wheel notch moves the value by 100. Zero makes the
        /// modulo in the tick drawing throw.
        /// </summary>
        private int _tickLargeStep = 100;             //刻度最大格步进值
        private Color _textColor = Color.White;
        private Color _titleBoxColor = Color.Gray;
        /// <summary>
        /// Mute and phase states are kept as bytes; setting either one only triggers a repaint
        /// here.
        /// </summary>
        private byte _muteValue;
        private byte _phaseValue;
        private bool _showMuteButton = true;             //显示Mute按钮
        private bool _showInvertButton = true;           //显示Invert按钮
        private TickMode _tickType = TickMode.Standard;
        private TitleMode _titleType;                    //标题类型
        private Color _tickColor = Color.Gray;           //刻度线的颜色
        /// <summary>
        /// DrawTickLine skips every index that is not a multiple of this value; zero makes Mod
        /// throw DivideByZeroException.
        /// </summary>
        private int _tickStep = 1;                       //多少个间隔划一刻度
        private bool _showSpeak;
        private Color _buttonFontColor = ColorHelp.Color_SliderButtonText;     //按钮字体颜色
        private Font _buttonFont = new Font("宋体", 9f);                        //按钮字体
        private bool _showBtnBorder;
        private Font _textFont = new Font("宋体", 9f);
        private bool _readonly;
        /// <summary>
        /// These identity values are stored as given; of them, only _channelName is read in this
        /// class, by GetLableText.
        /// </summary>
        private string _controlIndex;
        private int _channelId;
        private string _channelName;
        private int _modAddr;
        private BorderStyle _borderStyle;
        private Color _btnColor = ColorHelp.Color_MuteBtnBack;

        private bool _activity;
        /// <summary>
        /// Written by the BackColor setter, while the getter returns base.BackColor.
        /// </summary>
        private Color _backColor;
        private Color _barBackColor = ColorHelp.Color_BarBackGround;
        private Color _muteColor;
        private Color _phaseColor;

        [Description("Mute按钮事件")]
        [Category("附加属性")]
        public event EventHandler MuteButtonClick;

        [Description("反相按钮事件")]
        [Category("附加属性")]
        public event EventHandler PhaseButtonClick;

        /// <summary>
        /// Raised after slider scrolling, a text box value change, the Enter key, loss of focus and
        /// the wheel handler. It is not raised when Value is assigned directly.
        /// </summary>
        [Category("附加属性")]
        [Description("控件的Value值改变时触发")]
        public event EventHandler ValueChanged;

        [Description("点击文本框右边的上下按钮时触发")]
        [Category("附加属性")]
        public event EventHandler UpDowClick;

        /// <summary>
        /// Re-entry flag. True only while upDowTxt_LostFocus is calling OnLostFocus, so that
        /// OnLostFocus can tell that call apart from this control's own focus loss.
        /// </summary>
        private bool _lostfocus;


        /// <summary>
        /// BarMouseDown, BarMouseUp and BarMouseMove are raised with tBar as the sender, not this
        /// control, and always after Value has been copied from the slider.
        /// </summary>
        [Description("点击TrackBar上的画片按下鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseDown;

        [Description("点击TrackBar上的画片松开鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseUp;

        [Category("附加属性")]
        [Description("在TrackBar的滑片上滑动鼠标时触发")]
        public event MouseEventHandler BarMouseMove;

        private IContainer components;
        private MyBaseButton btn_Mute;
        private MyBaseButton btn_Phase;
        private ImageList img;
        private MyUpDownText upDowTxt;
        private ZCL_TrackBar tBar;
        /// <summary>
        /// Reparented into upDowTxt by the constructor and painted as up/down arrows; its Visible
        /// flag is the state that ShowUpDown reports.
        /// </summary>
        private PictureBox pLeft;

        /// <summary>
        /// Order matters. InitializeComponent creates the children first. pLeft is then moved into
        /// the text box, so Left 35 and Top 6 are relative to upDowTxt. Value is assigned while
        /// both children still hold the designer ranges, before MaxValue and MinValue replace them.
        /// SetControlSize then overrides the designer size of 243x43.
        /// </summary>
        public MyNiceTextBar()
        {
            InitializeComponent();
            pLeft.Parent = upDowTxt;
            pLeft.BackColor = Color.Red;
            pLeft.Left = 35;
            pLeft.Top = 6;
            Value = 0f;
            MaxValue = 100f;
            MinValue = 0f;
            Unit = "";
            IsPassword = false;
            ReadOnly = false;
            DoubleBuffered = true;

            SetControlSize();
        }

        public int LocationX
        {
            get
            {
                return _locationX;
            }
            set
            {
                _locationX = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(TickMode), "Standard")]
        [Description("刻度样式")]
        public TickMode TickType
        {
            get
            {
                return _tickType;
            }
            set
            {
                _tickType = value;
                Refresh();
            }
        }

        /// <summary>
        /// The result depends on TitleType at the moment of the call. Text set under Line and then
        /// switched to Box stays in base.Text but reads as null, and it shows again after switching
        /// back to Line.
        /// </summary>
        [Category("附加属性")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("文本")]
        public override string Text
        {
            get
            {
                if (TitleType == TitleMode.Line)
                {
                    return base.Text;
                }
                return null;
            }
            set
            {
                if (TitleType == TitleMode.Line)
                {
                    base.Text = value;
                }
            }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(TitleMode), "Line")]
        [Description("标题样式")]
        public TitleMode TitleType
        {
            get
            {
                return _titleType;
            }
            set
            {
                _titleType = value;
                Refresh();
            }
        }

        /// <summary>
        /// Focus goes to the slider, not the text box.
        /// </summary>
        public void SetFocus()
        {
            tBar.Focus();
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("标题框颜色")]
        public Color TitleBoxColor
        {
            get
            {
                return _titleBoxColor;
            }
            set
            {
                _titleBoxColor = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [DefaultValue(typeof(Color), "White")]
        [Description("文本颜色")]
        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
                Refresh();
            }
        }


        [Category("附加属性")]
        [DefaultValue(typeof(Font), "宋体, 9pt")]
        [Description("标题字体")]
        public Font TextFont
        {
            get
            {
                return _textFont;
            }
            set
            {
                _textFont = value;
                Refresh();
            }
        }

        /// <summary>
        /// Appended without a separator in GetLableText, so text "12" with Unit "dB" yields "12dB".
        /// </summary>
        [Category("附加属性")]
        [DefaultValue("")]
        [Description("单位")]
        public string Unit
        {
            get;
            set;
        }

        /// <summary>
        /// Also disables the slider, which stops OnMouseDown from moving focus to it, and makes the
        /// text box read-only.
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(false)]
        [Description("只读")]
        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                _readonly = value;
                upDowTxt.ReadOnly = value;
                tBar.Enabled = !value;
                Refresh();
            }
        }

        /// <summary>
        /// Kept as set; the number box shows its digits either way.
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(false)]
        [Description("是否密码输入")]
        public bool IsPassword { get; set; }

        /// <summary>
        /// The slider receives the value truncated toward zero (12.7 becomes 12) while the text box
        /// keeps the exact decimal, so their ranges differ for fractional limits. NaN or infinity
        /// makes the decimal cast throw OverflowException.
        /// </summary>
        [Category("附加属性")]
        [Description("最大值")]
        public float MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
                tBar.Maximum = (int)value;
                upDowTxt.MaxValue = (decimal)_maxValue;
                Refresh();
            }
        }

        /// <summary>
        /// Same split as MaxValue: the slider receives (int)value, so -0.5 becomes 0 on the slider
        /// but stays -0.5 in the text box.
        /// </summary>
        [Category("附加属性")]
        [Description("最小值")]
        public float MinValue
        {
            get
            {
                return _minValue;
            }
            set
            {
                _minValue = value;
                tBar.Minimum = (int)value;
                upDowTxt.MinValue = (decimal)_minValue;
                Refresh();
            }
        }

        /// <summary>
        /// Neither raises ValueChanged nor repaints. For 3.75, the slider is set to 3 and the text
        /// box to 3.75; the getter then returns 3.75.
        /// </summary>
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
                _value = value;
                tBar.Value = (int)_value;
                upDowTxt.Value = (decimal)_value;
            }
        }

        [Category("附加属性")]
        [Description("指示在TrackBar哪些位置显示刻度")]
        public TickStyle TickStyle
        {
            get
            {
                return tBar.TickStyle;
            }
            set
            {
                _tickStyle = value;
                tBar.TickStyle = _tickStyle;
            }
        }

        /// <summary>
        /// Passes straight through to tBar. The tick drawing helpers also write this property, so
        /// it changes whenever they run.
        /// </summary>
        [Category("附加属性")]
        [Description("指示在TrackBar刻度线间的位置数")]
        public int TickFrequency
        {
            get
            {
                return tBar.TickFrequency;
            }
            set
            {
                tBar.TickFrequency = value;
            }
        }

        [Category("附加属性")]
        [Description("指示多少个间隔画一刻度")]
        public int TickStep
        {
            get
            {
                return _tickStep;
            }
            set
            {
                _tickStep = value;
                Refresh();
            }
        }

        /// <summary>
        /// The getter works from the text box's current width plus one. The setter stores the
        /// assigned width in _upDownTextWith, where ShowUpDown picks it up.
        /// </summary>
        [Category("附加属性")]
        [Description("UpDownText的宽度")]
        public int UpDownTextWith
        {
            get
            {
                return upDowTxt.Width + 1;
            }
            set
            {
                _upDownTextWith = value;
                Refresh();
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
                _smallChange = value;
                Refresh();
            }
        }

        /// <summary>
        /// Forwards the number of decimal places to the text box, which formats the shown number.
        /// </summary>
        [Category("附加属性")]
        [Description("指定显示的小数位")]
        [DefaultValue(0)]
        public virtual int Places
        {
            get
            {
                return _places;
            }
            set
            {
                _places = value;
                upDowTxt.Places = value;
                Refresh();
            }
        }

        /// <summary>
        /// Stored only; unlike most setters here, it does not repaint.
        /// </summary>
        [Category("附加属性")]
        [Description("指示是否隐藏标题")]
        [DefaultValue(true)]
        public bool TitleVisible
        {
            get
            {
                return _titleVisible;
            }
            set
            {
                _titleVisible = value;
            }
        }

        [Category("附加属性")]
        [Description("表示该控件的身份标识")]
        public string ControlIndex
        {
            get
            {
                return _controlIndex;
            }
            set
            {
                _controlIndex = value;
            }
        }

        [Category("附加属性")]
        [Description("通道序号")]
        public int ChannelId
        {
            get
            {
                return _channelId;
            }
            set
            {
                _channelId = value;
            }
        }

        [Category("附加属性")]
        [Description("通道名称")]
        public string ChannelName
        {
            get
            {
                return _channelName;
            }
            set
            {
                _channelName = value;
            }
        }

        [Category("附加属性")]
        [Description("模块地址")]
        public int ModAddr
        {
            get
            {
                return _modAddr;
            }
            set
            {
                _modAddr = value;
            }
        }

        /// <summary>
        /// OnPaint draws the same 1-pixel border for every value other than None.
        /// </summary>
        [Category("附加属性")]
        [Description("控件中的边框样式")]
        public BorderStyle BorderStyle
        {
            get
            {
                return _borderStyle;
            }
            set
            {
                _borderStyle = value;
                Refresh();
            }
        }

        /// <summary>
        /// Hides Control.BackColor with new. Assigning through a Control-typed reference reaches
        /// only the base property and skips pushing the color to tBar.BackColor and upDowTxt.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                _backColor = value;
                base.BackColor = value;
                tBar.BackColor = value;
                upDowTxt.BackColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Exposes the slider directly; changes made through it bypass the syncing done by Value,
        /// MaxValue and MinValue.
        /// </summary>
        [Category("附加属性")]
        [Description("控件中的TrackBar")]
        public MyNewTrackBar TkBar
        {
            get
            {
                return tBar;
            }
        }

        [Category("附加属性")]
        [Description("控件中的MyUpDownText")]
        public MyUpDownText UpDownText
        {
            get
            {
                return upDowTxt;
            }
        }

        /// <summary>
        /// Lays out the children once from the current Width. At width 200 with the arrows shown,
        /// the slider gets Left 80 and Width 110; with them hidden, Left 60 and Width 130.
        /// OnSizeChanged only repaints, so a later resize keeps these positions.
        /// </summary>
        [Category("附加属性")]
        [Description("是否显示文本的上下微调按钮")]
        public bool ShowUpDown
        {
            get
            {
                return pLeft.Visible;
            }
            set
            {
                pLeft.Visible = value;
                if (value)
                {
                    upDowTxt.Left = 32;
                    upDowTxt.Width = _upDownTextWith - 18;
                    tBar.Left = 80;
                    tBar.Width = base.Width - 80 - 10;
                }
                else
                {
                    upDowTxt.Left = 14;
                    upDowTxt.Width = _upDownTextWith;
                    tBar.Left = 60;
                    tBar.Width = base.Width - 60 - 10;
                }
                Refresh();
            }
        }
        [Category("附加属性")]
        [DefaultValue("")]
        [Description("显示最小值时用来替换原文本的字符串")]
        public string MinValueText
        {
            get
            {
                return upDowTxt.MinValueText;
            }
            set
            {
                upDowTxt.MinValueText = value;
                Refresh();
            }
        }

        /// <summary>
        /// Changing this value also changes the wheel step in tBar_MouseWheel, not just the drawn
        /// scale.
        /// </summary>
        [Category("附加属性")]
        [Description("刻度最大格步进值")]
        [DefaultValue(100)]
        public int TickLargeStep
        {
            get
            {
                return _tickLargeStep;
            }
            set
            {
                _tickLargeStep = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("是否显示静音(Mute)按钮")]
        [DefaultValue(true)]
        public bool ShowMuteButton
        {
            get
            {
                return _showMuteButton;
            }
            set
            {
                _showMuteButton = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("是否显示反相(Invert)按钮")]
        [DefaultValue(true)]
        public bool ShowInvertButton
        {
            get
            {
                return _showInvertButton;
            }
            set
            {
                _showInvertButton = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("指示当前是否静音模式")]
        [DefaultValue(typeof(byte), "0")]
        public byte MuteValue
        {
            get
            {
                return _muteValue;
            }
            set
            {
                _muteValue = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("指示当前是否反相模式")]
        [DefaultValue(typeof(byte), "0")]
        public byte PhaseValue
        {
            get
            {
                return _phaseValue;
            }
            set
            {
                _phaseValue = value;
                Refresh();
            }
        }

        /// <summary>
        /// Writes the color into each button's Tag rather than its BackColor, so the designer
        /// background of the buttons remains.
        /// </summary>
        [Category("附加属性")]
        [Description("静音和反相按钮背景色")]
        [DefaultValue(typeof(Color), "0, 84, 132")]
        public Color ButtonColor
        {
            get
            {
                return _btnColor;
            }
            set
            {
                _btnColor = value;
                btn_Mute.Tag = value;
                btn_Phase.Tag = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("按钮的字体颜色")]
        [DefaultValue(typeof(Color), "White")]
        public Color ButtonFontColor
        {
            get
            {
                return _buttonFontColor;
            }
            set
            {
                _buttonFontColor = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("按钮的字体")]
        [DefaultValue(typeof(Color), "9pt")]
        public Font ButtonFont
        {
            get
            {
                return _buttonFont;
            }
            set
            {
                _buttonFont = value;
                Refresh();
            }
        }

        /// <summary>
        /// ShowBtnBorder and ButtonImage read and write the same _showBtnBorder field, so setting
        /// one changes the other.
        /// </summary>
        [Category("附加属性")]
        [Description("指示拉杆控件按钮是否显示图片样式")]
        public bool ShowBtnBorder
        {
            get
            {
                return _showBtnBorder;
            }
            set
            {
                _showBtnBorder = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("指示拉杆控件按钮是否显示图片样式")]
        public bool ButtonImage
        {
            get
            {
                return _showBtnBorder;
            }
            set
            {
                _showBtnBorder = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("指示控件是否当前的活动控件")]
        [DefaultValue(false)]
        public bool Activity
        {
            get
            {
                return _activity;
            }
            set
            {
                _activity = value;
                Refresh();
            }
        }

        /// <summary>
        /// This is the same tBar.BackColor that the BackColor setter overwrites, so a later
        /// BackColor assignment replaces it.
        /// </summary>
        [Category("附加属性")]
        [Description("拉杆轴颜色")]
        public Color TrackBarBackColor
        {
            get
            {
                return tBar.BackColor;
            }
            set
            {
                tBar.BackColor = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("拉杆经过后杆的颜色")]
        public Color TrackBarColor
        {
            get
            {
                return tBar.TrackBarColor;
            }
            set
            {
                tBar.TrackBarColor = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("是否显示小喇叭图片")]
        public bool ShowSpeak
        {
            get
            {
                return _showSpeak;
            }
            set
            {
                _showSpeak = value;
                Refresh();
            }
        }

        /// <summary>
        /// MuteColor and PhaseColor are kept apart from TrackBarColor, the slider's own fill.
        /// </summary>
        [Category("附加属性")]
        [Description("静音时颜色")]
        public Color MuteColor
        {
            get
            {
                return _muteColor;
            }
            set
            {
                _muteColor = value;
                Refresh();
            }
        }

        [Category("附加属性")]
        [Description("反相时颜色")]
        public Color PhaseColor
        {
            get
            {
                return _phaseColor;
            }
            set
            {
                _phaseColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// Returns "name|text+unit" only while the arrows are shown, otherwise null. ChannelName
        /// "In1", text "3.00" and Unit "dB" give "In1|3.00dB"; a null ChannelName concatenates as
        /// empty, giving "|3.00dB".
        /// </summary>
        public string GetLableText()
        {
            if (ShowUpDown)
            {
                string name = ChannelName;
                string texts = upDowTxt.Text + Unit;
                return name + "|" + texts;
            }
            return null;
        }

        public void SetLableText(string NameAndTexts)
        {
            ChannelName = NameAndTexts.Substring(0, NameAndTexts.IndexOf("|"));
        }

        /// <summary>
        /// Fixed height of 40; width is 200 when the language setting is 0, otherwise 210.
        /// </summary>
        private void SetControlSize()
        {
            Height = 40;
            if (MySettings.Default.Language == 0)
            {
                Width = 200;
            }
            else
            {
                Width = 210;
            }
        }

        /// <summary>
        /// Only repaints; the child positions set by ShowUpDown are not recomputed.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Refresh();
        }

        /// <summary>
        /// The mute and phase clicks are re-raised with this control as the sender.
        /// </summary>
        private void btn_Mute_Click(object sender, EventArgs e)
        {
            MuteButtonClick?.Invoke(this, e);
        }

        private void btn_Phase_Click(object sender, EventArgs e)
        {
            PhaseButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// Routing through Value pushes the slider's int value into the text box before
        /// ValueChanged fires, so listeners see both children in step.
        /// </summary>
        private void tBar_Scroll(object sender, EventArgs e)
        {
            Value = tBar.Value;
            ValueChanged?.Invoke(this, e);
        }

        private void upDowTxt_Click(object sender, EventArgs e)
        {
            UpDowClick?.Invoke(this, e);
        }

        /// <summary>
        /// Converting decimal to float can round; for example, many values with two decimal places
        /// have no exact float form.
        /// </summary>
        private void upDowTxt_ValueChanged(object sender, EventArgs e)
        {
            Value = (float)upDowTxt.Value;
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Enter commits the typed value even when the text box raised no change of its own. The
        /// KeyPressEventArgs is passed on as the ValueChanged argument.
        /// </summary>
        private void upDowTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Value = (float)upDowTxt.Value;
                ValueChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// The flag makes OnLostFocus take the base branch, which raises this control's LostFocus
        /// event instead of committing. It is cleared again right after.
        /// </summary>
        private void upDowTxt_LostFocus(object sender, EventArgs e)
        {
            _lostfocus = true;
            OnLostFocus(EventArgs.Empty);
            _lostfocus = false;
        }

        /// <summary>
        /// When the control itself loses focus (flag false), the text box value is committed and
        /// ValueChanged is raised without calling the base method. So this control's LostFocus
        /// event fires only when the text box loses focus.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            if (!_lostfocus)
            {
                Value = (float)upDowTxt.Value;
                ValueChanged?.Invoke(this, e);
            }
            else
            {
                base.OnLostFocus(e);
            }
        }

        /// <summary>
        /// The mouse handlers copy the slider value into Value before forwarding, but they do not
        /// raise ValueChanged; that comes from tBar_Scroll.
        /// </summary>
        private void tBar_MouseDown(object sender, MouseEventArgs e)
        {
            Value = tBar.Value;
            BarMouseDown?.Invoke(tBar, e);
        }

        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            Value = tBar.Value;
            BarMouseUp?.Invoke(tBar, e);
        }

        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            Value = tBar.Value;
            BarMouseMove?.Invoke(tBar, e);
        }

        /// <summary>
        /// DoEvents first processes pending messages. Dividing Delta by its own absolute value
        /// gives the direction: Delta -120 gives -1, so with the slider at 50 and a step of 100,
        /// Value becomes -50. A Delta of 0 throws DivideByZeroException.
        /// </summary>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            Application.DoEvents();
            int direction = e.Delta / Math.Abs(e.Delta);
            Value = tBar.Value + direction * _tickLargeStep;
            ValueChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Command keys go on to the base handling, so Tab moves focus on as in any form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Routes a mouse-down from another control into this control's own OnMouseDown logic.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        /// <summary>
        /// Moves focus to the slider on a click unless the control is read-only or the slider
        /// already has focus.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!ReadOnly && !tBar.Focused)
            {
                tBar.Focus();
            }
        }

        /// <summary>
        /// Fills the whole client area with the current BackColor; when BorderStyle is not None, it
        /// then draws a 1-pixel border of one color on all four sides.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush back = new SolidBrush(BackColor))
                g.FillRectangle(back, 0, 0, Width, Height);
            if (_borderStyle != BorderStyle.None)
            {
                ControlPaint.DrawBorder(g, new Rectangle(0, 0, Width, Height), ColorHelp.Color_SplitterNoAlpha, 1, ButtonBorderStyle.Solid, ColorHelp.Color_SplitterNoAlpha, 1, ButtonBorderStyle.Solid, ColorHelp.Color_SplitterNoAlpha, 1, ButtonBorderStyle.Solid, ColorHelp.Color_SplitterNoAlpha, 1, ButtonBorderStyle.Solid);
            }
        }
        /// <summary>
        /// True when a is a multiple of b; a b of zero throws DivideByZeroException.
        /// </summary>
        private bool Mod(int a, int b)
        {
            return a % b == 0;
        }

        /// <summary>
        /// Draws two triangles meeting on the horizontal midline, one pointing up and one pointing
        /// down. For a 41x20 box, the upper triangle has its apex at (20,0) and its base from
        /// (0,10) to (39,10); the lower one has its apex at (20,20). The fills are followed by
        /// outlines in the background color.
        /// </summary>
        private void pLeft_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Pen p = new Pen(ColorHelp.Color_BarBackGround);
            SolidBrush back = new SolidBrush(ColorHelp.Color_BarBackGround), text = new SolidBrush(ColorHelp.Color_Text0);
            g.FillRectangle(back, 0, 0, pLeft.Width, pLeft.Height);
            g.DrawRectangle(p, 0, 0, pLeft.Width, pLeft.Height);
            g.FillPolygon(text, new Point[3]
            {
            new Point(pLeft.Width / 2, 0),
            new Point(pLeft.Width - 2, pLeft.Height / 2),
            new Point(0, pLeft.Height / 2)
            });
            g.FillPolygon(text, new Point[3]
            {
            new Point(0, pLeft.Height / 2),
            new Point(pLeft.Width - 2, pLeft.Height / 2),
            new Point(pLeft.Width / 2, pLeft.Height)
            });
            g.DrawLine(p, 0, pLeft.Height / 2, pLeft.Width - 2, pLeft.Height / 2);
            g.DrawPolygon(p, new Point[3]
            {
            new Point(pLeft.Width / 2, 0),
            new Point(pLeft.Width - 2, pLeft.Height / 2),
            new Point(0, pLeft.Height / 2)
            });
            g.DrawPolygon(p, new Point[3]
            {
            new Point(0, pLeft.Height / 2),
            new Point(pLeft.Width - 2, pLeft.Height / 2),
            new Point(pLeft.Width / 2, pLeft.Height)
            });
            p.Dispose();
            back.Dispose();
            text.Dispose();
        }

        /// <summary>
        /// The label row is placed 20 pixels down for BottomRight and 8 otherwise. Label positions
        /// come from the TickFrequency property rather than the tickFrequency parameter, and the
        /// first branch writes back to that property, which forwards to tBar.
        /// </summary>
        private void DrawTickText(Graphics g, RectangleF drawRect, int tickFrequency, int minimum, int maximum, Color foreColor, Font font)
        {
            int y = (int)drawRect.Y + 8;
            switch (TickStyle)
            {
                case TickStyle.TopLeft:
                    y = (int)drawRect.Y + 8;
                    break;
                case TickStyle.BottomRight:
                    y = (int)drawRect.Y + 20;
                    break;
                case TickStyle.Both:
                    y = (int)drawRect.Y + 8;
                    break;
            }
            // Span of the range, for example 250 when the range runs from -50 to 200.
            int span = maximum - minimum;
            int xStep = (int)(drawRect.Height / TickFrequency);
            int labelStep = TickFrequency;
            // With a nonzero minimum, the span is counted down in chunks of _tickLargeStep. For a
            // span of 250 and a step of 100, the labels "100", "100" and "50" are drawn, and x
            // shrinks by xStep after each full chunk.
            if (minimum != 0)
            {
                int remaining = span;
                while (remaining > 0)
                {
                    if (remaining > _tickLargeStep)
                    {
                        g.DrawString(_tickLargeStep.ToString(), font, new SolidBrush(foreColor), TickFrequency, y);
                        remaining -= _tickLargeStep;
                        TickFrequency -= xStep;
                        continue;
                    }
                    g.DrawString(remaining.ToString(), font, new SolidBrush(foreColor), TickFrequency, y);
                    remaining = 0;
                }
            }
            else
            {
                // With a zero minimum, each value is labelled at an x equal to the value itself.
                // For maximum 300, TickFrequency 50 and step 100, the labels 0, 100, 200 and 300
                // appear at x 0, 100, 200 and 300.
                for (int j = 0; j <= span; j += labelStep)
                {
                    if (j % _tickLargeStep == 0)
                    {
                        int x;
                        if (j == 0)
                        {
                            x = 0;
                            g.DrawString("0", font, new SolidBrush(foreColor), x, y);
                        }
                        else
                        {
                            x = j;
                            g.DrawString(x.ToString(), font, new SolidBrush(foreColor), x, y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// tickCount is taken from the width divided by the current TickFrequency before
        /// TickFrequency is reset to MyDataStruct.tickFreq. The count therefore uses the old
        /// frequency and the spacing uses the new one; the write also reaches tBar.
        /// </summary>
        private void DrawTickLine(Graphics g, RectangleF drawRect, int tickFrequency, int smallTickFrequency, float smallX, float smallY, int minimum, int maximum, Color tickColor)
        {
            Pen pen = new Pen(tickColor);
            int tickCount = (int)(drawRect.Width / TickFrequency);
            TickFrequency = MyDataStruct.tickFreq;
            // With a nonzero minimum, a line is drawn at the left edge followed by tickCount evenly
            // spaced lines. Before the last one, TickFrequency is reset to maximum minus
            // drawRect.X.
            if (minimum != 0)
            {
                g.DrawLine(pen, drawRect.X, drawRect.Y, drawRect.X, drawRect.Height - 1f);
                for (int i = 1; i <= tickCount; i++)
                {
                    if (i == tickCount)
                    {
                        TickFrequency = (int)(maximum - drawRect.X);
                        g.DrawLine(pen, drawRect.X + i * TickFrequency, drawRect.Y + 1f, drawRect.X + i * TickFrequency, drawRect.Height - 1f);
                    }
                    else
                    {
                        g.DrawLine(pen, drawRect.X + i * TickFrequency, drawRect.Y + 1f, drawRect.X + i * TickFrequency, drawRect.Height - 1f);
                    }
                }
                return;
            }
            // With a zero minimum, index j maps to one pixel. For _tickStep 10, _tickLargeStep 100
            // and tickCount 200, lines go at 0, 10, …, 200; those at 0, 100 and 200 run full height,
            // and the rest are shortened by smallY at each end.
            g.DrawLine(pen, drawRect.X, drawRect.Y, drawRect.X, drawRect.Height - 1f);
            for (int j = 0; j <= tickCount; j++)
            {
                int largeRemainder = j % _tickLargeStep;
                if (!Mod(j, _tickStep))
                {
                    continue;
                }
                if (j == tickCount)
                {
                    if (largeRemainder == 0)
                    {
                        g.DrawLine(pen, drawRect.X + j, drawRect.Y + 1f, drawRect.X + j, drawRect.Height - 1f);
                    }
                    else
                    {
                        g.DrawLine(pen, drawRect.X + j, drawRect.Y + 1f + smallY, drawRect.X + j, drawRect.Height - 1f - smallY);
                    }
                }
                else if (largeRemainder == 0)
                {
                    g.DrawLine(pen, drawRect.X + j, drawRect.Y + 1f, drawRect.X + j, drawRect.Height - 1f);
                }
                else
                {
                    g.DrawLine(pen, drawRect.X + j, drawRect.Y + 1f + smallY, drawRect.X + j, drawRect.Height - 1f - smallY);
                }
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the ImageList; the base Control.Dispose
        /// disposes the child controls in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the children, applies the designer layout and wires each child event to its
        /// handler. Assigning BackColor near the end already goes through the hiding property, so
        /// it reaches tBar and upDowTxt, which exist by then. pLeft's resource image is drawn first
        /// and then painted over by pLeft_Paint. SuspendLayout and ResumeLayout batch the layout
        /// work.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MyNiceTextBar));
            pLeft = new System.Windows.Forms.PictureBox();
            upDowTxt = new AppControl.MyUpDownText();
            btn_Phase = new AppControl.MyBaseButton();
            btn_Mute = new AppControl.MyBaseButton();
            tBar = new AppControl.ZCL_TrackBar();
            img = new System.Windows.Forms.ImageList(components);
            ((System.ComponentModel.ISupportInitialize)pLeft).BeginInit();
            SuspendLayout();
            pLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            pLeft.Image = (System.Drawing.Image)resources.GetObject("pLeft.Image");
            pLeft.Location = new System.Drawing.Point(24, 10);
            pLeft.Name = "pLeft";
            pLeft.Size = new System.Drawing.Size(41, 20);
            pLeft.TabIndex = 5;
            pLeft.TabStop = false;
            pLeft.Paint += new System.Windows.Forms.PaintEventHandler(pLeft_Paint);
            upDowTxt.BackColor = System.Drawing.Color.DimGray;
            upDowTxt.Location = new System.Drawing.Point(4, 10);
            upDowTxt.Margin = new System.Windows.Forms.Padding(4);
            upDowTxt.MaxValue = new decimal(new int[]
            {
            99,
            0,
            0,
            131072
            });
            upDowTxt.MaxValueText = "";
            upDowTxt.MinValue = new decimal(new int[]
            {
            0,
            0,
            0,
            65536
            });
            upDowTxt.MinValueText = "";
            upDowTxt.Name = "upDowTxt";
            upDowTxt.Places = 2;
            upDowTxt.Size = new System.Drawing.Size(100, 21);
            upDowTxt.TabIndex = 0;
            upDowTxt.Value = new decimal(new int[]
            {
            0,
            0,
            0,
            65536
            });
            upDowTxt.Click += new System.EventHandler(upDowTxt_Click);
            upDowTxt.ValueChanged += new System.EventHandler(upDowTxt_ValueChanged);
            upDowTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(upDowTxt_KeyPress);
            upDowTxt.LostFocus += new System.EventHandler(upDowTxt_LostFocus);
            btn_Phase.BackColor = System.Drawing.Color.FromArgb(0, 84, 132);
            btn_Phase.ButtonDown = false;
            btn_Phase.DialogResult = System.Windows.Forms.DialogResult.None;
            btn_Phase.FontColor = System.Drawing.Color.White;
            btn_Phase.IconImage = null;
            btn_Phase.IconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btn_Phase.Location = new System.Drawing.Point(178, 15);
            btn_Phase.Name = "btn_Phase";
            btn_Phase.RoundStyle = AppControl.RoundStyle.All;
            btn_Phase.Size = new System.Drawing.Size(24, 26);
            btn_Phase.TabIndex = 2;
            btn_Phase.Text = "∅";
            btn_Phase.TextAlighn = System.Drawing.ContentAlignment.MiddleCenter;
            btn_Phase.UseVisualStyleBackColor = false;
            btn_Phase.Click += new System.EventHandler(btn_Phase_Click);
            btn_Mute.BackColor = System.Drawing.Color.FromArgb(0, 84, 132);
            btn_Mute.ButtonDown = false;
            btn_Mute.DialogResult = System.Windows.Forms.DialogResult.None;
            btn_Mute.FontColor = System.Drawing.Color.White;
            btn_Mute.IconImage = null;
            btn_Mute.IconImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btn_Mute.Location = new System.Drawing.Point(150, 15);
            btn_Mute.Name = "btn_Mute";
            btn_Mute.RoundStyle = AppControl.RoundStyle.All;
            btn_Mute.Size = new System.Drawing.Size(24, 26);
            btn_Mute.TabIndex = 1;
            btn_Mute.Text = "😦";
            btn_Mute.TextAlighn = System.Drawing.ContentAlignment.MiddleCenter;
            btn_Mute.UseVisualStyleBackColor = false;
            btn_Mute.Click += new System.EventHandler(btn_Mute_Click);
            tBar.BackColor = System.Drawing.Color.MediumPurple;
            tBar.BorderColor = System.Drawing.Color.Yellow;
            tBar.BorderColor1 = System.Drawing.Color.Black;
            tBar.BorderColor2 = System.Drawing.Color.Blue;
            tBar.BorderShapeMode = ZCL_TrackBar.BorderShapes.Square;
            tBar.BorderStyle = ZCL_TrackBar.BorderStyles.None;
            tBar.BorderStyle2 = ZCL_TrackBar.BorderStyles.None;
            tBar.DrawType = ZCL_TrackBar.DrawTypes.BackImage;
            tBar.Location = new System.Drawing.Point(98, 17);
            tBar.Maximum = 100;
            tBar.Minimum = 0;
            tBar.MouseDownSelectOnlyOnScrollerLocation = true;
            tBar.Name = "tBar";
            tBar.Padding = new System.Windows.Forms.Padding(10);
            tBar.RectangleColor = System.Drawing.Color.Red;
            tBar.RectangleWidth = 15;
            tBar.TrackBarColor = System.Drawing.Color.Green;
            tBar.TrackerColor = System.Drawing.Color.Blue;
            tBar.ScrollerHeightMode = ZCL_TrackBar.ScrollerHeightModes.AllControlHeight;
            tBar.ScrollerWidthMode = ZCL_TrackBar.ScrollerWidthModes.Automatic;
            tBar.Size = new System.Drawing.Size(48, 23);
            tBar.TabIndex = 0;
            tBar.TrackLineHeight = 5;
            tBar.TrackBarVerticalAlign = ZCL_TrackBar.VerticalAligns.Center;
            tBar.TrackBarWidth = 35;
            tBar.ValueWithMouseWheelOrKeyboardArrows = true;
            tBar.Scroll += new System.EventHandler(tBar_Scroll);
            tBar.MouseDown += new System.Windows.Forms.MouseEventHandler(tBar_MouseDown);
            tBar.MouseMove += new System.Windows.Forms.MouseEventHandler(tBar_MouseMove);
            tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(tBar_MouseUp);
            // Placeholders for the image list's stream, which no resource here holds.
            for (int i = 0; i < 8; i++) img.Images.Add(MyResource.Placeholder(16, 16, System.Drawing.Color.Gray));
            img.TransparentColor = System.Drawing.Color.Transparent;
            img.Images.SetKeyName(0, "mute.bmp");
            img.Images.SetKeyName(1, "muteOff.bmp");
            img.Images.SetKeyName(2, "phase.bmp");
            img.Images.SetKeyName(3, "phaseOff.bmp");
            img.Images.SetKeyName(4, "speak.bmp");
            img.Images.SetKeyName(5, "speakLightOff.bmp");
            img.Images.SetKeyName(6, "lamp.bmp");
            img.Images.SetKeyName(7, "lampOff.bmp");
            BackColor = System.Drawing.Color.SlateGray;
            base.Controls.Add(tBar);
            base.Controls.Add(pLeft);
            base.Controls.Add(btn_Phase);
            base.Controls.Add(btn_Mute);
            base.Controls.Add(upDowTxt);
            Font = new System.Drawing.Font("SimHei", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "MyNiceTextBar";
            Size = new System.Drawing.Size(243, 43);
            ((System.ComponentModel.ISupportInitialize)pLeft).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
