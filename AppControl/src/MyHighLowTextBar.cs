/*
 * Combines a slope-type drop-down, a numeric up/down box and a bypass button into one user control
 * whose value is a slope id paired with a slope amount. The drop-down index is mapped through
 * SlopeWay1 to SlopeTrans slope ids. FcValue turns that id and the box's number into one float
 * with SlopeTrans, or splits a float back into them. A change in the drop-down, Enter in the box,
 * or focus leaving either child refreshes the cached _fcValue and then raises ValueChanged, while
 * the bypass button keeps BypassValue in step with its checked state. Most other properties only
 * hold appearance settings or forward to the child controls, which the constructor creates in
 * InitializeComponent before any property can be used.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using AppHelper;
using AppResource;

namespace AppControl
{
    /// <summary>
    /// 旁通上下限调整控件
    /// </summary>
    public class MyHighLowTextBar : UserControl, IText
    {
        public enum TickMode
        {
            Standard = 0,
            Precision = 1
        }

        /// <summary>
        /// Tells a host which part changed last through ChangeValue; within this class only Type is
        /// ever assigned, when the slope drop-down selection changes.
        /// </summary>
        public enum ChangeType
        {
            Fc = 0,
            Type = 1,
            Bypass = 2
        }

        private float _maxValue = 0;	    //最大频率
        private float _minValue = 0;	    //最小频率
        /// <summary>
        /// Cached combined value, refreshed from the slope id and the up/down number by the FcValue
        /// getter and by upDowTxt_ValueChanged, so it can lag behind typing until one of them runs.
        /// </summary>
        private float _fcValue = 0;		    //当前频率	
        private TickStyle _tickStyle = TickStyle.Both;       //刻度显示位置
        private int _tickFrequency = 0;                     //刻度数
        private float _smallChange = 0;                     //最小刻度
        private int _places = 0;                            //小数点位数
        private bool _titleVisible = true;                  //TextBox显示
        private int _tickLargeStep = 100;                   //刻度最大格步进值
        private Color _textColor;                           //文本颜色
        private Color _textBackColor;                       //文本背景颜色
        /// <summary>
        /// The bypass click handler writes 0 when the button is checked and 1 when it is not; the
        /// BypassValue setter accepts any byte.
        /// </summary>
        private byte _bypassValue = 0;                      //当前旁通状态
        private bool _showBypassButton = true;              //显示旁通状态
        private TickMode _tickType = TickMode.Standard;     //刻度类型
        private Color _tickColor;                           //刻度线颜色
        private byte[] _slopeValues = new byte[]{9,6,3,0};                            // 坡度值数组
        /// <summary>
        /// Last slope id seen; the SlopeId getter overwrites it from the drop-down, while the
        /// FcValue getter and upDowTxt_ValueChanged read this field directly rather than the
        /// property.
        /// </summary>
        private byte _slopeId = 0;                          // 坡度ID
        private int _textAndControlSpace = 2;               // 标题与空间间隔高度
        private RoundStyle _btnRoundStyle = RoundStyle.Left;// 圆角路径样式
        private int _btnRadius = 4;                         // 圆弧大小
	    private Font _textFont;          // 按钮字体
        private Boolean _readonly = false;  // 只读
        private string _controlIndex;                       //表示该控件的身份标识
        private int _channelId;         // 通道序号
        private string _channelName;    // 通道名称
        private int _modAddr;           // 模块地址
        private BorderStyle _borderStyle; //控件中的边框样式
        private Color _btnColor=Color.White;                     //旁通按钮背景色 
        private bool _showTracBar = true;            // 是否显示TracBar
        /// <summary>
        /// Read by hosts after ValueChanged to tell whether the slope type was what changed.
        /// </summary>
        private ChangeType _changeValue = ChangeType.Fc;    // 最后一次改变的是哪个值
        private Color _lineColor = Color.Black;       // 画线色
        private bool _activity;                       // 活动
        private int x_txtstar;
        private bool _lostfocus;

	    /// <summary>
	    /// 文本
	    /// </summary>
	    [Description("文本"), Category("附加属性")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    [Browsable(true)]
	    public override string Text
	    {
	        get
	        {
	            return base.Text;
	        }
	        set
	        {
	            // Overridden so the designer shows and serializes Text; GetLableText and
	            // SetLableText read and write this same property.
	            base.Text = value;
	        }
	    }

        /// <summary>
        /// 刻度样式
        /// </summary>
        [Description("刻度样式"), Category("附加属性")]
        [DefaultValue(typeof(TickMode))]
        public TickMode TickType
        {
            get
            {
                return _tickType;
            }
            set
            {
                _tickType = value;
            }
        }

        /// <summary>
        /// 文本背景颜色
        /// </summary>
        [Description("文本背景颜色"), Category("附加属性")]
        [DefaultValue(typeof(Color))]
        public Color TextBackColor
        {
            get
            {
                return _textBackColor;
            }
            set
            {
                _textBackColor = value;
            }
        }
        
        /// <summary>
        /// 文本颜色
        /// </summary>
        [Description("文本颜色"), Category("附加属性")]
        [DefaultValue(typeof(Color))]
        public Color TextColor
        {
            get
            {
                return _textColor;
            }
            set
            {
                _textColor = value;
            }
        }

        /// <summary>
	    /// 标题字体
	    /// </summary>
        [Description("标题字体"), Category("附加属性")]
        [DefaultValue(typeof(Font))]
        public Font TextFont
	    {
	        get
	        {
	            return _textFont;
	        }
	        set
	        {
	            _textFont = value;
	        }
	    }

        /// <summary>
        /// 单位
        /// </summary>
        [Description("单位"), Category("附加属性")]
        [DefaultValue("")]
        public string Unit { get; set; }

        /// <summary>
        /// 只读
        /// </summary>
        [Description("只读"), Category("附加属性")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return _readonly;
            }
            set
            {
                _readonly = value;
                // Forwarded so the up/down box blocks typing as well; this setter does not touch
                // the drop-down or the bypass button.
                upDowTxt.ReadOnly = value;
            }
        }

	    /// <summary>
	    /// 频率最大值
	    /// </summary>
        [Description("频率最大值"), Category("附加属性")]
        public float MaxValue
	    {
	        get
	        {
	            return _maxValue;
	        }
	        set
	        {
	            _maxValue = value;
	            // SetControlSize only resets the panel margin, so changing the range does not
	            // clamp or rescale the current value.
	            SetControlSize();
	        }
	    }

	    /// <summary>
	    /// 频率最小值
	    /// </summary>
        [Description("频率最小值"), Category("附加属性")]
        public float MinValue
	    {
	        get
	        {
	            return _minValue;
	        }
	        set
	        {
	            _minValue = value;
	            SetControlSize();
	        }
	    }

	    /// <summary>
	    /// 频率值
	    /// </summary>
        [Description("频率值"), Category("附加属性")]
        public float FcValue
        {
            get
            {
                // Recomputed on every read from the cached _slopeId and the up/down number, so it
                // reflects typing even before any change handler has run.
                _fcValue = SlopeTrans.SlopeToValue(_slopeId, upDowTxt.UpdownValue);
                return _fcValue;
            }
            set
            {
                _fcValue = value;
                
                byte id = 0; 
                float amount = 0.0F;
                // ValueToSlope returns the id and amount through the ref arguments; both start at
                // 0, so anything it leaves unwritten stays 0.
                SlopeTrans.ValueToSlope(_fcValue, ref id, ref amount);
                // The amount goes into the box before the type is selected, because the selection
                // handler reads the box; the type is the id's, whatever range the amount is in.
                upDowTxt.UpdownValue = amount;
                SlopeId = id;
            }
        }
        
	    /// <summary>
	    /// 坡度值
	    /// </summary>
        [Description("坡度值"), Category("附加属性")]
        public byte SlopeValue
	    {
	        get
	        {
                byte bVal = 0;
                // Returns 0 when no slope is selected or the box holds a negative number;
                // otherwise the number is truncated, so 2.9 reads as 2.
                if (cob_Slope.SelectedIndex >= 0 && upDowTxt.UpdownValue >= 0)
                    bVal = (byte)upDowTxt.UpdownValue;
                return bVal;
            }
            set
            {
                // The bits of SlopeTrans.SLOPE_FLAT are cleared from the byte before the range
                // tests, so only the remaining amount decides the branch.
                float fVal = ~(SlopeTrans.SLOPE_FLAT) & value;

                // A masked result of 0 selects flat and clears the box, 1 or 2 falls in the 0 to
                // 2.5 range, and 6 to 9 selects the 6-to-9 type; anything else, such as 4 or 12,
                // leaves both the selection and the box unchanged. The amount goes into the box
                // before the type is selected, because the selection handler reads the box.
                if (fVal == 0)
                {
                    SlopeId = SlopeTrans.SLOPE_FLAT;
                    upDowTxt.UpdownValue = 0;
                }
                else if (fVal >= 0f && fVal <= 2.5f)
                {
                    upDowTxt.UpdownValue = fVal;
                    SlopeId = SlopeTrans.SLOPE_2_5DB;
                }
                else if (fVal >= 6f && fVal <= 9f)
                {
                    upDowTxt.UpdownValue = fVal;
                    SlopeId = SlopeTrans.SLOPE_9DB;
                }
            }
        }

        /// <summary>
        /// 坡度Id
        /// </summary>
        [Description("坡度Id"), Category("附加属性")]
        public byte SlopeId
        {
            get
            {
                // The drop-down index is read as a SlopeWay1 member and mapped to its slope id,
                // the inverse of the setter below. An index with no case, including -1 when
                // nothing is selected, returns the previously cached id.
                SlopeWay1 way = (SlopeWay1)cob_Slope.SelectedIndex;
                switch (way)
                {
                    case SlopeWay1.Flat:
                        _slopeId = SlopeTrans.SLOPE_FLAT;
                        break;
                    case SlopeWay1.Way_0To2_5:
                        _slopeId = SlopeTrans.SLOPE_2_5DB;
                        break;
                    case SlopeWay1.Way_0To5:
                        _slopeId = SlopeTrans.SLOPE_5DB;
                        break;
                    case SlopeWay1.Way_3To6:
                        _slopeId = SlopeTrans.SLOPE_6DB;
                        break;
                    case SlopeWay1.Way_6To9:
                        _slopeId = SlopeTrans.SLOPE_9DB;
                        break;
                    case SlopeWay1.Way_0To6:
                        _slopeId = SlopeTrans.SLOPE_6_DB;
                        break;

                   default:
                        break;
                }
                return _slopeId;
            }
            set
            {
                // Every id, flat too, is cached unchanged.
                _slopeId = value;

                // Changing SelectedIndex raises SelectedIndexChanged, which runs
                // cob_Slope_SelectIdChanged and so raises ValueChanged; setting the index it
                // already has raises nothing.
                switch (value)
                {

                    case SlopeTrans.SLOPE_FLAT:
                        // A flat request is honoured only when nothing is selected yet or the box
                        // is at 0, so a nonzero amount keeps the current type.
                        if (cob_Slope.SelectedIndex < 0 || 0 == upDowTxt.UpdownValue)
                            cob_Slope.SelectedIndex = (int)SlopeWay1.Flat;

                        break;
                    case SlopeTrans.SLOPE_2_5DB:
                        cob_Slope.SelectedIndex = (int)SlopeWay1.Way_0To2_5;
                        break;

                    case SlopeTrans.SLOPE_5DB:
                        cob_Slope.SelectedIndex = (int)SlopeWay1.Way_0To5;
                        break;

                    case SlopeTrans.SLOPE_6DB:
                        cob_Slope.SelectedIndex = (int)SlopeWay1.Way_3To6;
                        break;
                    case SlopeTrans.SLOPE_9DB:
                        cob_Slope.SelectedIndex = (int)SlopeWay1.Way_6To9;
                        break;

                    case SlopeTrans.SLOPE_6_DB:
                        cob_Slope.SelectedIndex = (int)SlopeWay1.Way_0To6;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 坡度值列表
        /// </summary>
        [Description("坡度值列表"), Category("附加属性")]
        public byte[] SlopeValues
        {
            get
            {
                return SlopeTrans.SlopeValues;
            }
            set
            {
                // The list is stored on the SlopeTrans type rather than on this instance, so every
                // control reading SlopeTrans.SlopeValues sees the new list.
                SlopeTrans.SlopeValues = value;
                cob_Slope.Items.Clear();
                foreach (byte v in SlopeTrans.SlopeValues)
                {
                    // Items are the display strings from SlopeToString in array order, so a
                    // drop-down index is a position in this array.
                    cob_Slope.Items.Add(SlopeTrans.SlopeToString(v));
                }
                // Selecting the first item raises SelectedIndexChanged and therefore ValueChanged.
                cob_Slope.SelectedIndex = 0;
            }
        }

        /// <summary>
	    /// 刻度显示
	    /// </summary>
        [Description("指示在TrackBar哪些位置显示刻度"), Category("附加属性")]
        public TickStyle TickStyle
	    {
	        get
	        {
	            return _tickStyle;
	        }
	        set
	        {
	            _tickStyle = value;
	        }
	    }

	    /// <summary>
	    /// 刻度显示
	    /// </summary>
        [Description("指示在TrackBar刻度线间的位置数"), Category("附加属性")]
        public int TickFrequency
	    {
	        get
	        {
	            return _tickFrequency;
	        }
	        set
	        {
	            _tickFrequency = value;
	        }
	    }

	    /// <summary>
	    /// 最小刻度
	    /// </summary>
        [Description("滑块为响应键盘输入（箭头键）而移动的位置数"), Category("附加属性")] // 最小刻度
        public float SmallChange
	    {
	        get
	        {
	            return _smallChange;
	        }
	        set
	        {
	            _smallChange = value;	
	        }
	    }
	    /// <summary>
	    /// 小数位
	    /// </summary>
	    [DefaultValue(0)]
        [Description("指定显示的小数位"), Category("附加属性")]
        public virtual int Places
        {
            get
            {
                return _places;
            }
            set
            {
                _places = value;
            }
        }
        
        /// <summary>
	    /// 是否隐藏标题
	    /// </summary>
        [Description("指示是否隐藏标题"), Category("附加属性")]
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
	    
        /// <summary>
        /// 表示该控件的身份标识
        /// </summary>
        [Description("表示该控件的身份标识"), Category("附加属性")]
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

        /// <summary>
        /// 通道序号
        /// </summary>
        [Description("通道序号"), Category("附加属性")]
        public int ChannelId
        {
            get { return _channelId; }
            set
            {
                _channelId = value;
            }
        }

        /// <summary>
        /// 通道名称
        /// </summary>
        [Description("通道名称"),Category("附加属性")]
        public string ChannelName
        {
            get { return _channelName; }
            set
            {
                _channelName = value;
            }
        }

        /// <summary>
        /// 模块地址
        /// </summary>
        [Description("模块地址"), Category("附加属性")]
        public int ModAddr
        {
            get { return _modAddr; }
            set
            {
                _modAddr = value;
            }
        }

        /// <summary>
        /// 控件中的边框样式
        /// </summary>
        [Description("控件中的边框样式"), Category("附加属性")]
        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
            }
        }

        public new Color BackColor
        {
            get { return base.BackColor; }
            set{ base.BackColor=value;}
        }

        /// <summary>
        /// 控件中的TrackBar
	    /// </summary>
        [Description("控件中的TrackBar"), Category("附加属性")]
        public MyNewTrackBar TkBar {
	        get { return tBar; }
	    }

        /// <summary>
	    /// 控件中的TextBox
	    /// </summary>
        [Description("控件中的MyUpDownText"), Category("附加属性")]
        public MyUpDownText UpDownText
	    {
	        get { return upDowTxt; }
	    }

        /// <summary>
        /// 是否显示文本的上下微调按钮
        /// </summary>
        [Description("是否显示文本的上下微调按钮"), Category("附加属性")]
        public bool ShowUpDown
        {
            get { return upDowTxt.ShowUpDown; }
            // Forwarded straight to the up/down box, which keeps the state; nothing is stored in
            // this control.
            set { upDowTxt.ShowUpDown = value; }
        }

        [DefaultValue("")]
        [Category("附加属性")]
        [Description("显示最小值时用来替换原文本的字符串")]
        public string MinValueText { get; set; }

        /// <summary>
        /// 刻度最大格步进值
        /// </summary>
        [DefaultValue(100)]
        [Category("附加属性")]
        [Description("刻度最大格步进值")]
        public int TickLargeStep
        {
            get { return _tickLargeStep; }
            set
            {
                _tickLargeStep = value;
            }
        }

        /// <summary>
        /// 显示旁通按钮
        /// </summary>
        [DefaultValue(true)]
        [Category("附加属性")]
        [Description("是否显示旁通(BYPASS)按钮")]
        public bool ShowBypassButton
        {
            get { return _showBypassButton; }
            set
            {
                _showBypassButton = value;
            }
        }

        /// <summary>
        /// 是否处理旁通状态
        /// </summary>
        [DefaultValue(typeof(byte))]
        [Category("附加属性")]
        [Description("指示当前是否旁通模式")]
        public byte BypassValue
        {
            get { return _bypassValue; }
            set
            {
                _bypassValue = value;
                // The button is checked exactly when SlopeTrans.IsBypass reports false for the
                // stored byte, so checked means not in bypass.
                btn_Bypass.Checked = !SlopeTrans.IsBypass(_bypassValue);
            }
        }

	    /// <summary>
	    /// 按钮宽度
	    /// </summary>
	    [Description("旁通按钮宽度"), Category("附加属性")]
	    public int BtnWidth
        {
            get
            {
                return btn_Bypass.Width;
            }
            set
            {
                // The button docks left, so the panel beside it takes the rest of the width.
                btn_Bypass.Width = value;
                
            }
        }

        /// <summary>
        /// 频道类型
        /// </summary>
        [Description("频段类型"), Category("附加属性")]
        public string[] SlopeItems {
            get
            {
                // Returns null rather than an empty array when the drop-down has no items.
                if (cob_Slope.Items.Count > 0)
                    return cob_Slope.Items.Cast<String>().ToArray();
                else
                    return null;
            }
            set
            {
                cob_Slope.Items.Clear();
                // A null list just clears the drop-down. When any items exist the first is
                // selected, which raises SelectedIndexChanged and ValueChanged; otherwise the
                // selection is set to -1.
                if (value != null)
                    foreach (String val in value)
                        cob_Slope.Items.Add(val);

                if (cob_Slope.Items.Count > 0)
                    cob_Slope.SelectedIndex = 0;
                else
                    cob_Slope.SelectedIndex = -1;
            }
        }

        [DefaultValue(typeof(Color))]
        [Category("附加属性")]
        [Description("旁通按钮背景色")]
        public Color ButtonColor
        {
            get { return _btnColor; }
            set { _btnColor = value; }
        }

        [Description("指示是否显示TracBar"), Category("附加属性")]
        [DefaultValue(true)]
        public bool ShowTracBar
        {
            get { return _showTracBar; }
            set { _showTracBar = value; }
        }

        /// <summary>
        /// 最后一次改变的是哪个值
        /// </summary>
        [Description("指示最后一次改变的是哪个值"), Category("附加属性")]
        [DefaultValue(typeof(ChangeType))]
        public ChangeType ChangeValue
        {
            get { return _changeValue; }
            set { _changeValue = value; }
        }

        /// <summary>
        /// 按钮样式
        /// </summary>
        [Description("指示拉杆控件按钮是否显示图片样式"), Category("附加属性")]
        public bool ButtonImage { get; set; }

        /// <summary>
        /// 线条颜色
        /// </summary>
        [Description("线条颜色"), Category("附加属性")]
        [DefaultValue(typeof(Color))]
        public Color LineColor
        {
            get { return _lineColor; }
            set { _lineColor = value; }
        }

        /// <summary>
        /// 按钮的字体颜色
        /// </summary>
        [Description("按钮的字体颜色"), Category("附加属性")]
        [DefaultValue(typeof(Color))]
        public Color ButtonFontColor { get; set; }


        /// <summary>
        /// 按钮的字体
        /// </summary>
        [Description("按钮的字体"), Category("附加属性")]
        [DefaultValue(typeof(Color))]
        public Font ButtonFont { get; set; }

        /// <summary>
        /// 按钮样式
        /// </summary>
        [Description("指示拉杆控件按钮是否显示图片样式"), Category("附加属性")]
        public bool ShowBtnBorder { get; set; }

        /// <summary>
        /// 标题与控件间隔高度
        /// </summary>
        [DefaultValue(typeof(Int32))]
        [Category("附加属性")]
        [Description("标题与空间间隔高度")]
        public int TextAndControlSpace
        {
            get { return _textAndControlSpace; }
            set
            {
                _textAndControlSpace = value;
                this.SetControlSize();
            }
        }

        /// <summary>
        /// 活动
        /// </summary>
        [DefaultValue(false)]
        [Category("附加属性")]
        [Description("指示控件是否当前的活动控件")]
        public Boolean Activity { get { return _activity; } set { _activity = value; upDowTxt.Activity = value; tBar.Activity = value; this.Invalidate(); } }

        /// <summary>
        /// 圆角路径样式
        /// </summary>
        [DefaultValue(typeof(RoundStyle), "1")]
        [Category("附加属性")]
        [Description("圆角路径样式")]
        public RoundStyle BtnRoundStyle
        {
            get { return _btnRoundStyle; }
            set { _btnRoundStyle = value; }
        }

        /// <summary>
        /// 圆弧大小
        /// </summary>
        [DefaultValue(4)]
        [Category("附加属性")]
        [Description("圆弧大小")]
        public int BtnRadius
        {
            get { return _btnRadius; }
            set { _btnRadius = value; }
        }

        /// <summary>
        /// 旁通按钮颜色
        /// </summary>
        [Category("附加属性")]
        [Description("旁通时显示的颜色")]
        public Color ByPassColor { get; set; }

        public MyHighLowTextBar()
        {
            // Creates and wires the child controls. The drop-down starts empty until SlopeValues
            // or SlopeItems is assigned, so SlopeId and SlopeValue see SelectedIndex -1 before
            // then.
            this.InitializeComponent();
        }

        /// <summary>
        /// 获得标签文本
        /// </summary>
        /// <returns>标签文本</returns>
        public string GetLableText()
        {
            return Text;
        }

        /// <summary>
        /// 设置标签文本
        /// </summary>
        /// <param name="NameAndTexts">标签文本</param>
        public void SetLableText(string NameAndTexts)
        {
            Text = NameAndTexts;
        }

	    /// <summary>
        /// 处理
	    /// </summary>
        private void SetControlSize()
	    {
              // Only clears the panel's margin; the panel fills the space beside the bypass button
              // by docking, so no sizes are computed here.
              pnl_Control.Margin = new Padding(0, 0, 0, 0);
	    }
        /// <summary>
        /// 重新调用OnSizeChanged方法
        /// </summary>
        /// <param name="e">
        /// 包含事件数据的 System.EventArgs。
        /// </param>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The margin is reset before the base class raises SizeChanged, so handlers see the
            // final layout.
            SetControlSize();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// 旁通按钮事件
        /// </summary>
        [Description("旁通(BYPASS)按钮事件"), Category("附加属性")]
        public event EventHandler BypassButtonClick;
        
        /// <summary>
        /// 旁通按钮点击时触发
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void btn_Bypass_Click(object sender, EventArgs e)
		{
            btn_Bypass.Checked = !btn_Bypass.Checked;
            BypassValue = (byte)(btn_Bypass.Checked ? 0 : 1);
            
            if (null != BypassButtonClick)
			{
				BypassButtonClick(this, EventArgs.Empty );
			}
			this.Invalidate();
		}

        /// <summary>
        /// 控件值改变事件
        /// </summary>
        [Description("控件的任何一个值改变时触发"), Category("附加属性")]
        public event EventHandler ValueChanged;

        /// <summary>
        /// 滑动滑块时触发
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void tBar_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 文本上下按钮事件
        /// </summary>
        [Description("点击文本框右边的上下按钮时触发"), Category("附加属性")]
        public event EventHandler UpDowClick;

        /// <summary>
        /// 上下按钮
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void upDowTxt_Click(object sender, EventArgs e)
	    {
            // Clicks on the box are ignored unless this is the active control, so UpDowClick fires
            // only for the active one.
            if (!Activity) return;

            // Refreshes the cached _fcValue first, so the cache matches the box when UpDowClick
            // handlers run.
            upDowTxt_ValueChanged(sender, e);
           
            if (null != UpDowClick)
            {
                UpDowClick(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 文本值改变
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void upDowTxt_ValueChanged(object sender, EventArgs e)
        {
            // Uses the cached _slopeId rather than the SlopeId property, so the drop-down is not
            // re-read here.
            _fcValue = SlopeTrans.SlopeToValue(_slopeId, upDowTxt.UpdownValue);
        }

        /// <summary>
        /// 文本类型改变时触发
        /// </summary>
        [Description("类型文本改变时触发"), Category("附加属性")]
        public event EventHandler TypeValueChanged;

        /// <summary>
        /// 频率类型改变
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void cob_Slope_SelectIdChanged(object sender, EventArgs e)
        {
            // Choosing flat forces the amount to 0 before anything else reads it.
            if (cob_Slope.SelectedIndex == (int)SlopeWay1.Flat)
                upDowTxt.UpdownValue = 0;

            // Marks this as a type change so ValueChanged handlers can tell it apart from an
            // amount edit.
            ChangeValue = ChangeType.Type;
            // The selected index is passed straight to the SlopeId setter; the box keeps its
            // amount, so any type can hold an amount inside its range.
            this.SlopeId = (byte)cob_Slope.SelectedIndex;

            // Raised with the drop-down as sender rather than this control.
            if (null != ValueChanged)
            {
                ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// 文本按键事件
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void upDowTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter, character 13, commits the typed value by reusing the lost-focus path, so
            // ValueChanged fires without leaving the box.
            if (e.KeyChar == (char)13)
            {
                upDowTxt_LostFocus(sender, e);
            }
        }

        /// <summary>
        /// 文本失去焦点
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void upDowTxt_LostFocus(object sender, EventArgs e)
        {
            // With flat selected, any typed amount is reset to 0 before the value is recomputed.
            if (cob_Slope.SelectedIndex == (int)SlopeWay1.Flat)
                upDowTxt.UpdownValue = 0;
            
            upDowTxt_ValueChanged(sender, e);
            // Raised with the up/down box as sender on every focus loss, even when the number did
            // not change.
            if (null != ValueChanged)
            {
                ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// 文本控件失去焦点
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void cob_Slope_LostFocus(object sender, EventArgs e)
        {
            // Losing focus on the drop-down repeats the same reset, recompute and notify steps as
            // the box, with the drop-down as sender.
            if (cob_Slope.SelectedIndex == (int)SlopeWay1.Flat)
                upDowTxt.UpdownValue = 0;

            upDowTxt_ValueChanged(sender, e);
            if (null != ValueChanged)
            {
                ValueChanged(sender, e);
            }
        }

        /// <summary>
        /// The empty override skips base.OnLostFocus, so this control's own LostFocus event is not
        /// raised; the children's handlers above do the work instead.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
        }

        /// <summary>
        /// 刻度控件松开鼠标时触发
        /// </summary>
        [Description("点击TrackBar上的画片松开鼠标时触发"), Category("附加属性")]
        public event MouseEventHandler BarMouseUp;

        /// <summary>
        /// 刻度控件松开鼠标事件
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void tBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Forwards the track bar's event with the track bar as sender and its original mouse
            // arguments.
            if (null != BarMouseUp)
            {
                BarMouseUp(sender, e);
            }
        }

        /// <summary>
        /// 刻度控件移动事件
        /// </summary>
        [Description("在TrackBar的滑片上滑动鼠标时触发"), Category("附加属性")]
        public event MouseEventHandler BarMouseMove;

        /// <summary>
        /// 刻度控件经过滑动事件
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void tBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (null != BarMouseMove)
            {
                BarMouseMove(sender, e);
            }
        }

        /// <summary>
        /// 刻度控件鼠标滑轮事件
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void tBar_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel movement on the track bar reaches hosts through BarMouseMove, since no
            // separate wheel event is exposed.
            if (null != BarMouseMove)
            {
                BarMouseMove(sender, e);
            }
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so handlers of this control's Paint event are not
            // invoked. The transparent bypass button paints its background through this method,
            // so invalidating the button here would repaint it without end.
        }

        private bool Mod(int a, int b)
        {
            return (a % b == 0);
        }

        public override void Refresh()
        {
            // Invalidate marks the whole control, then base.Refresh repaints it and its children
            // at once.
            this.Invalidate();
            base.Refresh();
        }

	    /// <summary>
	    /// 颜色处理
	    /// </summary>
	    /// <param name="colorBase">要设置的颜色</param>
	    /// <param name="a">透明度的值，范围为0-255</param>
	    /// <param name="r">红色值</param>
	    /// <param name="g">绿色值</param>
	    /// <param name="b">蓝色值</param>
	    internal static Color GetColor(Color colorBase, int a, int r, int g, int b)
	    {
	        // Each channel is clamped to 0..255 before FromArgb, which throws on out-of-range
	        // input; for example, a = 300 and r = -5 become 255 and 0.
	        var cnewa = Math.Max(Math.Min(a, 255), 0);
	        var cnewr = Math.Max(Math.Min(r, 255), 0);
	        var cnewg = Math.Max(Math.Min(g, 255), 0);
	        var cnewb = Math.Max(Math.Min(b, 255), 0);
	        return Color.FromArgb(cnewa, cnewr, cnewg, cnewb);
	    }

        private void pnl_Control_Click(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// 旁通按钮点击
        /// </summary>
        /// <param name="sender">
        /// 事件源。
        /// </param>
        /// <param name="e">
        /// 包含事件数据的事件数据。
        /// </param>
        private void btn_Bypass_Click_1(object sender, EventArgs e)
        {
            // Taking focus first makes the up/down box or drop-down lose focus if it had it, so
            // their LostFocus handlers raise ValueChanged before the bypass state is updated.
            btn_Bypass.Focus();
            // Only the active control copies the button state into BypassValue, with checked
            // giving 0 and unchecked giving 1.
            if (Activity)
            {
                BypassValue = (byte)(btn_Bypass.Checked ? 0 : 1);
            }
        }

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                // The components container is released only on explicit disposal, and the field is
                // nulled so a second call skips it.
                if ((components != null))
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
		}

        /// <summary>
        /// Builds the children, with the panel docked Fill and the bypass button docked Left. After
        /// SetChildIndex the panel sits at index 0 and the button at 1, and docking works from the
        /// highest index down, so the button takes the left 50 pixels and the panel fills the rest.
        /// The handlers for drop-down selection and focus, box click, focus and key press, track
        /// bar mouse events and button click are wired here, and the track bar is tied to the box
        /// through BuddyControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Bypass = new MyBaseButton();
            this.pnl_Control = new MyPanel();
            this.tBar = new MyNewTrackBar();
            this.upDowTxt = new MyUpDownText();
            this.cob_Slope = new MyComboBox();
            this.pnl_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Bypass
            // 
            this.btn_Bypass.BackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_Bypass.FlatAppearance.BorderSize = 0;
            this.btn_Bypass.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Bypass.ForeColor = System.Drawing.Color.Black;
            this.btn_Bypass.Location = new System.Drawing.Point(0, 0);
            this.btn_Bypass.Name = "btn_Bypass";
            this.btn_Bypass.Size = new System.Drawing.Size(50, 48);
            this.btn_Bypass.TabIndex = 1;
            this.btn_Bypass.Text = "BYPASS";
            this.btn_Bypass.UseVisualStyleBackColor = false;
            this.btn_Bypass.Click += new System.EventHandler(this.btn_Bypass_Click_1);
            this.btn_Bypass.Click += new System.EventHandler(this.btn_Bypass_Click);
            // 
            // pnl_Control
            // 
            this.pnl_Control.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Control.BackgroundImage = global::AppControl.Properties.Resources.IntellLowControl_Range;
            this.pnl_Control.BuddyControl_1 = null;
            this.pnl_Control.BuddyControl_2 = null;
            this.pnl_Control.BuddyControl_3 = null;
            this.pnl_Control.BuddyControl_4 = null;
            this.pnl_Control.BuddyControl_5 = null;
            this.pnl_Control.BuddyControl_6 = null;
            this.pnl_Control.Controls.Add(this.tBar);
            this.pnl_Control.Controls.Add(this.upDowTxt);
            this.pnl_Control.Controls.Add(this.cob_Slope);
            this.pnl_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Control.Location = new System.Drawing.Point(0, 0);
            this.pnl_Control.Name = "pnl_Control";
            this.pnl_Control.Size = new System.Drawing.Size(160, 48);
            this.pnl_Control.TabIndex = 4;
            this.pnl_Control.Click += new System.EventHandler(this.pnl_Control_Click);
            // 
            // tBar
            // 
            this.tBar.BackColor = System.Drawing.Color.Transparent;
            this.tBar.BeginColor = System.Drawing.Color.Empty;
            this.tBar.BuddyControl = this.upDowTxt;
            this.tBar.Location = new System.Drawing.Point(0, 19);
            this.tBar.Name = "tBar";
            this.tBar.Size = new System.Drawing.Size(124, 24);
            this.tBar.TabIndex = 7;
            this.tBar.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseWheel);
            this.tBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseUp);
            this.tBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tBar_MouseMove);
            // 
            // upDowTxt
            // 
            this.upDowTxt.BackColor = System.Drawing.Color.Transparent;
            this.upDowTxt.Name = "upDowTxt";
            this.upDowTxt.Size = new System.Drawing.Size(132, 22);
            this.upDowTxt.TabIndex = 6;
            this.upDowTxt.Click += new System.EventHandler(this.upDowTxt_Click);
            this.upDowTxt.LostFocus += new System.EventHandler(this.upDowTxt_LostFocus);
            this.upDowTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.upDowTxt_KeyPress);
            // 
            // cob_Slope
            // 
            this.cob_Slope.BackColor = System.Drawing.Color.Transparent;
            this.cob_Slope.BorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.cob_Slope.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cob_Slope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cob_Slope.FormattingEnabled = true;
            this.cob_Slope.ItemHeight = 15;
            this.cob_Slope.Location = new System.Drawing.Point(8, 16);
            this.cob_Slope.Name = "cob_Slope";
            this.cob_Slope.Size = new System.Drawing.Size(132, 21);
            this.cob_Slope.TabIndex = 208438;
            this.cob_Slope.TabStop = false;
            this.cob_Slope.LostFocus += new System.EventHandler(this.cob_Slope_LostFocus);
            this.cob_Slope.SelectedIndexChanged += new System.EventHandler(this.cob_Slope_SelectIdChanged);
            // 
            // MyHighLowTextBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Control);
            this.Controls.Add(this.btn_Bypass);
            this.Name = "MyHighLowTextBar";
            this.Size = new System.Drawing.Size(160, 48);
            this.Controls.SetChildIndex(this.btn_Bypass, 0);
            this.Controls.SetChildIndex(this.pnl_Control, 0);
            this.pnl_Control.ResumeLayout(false);
            this.pnl_Control.PerformLayout();
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// These are the child controls created in InitializeComponent; the public properties above
        /// read and write them directly.
        /// </summary>
        MyUpDownText upDowTxt;
        MyBaseButton btn_Bypass;
        MyNewTrackBar tBar;
        MyComboBox cob_Slope;
        MyPanel pnl_Control;
        private IContainer components;
    }
}
