using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
	public partial class MyNewTrackBar
	{
		private Control _buddyControl;

		/// <summary>
		/// 起始颜色, kept as set; the track is drawn in TrackBarColor.
		/// </summary>
		[Category("附加属性"), Description("起始颜色")]
		public Color BeginColor { get; set; }

		/// <summary>
		/// 伙伴控件, a number box kept in step with the bar: dragging the bar writes Value into
		/// its Text, and a number in its Text moves the bar (rounded to a whole step).
		/// </summary>
		[Category("附加属性"), Description("伙伴控件")]
		public Control BuddyControl
		{
			get { return _buddyControl; }
			set
			{
				if (_buddyControl != null)
					_buddyControl.TextChanged -= BuddyTextChanged;
				Scroll -= ShowInBuddy;
				_buddyControl = value;
				if (value != null)
				{
					value.TextChanged += BuddyTextChanged;
					Scroll += ShowInBuddy;
				}
			}
		}

		private void ShowInBuddy(object sender, EventArgs e)
		{
			_buddyControl.Text = Value.ToString();
		}

		private void BuddyTextChanged(object sender, EventArgs e)
		{
			float number;
			if (float.TryParse(_buddyControl.Text, out number) && (int)Math.Round(number) != Value)
				Value = (int)Math.Round(number);
		}
	}
}
