/*
 * Defines one equalizer band as a WinForms user control with filter-type and shelf-order combo
 * boxes, frequency, Q and gain step boxes, and a bypass button. InitializeComponent builds the
 * child controls, sets their ranges and steps, and wires their events back to handlers here. The
 * combo handlers show the gain box and the shelf-order combo for types 0 and 9 only and translate
 * that combo's index into a type number. Each value handler records its box in _changeValue and
 * then raises its change event and ValueChanged, so every change is reported. The focus handlers
 * share _focus and _lostfocus to switch the Activity highlight on and off.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using AppResource;
using AppWin32;

namespace AppControl
{
	public partial class MyEqControl:UserControl, IText
	{
		/// <summary>
		/// Held in _hLSLVStep and only read or written through HLSLVStep in the code here.
		/// </summary>
		public enum SLVStep
		{
			One = 1, 
			Two = 2, 
		}

		/// <summary>
		/// Tags which input changed last; stored in _changeValue by each value-changed handler.
		/// </summary>
		public enum ValueType
		{
			Type, 
			Freq, 
			Q, 
			Gain, 
			ByPass, 
		}

		private Dictionary<string,string> _textList = new Dictionary<string, string>();
		private SLVStep _hLSLVStep = SLVStep.One;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Color _backColor = Color.Black;
		private byte _typeValue = 0x00;
		private int _eqIndex = 0;
		/// <summary>
		/// Starts at Freq, as if the frequency had changed last.
		/// </summary>
		private ValueType _changeValue = ValueType.Freq;
		private int _tBoxWidth = 0;
		private float _coefficient = 0.8f;
		private byte _byPassValue = 0x00;
		private Color _btnColor;
		private int txtwidth = 50;
		private bool _showUpDown = true;
		private bool _activity = false;

		public MyEqControl()
		{
			InitializeComponent();
		}

		[Category("附加属性")]
		[Description("高低架级别")]
		public SLVStep HLSLVStep
		{
			get { return _hLSLVStep; }
			set { _hLSLVStep = value;}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("附加属性")]
		[Description("文本")]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		[Category("附加属性")]
		[Description("旁通时按钮颜色")]
		public Color ByPassColor
		{
			get { return _btnColor; }
			set 
			{
				_btnColor = value;
				Invalidate();
			}
		}

        [Category("附加属性")]
        [Description("频段值")]
        public float FreqValue
        {
            get { return (float)txt_Freq.Value; }
            set { txt_Freq.Value = (decimal)value; }
        }

        [Category("附加属性")]
        [Description("频段值")]
		public string[] TypeItems
		{
			get { return cob_Type.Items.Cast<string>().ToArray(); }
			set 
			{
				cob_Type.Items.Clear(); cob_Type.Items.AddRange(value); 
			}
		}

		[Category("附加属性")]
		[Description("类型")]
		public byte TypeValue
		{
			get { return _typeValue; }
			set { _typeValue = value; cob_Type.SelectedIndex = value < cob_Type.Items.Count ? value : -1; }
		}

        [Category("附加属性")]
        [Description("Q值")]
        public float QValue
        {
            get { return (float)txt_Q.Value; }
            set { txt_Q.Value = (decimal)value; }
        }

		[Category("附加属性")]
		[Description("增益值")]
		public float GainValue
        {
            get { return (float)txt_Gain.Value; }
            set { txt_Gain.Value = (decimal)value; }
        }

		[Category("附加属性")]
		[Description("表示该控件的身份标识")]
		public int EqIndex
		{
			get { return _eqIndex; }
			set { _eqIndex = value; }
		}

		[DefaultValue(typeof(ValueType),"Freq")]
		[Category("附加属性")]
		[Description("指示最后一次改变的是哪个值")]
		public ValueType ChangeValue
		{
			get { return _changeValue; }
			set { _changeValue = value; }
		}

		[DefaultValue(true)]
		[Category("附加属性")]
		[Description("值输入框是否可用")]
		public bool QEnable
		{
			get { return txt_Q.Enabled; }
			set { txt_Q.Enabled = value; }
		}

		[DefaultValue(0.8f)]
		[Category("附加属性")]
		[Description("指示频段输入框的宽度")]
		public int TBoxWidth
		{
			get { return _tBoxWidth; }
			set { _tBoxWidth = value; }
		}

		[DefaultValue(0.8f)]
		[Category("附加属性")]
		[Description("指示其他输入框宽度与频段输入框宽度的比例")]
		public float Coefficient
		{
			get { return _coefficient; }
			set { _coefficient = value; }
		}

		[DefaultValue(false)]
		[Category("附加属性")]
		[Description("指示当前是否旁通模式")]
		public byte ByPassValue
		{
			get { return _byPassValue; }
			set { _byPassValue = value; Invalidate();}
		}

		[DefaultValue(typeof(Color), "Transparent")]
		[Category("附加属性")]
		[Description("旁通按钮正常背景色")]
		public Color ButtonColor
		{
			get { return btn_Bypass.BackColor; }
			set { btn_Bypass.BackColor = value; }
		}

		[DefaultValue(typeof(Color), "White")]
		[Category("附加属性")]
		[Description("按钮的字体颜色")]
		public Color ButtonFontColor
		{
			get { return btn_Bypass.ForeColor; }
			set { btn_Bypass.ForeColor = value; }
		}

		[DefaultValue(typeof(Color), "White")]
		[Category("附加属性")]
		[Description("按钮的字体")]
		public Font ButtonFont
		{
			get { return btn_Bypass.Font; }
			set { btn_Bypass.Font = value; }
		}

		[Category("附加属性")]
		[Description("指示拉杆控件按钮是否显示图片样式")]
		public bool ShowBtnBorder
		{
			get { return btn_Bypass.ShowBorder; }
			set { btn_Bypass.ShowBorder = value; }
		}

        void Inlit()
        {
        }

		[DefaultValue(true)]
		[Category("附加属性")]
		[Description("指示是否显示UpDown按钮")]
		public bool ShowUpDown
		{
			get { return _showUpDown; }
			set 
			{
				_showUpDown = value;
				txt_Freq.ShowUpDown = txt_Q.ShowUpDown = txt_Gain.ShowUpDown = value;
			}
		}

		[DefaultValue(false)]
		[Category("附加属性")]
		[Description("指示控件是否当前的活动控件")]
		public bool Activity
		{
			get { return _activity; }
			set 
			{
				_activity = value;
				if (_activity == true)
				{
					// SystemColors.Control marks the band as active; Transparent lets the parent's
					// background show through.
					BackColor = SystemColors.Control;
				}
				else { BackColor = Color.Transparent; }
				
			}
		}

		[Category("附加属性")]
		[Description("增益步进值")]
		public float GainIncrement
		{
            get { return txt_Gain.UpDownStep; }
			set { txt_Gain.UpDownStep = value; }
		}

		[Category("附加属性")]
		[Description("Q值步进值")]
		public float QIncrement
		{
            get { return txt_Q.UpDownStep; }
			set { txt_Q.UpDownStep = value; }
		}

		#region 接口实现
        /// <summary>
        /// The captions as "Name=Text,..." pairs, the format SetLableText reads; ByPass is the
        /// bypass button's caption.
        /// </summary>
        public string GetLableText()
        {
            _textList["ByPass"] = btn_Bypass.Text;
            return string.Join(",", _textList.Select(x => x.Key + "=" + x.Value).ToArray());
        }

		public void SetLableText(string NameAndTexts)
		{
			if (string.IsNullOrEmpty(NameAndTexts)) return;
			foreach (string item in NameAndTexts.Split(','))
			{
				string[] pair = item.Split('=');
				if (pair.Length != 2) continue;
				_textList[pair[0].Trim()] = pair[1];
				if (pair[0].Trim() == "ByPass") btn_Bypass.Text = pair[1];
			}
		}
		#endregion

		#region 事件
		#region 重载事件
		/// <summary>
		/// WinForm 系统事件
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// After each paint the background is set back to Transparent unless the band is active.
			if (!_activity) base.BackColor = Color.Transparent;
		}
		#endregion

		[Category("附加属性")]
		[Description("控件的任何一个值改变时触发")]
		public event EventHandler ValueChanged;

		[Category("附加属性")]
		[Description("类型文本改变时触发")]
		public event EventHandler TypeValueChanged;

        private void cob_Type_MyTextChanged(object sender, EventArgs e)
        {
            // SelectedIndex is cast to byte, so an index of -1 (no selection, the initial state)
            // becomes 255.
            TypeValue = (byte)cob_Type.SelectedIndex;
            // Types 0 and 9 show the gain box and the shelf-order combo, whose handler maps their
            // order; every other type hides both.
            bool hasShelfOrder = (TypeValue == 0 || TypeValue == 9);
            txt_Gain.Visible = hasShelfOrder;
            
            cob_SlvQ.Visible = hasShelfOrder;
            // Every type records Type as the last change.
            _changeValue = ValueType.Type;

            // Preselects the shelf-order entry that maps back to the same type in
            // cob_SlvQ_MyTextChanged: index 0 for type 0, index 1 for type 9.
            if (TypeValue == 0)
            {
                cob_SlvQ.SelectedIndex = 0;
            }
            else if (TypeValue == 9)
            {
                cob_SlvQ.SelectedIndex = 1;
            } 
            if (TypeValueChanged != null)
            {
                TypeValueChanged(this, e);
            }
            if (ValueChanged != null) ValueChanged(this, e);
        }

        private void cob_SlvQ_MyTextChanged(object sender, EventArgs e)
        {
            // Type 0 takes the shelf index directly (0 gives 0, 1 gives 1); type 9 counts down
            // from 10 (index 1 gives 9, index 0 gives 10).
            if (TypeValue == 0)
            {
                TypeValue = (byte)cob_SlvQ.SelectedIndex;
            }
            else if (TypeValue == 9)
            {
                TypeValue = (byte)(10 - cob_SlvQ.SelectedIndex);
            }
            
        }

        [Category("附加属性")]
        [Description("频段值改变时触发")]
		public event EventHandler FreqValueChanged;

        private void txt_Freq_ValueChanged(object sender, EventArgs e)
        {
            // The box is recorded first, so a subscriber reads ChangeValue as Freq; every change
            // raises FreqValueChanged. The Q and gain handlers below follow the same rule.
            _changeValue = ValueType.Freq;
            if (FreqValueChanged != null)
            {
                FreqValueChanged(this, e);
            }
            if (ValueChanged != null) ValueChanged(this, e);
        }

		[Category("附加属性")]
		[Description("Q值改变时触发")]
		public event EventHandler EqValueChanged;

        private void txt_Q_ValueChanged(object sender, EventArgs e)
        {
            _changeValue = ValueType.Q;
            if (EqValueChanged != null)
            {
                EqValueChanged(this, e);
            }
            if (ValueChanged != null) ValueChanged(this, e);
        }

		[Category("附加属性")]
		[Description("增益值改变时触发")]
		public event EventHandler GainValueChanged;

        private void txt_Gain_ValueChanged(object sender, EventArgs e)
        {
            _changeValue = ValueType.Gain;
            if (GainValueChanged != null)
            {
                GainValueChanged(this, e);
            }
            if (ValueChanged != null) ValueChanged(this, e);
        }

		[Category("附加属性")]
		[Description("旁通按钮按下时触发")]
		public event EventHandler ByPassButtonClick;

		private void btn_ByPass_Click(object sender, EventArgs e)
		{
			// Raises the event with this control as sender, not the inner button.
			if (ByPassButtonClick != null)
			{
				ByPassButtonClick(this, e);
			}
		}
		#endregion

		private void txt_KeyPress(object sender, KeyPressEventArgs e)
		{
			_isKeyPress = true;
		}

		private void txt_MouseEnter(object sender, EventArgs e)
		{
			// Places tooltip tp at the top of the hovered box, 2 pixels past its right edge.
			tp.Show(Text, (Control)sender, ((Control)sender).Width + 2, 0);
		}

		private void txt_MouseLeave(object sender, EventArgs e)
		{
			tp.Hide((Control)sender);
		}

		private void txt_GotFocus(object sender, EventArgs e)
        {
			// _focus makes activation run once when focus moves between the child boxes, not on
			// every box entered.
			if (!_focus)
			{
				Activity = true;
				_tBoxWidth = txtwidth;
				_focus = true;
				// Sends WM_SETFOCUS to this control's own window handle after activating it.
				SendMessage(Handle, (int)WMessages.WM_SETFOCUS, 0, 0); 
			}
			// Repaints on every focus gain, even when already active.
			Invalidate();
		}

		/// <summary>
		/// The empty override never calls the base method, so this control's own GotFocus event is
		/// not raised.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
		}

		private void txt_LostFocus(object sender, EventArgs e)
        {
			// Leaving while active clears the highlight, resets _tBoxWidth to 0 and marks
			// _lostfocus.
			if (_focus)
			{
				Activity = false;
				_focus = false;
				_lostfocus = true;
				_tBoxWidth = 0;
			}
			else
			{
				// Leaving while inactive resends WM_SETFOCUS when _lostfocus is set; _lostfocus
				// ends up true on both branches.
				if(_lostfocus)
				SendMessage(Handle, (int)WMessages.WM_SETFOCUS, 0, 0); 
				_lostfocus = true;
			}
		}

		/// <summary>
		/// The empty override keeps this control's own LostFocus event from being raised.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
        {
        }

		/// <summary>
		/// Raises ValueChanged with the key arguments; the base method is not called, so the
		/// KeyPress event is not raised.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}

		private void txt_Click(object sender, EventArgs e)
		{
			if (_isKeyPress) { _lostfocus = true; }
			// Clicking a box activates the band when no box holds focus.
			if(_focus == false){this.Activity = true;}
		}

		protected override void Dispose(bool disposing)
        {
            // Disposes the container, which owns tooltip tp.
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CODE_COMPONENT
        /// <summary>
        /// Container created in InitializeComponent; it owns tp and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private MyUpDownText txt_Freq;
        private MyComboBox cob_Type;
        private MyUpDownText txt_Q;
        private MyUpDownText txt_Gain;
        private MyBaseButton btn_Bypass;
        /// <summary>
        /// Starts hidden; cob_Type_MyTextChanged shows it for types 0 and 9.
        /// </summary>
        private MyComboBox cob_SlvQ;

        /// <summary>
        /// Sets frequency to 20 to 20000, gain to -96 to 24 in steps of 1, and Q to steps of 0.1.
        /// Starts the bypass button disabled. Wires each step box's focus, click, mouse and value
        /// events to the shared handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tp = new System.Windows.Forms.ToolTip(this.components);
            this.txt_Freq = new AppControl.MyUpDownText();
            this.cob_Type = new AppControl.MyComboBox();
            this.txt_Q = new AppControl.MyUpDownText();
            this.txt_Gain = new AppControl.MyUpDownText();
            this.btn_Bypass = new AppControl.MyBaseButton();
            this.cob_SlvQ = new AppControl.MyComboBox();
            this.SuspendLayout();
            // 
            // txt_Freq
            // 
            this.txt_Freq.Activity = true;
            this.txt_Freq.BackColor = System.Drawing.Color.Transparent;
            this.txt_Freq.BackImageAlpha = 255;
            this.txt_Freq.Coefficient = 0.8F;
            this.txt_Freq.ForeColor = System.Drawing.Color.White;
            this.txt_Freq.HBoxLength = 1290;
            this.txt_Freq.InputRange = new float[] {
        20F,
        20000F};
            this.txt_Freq.Location = new System.Drawing.Point(151, 9);
            this.txt_Freq.Name = "txt_Freq";
            this.txt_Freq.Padding = new System.Windows.Forms.Padding(1);
            this.txt_Freq.ShowRight = false;
            this.txt_Freq.ShowUpDown = true;
            this.txt_Freq.Size = new System.Drawing.Size(97, 151);
            this.txt_Freq.TabIndex = 2;
            this.txt_Freq.TBoxWidth = 64;
            this.txt_Freq.ValueChanged += new System.EventHandler(this.txt_Freq_ValueChanged);
            this.txt_Freq.MouseEnter += new System.EventHandler(this.txt_MouseEnter);
            this.txt_Freq.MouseLeave += new System.EventHandler(this.txt_MouseLeave);
            this.txt_Freq.GotFocus += new System.EventHandler(this.txt_GotFocus);
            this.txt_Freq.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txt_Freq.LostFocus += new System.EventHandler(this.txt_LostFocus);
            this.txt_Freq.Click += new System.EventHandler(this.txt_Click);
            // 
            // cob_Type
            // 
            this.cob_Type.ActivityValue = true;
            this.cob_Type.BackColor = System.Drawing.Color.Transparent;
            this.cob_Type.BackImageAlpha = 255;
            this.cob_Type.BorderColor = System.Drawing.Color.Transparent;
            this.cob_Type.ComboBoxWidth = 74;
            this.cob_Type.ForeColor = System.Drawing.Color.White;
            this.cob_Type.ItemHeight = 40;
            this.cob_Type.Items.AddRange(new object[] {
        "低架滤波器",
        "二阶低架",
        "三阶低架",
        "高L搁架滤波器",
        "低通滤波器",
        "带通滤波器",
        "高通滤波器",
        "陷波滤波器",
        "高架滤波器",
        "二阶高架滤波器",
        "三阶高架",
        "二阶带阻滤波器"});
            this.cob_Type.LableAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cob_Type.LableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.cob_Type.LableWidth = 0;
            this.cob_Type.Location = new System.Drawing.Point(42, 9);
            this.cob_Type.Margin = new System.Windows.Forms.Padding(2);
            this.cob_Type.Name = "cob_Type";
            this.cob_Type.Padding = new System.Windows.Forms.Padding(1);
            this.cob_Type.SelectedIndex = -1;
            this.cob_Type.ShowLeft = false;
            this.cob_Type.ShowRight = false;
            this.cob_Type.Size = new System.Drawing.Size(110, 151);
            this.cob_Type.TabIndex = 0;
            this.cob_Type.MyTextChanged += new System.EventHandler(this.cob_Type_MyTextChanged);
            // 
            // txt_Q
            // 
            this.txt_Q.Activity = true;
            this.txt_Q.BackColor = System.Drawing.Color.Transparent;
            this.txt_Q.BackImageAlpha = 255;
            this.txt_Q.Coefficient = 0.8F;
            this.txt_Q.ForeColor = System.Drawing.Color.White;
            this.txt_Q.HBoxLength = 1290;
            this.txt_Q.InputRange = new float[] {
        0F,
        0F};
            this.txt_Q.Location = new System.Drawing.Point(252, 10);
            this.txt_Q.Name = "txt_Q";
            this.txt_Q.Padding = new System.Windows.Forms.Padding(1);
            this.txt_Q.ShowRight = false;
            this.txt_Q.ShowUpDown = true;
            this.txt_Q.Size = new System.Drawing.Size(63, 151);
            this.txt_Q.TabIndex = 4;
            this.txt_Q.TBoxWidth = 40;
            this.txt_Q.UpDownStep = 0.1F;
            this.txt_Q.ValueChanged += new System.EventHandler(this.txt_Q_ValueChanged);
            this.txt_Q.MouseEnter += new System.EventHandler(this.txt_MouseEnter);
            this.txt_Q.MouseLeave += new System.EventHandler(this.txt_MouseLeave);
            this.txt_Q.GotFocus += new System.EventHandler(this.txt_GotFocus);
            this.txt_Q.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txt_Q.LostFocus += new System.EventHandler(this.txt_LostFocus);
            this.txt_Q.Click += new System.EventHandler(this.txt_Click);
            // 
            // txt_Gain
            // 
            this.txt_Gain.Activity = true;
            this.txt_Gain.BackColor = System.Drawing.Color.Transparent;
            this.txt_Gain.BackImageAlpha = 255;
            this.txt_Gain.Coefficient = 0.8F;
            this.txt_Gain.ForeColor = System.Drawing.Color.White;
            this.txt_Gain.HBoxLength = 1290;
            this.txt_Gain.InputRange = new float[] {
        -96F,
        24F};
            this.txt_Gain.Location = new System.Drawing.Point(340, 11);
            this.txt_Gain.Name = "txt_Gain";
            this.txt_Gain.Padding = new System.Windows.Forms.Padding(1);
            this.txt_Gain.ShowRight = true;
            this.txt_Gain.ShowUpDown = true;
            this.txt_Gain.Size = new System.Drawing.Size(113, 151);
            this.txt_Gain.TabIndex = 7;
            this.txt_Gain.TBoxWidth = 76;
            this.txt_Gain.UpDownStep = 1F;
            this.txt_Gain.ValueChanged += new System.EventHandler(this.txt_Gain_ValueChanged);
            this.txt_Gain.MouseEnter += new System.EventHandler(this.txt_MouseEnter);
            this.txt_Gain.MouseLeave += new System.EventHandler(this.txt_MouseLeave);
            this.txt_Gain.GotFocus += new System.EventHandler(this.txt_GotFocus);
            this.txt_Gain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
            this.txt_Gain.LostFocus += new System.EventHandler(this.txt_LostFocus);
            this.txt_Gain.Click += new System.EventHandler(this.txt_Click);
            // 
            // btn_Bypass
            // 
            this.btn_Bypass.BackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.BackgroundImage = global::AppResource.MResource.Equalizer_Normal;
            this.btn_Bypass.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Bypass.Enabled = false;
            this.btn_Bypass.FlatAppearance.BorderSize = 0;
            this.btn_Bypass.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_Bypass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Bypass.ForeColor = System.Drawing.Color.White;
            this.btn_Bypass.Location = new System.Drawing.Point(459, 35);
            this.btn_Bypass.Name = "btn_Bypass";
            this.btn_Bypass.Size = new System.Drawing.Size(118, 16);
            this.btn_Bypass.TabIndex = 8;
            this.btn_Bypass.UseVisualStyleBackColor = false;
            this.btn_Bypass.Click += new System.EventHandler(this.btn_ByPass_Click);
            // 
            // cob_SlvQ
            // 
            this.cob_SlvQ.ActivityValue = true;
            this.cob_SlvQ.BackColor = System.Drawing.Color.Transparent;
            this.cob_SlvQ.BackImageAlpha = 255;
            this.cob_SlvQ.BorderColor = System.Drawing.Color.Transparent;
            this.cob_SlvQ.ComboBoxWidth = 74;
            this.cob_SlvQ.ForeColor = System.Drawing.Color.White;
            this.cob_SlvQ.ItemHeight = 60;
            this.cob_SlvQ.Items.AddRange(new object[] {
        "Shelf",
        "1шо╧"});
            this.cob_SlvQ.LableAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cob_SlvQ.LableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.cob_SlvQ.LableWidth = 60;
            this.cob_SlvQ.Location = new System.Drawing.Point(154, 11);
            this.cob_SlvQ.Margin = new System.Windows.Forms.Padding(2);
            this.cob_SlvQ.Name = "cob_SlvQ";
            this.cob_SlvQ.Padding = new System.Windows.Forms.Padding(1);
            this.cob_SlvQ.SelectedIndex = -1;
            this.cob_SlvQ.ShowLeft = false;
            this.cob_SlvQ.ShowRight = false;
            this.cob_SlvQ.Size = new System.Drawing.Size(108, 151);
            this.cob_SlvQ.TabIndex = 9;
            this.cob_SlvQ.Visible = false;
            this.cob_SlvQ.MyTextChanged += new System.EventHandler(this.cob_SlvQ_MyTextChanged);
            // 
            // MyEqControl
            // 
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.cob_SlvQ);
            this.Controls.Add(this.btn_Bypass);
            this.Controls.Add(this.txt_Gain);
            this.Controls.Add(this.txt_Q);
            this.Controls.Add(this.txt_Freq);
            this.Controls.Add(this.cob_Type);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(1, 5, 1, 5);
            this.Name = "MyEqControl";
            this.Size = new System.Drawing.Size(579, 173);
            this.ResumeLayout(false);

		}
        #endregion
		/// <summary>
		/// Read by txt_Click; when true, a click marks _lostfocus.
		/// </summary>
		private bool _isKeyPress = false;

        private ToolTip tp;

		#region 设置是否活动子控件功能
		/// <summary>
		/// True while the band is active after one of its boxes took focus; set in txt_GotFocus and
		/// cleared in txt_LostFocus.
		/// </summary>
		private bool _focus = false;
		/// <summary>
		/// Set when a box loses focus; read by txt_LostFocus to decide whether to resend
		/// WM_SETFOCUS.
		/// </summary>
		private bool _lostfocus = false;
		#endregion
    }
}
