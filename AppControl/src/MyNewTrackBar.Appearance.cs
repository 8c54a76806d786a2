using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
	public partial class MyNewTrackBar
	{
		/// <summary>
		/// Puts every appearance property back to the value its field starts with, then repaints;
		/// Value, range, steps and orientation are kept.
		/// </summary>
		internal void Reset()
		{
			_borderStyle = MACBorderStyle.None;
			_borderColor = Color.Silver;
			_trackerSize = new Size(13, 9);
			_indentWidth = 6;
			_indentHeight = 2;
			_smallTickWidth = 6;
			_tickFrequency = 1;
			_smallTickFrequency = 1;
			_tickMultiple = 1;
			_tickColor = Color.Gray;
			_tickStyle = TickStyle.None;
			_textTickStyle = TickStyle.None;
			_trackBarColor = Color.Orange;
			_trackLineHeight = 4;
			_trackLineColor = Color.Empty;
			_trackBorder = Color.Purple;
			_trackInnerBorder = Color.White;
			_trackerColor = Color.Gray;
			_trackerImage = true;
			_hideTrackLine = false;
			this.Refresh();
		}

		/// <summary>
		/// Draws a 3-D border inside r in shades of baseColor: Inset looks pressed in and Outset
		/// raised (one line each side); Groove and Ridge add a second, opposite line inside it.
		/// </summary>
		private void Draw3DBorderInner(Graphics g, Rectangle r, Color baseColor, MACBorderStyle style, Border3DSide sides)
		{
			Color light = ControlPaint.LightLight(baseColor);
			Color dark = ControlPaint.Dark(baseColor);
			bool sunken = style == MACBorderStyle.Inset || style == MACBorderStyle.Groove;
			DrawEdge(g, new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), sunken ? dark : light, sunken ? light : dark, sides);
			if (style == MACBorderStyle.Groove || style == MACBorderStyle.Ridge)
				DrawEdge(g, new Rectangle(r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3), sunken ? light : dark, sunken ? dark : light, sides);
		}

		private static void DrawEdge(Graphics g, Rectangle r, Color topLeft, Color bottomRight, Border3DSide sides)
		{
			using (Pen tl = new Pen(topLeft))
			using (Pen br = new Pen(bottomRight))
			{
				if ((sides & Border3DSide.Top) != 0) g.DrawLine(tl, r.Left, r.Top, r.Right, r.Top);
				if ((sides & Border3DSide.Left) != 0) g.DrawLine(tl, r.Left, r.Top, r.Left, r.Bottom);
				if ((sides & Border3DSide.Bottom) != 0) g.DrawLine(br, r.Left, r.Bottom, r.Right, r.Bottom);
				if ((sides & Border3DSide.Right) != 0) g.DrawLine(br, r.Right, r.Top, r.Right, r.Bottom);
			}
		}
	}
}
