/*
 * Holds an integer Value kept between Minimum and Maximum, and paints the whole control itself in
 * OnPaint: a track, a thumb image, tick lines, numeric labels and a border. A left-button press on
 * the track turns on dragging. Each later mouse move maps the pointer coordinate linearly onto the
 * range and assigns Value, which clamps, repaints and raises ValueChanged before Scroll fires.
 * OnPaint draws in a fixed order (track, thumb, ticks, labels, border), so later layers cover
 * earlier ones. Appearance setters store their field and call Refresh. The mouse and focus
 * handlers set _mouseState and _activity, and DrawTracker combines the two to pick the thumb
 * image. It first calls GetButtonImage, which fills any empty image slot from the resource class
 * when TrackerImage is true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace AppControl
{
	/// <summary>
	/// TrackBar similar to standard trackbar but with more features.
	/// You can change the appearence of the control with the available properties.
	/// </summary>
	[ToolboxBitmap(typeof(AppControl.MyNewTrackBar),"Editors.MyNewTrackBar.MyNewTrackBar.bmp")]
	[Description("MyNewTrackBar represents an advanced track bar that is very better than the standard trackbar.")]
	[Designer(typeof(TrackBarDesigner))]
	[DefaultEvent("ValueChanged")]
	[DefaultProperty("Maximum")]
	public partial class MyNewTrackBar : System.Windows.Forms.Control
	{
		#region Variable

		// Value
		private int _value=0;
		// Default value
		private int _defaultValue = 0;
		// Minimum
		private int _minimum=0;
		// Maximum
		private int _maximum=10;
		// LargeChange
		private int _largeChange=2;
		// SmallChange
		private float _smallChange=1;

		// Orientation
		private Orientation _orientation=Orientation.Horizontal;
				
		// BorderStyle
		private MACBorderStyle _borderStyle=MACBorderStyle.None;
		// BorderColor
		private Color _borderColor=Color.Silver;
		
		// TrackerSize
		private Size _trackerSize=new Size(13,9);

		// IndentWidth
		private int _indentWidth=6;
		// IndentHeight
		private int _indentHeight=2;

		// SmallTickWidth
		private int _smallTickWidth=6;	
		// TickFrequency
		private int _tickFrequency=1;
		// SmallTickFrequency
		private int _smallTickFrequency=1;
		// TickMultip
		private int _tickMultiple=1;
		// TickColor
		private Color _tickColor=Color.Gray;
		// TickStyle
		private TickStyle _tickStyle=TickStyle.None;
		// textTickStyle
		private TickStyle _textTickStyle=TickStyle.None;

		// trackbar color while the value slider passes over the bar
		private Color _trackBarColor=Color.Orange;
		// TrackLineHeight
		private int _trackLineHeight=4;
		// TrackLineColor
		private Color _trackLineColor = Color.Empty;
		/// <summary>
		/// Outline color of the rounded track drawn when TrackLineColor is empty; in vertical
		/// layout it colors the wider base line that shows along both sides and where the thumb
		/// sits.
		/// </summary>
		private Color _trackBorder=Color.Purple;
		/// <summary>
		/// Color of the 2-pixel outline drawn one pixel inside the TrackBorder outline of the
		/// horizontal rounded track.
		/// </summary>
		private Color _trackInnerBorder=Color.White;
		// TrackerColor
		private Color _trackerColor=Color.Gray;
		// TrackerRectangle
		public RectangleF _trackerRect;

		// AutoSize
		private bool _autoSize=true;
		// _trackerImage indicates if tracker will paint images
		private bool _trackerImage=true;
	
		// moving
		private bool leftButtonDown=false;
		// double click
		private bool _doubleClickDefault=true;
	
		//hide trackLine
		private bool _hideTrackLine = false;
	
		// set image
        private Image _activityImage;
        /// <summary>
        /// Drawn only while _mouseState is Clicked, which a press of any mouse button sets;
        /// GetButtonImage fills this slot and the ones below from resources when they are null and
        /// TrackerImage is true.
        /// </summary>
        private Image _pressedImage;
        private Image _normalImage;
        private Image _hoverImage;
        private Image _enableImage;
        private Image _trackBackImage;
		/// <summary>
		/// Set true in OnGotFocus and false in OnLostFocus; DrawTracker reads it through Activity,
		/// together with ContainsFocus, to prefer the activity image over the hover or normal one.
		/// </summary>
		private bool _activity=false;

		// mouse state
		private PointF Pstart = new PointF(0, 0);
		// control state
		private ControlState _mouseState;
		#endregion

		#region Event

		#region Custom Event : OnValueChanged
		/// <summary>
		/// Event type : Value Changed
		/// </summary>
		public event  ValueChangedHandler ValueChanged;

		/// <summary>
		/// Value of the control is changed
		/// </summary>
		public virtual void OnValueChanged(int value)
		{
			// Called from the Value setter after the repaint, so handlers see the new value
			// already drawn; with no handlers attached nothing happens.
			if (ValueChanged!=null)
				ValueChanged(this,new ValueChangedEventArgs(value));
		}
		#endregion

		#region Custom Event : OnScroll
		/// <summary>
		/// Event type : Scroll
		/// </summary>
		public event System.EventHandler Scroll;

		/// <summary>
		/// Cursor is dragging the control
		/// </summary>
		public virtual void OnScroll()
		{
			// Raised only by OnMouseMove during a left-button drag, after Value has been updated
			// from the pointer position.
			if (Scroll !=null)
				Scroll(this,new EventArgs());
		}

		#endregion

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public MyNewTrackBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}
		#endregion
		#region Method

		/// <summary>
		/// Only forwards to the base class; no layout is cached, because every drawing position is
		/// derived from Width and Height at paint time.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		#region Picture
		/// <summary>
		/// image that displayed when activity
		/// </summary>
		[Category("附加属性"), Description("控件获得焦点时滑块的图片")]
		public Image ActivityImage
		{
			get { return _activityImage; }
			// Refresh repaints at once; assigning null empties the slot only until the next paint,
			// where GetButtonImage puts the resource image back if TrackerImage is true.
			set { _activityImage = value; this.Refresh(); }
		}
		/// <summary>
		/// image that displayed when left mouse button is  down
		/// </summary>
		[Category("附加属性"), Description("鼠标在滑块上按下左键时滑块的图片")]
		public Image pressedImage
		{
			get { return _pressedImage; }
			set { _pressedImage = value; this.Refresh(); }
		}
		/// <summary>
		/// image that displayed when not active and not keypress and not hover
		/// </summary>
		[Category("附加属性"), Description("滑块正常时的图片")]
		public Image NormalImage
		{
			get { return _normalImage; }
			set { _normalImage = value; this.Refresh(); }
		}
		/// <summary>
		/// image that displayed when mouse cursor is at the place of the button
		/// </summary>
		[Category("附加属性"), Description("鼠标进入滑块时的图片")]
		public Image HoverImage
		{
			get { return _hoverImage; }
			set { _hoverImage = value; this.Refresh(); }
		}
		/// <summary>
		/// image that displayed when the track are disabled
		/// </summary>
		[Category("附加属性"), Description("控件不可用时滑块的图片")]
		public Image EnableImage
		{
			get { return _enableImage; }
			set { _enableImage = value; this.Refresh(); }
		}
		/// <summary>
		/// image that displayed as track 
		/// </summary>
		[Category("附加属性"), Description("控件导轨图片(为空时将自动生成导轨)")]
		public Image TrackBackImage
		{
			get { return _trackBackImage; }
			// Drawn stretched over the horizontal track only when TrackBarColor is empty; in the
			// colored path the part right of the thumb is white.
			set { _trackBackImage = value; this.Refresh(); }
		}
		#endregion
		#region TrackBarColor
		/// <summary>
		/// Gets or sets the color of value indicate bar
		/// value indicate bar
		/// </summary>
		[Category("附加属性"), Description("推子滑块滑过的轨道颜色")]
		public Color TrackBarColor
		{
			// Color.Empty switches DrawTrackLine from the colored fills to drawing TrackBackImage
			// over the horizontal rounded track.
			get { return _trackBarColor; }
			set { _trackBarColor = value; this.Refresh(); }
		}
		#endregion
		#region TrackBorder
		/// <summary>
		/// Gets or sets the color of the outer track border
		/// </summary>
		[Category("附加属性"), Description("轨道外框颜色")]
		public Color TrackBorder
		{
			get { return _trackBorder; }
			set { _trackBorder = value; this.Refresh(); }
		}
		#endregion
		#region TrackInnerBorder
		/// <summary>
		/// Gets or sets the color of the inner track border
		/// </summary>
		[Category("附加属性"), Description("轨道内框颜色")]
		public Color TrackInnerBorder
		{
			get { return _trackInnerBorder; }
			set { _trackInnerBorder = value; this.Refresh(); }
		}
		#endregion
		#region AutoSize
		/// <summary>
		/// Gets or sets a value indicating if the control size should update automatically
		/// </summary>
		[Category("附加属性"), Description("自动大小"), DefaultValue(true)]
		public override bool AutoSize
		{
			// Only stores the flag; it neither calls the base AutoSize setter nor triggers a
			// repaint.
			set	{_autoSize=value;}
			get	{return _autoSize;}
		}
		#endregion

		#region LargeChange
		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the Value property when the slider is moved a large distance.
		/// </summary>
		[Category("附加属性"), Description("为响应鼠标单击或Page Up,Page Down而移动的位置数"), DefaultValue(2)]
		public int LargeChange
		{
			// No bound is applied here; the Minimum and Maximum setters cap the stored value at
			// Maximum minus Minimum whenever the range is changed.
			set	{_largeChange=value;this.Refresh();}
			get	{return _largeChange;}
		}
		#endregion

		#region SmallChange
		/// <summary>
		/// Gets or sets a value to be added to or subtracted from the Value property when the slider is moved a small distance.
		/// </summary>
		[Category("附加属性"), Description("滑块为响应键盘输入（箭头键）而移动的位置数"), DefaultValue(1f)]
		public float SmallChange
		{
			set	{_smallChange= value;	this.Refresh();}
			get	{return _smallChange;}
		}
		#endregion

		#region TrackLineHeight
		/// <summary>
		/// Gets or sets a value indicating TrackLine Height
		/// </summary>
		[Category("附加属性"), Description("轨道高度"), DefaultValue(4)]
		public int TrackLineHeight
		{
			// Thickness of the track: the horizontal rounded track is drawn TrackLineHeight plus 4
			// pixels tall, and the vertical lines use it as pen width.
			set	{_trackLineHeight=value;	this.Refresh();}
			get	{return _trackLineHeight;}
		}
		#endregion

		#region TickColor
		/// <summary>
		/// Gets or sets the tick marks color
		/// </summary>
		[Category("附加属性"), Description("刻度颜色"), DefaultValue(1)]
		public Color TickColor
		{
			set	{_tickColor=value;this.Refresh();}
			get	{return _tickColor;}
		}
		#endregion

		#region TickFrequency
		/// <summary>
		/// Gets or sets a value indicating how many positions occur between tick marks in the control.
		/// </summary>
		[Category("附加属性"), Description("最大刻度线间的位置数"), DefaultValue(1)]
		public int TickFrequency
		{
			set	
			{
				// Zero is replaced by 1 because both tick routines divide the range by this value;
				// negative values are stored unchanged.
				if(value==0)
					value=1;
				_tickFrequency=value;
				this.Refresh();
			}
			get	{return _tickFrequency;}
		}
		#endregion

		#region TickMultiple
		/// <summary>
		/// Gets or sets a value indicating the multiple of the text tick
		/// </summary>
		[Category("附加属性"), Description("刻度文本值缩小倍数"), DefaultValue(1)]
		public int TickMultiple
		{
			// Scales the numbers printed by DrawTickTextLine. Label i is (Minimum + i *
			// TickFrequency) * TickMultiple, so Minimum 0, TickFrequency 2 and TickMultiple 5
			// print 0, 10, 20 and so on. It does not change Value.
			set	{_tickMultiple=value;	this.Refresh();}
			get	{return _tickMultiple;}
		}
		#endregion

		#region SmallTickFrequency
		/// <summary>
		/// Gets or sets a value indicating how many positions occur between small tick marks in the control.
		/// </summary>
		[Category("附加属性"), Description("最小刻度线间的位置数"), DefaultValue(1)]
		public int SmallTickFrequency
		{
			// Zero is accepted here; DrawTickLine checks for it before dividing the range by this
			// value.
			set	{_smallTickFrequency=value;	this.Refresh();}
			get	{return _smallTickFrequency;}
		}
		#endregion

		#region SmallTickWidth
		/// <summary>
		/// Gets or sets the width or height of the tick marks.
		/// </summary>
		[Category("附加属性"), Description("大刻度宽/高度"), DefaultValue(6)]
		public int SmallTickWidth
		{
			// Length of each tick line, and the extra height FitSize adds for every side that has
			// ticks.
			set	{_smallTickWidth=value;this.Refresh();}
			get	{return _smallTickWidth;}
		}
		#endregion

		#region IndentHeight
		/// <summary>
		/// Gets or sets the IndentHeight
		/// </summary>
		[Category("附加属性"), Description("缩进高度"), DefaultValue(2)]
		public int IndentHeight
		{
			set	{_indentHeight=value;	this.Refresh();}
			get	{return _indentHeight;}
		}
		#endregion

		#region IndentWidth
		/// <summary>
		/// Gets or sets the IndentWidth
		/// </summary>
		[Category("附加属性"), Description("缩进宽度"), DefaultValue(6)]
		public int IndentWidth
		{
			set	{this._indentWidth=value;	this.Refresh();}
			get	{return _indentWidth;}
		}
		#endregion

		#region TrackerSize
		/// <summary>
		/// Gets or sets the tracker size
		/// </summary>
		[Category("附加属性"), Description("滑块大小")]
		public Size TrackerSize
		{
			// Width runs along the track in horizontal layout; in vertical layout DrawTracker
			// swaps the two sides when sizing the thumb image.
			set	{_trackerSize=value;	this.Refresh();}
			get	{return _trackerSize;}
		}
		#endregion

		#region TextTickStyle
		/// <summary>
		/// Gets or sets a value indicating how to display text ticks
		/// </summary>
		[Category("附加属性"), Description("刻度文本样式"), DefaultValue(TickStyle.None)]
		public TickStyle TextTickStyle
		{
			// Chooses where OnPaint writes the numeric labels, independently of TickStyle; the
			// horizontal cases are matched before the vertical ones.
			set	{_textTickStyle=value;	this.Refresh();}
			get	{return _textTickStyle;}
		}
		#endregion

		#region TickStyle
		/// <summary>
		/// Gets or sets a value indicating how to display tick marks
		/// </summary>
		[Category("附加属性"), Description("刻度样式"), DefaultValue(TickStyle.None)]
		public TickStyle TickStyle
		{
			set	{_tickStyle=value;	this.Refresh();}
			get	{return _tickStyle;}
		}
		#endregion

		#region TrackerColor
		/// <summary>
		/// Gets or sets the tracker  color
		/// </summary>
		[Category("附加属性"), Description("滑块推子颜色")]
		public Color TrackerColor
		{
			// Pen color of the vertical track above and below the thumb when TrackLineColor is
			// empty; the horizontal track does not use it.
			set	{_trackerColor=value;	this.Refresh();}
			get	{return _trackerColor;}
		}
		#endregion		

		#region Value
		/// <summary>
		/// Gets or sets a numeric value that represents the current position of the slider on the control
		/// </summary>
		[Category("附加属性"), Description("控件的值")]
		public int Value
		{
			get {return _value;}
			set
			{
				// Out-of-range input is clamped rather than rejected: with Minimum 0 and Maximum
				// 10, assigning 15 stores 10 and assigning -3 stores 0.
				if(value<Minimum)
					value=Minimum;
				if(value>Maximum)
					value=Maximum;
				_value=value;
				this.Refresh();
				if(FlashTrack && Parent!=null)
					Parent.Invalidate();
				// Raised on every assignment, even when the clamped value equals the old one.
				OnValueChanged(_value);
			}
		}
		#endregion

		#region DefaultValue
		/// <summary>
		/// Gets or sets the value that double click method will return
		/// </summary>
		[Category("附加属性"), Description("双击鼠标时，控件返回的默认值")]
		public int DefaultValue
		{
			// Not clamped when stored; the Value setter clamps it when a double-click applies it.
			set	{_defaultValue=value;}
			get	{return _defaultValue;}
		}
		#endregion

		#region DoubleClickDefault
		/// <summary>
		/// Gets or sets a value indicating whether double click method will return the default value
		/// </summary>
		[Category("附加属性"), Description("双击鼠标时，控件是否可以返回默认值")]
		public bool DoubleClickDefault
		{
			set	{_doubleClickDefault=value;}
			get	{return _doubleClickDefault;}
		}
		#endregion

		#region Minimum
		/// <summary>
		/// Gets or sets the Minimum value
		/// </summary>
		[Category("附加属性"), Description("最小值")]
		public int Minimum
		{
			get {return _minimum;}
			set
			{
				// Keeps Minimum strictly below Maximum: with Maximum 10, setting 12 stores 9.
				// Together with the Maximum setter this keeps Maximum minus Minimum at least 1,
				// which TrackerRect, OnMouseMove and DrawTracker divide by.
				if(value>=_maximum)
					value=_maximum-1;
				_minimum=value;
				// LargeChange may not exceed the span of the range: Minimum 8 and Maximum 10
				// reduce a LargeChange of 5 to 2.
				if(_largeChange>(this.Maximum-this.Minimum))
					_largeChange=(this.Maximum-this.Minimum);
				// Moves Value up into the new range through the Value setter, which repaints and
				// raises ValueChanged.
				if(this.Value<_minimum)
				{
					this.Value=_minimum;
				}
				this.Refresh();
			}
		}
		#endregion

		#region Maximum
		/// <summary>
		/// Gets or sets the Maximum value
		/// </summary>
		[Category("附加属性"), Description("最大值")]
		public int Maximum
		{
			get {return _maximum;}
			set
			{
				// Keeps Maximum strictly above Minimum: with Minimum 0, setting 0 or -5 stores 1.
				if(value<=_minimum)
					value=_minimum+1;
				_maximum	= value;
				if(_largeChange>(this.Maximum-this.Minimum))
					_largeChange=(this.Maximum-this.Minimum);
				if(this.Value>_maximum)
				{
					this.Value=_maximum;
				}
				this.Refresh();
			}
		}
		#endregion

		#region Orientation
		/// <summary>
		/// Gets or sets the trackbar orientation
		/// </summary>
		[Category("附加属性"), Description("控件的方向"), DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get {return _orientation;}
			set
			{
				// Returning early on an unchanged orientation leaves the size untouched.
				if(this.Orientation==value)
					return;
				// The side that ran along the old track is copied into the other dimension, so a
				// 200x30 horizontal bar turned vertical becomes 200x200; callers resize afterwards
				// for a thin bar.
				if(value==Orientation.Horizontal)
					this.Width=this.Height;
				else
					this.Height=this.Width;
				_orientation=value;
				this.Refresh();
			}
		}
		#endregion

		#region BorderStyle
		/// <summary>
		/// 获取或设置当前指定的边界样式。
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Category("附加属性"), Description("获取或设置边界类型"), DefaultValue(typeof(MACBorderStyle), "None")]
		public MACBorderStyle BorderStyle
		{
			get {return _borderStyle;}
			set
			{
				// Repaints only when the style actually changes.
				if(_borderStyle!=value)
				{
					_borderStyle=value;
					this.Refresh();
				}
			}
		}
		#endregion

		#region BorderColor
		/// <summary>
		/// Gets or sets the BorderColor
		/// </summary>
		[Category("附加属性"), Description("获取或设置边框颜色")]
		public Color BorderColor
		{
			set	
			{
				if(_borderColor!=value)
				{
					_borderColor=value;
					this.Refresh();
				}
			}
			get	{return _borderColor;}
		}
		#endregion

		#region TrackLineColor
		/// <summary>
		/// Gets or sets the color of trackLine
		/// </summary>
		[Category("附加属性"), Description("轨道线的颜色")]
		public Color TrackLineColor
		{
			// Color.Empty selects the drawn rounded track with borders and fills; any other color
			// draws a single straight line TrackLineHeight thick instead.
			set	{_trackLineColor=value;	this.Refresh();}
			get	{return _trackLineColor;}
		}
		#endregion

		#region TrackerImage
		/// <summary>
		/// indicates if tracker will paint images
		/// </summary>
		[Category("附加属性"), Description("指示滑块是否画图片")]
		public bool TrackerImage
		{
			// When false, GetButtonImage loads nothing, so any thumb image still null is simply
			// not drawn; images already loaded stay in place.
			set	{_trackerImage=value;	this.Refresh();}
			get	{return _trackerImage;}
		}
		#endregion

        /// <summary>
        /// 指示控件是否已获取焦点
        /// </summary>
        [Category("附加属性"), Description("指示控件是否已获取焦点")]
        public bool Activity
        {
            // Refreshes so the thumb image switches at once; the focus handlers write the field
            // directly instead.
            set { _activity = value; this.Refresh(); }
            get { return _activity; }
        }

        /// <summary>
        /// 指示控件是否隐藏轨道
        /// </summary>
        [Category("附加属性"), Description("指示控件是否显示轨道")]
		public bool HideTrackLine 
		{
			// No repaint here. Besides hiding the track, it also makes OnMouseDown skip dragging,
			// so the value then changes only from code or a double-click.
			set	{_hideTrackLine=value;}
			get	{return _hideTrackLine;}
		}

		/// <summary>
		/// Gets the Size of Fit of draw
		/// </summary>
		[Description("Gets the Size of area need for drawing."),Browsable(false)]
		private Size FitSize
		{
			get
			{
				// Width stays as is. The height is the thumb height plus SmallTickWidth for each
				// side with ticks: thumb 9, tick width 6 and TickStyle.Both give 21, since Both
				// carries both the TopLeft and BottomRight bits.
				Size size=new Size(this.Width,this.TrackerSize.Height);
				if((this.TickStyle&TickStyle.TopLeft)==TickStyle.TopLeft)
					size.Height+=this.SmallTickWidth;
				if((this.TickStyle&TickStyle.BottomRight)==TickStyle.BottomRight)
					size.Height+=this.SmallTickWidth;
				return size;
			}
		}

		/// <summary>
		/// Gets the rectangle containing the tracker
		/// </summary>
		[Description("Gets the rectangle containing the tracker.")]
		private RectangleF TrackerRect
		{
			get
			{
				
				if(this.Orientation==Orientation.Horizontal)
				{
					// Linear map of Value onto the free length of the track: Minimum 0, Maximum
					// 10, Value 5, Width 113 and thumb width 13 give X = 5 * 100 / 10 = 50. Only
					// the position is filled in, and width and height stay 0, so callers add
					// TrackerSize themselves.
					float X=((float)this.Value-this.Minimum)*(this.Width-this.TrackerSize.Width)/(this.Maximum-this.Minimum);
                    return new RectangleF(X, 0, 0, 0);
				}		
				else
				{
					float Y=((float)this.Value-this.Minimum)*(this.Height-this.TrackerSize.Height)/(this.Maximum-this.Minimum);
					return new RectangleF(0,Y,0,0);
				}
			}
		}
		
		/// <summary>
		/// Increments or decrements the Value with a value.
		/// </summary>
		/// <param name="value">Can be positive or negative</param>
		public void Increment(int value)
		{
			// Adds inside the open range and otherwise snaps to the nearer end: with range 0..10
			// and Value 9, Increment(3) gives 12, which is not below 10, so Value becomes 10.
			if((this.Value+value)<this.Maximum&&(this.Value+value)>Minimum)
				this.Value+=value;
	
			else if(this.Value+value<=Minimum)
				this.Value=Minimum;
			else
				this.Value=Maximum;
		}

		/// <summary>
		/// Decrements the Value with a value.
		/// </summary>
		/// <param name="value">Should be positive</param>
		public void Decrement(int value)
		{
			// Decrement(5) from Value 3 gives -2, which is not above Minimum 0, so Value becomes
			// 0; a negative argument raises Value, which the Value setter still clamps.
			if((this.Value-value)>Minimum)
				this.Value-=value;
			else
				this.Value=Minimum;
		}
		
		/// <summary>
		/// Sets the range and puts the Value in the middle of it
		/// </summary>
		/// <param name="minValue">New min value</param>
		/// <param name="maxValue">New max value</param>
		public void SetRange(int minValue,int maxValue)
		{
			// Minimum is checked against the old Maximum, so for a range wholly above the
			// current one Maximum is raised first: from 0..10, SetRange(20, 30) gives 20..30.
			if(minValue>=this.Maximum)
				this.Maximum=maxValue;
			this.Minimum=minValue;
			this.Maximum=maxValue;
			// Integer midpoint rounded toward zero, so 0 and 9 give 4; it goes through the setter,
			// so it repaints and raises ValueChanged.
			this.Value=(maxValue+minValue)/2;
			Invalidate();
		}

        /// <summary>
        /// Resets properties of control
        /// </summary>
        public void ResetAppearance()
		{
			this.Reset();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Clearing the drag flag stops later mouse moves from changing Value if focus leaves
			// while the button is still down.
			leftButtonDown=false;
			_activity=false;
			_mouseState=ControlState.Normal;
			base.OnLostFocus (e);
			// Repainting after the base handler lets the thumb drop back from the activity image.
			this.Invalidate();
		}

		/// <summary>
		/// MouseMove
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(leftButtonDown)
			{
				int val;
				if(this.Orientation==Orientation.Horizontal)
				{	
					// Maps the pointer so that the thumb centre follows it. Within half a thumb of
					// either end it snaps to that end. Otherwise, with Width 113, thumb 13 and
					// range 0..10, e.X 56 gives 0 + (50 * 10) / 100 = 5. Integer division
					// truncates, so a value is reached only once its position is passed.
					if(e.X < TrackerSize.Width/2)
						val = this.Minimum;
					else if(e.X > this.Width-TrackerSize.Width/2)
						val = this.Maximum;
					else
						val=this.Minimum+((e.X-TrackerSize.Width/2) * (this.Maximum-this.Minimum))/(this.Width-TrackerSize.Width);
				}
				else
				{
					// Same mapping along Y for vertical layout, using the thumb height and the
					// control height.
					if(e.Y<TrackerSize.Height/2)
						val = this.Minimum;
					else if(e.Y > this.Height-TrackerSize.Height/2)
						val = this.Maximum;
					else
						val=this.Minimum+((e.Y-TrackerSize.Height/2) * (this.Maximum-this.Minimum))/(this.Height-TrackerSize.Height);
				}
				// Value clamps and raises ValueChanged first, so Scroll handlers see the new
				// value.
				this.Value=val;
				OnScroll();
				return;
			}
		}
		
		/// <summary>
		/// MouseDown
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Any button shows the pressed image, but only the left button starts dragging below;
			// taking focus lets OnGotFocus set the activity flag.
			_mouseState=ControlState.Clicked;
            this.Focus();
			if(!_hideTrackLine && !untouchable)
			{
				//判断位置
				if(this.Orientation==Orientation.Horizontal)
				{
					// Records how far into the thumb the press landed along the track axis;
					// presses outside the thumb leave Pstart unchanged.
					if(e.X > TrackerRect.X && e.X < TrackerRect.X+TrackerSize.Width)
					{
						Pstart.X =e.X-TrackerRect.X;
					}
				}
				else
				{
					if(e.Y > TrackerRect.Y && e.Y < TrackerRect.Y+TrackerSize.Height)
					{
						Pstart.Y =e.Y-TrackerRect.Y;
					}
				}
				//判断按下鼠标键
				if(e.Button==MouseButtons.Left)
				{
					leftButtonDown = true;
					// Running the move handler at once makes a press anywhere on the track jump
					// Value to that point instead of stepping by LargeChange.
					this.OnMouseMove(e);
				}
			}
			// Repaints so the pressed image shows even when the value did not change.
			Invalidate();
			base.OnMouseDown(e);
		}
		
		/// <summary>
		/// MouseUp
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// The Activity state makes DrawTracker show the activity image while focused, or the
			// hover image otherwise.
			_mouseState=ControlState.Activity;
			leftButtonDown=false;
			Invalidate();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// MouseLeave
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			// Back to Normal; a focused control still gets the activity image, because DrawTracker
			// also checks Activity together with ContainsFocus.
			_mouseState=ControlState.Normal;
			Invalidate();
			base.OnMouseLeave (e);
		}

		/// <summary>
		/// MouseDoubleClick
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if(_doubleClickDefault)
			{
				// Goes through the Value setter, so a DefaultValue outside the range is clamped
				// and ValueChanged is raised. The presses that form the double-click have already
				// moved Value to the pointer; this then resets it.
				this.Value=this.DefaultValue;
			}
			_mouseState=ControlState.Activity;
			Invalidate();
			base.OnMouseDoubleClick (e);
		}

		/// <summary>
		/// Sets the activity state when the control gets the focus
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			try
			{
				// ContainsFocus is also true when a child control holds the focus.
				if(this.ContainsFocus)
					_activity=true;
				else
					_activity=false;
			}
			catch (Exception)
			{
			}
			// Repaints so the thumb switches to the activity image.
			this.Invalidate();
			base.OnGotFocus(e);
		}

		/// <summary>
		/// MouseClick
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		/// <summary>
        /// Paint event.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
        {
			RectangleF totalRect=new RectangleF(0,0,this.Width,this.Height);
			// A copy of the position-only TrackerRect. DrawTracker fills in the drawn size and
			// position through ref, and the tick and label layouts below use that result.
			RectangleF trackerRect=this.TrackerRect;
			// Has Y 0, so subtracting doDrawRect.Y in the label layouts changes nothing.
			RectangleF doDrawRect=totalRect;

			Graphics g=e.Graphics;

			#region Create the band
			// The track comes first so that the thumb drawn next covers it.
			if(!_hideTrackLine)
			{
				DrawTrackLine(g,totalRect);
			}
			#endregion

			#region Create the tracker
			DrawTracker(g,ref trackerRect);
			_trackerRect=trackerRect;

			#endregion
			
			#region Create the ticks
		
			//0:TickStyle None
			if(_tickStyle==TickStyle.None)
			{}

			//1:TickStyle BottomRight
			else if(_tickStyle==TickStyle.BottomRight && this.Orientation==Orientation.Horizontal)
			{
				// Ticks go below the thumb, in the half of the space outside it that lies under
				// it. DrawTickLine draws each line from drawRect.Y + smallY to the bottom of
				// drawRect, so passing drawRect.Height - SmallTickWidth gives lines SmallTickWidth
				// long at the bottom of this band, which is the bottom of the control.
				RectangleF drawRect=new RectangleF(0,trackerRect.Y+this.TrackerSize.Height,this.Width, (this.Height-trackerRect.Height)/2f);
                DrawTickLine(g, drawRect, TickFrequency, SmallTickFrequency, drawRect.Width / this.Maximum, drawRect.Height - this.SmallTickWidth, this.Minimum, this.Maximum, TickColor, Orientation.Horizontal);
		
			}
		
			//2:TickStyle TopLeft
			else if(_tickStyle==TickStyle.TopLeft && this.Orientation==Orientation.Horizontal)
			{
				RectangleF drawRect=new RectangleF(0,0,this.Width, this.Height-trackerRect.Height);
				// Band above the thumb; smallY = SmallTickWidth starts each line SmallTickWidth
				// below the top and runs it to the band bottom, at Height minus the thumb height.
				DrawTickLine(g,drawRect,TickFrequency, SmallTickFrequency, drawRect.Width/Maximum, this.SmallTickWidth, this.Minimum, this.Maximum, TickColor, Orientation.Horizontal);
			}
		
			//3:TickStyle Both
			else if(_tickStyle==TickStyle.Both && this.Orientation==Orientation.Horizontal)
			{
				{
					// For Both, each band gets half the space outside the thumb, and the lower and
					// upper calls use the same smallY rules as the single-sided cases.
					RectangleF drawRect=new RectangleF(0,trackerRect.Y+this.TrackerSize.Height,this.Width, (this.Height-trackerRect.Height)/2f);
                    DrawTickLine(g, drawRect, TickFrequency, SmallTickFrequency, drawRect.Width / Maximum, drawRect.Height - this.SmallTickWidth, this.Minimum, this.Maximum, TickColor, Orientation.Horizontal);
				}
			
				{	

					RectangleF drawRect=new RectangleF(0,0,this.Width, (this.Height-trackerRect.Height)/2f);
					DrawTickLine(g,drawRect,this.TickFrequency, SmallTickFrequency, drawRect.Width/Maximum, this.SmallTickWidth, this.Minimum, this.Maximum, TickColor, Orientation.Horizontal);
				}
			}
		
			//4:TickStyle Left
			else	if(_tickStyle==TickStyle.TopLeft)
			{
				// Reached only in vertical layout, because every horizontal TopLeft, BottomRight
				// and Both case matched above; the band runs from IndentWidth to the left edge of
				// a centred thumb.
				RectangleF drawRect=new RectangleF(this.IndentWidth,0,(this.Width-trackerRect.Width)/2f-this.IndentWidth, this.Height);
				DrawTickLine(g,drawRect,this.TickFrequency, SmallTickFrequency, drawRect.Height/Maximum, this.Width-((float)this.Width-this.TrackerSize.Width)/2+this.IndentWidth, this.Maximum, this.Minimum, TickColor, Orientation.Vertical);
			}
		
			//5:TickStyle Right
			else if(_tickStyle==TickStyle.BottomRight)
			{
				// Band to the right of the thumb, starting at the thumb's left edge plus
				// TrackerSize.Width and ending IndentWidth short of the half width.
				RectangleF drawRect=new RectangleF((this.Width-trackerRect.Width)/2f+this.TrackerSize.Width, 0,(this.Width-trackerRect.Width)/2f-this.IndentWidth, this.Height);
				DrawTickLine(g,drawRect,TickFrequency, SmallTickFrequency, drawRect.Height/Maximum, this.Width-((float)this.Width-this.TrackerSize.Width)/2+this.IndentWidth, Minimum,  Maximum, TickColor, Orientation.Vertical);
			}
		
			//6:TickStyle Both
			else if(_tickStyle==TickStyle.Both)
			{
				{
					RectangleF drawRect=new RectangleF((this.Width-trackerRect.Width)/2f+this.TrackerSize.Width,0,(this.Width-trackerRect.Width/2f-(this.Width-trackerRect.Width)+this.IndentWidth), this.Height);
                    DrawTickLine(g, drawRect, TickFrequency, SmallTickFrequency, drawRect.Height / Maximum, drawRect.Width - this.SmallTickWidth, Minimum, Maximum, TickColor, Orientation.Vertical);
				}
				{
					RectangleF drawRect=new RectangleF(this.IndentWidth, 0,(this.Width-this.TrackerSize.Width)/2f-this.IndentWidth, this.Height);
					DrawTickLine(g,drawRect,TickFrequency, SmallTickFrequency, drawRect.Height/Maximum, this.Width-((float)this.Width-this.TrackerSize.Width)/2+this.IndentWidth,  Maximum, Minimum, TickColor, Orientation.Vertical);
				}
			}
			#endregion

			//has texttick?
			//1:TextTickStyle BottomRight
			if(_textTickStyle==TickStyle.BottomRight && this.Orientation==Orientation.Horizontal)
			{
				// Labels are drawn after the tick lines, so their white boxes cover the lines
				// under the text.
				RectangleF drawRect;
                Font tickFont;
				drawRect=new RectangleF(0,trackerRect.Y+this.TrackerSize.Height-doDrawRect.Y,this.Width, (this.Height-trackerRect.Height)/2f);
				// The label font is a third of the thumb height in points, in the control font's
				// face and style, so thumb height 9 gives 3; a new Font is made for each band on
				// every paint and disposed after it.
				tickFont = new Font(Font.Name, TrackerSize.Height/3f, Font.Style);
                DrawTickTextLine(g, drawRect, TickFrequency, Minimum, Maximum, TickColor, tickFont, Orientation.Horizontal);
                tickFont.Dispose();
			}
			#region

			//2:TextTickStyle TopLeft
			else if(_textTickStyle==TickStyle.TopLeft && this.Orientation==Orientation.Horizontal)
			{
				RectangleF drawRect=new RectangleF(0,0,this.Width, this.Height-trackerRect.Height);
				Font tickFont = new Font(Font.Name, TrackerSize.Height/3f, Font.Style);
				DrawTickTextLine(g,drawRect,TickFrequency,Minimum,Maximum, TickColor, tickFont, Orientation.Horizontal);
				tickFont.Dispose();
			}
			//3:TextTickStyle Both
			else if(_textTickStyle==TickStyle.Both && this.Orientation==Orientation.Horizontal)
			{
				{	//write first text line
				//third param=number of interval
			
					RectangleF drawRect=new RectangleF(0,trackerRect.Y+this.TrackerSize.Height-doDrawRect.Y,this.Width, (this.Height-trackerRect.Height)/2f);
                    Font tickFont = new Font(Font.Name, TrackerSize.Height / 3f, Font.Style);
                    DrawTickTextLine(g, drawRect, TickFrequency, Minimum, Maximum, TickColor, tickFont, Orientation.Horizontal);
                    tickFont.Dispose();
				}
			
				{	//write the secondt text line
					//third param=number of interval
					RectangleF drawRect=new RectangleF(0,0,this.Width, (this.Height-trackerRect.Height)/2f);
         
					Font tickFont = new Font(Font.Name , TrackerSize.Height / 3f, Font.Style);
					DrawTickTextLine(g, drawRect, TickFrequency, this.Minimum, this.Maximum, TickColor, tickFont, Orientation.Horizontal);
					tickFont.Dispose();
				}
			}
		
			//4:TickStyle Left
			else if(_textTickStyle==TickStyle.TopLeft)
			{
                RectangleF drawRect;
                Font tickFont;
				drawRect=new RectangleF(this.IndentWidth,0,(this.Width-trackerRect.Width)/2f-this.IndentWidth, this.Height);
				tickFont = new Font(Font.Name , TrackerSize.Height/3f, Font.Style);
                DrawTickTextLine(g, drawRect, TickFrequency, this.Minimum, this.Maximum, TickColor, tickFont, Orientation.Vertical);
                tickFont.Dispose();
		
			}
		
			//5:TickStyle Right
			else if(_textTickStyle==TickStyle.BottomRight)
			{
				RectangleF drawRect=new RectangleF((this.Width-trackerRect.Width)/2+this.TrackerSize.Width, 0,(this.Width-trackerRect.Width)/2f-this.IndentWidth, this.Height);
				Font tickFont = new Font(Font.Name ,TrackerSize.Height/3f, Font.Style);
				DrawTickTextLine(g,drawRect,TickFrequency, this.Minimum, this.Maximum, TickColor, tickFont, Orientation.Vertical);	
				tickFont.Dispose();
			}

			//6:TickStyle Both
			else if(_textTickStyle==TickStyle.Both)
			{
				{
                    RectangleF drawRect;
                    Font tickFont;
					drawRect=new RectangleF((this.Width-trackerRect.Width)/2f+this.TrackerSize.Width,0,(this.Width-trackerRect.Width/2f-(this.Width-trackerRect.Width)+this.IndentWidth), this.Height);
					tickFont = new Font(Font.Name ,TrackerSize.Height/3f, Font.Style);
                    DrawTickTextLine(g, drawRect, TickFrequency, this.Minimum, this.Maximum, TickColor, tickFont, Orientation.Vertical);
                    tickFont.Dispose();

				}
				{
                    RectangleF drawRect;
                    Font tickFont;
					drawRect=new RectangleF(this.IndentWidth, 0,(this.Width-this.TrackerSize.Width)/2f-this.IndentWidth, this.Height);
					tickFont=new Font(Font.Name,TrackerSize.Height/3f,Font.Style);
					DrawTickTextLine(g,drawRect,TickFrequency,this.Minimum,this.Maximum, TickColor, tickFont, Orientation.Vertical);
					tickFont.Dispose();
				}
			}
			#endregion

			#region Draw a border
			// The border is drawn last so it sits on top of the track, thumb, ticks and labels.
			DrawBorder(g);
			#endregion
		}

		/// <summary>
		/// Has the signature of Image.GetThumbnailImageAbort; returning false never asks to abort.
		/// </summary>
		public bool ThumbnailCallback()
		{
			return false;
		}
	
		#region Private Drawing Methods

		/// <summary>
		/// Draws the track line.
		/// </summary>
		/// <param name="g">The graphics to draw on.</param>
		/// <param name="drawRect">The rectangle region of the control.</param>
		private void DrawTrackLine(Graphics g,RectangleF drawRect)
		{
			// Position-only rectangle, so trackerRect.Right below equals trackerRect.X.
			RectangleF trackerRect = this.TrackerRect;
			#region Painting Track Line
			if(this.Orientation==Orientation.Horizontal)	//横放
			{
				#region track
				// Rounded track inset IndentWidth - 2 from each side, TrackLineHeight + 4 tall and
				// centred vertically: Width 113, Height 30, IndentWidth 6 and TrackLineHeight 4
				// give X 4, Y 11, width 105 and height 8.
				RectangleF trackLineRect=new RectangleF(IndentWidth - 2, drawRect.Y + (drawRect.Height - TrackLineHeight) / 2-2, 
                    drawRect.Width - (IndentWidth - 2) * 2, TrackLineHeight + 4);
				if (this.TrackLineColor == Color.Empty)
				{
					GraphicsPath trackLineGP = CreateRoundRectanglePath(g, trackLineRect, 6);
					using (Pen pen = new Pen(TrackBorder, 1))
						g.DrawPath(pen, trackLineGP);
					// The inner outline sits one pixel inside the outer one and becomes the shape
					// that the fills below use.
					trackLineRect = new RectangleF(trackLineRect.X + 1, trackLineRect.Y + 1, trackLineRect.Width-2, trackLineRect.Height-2);
					trackLineGP.Dispose();
					trackLineGP = CreateRoundRectanglePath(g, trackLineRect, 6);
					using (Pen pen = new Pen(TrackInnerBorder, 2))
						g.DrawPath(pen, trackLineGP);
					if(!TrackBarColor.IsEmpty)
					{
						// The whole track is filled with TrackBarColor first; the part up to the
						// thumb is filled again, and the part right of the thumb is painted white
						// over it next.
						using (SolidBrush brush = new SolidBrush(TrackBarColor))
						{
							if (TrackBarColor != Color.Empty)
								g.FillPath(brush, trackLineGP);

							// Its width is the thumb X minus 6, so with the inner track starting at 5
							// and the thumb at X 50 it spans 5 to 49.
							trackLineGP.Dispose();
							trackLineGP = CreateRoundRectanglePath(g, new RectangleF(trackLineRect.X, trackLineRect.Y, trackerRect.X-6, trackLineRect.Height)
								, 6);
							g.FillPath(brush, trackLineGP);
						}
						// Starts 4 pixels past the thumb's left X; the thumb image drawn
						// afterwards covers the overlap.
						trackLineGP.Dispose();
						trackLineGP = CreateRoundRectanglePath(g, new RectangleF(trackerRect.Right+4, trackLineRect.Y,drawRect.Width- trackerRect.Right-(IndentWidth - 2)*2+3, trackLineRect.Height), 6);
						g.FillPath(Brushes.White, trackLineGP);
					}
					else
					{
						// Loads TrackBackImage from resources, when TrackerImage is true, before
						// it is drawn; with no image the track keeps its outline only.
						GetButtonImage();
						if (TrackBackImage != null)
							g.DrawImage(TrackBackImage, trackLineRect);
					}
					trackLineGP.Dispose();
				}
				else
				{
					// Plain line centred at half the band height, running from IndentWidth to
					// Width - IndentWidth.
					using (Pen trackLinePen = new Pen(this.TrackLineColor, this.TrackLineHeight))
						g.DrawLine(trackLinePen, this.IndentWidth, (drawRect.Height) / 2f, (this.Width - this.IndentWidth), (drawRect.Height) / 2f);
				}
				#endregion
				#region Indent
                if (!IndentWidth.Equals(0))
                {
                    // The left mark runs diagonally from (IndentWidth, centre) to the left edge,
                    // IndentHeight higher; the right mark is a vertical stroke IndentHeight tall
                    // at Width - IndentWidth.
                    using (Pen shadowPen = new Pen(Color.DarkGray, 1))
                    {
                        //Indent Left
                        g.DrawLine(shadowPen, this.IndentWidth, drawRect.Height / 2f, this.IndentWidth - this.IndentWidth, drawRect.Height / 2f - this.IndentHeight);
                        //Indent Right
                        g.DrawLine(shadowPen, this.Width - this.IndentWidth, drawRect.Height / 2f, this.Width - this.IndentWidth, drawRect.Height / 2f - this.IndentHeight);
                    }
               }
                #endregion //if (!IndentWidth.Equals(0))
			}
			else	//竖放
			{	//track
				if(this.TrackLineColor==Color.Empty)	//trackline
				{	//shadow line
					// The base line is 2 pixels wider than the inner lines drawn next, so it shows
					// as a border along both sides and fills the gap left at the thumb position.
					Pen trackLinePen = new Pen(this.TrackBorder, this.TrackLineHeight + 2);
                    g.DrawLine(trackLinePen, drawRect.Width / 2f, this.IndentWidth, drawRect.Width / 2f, (this.Height - this.IndentWidth));
                    
					//black upper
					trackLinePen.Color=this.TrackerColor;
					trackLinePen.Width=this.TrackLineHeight;
                    // The upper part stops at the thumb's top, and the lower part restarts at its
                    // bottom, using TrackerSize.Height as the gap.
                    g.DrawLine(trackLinePen, drawRect.Width / 2f, this.IndentWidth, drawRect.Width / 2f, trackerRect.Y);

					//black lower
					trackLinePen.Color=this.TrackerColor;
					trackLinePen.Width=this.TrackLineHeight;
                    g.DrawLine(trackLinePen, drawRect.Width / 2f, trackerRect.Y + this.TrackerSize.Height, drawRect.Width / 2f, (this.Height - this.IndentWidth));
				}
				else	//user define
				{
					Pen trackLinePen=new Pen(this.TrackLineColor,this.TrackLineHeight);
                    g.DrawLine(trackLinePen, drawRect.Width / 2f, this.IndentWidth, drawRect.Width / 2f, (this.Height - this.IndentWidth));
				}
				//indent
				if(!this.IndentWidth.Equals(0))
				{
					Pen shadowPen = new Pen(Color.Silver, 1);
					//up
					g.DrawLine(shadowPen,(float)(IndentHeight),(float)IndentWidth,(float)(IndentHeight),(float)this.IndentWidth);
					//down
					g.DrawLine(shadowPen,(float)(IndentHeight),(float)(this.Height-this.IndentWidth+1),(float)(IndentHeight),(float)(this.Height-IndentWidth));
				}
			}
			#endregion
		}

		private GraphicsPath CreateRoundRectanglePath(Graphics g, RectangleF bounds, float radius)
		{
			// Builds the outline from four quarter-circle arcs, clockwise from the top-left
			// corner. Each arc box is the diameter square moved into a corner, and CloseFigure
			// adds the closing edge. A radius of 0 gives a plain rectangle.
			float diameter = radius * 2;
			SizeF sizeF = new SizeF(diameter, diameter);
			RectangleF arc = new RectangleF(bounds.Location, sizeF);
			GraphicsPath path = new GraphicsPath();
			
			if (radius == 0)
			{
				path.AddRectangle(bounds);
				return path;
			}

			// top left arc
			path.AddArc(arc, 180, 90);

			// top right arc
			arc.X = bounds.Right - diameter;
			path.AddArc(arc, 270, 90);

			// bottom right arc
			arc.Y = bounds.Bottom - diameter;
			path.AddArc(arc, 0, 90);
	
			// bottom left arc 
			arc.X = bounds.Left;
			path.AddArc(arc, 90, 90);

			path.CloseFigure();

			return path;
		}

        /// <summary>
        /// 绘制滑块,所有滑块逻辑到显示的绘制功能,均为此函数控制
        /// </summary>
        /// <param name="g"></param>
        /// <param name="trackerRect"></param>
		private void DrawTracker(Graphics g,ref RectangleF trackerRect)
		{
			bool mouseDownSlider = false;
			// Only the Clicked state counts as pressed; any other state leaves the flag false.
			if(_mouseState == ControlState.Normal || _mouseState == ControlState.Activity)
			{
				mouseDownSlider = false;
			}
			else if (_mouseState == ControlState.Clicked)
			{
				mouseDownSlider = true;
			}

            // Default images must be loaded before the checks below test each slot for null.
            GetButtonImage();
            //横放
            if (this.Orientation == Orientation.Horizontal)
            {
                // These writes go back to OnPaint's rectangle through ref.
                trackerRect.Width = TrackerSize.Width;
                trackerRect.Height = TrackerSize.Height;
                // Centred vertically and placed along the track with a one-pixel inset: Width 113,
                // thumb 13x9, Height 30, range 0..10 and Value 5 give Y 10 and X = 1 + 5 * 98 / 10
                // = 50, with integer division throughout.
                trackerRect.Y = (this.Height - TrackerSize.Height) / 2;
                trackerRect.X = 1;
                trackerRect.X += ((Value - Minimum) * (Width - 2 - TrackerSize.Width)) / (Maximum - Minimum);
                //绘制滑块
	                if (mouseDownSlider)
	                {
	                    // The priority is pressed; then activity when focused; then hover after a
	                    // release without the focus flag; then normal. A slot left null draws no
	                    // thumb.
	                    if (_pressedImage != null)
	                        g.DrawImage(pressedImage, trackerRect);
	                }
	                else if ((_mouseState == ControlState.Activity && this.Activity) ||
	                    (this.Activity && this.ContainsFocus))
	                {
	                    if (_activityImage != null)
	                        g.DrawImage(ActivityImage, trackerRect);
	                }
	                 else if ((_mouseState == ControlState.Activity && this.Activity == false))
	                {
	                    if (_hoverImage != null)
	                        g.DrawImage(HoverImage, trackerRect);
	                }
	                else
	                {
	                    if (_normalImage != null)
	                        g.DrawImage(NormalImage, trackerRect);
	                }
            }
            //竖直放置
            else
            {
                // The vertical thumb swaps its sides, so TrackerSize.Width becomes its height:
                // Height 200, thumb 13x9, range 0..10 and Value 5 give Y = 1 + 5 * 185 / 10 = 93.
                trackerRect.Width = TrackerSize.Height;
                trackerRect.Height = TrackerSize.Width;
                trackerRect.X = (this.Width - TrackerSize.Height) / 2;
                trackerRect.Y = 1;
                trackerRect.Y += (Value - Minimum) * (Height - 2 - TrackerSize.Width) / (Maximum - Minimum);
                //绘制滑块
                //推子
                    if (mouseDownSlider)
                    {
                        if (_pressedImage != null)
                        {
                            g.DrawImage(pressedImage, trackerRect);
                        }
                    }
                    else if ((_mouseState == ControlState.Activity && this.Activity) ||
	                    (this.Activity && this.ContainsFocus))
                    {
                        if (_activityImage != null)
                        {

                            g.DrawImage(ActivityImage, trackerRect);
                        }
                    }
                    else if ((_mouseState == ControlState.Activity && this.Activity == false))
                    {
                        if (_hoverImage != null)
                        {
                            g.DrawImage(HoverImage, trackerRect);
                        }
                    }
                    else
                    {
                        if (_normalImage != null)
                        {
                            g.DrawImage(NormalImage, trackerRect);
                        }
                    }
            }
        }

        /// <summary>
        /// Draws the tick line with text.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawRect"></param>
        /// <param name="tickFrequency"></param>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        /// <param name="foreColor"></param>
        /// <param name="font"></param>
        /// <param name="orientation"></param>
        private void DrawTickTextLine(Graphics g, RectangleF drawRect, int tickFrequency, int minimum, int maximum, Color foreColor, System.Drawing.Font font, System.Windows.Forms.Orientation orientation)
        {
            // The label positions below are computed in pixels, as is everything drawn later in
            // this paint, including the border.
            g.PageUnit = GraphicsUnit.Pixel;
            // One brush for all the labels, disposed at the end.
            SolidBrush brush = new SolidBrush(foreColor);
            SizeF sizeFont;
            RectangleF rectFont;
            //横排
            if (orientation == Orientation.Horizontal)
            {
                // One label per TickFrequency step, both ends included: range 0..10 with frequency
                // 2 gives count 5 and six labels. The step is the band width divided by count and
                // truncated to int; a zero-width band falls back to the range span.
                int count = (maximum - minimum) / tickFrequency;
                int labelSpacing = drawRect.Width == 0 ? (Maximum - Minimum) : (int)(drawRect.Width / count);
                for (int i = 0; i < count + 1; i++)
                {
                    // The label text uses the Minimum property rather than the minimum parameter,
                    // scaled by TickMultiple.
                    sizeFont = g.MeasureString(((Minimum * TickMultiple + i * TickMultiple * tickFrequency)).ToString(), font);
                    // Centres each label horizontally on TrackerSize.Width / 2 + IndentWidth + i *
                    // step, and vertically on the band middle plus 2.
                    rectFont = new RectangleF(TrackerSize.Width / 2f + IndentWidth + i * labelSpacing - sizeFont.Width / 2
                        , drawRect.Y + ((drawRect.Height - sizeFont.Height) / 2f) + 2,
                        sizeFont.Width,
                        sizeFont.Height);
                    // A white box behind each label hides the tick lines under the text.
                    g.FillRectangle(Brushes.White, rectFont);
                    g.DrawString((Minimum * TickMultiple + i * TickMultiple * tickFrequency).ToString(),
                        font,
                        brush,
                        rectFont.X,
                        rectFont.Y);
                }
            }
            //竖排
            else
            {
                int count = (maximum - minimum) / tickFrequency;
                // The digit count of the longer of Minimum and Maximum, minus one. With Maximum
                // 100 that is 2, so the measured sample is "X10" followed by "100", and its width
                // is the space reserved for a label.
                int digit = (Minimum.ToString().Length > Maximum.ToString().Length ?
                                Minimum.ToString().Length : Maximum.ToString().Length) - 1;
                sizeFont = g.MeasureString(("X" + "1" + "0" + ((int)Math.Pow(10, digit)).ToString()), font);
                // Labels advance down the track, from the thumb centre at Minimum (top) to that at
                // Maximum, by the thumb's travel divided by count, each centred on its row at the
                // band's left edge.
                int labelSpacing = (int)((drawRect.Height - 2 - this.TrackerSize.Width) / count);
                for (int i = 0; i < count + 1; i++)
                {
                    g.DrawString((Minimum * TickMultiple + i * TickMultiple * tickFrequency).ToString(), font, brush, drawRect.X + 1, 1 + TrackerSize.Width / 2f + labelSpacing * i - sizeFont.Height / 2);
                }
            }
            brush.Dispose();
        }

        /// <summary>
        /// Draws the tick line.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="drawRect"></param>
        /// <param name="tickFrequency"></param>
        /// <param name="smallTickFrequency"></param>
        /// <param name="smallX"></param>
        /// <param name="smallY"></param>
        /// <param name="minimum"></param>
        /// <param name="maximum"></param>
        /// <param name="tickColor"></param>
        /// <param name="orientation"></param>
        private void DrawTickLine(Graphics g, RectangleF drawRect, int tickFrequency, int smallTickFrequency, float smallX, float smallY, int minimum, int maximum, Color tickColor, System.Windows.Forms.Orientation orientation)
        {
            if (orientation == Orientation.Horizontal)
            {
                int countSmall = 0;

                // A zero small-tick frequency leaves countSmall at 0, so no small ticks are drawn.
                if (smallTickFrequency != 0)
                    countSmall = (Maximum - Minimum) / smallTickFrequency;
                // Replaces the smallX argument with the spacing across Width minus the thumb width
                // and indent. Width 113, thumb 13, IndentWidth 6 and ten small steps give 9.4,
                // with lines at 12.5, 21.9 and so on; the loop stops before the last position.
                smallX = countSmall == 0 ? (Maximum - Minimum) : ((float)Width - (this.TrackerSize.Width + this.IndentWidth)) / countSmall;
                for (int i = 0; i < countSmall; i++)
                {
                    g.DrawLine(new Pen(tickColor), TrackerSize.Width / 2f + i * smallX + this.IndentWidth, smallY + drawRect.Y, TrackerSize.Width / 2f + i * smallX + this.IndentWidth, drawRect.Height + drawRect.Y);
                }

                //landmark ticks
                // (Maximum-Minimum)/tickFrequency =int
                int count = tickFrequency == 0 ? (Maximum - Minimum) : (Maximum - Minimum) / tickFrequency;
                // The major spacing spans Width minus half the thumb width: Width 113, thumb 13
                // and range 0..10 at frequency 1 give 10.65, so the eleventh line lands at 113,
                // the right edge.
                float spacing = (this.Width - TrackerSize.Width / 2f) / count;
                for (int i = 0; i < count + 1; i++)
                {
                    g.DrawLine(new Pen(tickColor, 1), TrackerSize.Width / 2f + i * spacing, smallY + drawRect.Y, TrackerSize.Width / 2f + i * spacing, drawRect.Height + drawRect.Y);
                }
            }
            else//vertical
            {
	            // Count of small steps; a zero frequency falls back to one step per unit of range.
	            int countSmall = smallTickFrequency == 0 ? (Maximum - Minimum) : (Maximum - Minimum) / smallTickFrequency;
                // Here smallX arrives as a line length and becomes a horizontal offset. That
                // offset is the band's right edge minus smallX, less IndentWidth unless the result
                // is already under IndentWidth.
                smallX = (drawRect.X + drawRect.Width - smallX) < IndentWidth ? (drawRect.X + drawRect.Width - smallX) : (drawRect.X + drawRect.Width - smallX) - IndentWidth;
                // Small ticks are spaced over Height minus the thumb width and both indents:
                // Height 200, thumb 13, IndentWidth 6 and ten steps give 17.5.
                float spacing = ((float)Height - this.TrackerSize.Width - (float)IndentWidth * 2) / countSmall;
                for (int i = 0; i < countSmall; i++)
                {
                    g.DrawLine(new Pen(tickColor), smallX + drawRect.X, TrackerSize.Width / 2f + i * spacing, drawRect.Width + smallX + drawRect.X, TrackerSize.Width / 2f + i * spacing);
                    #region 绘制刻度线
					//count=(Maximum-Minimum)/tickFrequency
                    int count = tickFrequency == 0 ? (Maximum - Minimum) : (Maximum - Minimum) / tickFrequency;
                    // Major spacing is truncated and then increased by 1: a band 200 high, thumb
                    // 13, IndentWidth 6 and ten steps give (200 - 6.5 - 6) / 10 = 18.75, so 19.
                    // This inner loop depends only on j, so each outer pass draws the same major
                    // lines.
                    int lineSpacing = (int)((drawRect.Height - TrackerSize.Width / 2f - IndentWidth) / count)+1;
                    for (int j = 0; j < count + 1; j++)
                    {
                        g.DrawLine(new Pen(tickColor, 1), smallX + drawRect.X, TrackerSize.Width / 2f + j * lineSpacing, drawRect.Width + smallX + drawRect.X, TrackerSize.Width / 2f + j * lineSpacing);
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Draws the border.
        /// </summary>
        /// <param name="g"></param>
        private void DrawBorder(Graphics g)
        {
            switch(BorderStyle)
            {
				case MACBorderStyle.None:
					break;
                case MACBorderStyle.UserPaint:
                    {
                        // UserPaint always uses Crimson; BorderColor is not consulted.
                        Pen pen = new Pen(Color.Crimson, 1);
                        // Width - 1 and Height - 1 because a one-pixel DrawRectangle outline
                        // covers width + 1 pixels; this keeps the right and bottom edges inside
                        // the control.
                        g.DrawRectangle(pen, 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                    }
                    break;
                case MACBorderStyle.Groove:
                case MACBorderStyle.Ridge:
                case MACBorderStyle.Inset:
                case MACBorderStyle.Outset:
                    // An empty border color is replaced in the field itself, so BorderColor
                    // reports DarkGray afterwards.
                    if (_borderColor == Color.Empty)
                        _borderColor = Color.DarkGray;
                    Draw3DBorderInner(g,this.ClientRectangle, _borderColor, BorderStyle, Border3DSide.All);
                    break;
                default:
                    // Any other style draws a one-pixel rectangle, defaulting an empty color to
                    // Black in the field as above.
                    if (_borderColor == Color.Empty)
                        _borderColor = Color.Black;
                    g.DrawRectangle(new Pen(_borderColor), 0, 0, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                    break;
            }
        }

        /// <summary>
        /// 初始化系统图片滑块
        /// 获取系统图片
        /// </summary>
        private void GetButtonImage()
        {
            // Only empty slots are filled, so images set by the user are kept. Fields are written
            // instead of the properties, whose setters call Refresh, so loading defaults during a
            // paint does not request another repaint.
            if (TrackerImage == true)
            {
                //normal image
                if (this.EnableImage == null)
                    this._enableImage = MyNewTrackBar_Resource.Track_EnableImage;//normal
                if (this.NormalImage == null)
                    this._normalImage = MyNewTrackBar_Resource.Track_NormalImage;//normal
                //mouse clicikded down on the slider
                if (this.pressedImage == null)
                    this._pressedImage = MyNewTrackBar_Resource.Track_PressedImage;//mouse pressed
                //mouse move onto the slider
                if (this.HoverImage == null)
                    this._hoverImage = MyNewTrackBar_Resource.Track_HoverImage;//hover
                //has mouse activity
                if (this.ActivityImage == null)
                    this._activityImage = MyNewTrackBar_Resource.Track_ActivityImage;
                //the track image
                if (this.TrackBackImage == null)
                    _trackBackImage = MyNewTrackBar_Resource.LinearGradient2;
            }
        }
        #endregion
        #endregion
    }

}
