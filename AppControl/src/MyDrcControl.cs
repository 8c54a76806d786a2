/*
 * Builds a compressor settings panel: a PictureBox strip and a vertical slider docked on the left,
 * and to their right a column of six labelled up/down number boxes above a bypass button, then
 * relays the children's events as the control's own. Most appearance properties store into a field
 * and then call SetLableText(null), which reapplies every visibility flag, colour, font and the
 * border to the children, so the fields hold the state and the children are refreshed from them.
 * Each number box's ValueChanged and KeyPress handlers write the matching DrcLogo into _logo
 * before raising ValueChanged, so a subscriber reads Logo to learn which value moved. The slider
 * and the Hold box copy values into each other, and FixValues switches the Attack and Release
 * boxes between plain ranges and indexes into a table. The constructor must call
 * InitializeComponent before touching any child, because the children exist only after that call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace AppControl
{
    /// <summary>
    /// 这是一个动态范围控制符用户控件
    /// </summary>
    public class MyDrcControl : UserControl, IText
    {
        /// <summary>
        /// 指示由于哪个值发生了变化而触发ValueChanged事件
        /// </summary>
        public enum DrcLogo
        {
            /// <summary>
            /// 由于Thrd的值发生了改变
            /// </summary>
            Thrd,
            /// <summary>
            /// 由于Ratio的值发生了改变
            /// </summary>
            Ratio,
            /// <summary>
            /// 由于Hold的值发生了改变
            /// </summary>
            Hold,
            /// <summary>
            /// 由于Attack的值发生了改变
            /// </summary>
            Attack,
            /// <summary>
            /// 由于Release的值发生了改变
            /// </summary>
            Release,
            /// <summary>
            /// 由于Knee的值发生了改变
            /// </summary>
            Knee,
        }
        /// <summary>
        /// 左边数值框为标题的样式
        /// </summary>
        public enum TitleMode
        {
            /// <summary>
            /// 标题在数值框左边
            /// </summary>
            Line,
            /// <summary>
            /// 标题在数值框内
            /// </summary>
            Box,
        }
        /// <summary>
        /// TrackBar的带刻度的样式
        /// </summary>
        public enum TickMode
        {
            /// <summary>
            /// TrackBar按刻度移动
            /// </summary>
            Standard,
            /// <summary>
            /// TrackBar按单个像素移动
            /// </summary>
            Precision
        }

        /// <summary>
        /// 定义按钮上的字体颜色
        /// </summary>
        private Color _buttonFontColor;
        /// <summary>
        /// 定义数值框标题字体颜色
        /// </summary>
        private Color _labelFontColor;
        /// <summary>
        /// 定义按钮上的字体对象
        /// </summary>
        private Font _buttonFont;
        /// <summary>
        /// 定义数值框标题字体对象
        /// </summary>
        private Font _labelFont;
        /// <summary>
        /// 用来存储按钮是否显示为图片格式的变量
        /// </summary>
        private bool _showBtnBorder;
        /// <summary>
        /// 标题样式
        /// </summary>
        private MyDrcControl.TitleMode _titleType;
        /// <summary>
        /// 标题框颜色
        /// </summary>
        private Color _titleBoxColor;
        /// <summary>
        /// 是否显示电平
        /// </summary>
        private bool _showtBar;
        /// <summary>
        /// 是否显示压缩比
        /// </summary>
        private bool _showRatio;
        /// <summary>
        /// 是否显示持续时间
        /// </summary>
        private bool _showHold;
        /// <summary>
        /// 是否显示释放时间
        /// </summary>
        private bool _showRelease;
        /// <summary>
        /// 是否显示拐点
        /// </summary>
        private bool _showKnee;
        /// <summary>
        /// 是否显示启控时间
        /// </summary>
        private bool _showAttack;
        /// <summary>
        /// 是否显示增益电平：
        /// </summary>
        private bool _showLable;
        /// <summary>
        /// 是否显示最后一排控件
        /// </summary>
        private bool _showThrdLable;
        /// <summary>
        /// 定义边框
        /// </summary>
        private BorderStyle _borderStyle;
        /// <summary>
        /// 定义控件中的文本颜色
        /// </summary>
        private Color _textColor;
        /// <summary>
        /// 是否显示标题
        /// </summary>
        private bool _titleVisible;
        /// <summary>
        /// 控件下标标识
        /// </summary>
        private string _controlIndex;
        /// <summary>
        /// 通道ID
        /// </summary>
        private int _channelId;
        /// <summary>
        /// 通道名称
        /// </summary>
        private string _channelName;
        /// <summary>
        /// 模块地址
        /// </summary>
        private int _modAddr;
        /// <summary>
        /// 控制控件Trackbar的Tick频率的属性
        /// </summary>
        private int _tickFrequency;
        /// <summary>
        /// 文本框宽度
        /// </summary>
        private int _upDownTextWith;
        /// <summary>
        /// 设置控件上的Trackbar的上下移动一个量
        /// </summary>
        private int _smallChange;
        /// <summary>
        /// 电平
        /// </summary>
        private float _thrdValue;
        /// <summary>
        /// 电平最大值
        /// </summary>
        private float _thrdMaxValue;
        /// <summary>
        /// 电平最小值
        /// </summary>
        private float _thrdMinValue;
        /// <summary>
        /// 按钮的背景颜色
        /// </summary>
        private Color _btnColor;
        /// <summary>
        /// 保存那一个数值项发生了变化
        /// </summary>
        private DrcLogo _logo;
        /// <summary>
        /// 当前ByPass按钮的状态
        /// </summary>
        private bool _isByPass;
        /// <summary>
        /// 指示是否显示按钮
        /// </summary>
        private bool _buttonVisible;
        /// <summary>
        /// 保存几个选择框的固定值
        /// </summary>
        private uint[] _fixValues;
        /// <summary>
        /// 设置控件的可用性
        /// </summary>
        private bool _activity;
        /// <summary>
        /// 控件中文本的字体
        /// </summary>
        private Font _textFont;
        /// <summary>
        /// 保存刻度的位置
        /// </summary>
        private TickStyle _tickStyle;
        /// <summary>
        /// 指示拉杆颜色
        /// </summary>
        private Color _tickColor;
        /// <summary>
        /// 指示拉杆的类型
        /// </summary>
        private TickMode _tickType;
        /// <summary>
        /// 画刻度线的密集程度
        /// </summary>
        private int _tickStep;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Child controls built and wired in InitializeComponent: the label and box pairs sit in
        /// flowLayoutPanel1 at 26-pixel steps (y = 2, 28, 54, 80, 106, 132), the bypass button sits
        /// in flowLayoutPanel2, and both panels are inside flpnl, which fills the space to the
        /// right of pLeft and tBar.
        /// </summary>
        private MyUpDownText txt_Thrd;
        private MyUpDownText txt_Ratio;
        private MyLable lbl_Thrd;
        private MyLable lbl_Ratio;
        private MyLable lbl_Hold;
        private MyUpDownText txt_Hold;
        private MyLable lbl_Attack;
        private MyUpDownText txt_Attack;
        private MyLable lbl_Release;
        private MyUpDownText txt_Release;
        private MyLable lbl_Knee;
        private MyUpDownText txt_Knee;
        private MyBaseButton btn_ByPass;
        private System.Windows.Forms.Panel flpnl;
        /// <summary>
        /// Left-docked 40-pixel strip whose Paint handler draws the tick text; its ForeColor comes
        /// from TextColor and its visibility from TitleVisible.
        /// </summary>
        private System.Windows.Forms.PictureBox pLeft;
        /// <summary>
        /// Vertical slider docked to the right of pLeft; tBar_Scroll copies its Value into txt_Hold
        /// and txt_Hold_ValueChanged copies it back, so the two stay in step.
        /// </summary>
        private MyNewTrackBar tBar;
        private System.Windows.Forms.Panel flowLayoutPanel1;
        private System.Windows.Forms.Panel flowLayoutPanel2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyDrcControl()
        {
            // These starting values match the DefaultValue attributes on the matching properties,
            // so the designer treats them as unchanged and writes no code for them.
            this._buttonFontColor = Color.WhiteSmoke;
            this._labelFontColor = Color.WhiteSmoke;
            this._textColor = Color.WhiteSmoke;
            this._titleBoxColor = Color.FromArgb(242, 246, 250);
            this._btnColor = Color.LightGray;
            this._titleType = TitleMode.Line;
            this._tickType = TickMode.Standard;
            // All sections start shown; SetLableText turns these flags into the Visible state of
            // the children.
            this._showtBar = true;
            this._showRatio = true;
            this._showHold = true;
            this._showRelease = true;
            this._showKnee = true;
            this._showAttack = true;
            this._showLable = true;
            this._showThrdLable = true;
            this._titleVisible = true;
            this._buttonVisible = true;
            // Assigned to the field, not the FixValues property, because that property's setter
            // writes to txt_Attack and txt_Release, which do not exist until InitializeComponent
            // runs; the setter treats an empty array the same as null.
            this._fixValues = new uint[0];
            // Creates and wires the children; every line below reads or wires a child, so they
            // must follow this call.
            this.InitializeComponent();
            // TextFont starts as the control's Font at construction time; pLeft_Paint draws its
            // text with it.
            this._textFont = this.Font;
            // Takes the designer's tick style (Both), so pLeft_Paint draws in both halves until
            // TickStyle is set.
            this._tickStyle = this.tBar.TickStyle;
            // Wheel turns over the slider go to tBar_MouseWheel, which steps the slider by one and
            // raises BarMouseMove.
            this.tBar.MouseWheel += new MouseEventHandler(this.tBar_MouseWheel);
            // Pushes the starting flags, colours and border onto the children; null leaves the
            // designer captions (Thrd, Ratio, Hold, Attack, Release, Knee, ByPass) as they are.
            this.SetLableText(null);
        }

        /// <summary>
        /// 定义按钮上的字体颜色
        /// </summary>
        [Description("按钮的字体颜色")]
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        public Color ButtonFontColor
        {
            get
            {
                return this._buttonFontColor;
            }
            set
            {
                // The value is stored first and the refresh runs second, so SetLableText reads the
                // new value; every setter that calls SetLableText keeps this order.
                this._buttonFontColor = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中的数值框LABLE标题的字体颜色
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Description("按钮的字体颜色")]
        public Color LabelFontColor
        {
            get
            {
                return this._labelFontColor;
            }
            set
            {
                this._labelFontColor = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义按钮上的字体
        /// </summary>
        [Description("按钮的字体")]
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        public Font ButtonFont
        {
            get
            {
                return this._buttonFont;
            }
            set
            {
                // Null is accepted; SetLableText assigns the button font only when it is non-null,
                // so null leaves the button with the font it already has.
                this._buttonFont = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 注释信息
        /// ShowBtnBorder属性的get;set
        /// </summary>
        [Description("指示拉杆控件按钮是否显示图片样式")]
        [Category("附加属性")]
        public bool ShowBtnBorder
        {
            get
            {
                return this._showBtnBorder;
            }
            set
            {
                this._showBtnBorder = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中数值框标题样式
        /// </summary>
        [Description("标题样式")]
        [Category("附加属性")]
        [DefaultValue(typeof(TitleMode), "Line")]
        public TitleMode TitleType
        {
            get
            {
                return this._titleType;
            }
            set
            {
                this._titleType = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// UserControl hides Text from the Properties window and from designer serialization; these
        /// attributes show it under 附加属性 and save it, while get and set only pass through to the
        /// base.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("文本")]
        [Category("附加属性")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// 定义控件中数值框标题框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "242,246,250")]
        [Description("标题框颜色")]
        [Category("附加属性")]
        public Color TitleBoxColor
        {
            get
            {
                return this._titleBoxColor;
            }
            set
            {
                this._titleBoxColor = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中第一排框的可视性
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("指示是否显示电平拉杆输入框")]
        public bool ShowtBar
        {
            get
            {
                return this._showtBar;
            }
            set
            {
                // One flag covers three children: SetLableText hides or shows tBar, lbl_Thrd and
                // txt_Thrd together.
                this._showtBar = value;
                this.SetLableText(null);
            }
        }

        /// <summary>
        /// 定义控件中第二排框的可视性
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("指示是否显示压缩比(Ratio)输入框")]
        public bool ShowRatio
        {
            get
            {
                return this._showRatio;
            }
            set
            {
                this._showRatio = value;
                this.SetLableText(null);
            }
        }

        /// <summary>
        /// 定义控件中第三排框的可视性
        /// </summary>
        [Description("指示是否显示保存时间(Hold)输入框")]
        [Category("附加属性")]
        [DefaultValue(true)]
        public bool ShowHold
        {
            get
            {
                return this._showHold;
            }
            set
            {
                this._showHold = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中第四排框的可视性
        /// </summary>
        [DefaultValue(true)]
        [Category("附加属性")]
        [Description("指示是否显示释放时间(Release)输入框")]
        public bool ShowRelease
        {
            get
            {
                return this._showRelease;
            }
            set
            {
                this._showRelease = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中第五排框的可视性
        /// </summary>
        [DefaultValue(true)]
        [Description("指示是否显示拐点(Kee)输入框")]
        [Category("附加属性")]
        public bool ShowKnee
        {
            get
            {
                return this._showKnee;
            }
            set
            {
                this._showKnee = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中第六排框的可视性
        /// </summary>
        [Description("指示是否显示启控时间(Attack)输入框")]
        [Category("附加属性")]
        [DefaultValue(true)]
        public bool ShowAttack
        {
            get
            {
                return this._showAttack;
            }
            set
            {
                this._showAttack = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中上方数值框及按钮的标题的可视性
        /// </summary>
        [Description("指示是否显示标签")]
        [Category("附加属性")]
        [DefaultValue(true)]
        public bool ShowLable
        {
            get
            {
                return this._showLable;
            }
            set
            {
                // Besides the per-row flags, this decides flowLayoutPanel1 as a whole in
                // SetPanelVisible, so false hides all six rows even when ShowRatio and the others
                // are true.
                this._showLable = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中下方数值框及按钮的标题的可视性
        /// </summary>
        [Description("指示是否显示Thrd标签")]
        [DefaultValue(true)]
        [Category("附加属性")]
        public bool ShowThrdLable
        {
            get
            {
                return this._showThrdLable;
            }
            set
            {
                // Decides flowLayoutPanel2, the panel that holds btn_ByPass, so false hides the
                // bypass button even when ButtonVisible is true.
                this._showThrdLable = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 控件中的边框样式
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
                // This property hides UserControl.BorderStyle; the stored value reaches the real
                // border only when SetLableText copies it to base.BorderStyle.
                this._borderStyle = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中的文本颜色
        /// </summary>
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [Description("文本颜色")]
        [Category("附加属性")]
        public Color TextColor
        {
            get
            {
                return this._textColor;
            }
            set
            {
                // Ends up as pLeft.ForeColor, the colour of the brushes DrawTickText paints with.
                this._textColor = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义控件中标题可视性
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(true)]
        [Description("指示是否隐藏标题")]
        public bool TitleVisible
        {
            get
            {
                return this._titleVisible;
            }
            set
            {
                // Shows or hides pLeft only; tBar stays as ShowtBar sets it.
                this._titleVisible = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 定义该控件的用于标识的属性
        /// </summary>
        [Category("附加属性")]
        [Description("表示该控件的身份标识")]
        public string ControlIndex
        {
            get
            {
                return this._controlIndex;
            }
            set
            {
                // Plain storage with no effect on the children; ValueChanged, UpDowClick and
                // ByPassButtonClick pass this control as sender, so a handler can cast sender and
                // read ControlIndex, ChannelId, ChannelName and ModAddr to know which channel and
                // module the change belongs to.
                this._controlIndex = value;
            }
        }
        /// <summary>
        /// 定义该控件通道序号属性
        /// </summary>
        [Category("附加属性")]
        [Description("通道序号")]
        public int ChannelId
        {
            get
            {
                return this._channelId;
            }
            set
            {
                this._channelId = value;
            }
        }
        /// <summary>
        /// 定义该控件通道名称属性
        /// </summary>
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
            }
        }
        /// <summary>
        /// 定义该控件模块地址属性
        /// </summary>
        [Description("模块地址")]
        [Category("附加属性")]
        public int ModAddr
        {
            get
            {
                return this._modAddr;
            }
            set
            {
                this._modAddr = value;
            }
        }
        /// <summary>
        /// 定义该控件TrackBar刻度线间的位置数
        /// </summary>
        [Description("指示在TrackBar刻度线间的位置数")]
        [Category("附加属性")]
        public int TickFrequency
        {
            get
            {
                return this._tickFrequency;
            }
            set
            {
                // Not pushed to tBar; pLeft_Paint hands it to DrawTickText on the next repaint of
                // pLeft.
                this._tickFrequency = value;
            }
        }
        /// <summary>
        /// 定义该控件文本框的宽度
        /// </summary>
        [Category("附加属性")]
        [Description("UpDownText的宽度")]
        public int UpDownTextWith
        {
            get
            {
                return this._upDownTextWith;
            }
            set
            {
                this._upDownTextWith = value;
            }
        }
        /// <summary>
        /// 定义该控件TrackBar滑动的量
        /// </summary>
        [Category("附加属性")]
        [Description("滑块为响应键盘输入（箭头键）而移动的位置数")]
        public int SmallChange
        {
            get
            {
                return this._smallChange;
            }
            set
            {
                this._smallChange = value;
            }
        }
        /// <summary>
        /// 定义该控件控制电平属性
        /// </summary>
        [DefaultValue(6)]
        [Description("电平值")]
        [Category("附加属性")]
        public float ThrdValue
        {
            get
            {
                return this._thrdValue;
            }
            set
            {
                this._thrdValue = value;
                this.txt_Thrd.Value = (decimal)value;
            }
        }
        /// <summary>
        /// 定义该控件控制电平的最大值属性
        /// </summary>
        [Category("附加属性")]
        [Description("电平值最大值")]
        public float ThrdMaxValue
        {
            get
            {
                return this._thrdMaxValue;
            }
            set
            {
                this._thrdMaxValue = value;
                this.txt_Thrd.MaxValue = (decimal)value;
            }
        }
        /// <summary>
        /// 定义该控件控制电平的最小值属性
        /// </summary>
        [Category("附加属性")]
        [Description("电平值最小值")]
        public float ThrdMinValue
        {
            get
            {
                return this._thrdMinValue;
            }
            set
            {
                this._thrdMinValue = value;
                this.txt_Thrd.MinValue = (decimal)value;
            }
        }
        /// <summary>
        /// 定义该控件压缩比例属性
        /// </summary>
        [Category("附加属性")]
        [Description("压缩比例")]
        [DefaultValue(6)]
        public float RatioValue { get { return (float)this.txt_Ratio.Value; } set { this.txt_Ratio.Value = (decimal)value; } }
        /// <summary>
        /// 定义该控件压缩比例的最大值属性
        /// </summary>
        [Description("压缩比例最大值")]
        [Category("附加属性")]
        public float RatioMaxValue { get { return (float)this.txt_Ratio.MaxValue; } set { this.txt_Ratio.MaxValue = (decimal)value; } }
        /// <summary>
        /// 定义该控件压缩比例的最小值属性
        /// </summary>
        [Category("附加属性")]
        [Description("压缩比例最小值")]
        public float RatioMinValue { get { return (float)this.txt_Ratio.MinValue; } set { this.txt_Ratio.MinValue = (decimal)value; } }
        /// <summary>
        /// 定义该控件保持时间属性
        /// </summary>
        [Description("保持时间")]
        [Category("附加属性")]
        [DefaultValue(typeof(uint), "0")]
        public uint HoldValue { get { return (uint)this.txt_Hold.Value; } set { this.txt_Hold.Value = value; } }
        /// <summary>
        /// 定义该控件保持时间的最大值属性
        /// </summary>
        [Description("保持时间最大值")]
        [Category("附加属性")]
        public uint HoldMaxValue
        {
            get { return (uint)this.txt_Hold.MaxValue; }
            // The slider takes the range too; it keeps its Minimum below its Maximum, so the
            // minimum is given again once the maximum is known.
            set { this.txt_Hold.MaxValue = this.tBar.Maximum = (int)value; this.tBar.Minimum = (int)this.txt_Hold.MinValue; }
        }
        /// <summary>
        /// 定义该控件保持时间的最小值属性
        /// </summary>
        [Description("保持时间最小值")]
        [Category("附加属性")]
        public uint HoldMinValue { get { return (uint)this.txt_Hold.MinValue; } set { this.txt_Hold.MinValue = this.tBar.Minimum = (int)value; } }
        /// <summary>
        /// 定义该控件启控时间属性
        /// </summary>
        [Category("附加属性")]
        [Description("启控时间")]
        [DefaultValue(typeof(uint), "0")]
        public uint AttackValue { get; set; }
        /// <summary>
        /// 定义该控件启控时间的最大值属性
        /// </summary>
        [Category("附加属性")]
        [Description("启控时间最大值")]
        public uint AttackMaxValue { get; set; }
        /// <summary>
        /// 定义该控件启控时间的最小值属性
        /// </summary>
        [Category("附加属性")]
        [Description("启控时间最小值")]
        public uint AttackMinValue { get; set; }
        /// <summary>
        /// 定义该控件释放时间属性
        /// </summary>
        [Category("附加属性")]
        [Description("释放时间")]
        [DefaultValue(typeof(uint), "0")]
        public uint ReleaseValue { get; set; }
        /// <summary>
        /// 定义该控件释放时间的最大值属性
        /// </summary>
        [Category("附加属性")]
        [Description("释放时间最大值")]
        public uint ReleaseMaxValue { get; set; }
        /// <summary>
        /// 定义该控件释放时间的最小值属性
        /// </summary>
        [Category("附加属性")]
        [Description("释放时间最小值")]
        public uint ReleaseMinValue { get; set; }
        /// <summary>
        /// 定义该控件拐点属性
        /// </summary>
        [Category("附加属性")]
        [Description("拐点")]
        [DefaultValue(typeof(uint), "0")]
        public uint KneeValue { get { return (uint)this.txt_Knee.Value; } set { this.txt_Knee.Value = value; } }
        /// <summary>
        /// 定义该控件拐点的最大值属性
        /// </summary>
        [Category("附加属性")]
        [Description("拐点最大值")]
        public uint KneeMaxValue { get { return (uint)this.txt_Knee.MaxValue; } set { this.txt_Knee.MaxValue = value; } }
        /// <summary>
        /// 定义该控件拐点的最小值属性
        /// </summary>
        [Description("拐点最小值")]
        [Category("附加属性")]
        public uint KneeMinValue { get { return (uint)this.txt_Knee.MinValue; } set { this.txt_Knee.MinValue = value; } }
        /// <summary>
        /// 定义该控件按钮的背景颜色
        /// </summary>
        [Description("反相按钮背景色")]
        [Category("附加属性")]
        [DefaultValue(typeof(Color), "LightGray")]
        public Color ButtonColor
        {
            get
            {
                return this._btnColor;
            }
            set
            {
                this._btnColor = value;
            }
        }
        /// <summary>
        /// 该属性用来保存发生了改变的Value
        /// </summary>
        [Category("附加属性")]
        [Description("指示是由于哪个值改变而触发相关事件")]
        public DrcLogo Logo
        {
            // Read-only from outside: only the box handlers write _logo, each just before raising
            // ValueChanged, so it is meaningful inside a ValueChanged handler; until a box fires
            // it holds Thrd, the enum's first value.
            get
            {
                return this._logo;
            }
        }
        /// <summary>
        /// 当前ByPass按钮的状态
        /// </summary>
        [Category("附加属性")]
        [Description("指示当前是否旁通模式")]
        [DefaultValue(false)]
        public bool IsByPass
        {
            get
            {
                return this._isByPass;
            }
            set
            {
                // Plain flag: btn_ByPass_Click does not change it and nothing here recolours the
                // button from it, so it holds whatever the host last assigned.
                this._isByPass = value;
            }
        }
        /// <summary>
        /// 指示是否显示按钮
        /// </summary>
        [DefaultValue(true)]
        [Category("附加属性")]
        [Description("指示是否显示旁通按钮")]
        public bool ButtonVisible
        {
            get
            {
                return this._buttonVisible;
            }
            set
            {
                // SetLableText hands the flag to the button's Visible.
                this._buttonVisible = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 固定表格中对应的集合值
        /// </summary>
        [Description("对于Attack和Release查表方式下的值集合")]
        [Category("附加属性")]
        public uint[] FixValues
        {
            get
            {
                return this._fixValues;
            }
            set
            {
                // The table is stored as given, including null, in which case the getter then
                // returns null.
                this._fixValues = value;
                // No table: the Attack and Release boxes edit the values directly within
                // AttackMinValue..AttackMaxValue and ReleaseMinValue..ReleaseMaxValue; limits are
                // assigned before values so each value is set against its new range.
                if (this._fixValues == null || this._fixValues.Length == 0)
                {
                    txt_Attack.MinValue = AttackMinValue;
                    txt_Attack.MaxValue = AttackMaxValue;

                    txt_Release.MinValue = ReleaseMinValue;
                    txt_Release.MaxValue = ReleaseMaxValue;

                    txt_Attack.Value = this.AttackValue;
                    txt_Release.Value = this.ReleaseValue;
                    return;
                }
                // A one-entry table pins both boxes by using that entry's value as both the
                // minimum and the maximum.
                if (this._fixValues.Length == 1)
                {
                    txt_Attack.MinValue = this._fixValues[0];
                    txt_Attack.MaxValue = this._fixValues[0];

                    txt_Release.MinValue = this._fixValues[0];
                    txt_Release.MaxValue = this._fixValues[0];

                    txt_Attack.Value = 0m;
                    txt_Release.Value = 0m;
                    return;
                }
                // Two or more entries: the boxes hold an index into the table rather than a value,
                // e.g. 8 entries give the range 0..7, and both reset to index 0, the first entry;
                // Attack and Release share the same table.
                txt_Attack.MinValue = 0m;
                txt_Attack.MaxValue = this._fixValues.Length - 1;

                txt_Release.MinValue = 0m;
                txt_Release.MaxValue = this._fixValues.Length - 1;

                txt_Attack.Value = 0m;
                txt_Release.Value = 0m;
            }
        }
        /// <summary>
        /// 指示该控件是否为当前活动控件
        /// </summary>
        [DefaultValue(false)]
        [Category("附加属性")]
        [Description("指示控件是否当前的活动控件")]
        public bool Activity
        {
            get
            {
                return this._activity;
            }
            set
            {
                this._activity = value;
                // A red background marks the active control; otherwise the background is
                // Transparent, the same background InitializeComponent sets.
                if (this._activity)
                {
                    this.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.BackColor = System.Drawing.Color.Transparent;
                }
            }
        }
        /// <summary>
        /// 控件文本的字体
        /// </summary>
        [Category("附加属性")]
        [Description("文本字体")]
        public Font TextFont
        {
            get
            {
                return this._textFont;
            }
            set
            {
                // The refresh ends with pLeft.Invalidate, so the tick text is redrawn with the new
                // font.
                this._textFont = value;
                this.SetLableText(null);
            }
        }
        /// <summary>
        /// 指示在TrackBar那些位置显示刻度
        /// </summary>
        [Category("附加属性")]
        [Description("指示在TrackBar哪些位置显示刻度")]
        public TickStyle TickStyle
        {
            get
            {
                return this._tickStyle;
            }
            set
            {
                // Only pLeft_Paint reads this; tBar's own tick marks keep the style set in
                // InitializeComponent or Initi.
                this._tickStyle = value;
            }
        }
        /// <summary>
        /// 指示多少个刻度的分隔下画一个刻度
        /// </summary>
        [Description("指示多少个间隔画一刻度")]
        [Category("附加属性")]
        public int TickStep
        {
            get
            {
                return this._tickStep;
            }
            set
            {
                this._tickStep = value;
            }
        }
        /// <summary>
        /// 指示刻度的样式
        /// </summary>
        [DefaultValue(typeof(TickMode), "Standard")]
        [Description("刻度样式")]
        [Category("附加属性")]
        public TickMode TickType
        {
            get
            {
                return this._tickType;
            }
            set
            {
                this._tickType = value;
            }
        }
        /// <summary>
        /// 指示箭头的样式
        /// </summary>
        [Description("箭头如何显示")]
        [Category("附加属性")]
        public bool ButttonImage { get; set; }

        /// <summary>
        /// 指示拉杆轴的颜色
        /// </summary>
        [Description("拉杆轴颜色")]
        [Category("附加属性")]
        public Color TrackBarBackColor
        {
            get;
            set;
        }
        /// <summary>
        /// 指示拉杆经过的轴的颜色
        /// </summary>
        [Description("拉杆经过的轴颜色")]
        [Category("附加属性")]
        public Color TrackBarColor
        {
            get;
            set;
        }
        /// <summary>
        /// ByPass按钮的颜色
        /// </summary>
        [Category("附加属性")]
        [Description("旁通时按钮颜色")]
        public Color ByPassColor { get; set; }
        /// <summary>
        /// 初始化控件中的一些属性
        /// </summary>
        public void Initi()
        {
            // Enum.Parse turns the names into BorderStyle.None, TitleMode.Line and TickStyle.Both;
            // the first two go through their property setters, so each one runs SetLableText.
            this.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), "None");
            this.TitleType = (TitleMode)Enum.Parse(typeof(TitleMode), "Line");
            // Forcing both panels visible after those refreshes overrides ShowLable and
            // ShowThrdLable until the next SetLableText call applies the flags again.
            this.flowLayoutPanel1.Visible = true;
            this.flowLayoutPanel2.Visible = true;
            // Sets tBar directly, so _tickStyle, which pLeft_Paint reads, keeps its previous
            // value.
            this.tBar.TickStyle = (TickStyle)Enum.Parse(typeof(TickStyle), "Both");
        }
        /// <summary>
        /// 设置窗体的可视性
        /// </summary>
        /// <param name="panel"></param>
        private void SetPanelVisible(Panel panel)
        {
            // The panel is chosen by Name: exactly "flowLayoutPanel1" selects that panel and
            // ShowLable; any other panel, whatever its name, makes the method set flowLayoutPanel2
            // from ShowThrdLable.
            if (panel.Name.Equals("flowLayoutPanel1"))
            {
                if (this._showLable)
                {
                    this.flowLayoutPanel1.Visible = true;
                    return;
                }
                this.flowLayoutPanel1.Visible = false;
                return;
            }
            else
            {
                if (this._showThrdLable)
                {
                    this.flowLayoutPanel2.Visible = true;
                    return;
                }
                this.flowLayoutPanel2.Visible = false;
                return;
            }
        }
        /// <summary>
        /// 获得标签LABLE中的控件名称和对应文本
        /// </summary>
        public string GetLableText()
        {
            // Captions are read in a fixed order and joined as Name=Text pairs, e.g.
            // "Thrd=Thrd,Ratio=Ratio,...,ByPass=ByPass" with the designer captions, which is the
            // format SetLableText parses, so the result can be passed back to it.
            string thrdText = this.lbl_Thrd.Text;
            string ratioText = this.lbl_Ratio.Text;
            string holdText = this.lbl_Hold.Text;
            string attackText = this.lbl_Attack.Text;
            string releaseText = this.lbl_Release.Text;
            string kneeText = this.lbl_Knee.Text;
            string byPassText = this.btn_ByPass.Text;
            // A caption that contains ',' or '=' does not survive that round trip, because
            // SetLableText splits on both and then skips or cuts such entries.
            return new StringBuilder().Append("Thrd=").Append(thrdText).Append(",Ratio=").Append(ratioText).Append(",Hold=").Append(holdText).Append(",Attack=").Append(attackText).Append(",Release=").Append(releaseText).Append(",Knee=").Append(kneeText).Append(",ByPass=").Append(byPassText).ToString();
        }
        /// <summary>
        /// 设置数值框中标题文本
        /// </summary>
        /// <param name="NameAndTexts"></param>
        public void SetLableText(string NameAndTexts)
        {
            // Null or empty input skips caption parsing; the refresh below always runs, which is
            // why the setters call this method with null.
            if (!string.IsNullOrEmpty(NameAndTexts))
            {
                // Entries are split on ',' with no escaping, e.g. "Ratio=Comp,Knee=Soft" yields
                // "Ratio=Comp" and "Knee=Soft".
                foreach (string item in NameAndTexts.Split(','))
                {
                    string[] pair = item.Split('=');
                    // An entry must contain exactly one '=': "Knee" gives one part and "Knee=a=b"
                    // gives three, and both are skipped.
                    if (pair.Length != 2)
                    {
                        continue;
                    }
                    // The key is trimmed and matched case-sensitively, but the caption is not
                    // trimmed, so "Ratio= Comp" keeps its leading space; unknown keys are ignored,
                    // and a key given twice ends up with its last caption.
                    switch (pair[0].Trim())
                    {
                        case "Thrd":
                            this.lbl_Thrd.Text = pair[1];
                            break;
                        case "Ratio":
                            this.lbl_Ratio.Text = pair[1];
                            break;
                        case "Hold":
                            this.lbl_Hold.Text = pair[1];
                            break;
                        case "Attack":
                            this.lbl_Attack.Text = pair[1];
                            break;
                        case "Release":
                            this.lbl_Release.Text = pair[1];
                            break;
                        case "Knee":
                            this.lbl_Knee.Text = pair[1];
                            break;
                        case "ByPass":
                            this.btn_ByPass.Text = pair[1];
                            break;
                    }
                }
            }
            // Each row's label and box follow one flag, and the Thrd row takes the slider with it.
            this.tBar.Visible = this._showtBar;
            this.lbl_Thrd.Visible = this._showtBar;
            this.txt_Thrd.Visible = this._showtBar;
            this.lbl_Ratio.Visible = this._showRatio;
            this.txt_Ratio.Visible = this._showRatio;
            this.lbl_Hold.Visible = this._showHold;
            this.txt_Hold.Visible = this._showHold;
            this.lbl_Attack.Visible = this._showAttack;
            this.txt_Attack.Visible = this._showAttack;
            this.lbl_Release.Visible = this._showRelease;
            this.txt_Release.Visible = this._showRelease;
            this.lbl_Knee.Visible = this._showKnee;
            this.txt_Knee.Visible = this._showKnee;
            this.btn_ByPass.Visible = this._buttonVisible;
            this.pLeft.Visible = this._titleVisible;

            // All six labels share LabelFontColor; the button takes ButtonFontColor.
            this.lbl_Thrd.ForeColor = this._labelFontColor;
            this.lbl_Ratio.ForeColor = this._labelFontColor;
            this.lbl_Hold.ForeColor = this._labelFontColor;
            this.lbl_Attack.ForeColor = this._labelFontColor;
            this.lbl_Release.ForeColor = this._labelFontColor;
            this.lbl_Knee.ForeColor = this._labelFontColor;
            this.btn_ByPass.ForeColor = this._buttonFontColor;
            // Skipped while ButtonFont is null, as it is until set, so the button keeps its own
            // font.
            if (this._buttonFont != null)
            {
                this.btn_ByPass.Font = this._buttonFont;
            }
            this.pLeft.ForeColor = this._textColor;
            // Copies the value of the hiding BorderStyle property onto the real border.
            base.BorderStyle = this._borderStyle;

            // Panel visibility is applied after the per-row flags, so a hidden panel hides its
            // rows whatever their own flags say.
            this.SetPanelVisible(this.flowLayoutPanel1);
            this.SetPanelVisible(this.flowLayoutPanel2);
            // Queues a repaint of pLeft, so colour or font changes reach the tick text drawn in
            // pLeft_Paint.
            this.pLeft.Invalidate();
        }
        /// <summary>
        /// 事件 拉杆的值发生了改变
        /// </summary>
        [Description("控件的Value值改变时触发")]
        [Category("附加属性")]
        public event EventHandler ValueChanged;
        /// <summary>
        /// 拉杆事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_Scroll(object sender, EventArgs e)
        {
            // Only MyNewTrackBar senders are handled; tBar is the only control wired to this handler.
            MyNewTrackBar trackBar = sender as MyNewTrackBar;
            if (trackBar != null)
            {
                // tBar's Name is "tBar", so it takes the else branch and copies its position into
                // txt_Hold, e.g. a slider at 12 sets Hold to 12.
                if (trackBar.Name.Equals("tBar2"))
                {
                    this.txt_Ratio.Value = trackBar.Value;
                }
                else
                {
                    this.txt_Hold.Value = trackBar.Value;
                }
                // This raise passes new EventArgs and does not set _logo itself, so Logo still
                // reports whichever box handler ran last; when assigning txt_Hold raised that
                // box's ValueChanged, that is Hold.
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// 点击文本框右边的按钮触发的事件
        /// </summary>
        [Category("附加属性")]
        [Description("点击文本框右边的上下按钮时触发")]
        public event EventHandler UpDowClick;
        /// <summary>
        /// 控件上的文字点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Thrd_Click(object sender, EventArgs e)
        {
            // Relays a click on the Thrd box as UpDowClick with this control as sender; the five
            // handlers below do the same for the other boxes, so the event itself does not tell a
            // subscriber which box was clicked.
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        private void txt_Ratio_Click(object sender, EventArgs e)
        {
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        private void txt_Hold_Click(object sender, EventArgs e)
        {
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        private void txt_Attack_Click(object sender, EventArgs e)
        {
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        private void txt_Release_Click(object sender, EventArgs e)
        {
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        private void txt_Knee_Click(object sender, EventArgs e)
        {
            if (this.UpDowClick != null)
            {
                this.UpDowClick(this, e);
            }
        }
        /// <summary>
        /// 文字框值改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_Thrd_ValueChanged(object sender, EventArgs e)
        {
            // _logo is set before the raise so a subscriber reading Logo sees Thrd; the Ratio,
            // Hold, Attack, Release and Knee handlers below keep the same order with their own
            // DrcLogo value.
            this._logo = DrcLogo.Thrd;
            this.ThrdValue = (float)this.txt_Thrd.Value;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Ratio_ValueChanged(object sender, EventArgs e)
        {
            this._logo = DrcLogo.Ratio;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Hold_ValueChanged(object sender, EventArgs e)
        {
            this._logo = DrcLogo.Hold;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
            // After the raise, the slider is moved to match; the decimal is cut to an int, e.g.
            // 3.7 becomes 3, and a value outside tBar's Minimum..Maximum is clamped to it; setting
            // Value in code does not raise tBar.Scroll, so this does not loop back through
            // tBar_Scroll.
            this.tBar.Value = (int)this.txt_Hold.Value;
        }
        /// <summary>
        /// The Attack or Release value a box stands for: with a table of two or more entries the
        /// box holds an index into FixValues, otherwise the value itself.
        /// </summary>
        private uint FixValueOf(MyUpDownText box)
        {
            uint value = (uint)box.Value;
            return this._fixValues != null && this._fixValues.Length > 1 ? this._fixValues[value] : value;
        }
        private void txt_Attack_ValueChanged(object sender, EventArgs e)
        {
            this._logo = DrcLogo.Attack;
            this.AttackValue = this.FixValueOf(this.txt_Attack);
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Release_ValueChanged(object sender, EventArgs e)
        {
            this._logo = DrcLogo.Release;
            this.ReleaseValue = this.FixValueOf(this.txt_Release);
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        private void txt_Knee_ValueChanged(object sender, EventArgs e)
        {
            this._logo = DrcLogo.Knee;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        /// <summary>
        /// Raises ValueChanged on every key press in the Thrd box, after marking Thrd in _logo, and
        /// passes the KeyPressEventArgs on as plain EventArgs; KeyPress comes before the character
        /// is applied, so the box may still hold its old value while subscribers run; the other
        /// KeyPress handlers below work the same way.
        /// </summary>
        private void txt_Thrd_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Thrd;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Ratio_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Ratio;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Hold_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Hold;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Attack_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Attack;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Release_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Release;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        private void txt_Knee_KeyPress(object sender, KeyPressEventArgs e)
        {
            this._logo = DrcLogo.Knee;
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }
        /// <summary>
        /// ByPass按钮点击事件
        /// </summary>
        [Description("ByPass按钮事件")]
        [Category("附加属性")]
        public event EventHandler ByPassButtonClick;
        /// <summary>
        /// ByPass按钮事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ByPass_Click(object sender, EventArgs e)
        {
            // Only relays the click, with this control as sender; IsByPass and the button's look
            // are left for the host to change.
            if (this.ByPassButtonClick != null)
            {
                this.ByPassButtonClick(this, e);
            }
        }

        /// <summary>
        /// pLeft and flpnl send their MouseDown here, so the control's own MouseDown event fires
        /// for presses on them; the coordinates in e stay relative to the child that was pressed,
        /// not to this control.
        /// </summary>
        private void c_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown(e);
        }
        /// <summary>
        /// 鼠标在TrackBar上松开时触发的事件
        /// </summary>
        [Description("点击TrackBar上的画片松开鼠标时触发")]
        [Category("附加属性")]
        public event MouseEventHandler BarMouseUp;
        /// <summary>
        /// 鼠标在TrackBar上松开时触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Unlike the other events, the sender passed on here is tBar itself, not this control.
            if (this.BarMouseUp != null)
            {
                this.BarMouseUp(sender, e);
            }
        }
        /// <summary>
        /// 鼠标在TrackBar上移动时触发的事件
        /// </summary>
        [Category("附加属性")]
        [Description("在TrackBar的滑片上滑动鼠标时触发")]
        public event MouseEventHandler BarMouseMove;
        /// <summary>
        /// 鼠标在TrackBar上移动时触发的事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            MyNewTrackBar trackBar = sender as MyNewTrackBar;
            // Moves are relayed only while the slider's Cursor is Cursors.NoMove2D; under any
            // other cursor they are dropped.
            if (trackBar != null && trackBar.Cursor == System.Windows.Forms.Cursors.NoMove2D)
            {
                if (this.BarMouseMove != null)
                {
                    this.BarMouseMove(sender, e);
                }
            }
        }
        /// <summary>
        /// 使用鼠标滚轮触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            MyNewTrackBar trackBar = sender as MyNewTrackBar;
            // Only a single standard notch, a Delta of exactly +120 or -120, is handled; smaller
            // deltas from fine-grained wheels and combined deltas such as 240 are ignored.
            if (trackBar != null && System.Math.Abs(e.Delta) == 120)
            {
                // Delta/120 is +1 or -1 and is subtracted, so wheeling up lowers the value by one
                // and wheeling down raises it; the result is clamped, e.g. Value 0 with Minimum 0
                // stays 0 when wheeled up.
                trackBar.Value = System.Math.Max(System.Math.Min(trackBar.Value - e.Delta / 120, trackBar.Maximum), trackBar.Minimum);
                // The wheel step is reported through BarMouseMove with the wheel's MouseEventArgs,
                // not through Scroll, so txt_Hold is not updated by this path.
                if (this.BarMouseMove != null)
                {
                    this.BarMouseMove(sender, e);
                }
            }
        }
        /// <summary>
        /// 控件中的鼠标按下事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only defers to the base, so presses forwarded by c_MouseDown raise MouseDown as
            // usual.
            base.OnMouseDown(e);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        private bool Mod(int a, int b)
        {
            return a % b == 0;
        }
        /// <summary>
        /// 绘制TrackBar 的Tick刻度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pLeft_Paint(object sender, PaintEventArgs e)
        {
            // drawUpper (BottomRight or Both) draws in the upper half of pLeft and drawLower (TopLeft or
            // Both) in the lower half, and TickStyle.None draws nothing; with pLeft at 40 by 190
            // the halves are (0, 0, 40, 95) and (0, 95, 40, 95).
            bool drawUpper = this._tickStyle == TickStyle.Both || this._tickStyle == TickStyle.BottomRight;
            bool drawLower = this._tickStyle == TickStyle.Both || this._tickStyle == TickStyle.TopLeft;
            if (drawUpper)
            {
                // The rectangle comes from pLeft.Bounds, which is in this control's coordinates;
                // it lines up with pLeft's own drawing coordinates because pLeft is docked at the
                // corner (0, 0).
                this.DrawTickText(e.Graphics, new RectangleF(this.pLeft.Bounds.Left, this.pLeft.Bounds.Top, this.pLeft.Bounds.Width, this.pLeft.Bounds.Height / 2f), this._tickFrequency, this.tBar.Minimum, this.tBar.Maximum, this._tickColor, this.TextFont);
            }
            if (drawLower)
            {
                this.DrawTickText(e.Graphics, new RectangleF(this.pLeft.Bounds.Left, this.pLeft.Bounds.Top + this.pLeft.Bounds.Height / 2f, this.pLeft.Bounds.Width, this.pLeft.Bounds.Height / 2f), this._tickFrequency, this.tBar.Minimum, this.tBar.Maximum, this._tickColor, this.TextFont);
            }
        }
        private void DrawTickText(Graphics g, RectangleF drawRect, int tickFrequency, int minimum, int maximum, Color foreColor, Font font)
        {
            // The text positions come only from pLeft's width and the measured width of the sample
            // string, so both calls from pLeft_Paint draw the same text in the same places, using
            // a brush in pLeft.ForeColor, which is set from TextColor.
            string sample = "8888";
            using (SolidBrush brush = new SolidBrush(this.pLeft.ForeColor))
            {
                g.DrawString(sample, font, brush, this.pLeft.Bounds.Width - 5 - 6f * g.MeasureString(sample, font).Width, 0f);
                // pLeft.Bounds.Width / 2 is integer division done before the float math, e.g. a
                // width of 41 gives 20.
                g.DrawString("88", font, brush, this.pLeft.Bounds.Width / 2 + 6f * g.MeasureString(sample, font).Width, 2f);
            }
        }
        private void DrawTickLine(Graphics g, RectangleF drawRect, int tickFrequency, int smallTickFrequency, float smallX, float smallY, int minimum, int maximum, Color tickColor)
        {
        }

        private void MyDrcControl_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the control becomes visible it refreshes its children.
            if (this.Visible)
            {
                this.SetLableText(null);
            }
        }

        /// <summary>
        /// 清除所有正被使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose(); the
            // base disposes the child controls as members of Controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pLeft = new System.Windows.Forms.PictureBox();
            this.tBar = new AppControl.MyNewTrackBar();
            this.flpnl = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.Panel();
            this.lbl_Thrd = new AppControl.MyLable();
            this.txt_Thrd = new AppControl.MyUpDownText();
            this.lbl_Ratio = new AppControl.MyLable();
            this.txt_Ratio = new AppControl.MyUpDownText();
            this.lbl_Hold = new AppControl.MyLable();
            this.txt_Hold = new AppControl.MyUpDownText();
            this.lbl_Attack = new AppControl.MyLable();
            this.txt_Attack = new AppControl.MyUpDownText();
            this.lbl_Release = new AppControl.MyLable();
            this.txt_Release = new AppControl.MyUpDownText();
            this.lbl_Knee = new AppControl.MyLable();
            this.txt_Knee = new AppControl.MyUpDownText();
            this.btn_ByPass = new AppControl.MyBaseButton();
            ((System.ComponentModel.ISupportInitialize)(this.pLeft)).BeginInit();
            this.flpnl.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pLeft
            // 
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Location = new System.Drawing.Point(0, 0);
            this.pLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(40, 190);
            this.pLeft.TabIndex = 0;
            this.pLeft.TabStop = false;
            this.pLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pLeft_Paint);
            this.pLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c_MouseDown);
            // 
            // tBar
            // 
            this.tBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.tBar.Location = new System.Drawing.Point(40, 0);
            this.tBar.Name = "tBar";
            this.tBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tBar.Size = new System.Drawing.Size(45, 190);
            this.tBar.TabIndex = 1;
            this.tBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.tBar.Scroll += new System.EventHandler(this.tBar_Scroll);
            this.tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseUp);
            this.tBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseMove);
            // 
            // flpnl
            // 
            this.flpnl.Controls.Add(this.flowLayoutPanel2);
            this.flpnl.Controls.Add(this.flowLayoutPanel1);
            this.flpnl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpnl.Location = new System.Drawing.Point(85, 0);
            this.flpnl.Name = "flpnl";
            this.flpnl.Size = new System.Drawing.Size(115, 190);
            this.flpnl.TabIndex = 2;
            this.flpnl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.c_MouseDown);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lbl_Thrd);
            this.flowLayoutPanel1.Controls.Add(this.txt_Thrd);
            this.flowLayoutPanel1.Controls.Add(this.lbl_Ratio);
            this.flowLayoutPanel1.Controls.Add(this.txt_Ratio);
            this.flowLayoutPanel1.Controls.Add(this.lbl_Hold);
            this.flowLayoutPanel1.Controls.Add(this.txt_Hold);
            this.flowLayoutPanel1.Controls.Add(this.lbl_Attack);
            this.flowLayoutPanel1.Controls.Add(this.txt_Attack);
            this.flowLayoutPanel1.Controls.Add(this.lbl_Release);
            this.flowLayoutPanel1.Controls.Add(this.txt_Release);
            this.flowLayoutPanel1.Controls.Add(this.lbl_Knee);
            this.flowLayoutPanel1.Controls.Add(this.txt_Knee);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(115, 156);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // lbl_Thrd
            // 
            this.lbl_Thrd.Location = new System.Drawing.Point(0, 2);
            this.lbl_Thrd.Name = "lbl_Thrd";
            this.lbl_Thrd.Size = new System.Drawing.Size(50, 20);
            this.lbl_Thrd.TabIndex = 0;
            this.lbl_Thrd.Text = "Thrd";
            // 
            // txt_Thrd
            // 
            this.txt_Thrd.Location = new System.Drawing.Point(52, 2);
            this.txt_Thrd.Name = "txt_Thrd";
            this.txt_Thrd.Size = new System.Drawing.Size(60, 20);
            this.txt_Thrd.TabIndex = 1;
            this.txt_Thrd.Click += new System.EventHandler(this.txt_Thrd_Click);
            this.txt_Thrd.ValueChanged += new System.EventHandler(this.txt_Thrd_ValueChanged);
            this.txt_Thrd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Thrd_KeyPress);
            // 
            // lbl_Ratio
            // 
            this.lbl_Ratio.Location = new System.Drawing.Point(0, 28);
            this.lbl_Ratio.Name = "lbl_Ratio";
            this.lbl_Ratio.Size = new System.Drawing.Size(50, 20);
            this.lbl_Ratio.TabIndex = 2;
            this.lbl_Ratio.Text = "Ratio";
            // 
            // txt_Ratio
            // 
            this.txt_Ratio.Location = new System.Drawing.Point(52, 28);
            this.txt_Ratio.Name = "txt_Ratio";
            this.txt_Ratio.Size = new System.Drawing.Size(60, 20);
            this.txt_Ratio.TabIndex = 3;
            this.txt_Ratio.Click += new System.EventHandler(this.txt_Ratio_Click);
            this.txt_Ratio.ValueChanged += new System.EventHandler(this.txt_Ratio_ValueChanged);
            this.txt_Ratio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Ratio_KeyPress);
            // 
            // lbl_Hold
            // 
            this.lbl_Hold.Location = new System.Drawing.Point(0, 54);
            this.lbl_Hold.Name = "lbl_Hold";
            this.lbl_Hold.Size = new System.Drawing.Size(50, 20);
            this.lbl_Hold.TabIndex = 4;
            this.lbl_Hold.Text = "Hold";
            // 
            // txt_Hold
            // 
            this.txt_Hold.Location = new System.Drawing.Point(52, 54);
            this.txt_Hold.Name = "txt_Hold";
            this.txt_Hold.Size = new System.Drawing.Size(60, 20);
            this.txt_Hold.TabIndex = 5;
            this.txt_Hold.Click += new System.EventHandler(this.txt_Hold_Click);
            this.txt_Hold.ValueChanged += new System.EventHandler(this.txt_Hold_ValueChanged);
            this.txt_Hold.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Hold_KeyPress);
            // 
            // lbl_Attack
            // 
            this.lbl_Attack.Location = new System.Drawing.Point(0, 80);
            this.lbl_Attack.Name = "lbl_Attack";
            this.lbl_Attack.Size = new System.Drawing.Size(50, 20);
            this.lbl_Attack.TabIndex = 6;
            this.lbl_Attack.Text = "Attack";
            // 
            // txt_Attack
            // 
            this.txt_Attack.Location = new System.Drawing.Point(52, 80);
            this.txt_Attack.Name = "txt_Attack";
            this.txt_Attack.Size = new System.Drawing.Size(60, 20);
            this.txt_Attack.TabIndex = 7;
            this.txt_Attack.Click += new System.EventHandler(this.txt_Attack_Click);
            this.txt_Attack.ValueChanged += new System.EventHandler(this.txt_Attack_ValueChanged);
            this.txt_Attack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Attack_KeyPress);
            // 
            // lbl_Release
            // 
            this.lbl_Release.Location = new System.Drawing.Point(0, 106);
            this.lbl_Release.Name = "lbl_Release";
            this.lbl_Release.Size = new System.Drawing.Size(50, 20);
            this.lbl_Release.TabIndex = 8;
            this.lbl_Release.Text = "Release";
            // 
            // txt_Release
            // 
            this.txt_Release.Location = new System.Drawing.Point(52, 106);
            this.txt_Release.Name = "txt_Release";
            this.txt_Release.Size = new System.Drawing.Size(60, 20);
            this.txt_Release.TabIndex = 9;
            this.txt_Release.Click += new System.EventHandler(this.txt_Release_Click);
            this.txt_Release.ValueChanged += new System.EventHandler(this.txt_Release_ValueChanged);
            this.txt_Release.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Release_KeyPress);
            // 
            // lbl_Knee
            // 
            this.lbl_Knee.Location = new System.Drawing.Point(0, 132);
            this.lbl_Knee.Name = "lbl_Knee";
            this.lbl_Knee.Size = new System.Drawing.Size(50, 20);
            this.lbl_Knee.TabIndex = 10;
            this.lbl_Knee.Text = "Knee";
            // 
            // txt_Knee
            // 
            this.txt_Knee.Location = new System.Drawing.Point(52, 132);
            this.txt_Knee.Name = "txt_Knee";
            this.txt_Knee.Size = new System.Drawing.Size(60, 20);
            this.txt_Knee.TabIndex = 11;
            this.txt_Knee.Click += new System.EventHandler(this.txt_Knee_Click);
            this.txt_Knee.ValueChanged += new System.EventHandler(this.txt_Knee_ValueChanged);
            this.txt_Knee.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Knee_KeyPress);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.btn_ByPass);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 156);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(115, 34);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // btn_ByPass
            // 
            this.btn_ByPass.BackColor = System.Drawing.Color.LightGray;
            this.btn_ByPass.Dock = System.Windows.Forms.DockStyle.Top;
            this.btn_ByPass.Location = new System.Drawing.Point(0, 0);
            this.btn_ByPass.Name = "btn_ByPass";
            this.btn_ByPass.Size = new System.Drawing.Size(115, 26);
            this.btn_ByPass.TabIndex = 0;
            this.btn_ByPass.Text = "ByPass";
            this.btn_ByPass.Click += new System.EventHandler(this.btn_ByPass_Click);
            // 
            // MyDrcControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.flpnl);
            this.Controls.Add(this.tBar);
            this.Controls.Add(this.pLeft);
            this.Name = "MyDrcControl";
            this.Size = new System.Drawing.Size(200, 190);
            this.VisibleChanged += new System.EventHandler(this.MyDrcControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pLeft)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flpnl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
