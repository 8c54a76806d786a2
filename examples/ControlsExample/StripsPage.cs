// The "Strips" tab: a MyNiceTextBar gain strip and a MyHighLowTextBar slope editor,
// set up as a form uses them; what they raise is shown in the label below them.
using System.Drawing;
using System.Windows.Forms;
using AppControl;
using AppHelper;

namespace ControlsExample
{
    static partial class Program
    {
        /// <summary>
        /// A plain static method with no partial declaration in Program.cs; Main calls it directly.
        /// </summary>
        static void AddStrips(TabControl tabs)
        {
            TabPage page = NewPage(tabs, "Strips");
            var info = new Label { Location = new Point(10, 150), AutoSize = true, Text = "move the fader, type a value, pick a slope" };

            var gain = new MyNiceTextBar { Location = new Point(10, 10), ChannelName = "In1", Unit = "dB" };
            // The limits are set before Places and Value, so -10 lands inside the -60..12 range.
            gain.MaxValue = 12;
            gain.MinValue = -60;
            gain.Places = 1;
            gain.TrackBarColor = Color.DodgerBlue;
            gain.Value = -10;
            // Reports both the numeric Value and the text label the strip shows for it.
            gain.ValueChanged += (s, e) => info.Text = "gain: Value " + gain.Value + ", label " + gain.GetLableText();
            gain.MuteButtonClick += (s, e) => info.Text = "gain: mute clicked";
            gain.PhaseButtonClick += (s, e) => info.Text = "gain: phase clicked";

            var slope = new MyHighLowTextBar { Location = new Point(10, 70), Size = new Size(240, 48), Activity = true };
            // The slope table is set before FcValue, so the value below is read against it.
            slope.SlopeValues = SlopeTrans.SlopeValues;
            // FcValue is built by SlopeToValue from a slope constant and 7.
            slope.FcValue = SlopeTrans.SlopeToValue(SlopeTrans.SLOPE_9DB, 7);
            slope.BypassValue = 0;
            slope.ValueChanged += (s, e) => info.Text = "slope: id " + slope.SlopeId + ", FcValue " + slope.FcValue;
            slope.BypassButtonClick += (s, e) => info.Text = "slope: BypassValue " + slope.BypassValue;

            // All three controls go onto the page together.
            page.Controls.AddRange(new Control[] { gain, slope, info });
        }
    }
}
