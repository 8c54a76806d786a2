using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
	/// <summary>
	/// The settings a channel strip (MyTextBar) puts on its fader.
	/// </summary>
	public partial class MyNewTrackBar
	{
		private ToolTip _toolTip;

		/// <summary>
		/// 10 to the power of the strip's decimal places: the strip's value times PlaceValue gives
		/// the integer Value of the fader.
		/// </summary>
		[Category("附加属性"), Description("小数位倍数"), DefaultValue(1)]
		public int PlaceValue { get; set; } = 1;

		/// <summary>
		/// While true a mouse press does not move the thumb (read-only strip).
		/// </summary>
		[Category("附加属性"), Description("禁止鼠标拖动"), DefaultValue(false)]
		public bool untouchable { get; set; }

		/// <summary>
		/// Layout anchor of the owning strip; its X is the row the strip's text box rests on.
		/// </summary>
		[Browsable(false)]
		public Point position { get; set; }

		/// <summary>
		/// While true each Value assignment also repaints the parent, which draws the value beside
		/// the thumb (MyTextBar's readout).
		/// </summary>
		[Category("附加属性"), DefaultValue(false)]
		public bool FlashTrack { get; set; }

		/// <summary>
		/// Text shown as the tooltip of the fader.
		/// </summary>
		[Category("附加属性"), Description("提示文本")]
		public string ToolTipText
		{
			get { return _toolTip == null ? null : _toolTip.GetToolTip(this); }
			set
			{
				if (_toolTip == null)
					_toolTip = new ToolTip();
				_toolTip.SetToolTip(this, value);
			}
		}

		/// <summary>
		/// The thumb rectangle as last painted.
		/// </summary>
		[Browsable(false)]
		public RectangleF ThumbRect
		{
			get { return _trackerRect; }
		}
	}
}
