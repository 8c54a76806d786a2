// The "Faders" tab: MyNewTrackBar lying and standing, and the MyTextBar channel strip
// (fader, value box, level meter, mute/phase, EQ thumbnail); the label tells what happened.
using System;
using System.Drawing;
using System.Windows.Forms;
using AppControl;

namespace ControlsExample
{
    static partial class Program
    {
        static partial void AddFaders(TabControl tabs)
        {
            TabPage page = NewPage(tabs, "Faders");
            var info = new Label { Location = new Point(10, 250), Size = new Size(560, 40), Text = "Drag a fader, type a value into the strip's box and press Enter, click mute or phase" };

            // The fader, once lying with ticks under it and labels over it, and once standing
            // with labels beside it.
            var across = new MyNewTrackBar { Location = new Point(10, 10), Size = new Size(260, 50), Maximum = 100, Value = 30,
                TrackerSize = new Size(13, 24), TickStyle = TickStyle.BottomRight, TextTickStyle = TickStyle.TopLeft, TickFrequency = 20, SmallTickFrequency = 5 };
            across.ValueChanged += (s, e) => info.Text = "Lying fader: Value " + e.Value;
            var upright = new MyNewTrackBar { Location = new Point(280, 10), Size = new Size(60, 200), Orientation = Orientation.Vertical, TrackLineColor = Color.DimGray, Maximum = 50,
                TrackerSize = new Size(13, 24), TextTickStyle = TickStyle.TopLeft, TickFrequency = 10 };
            upright.Size = new Size(60, 200);
            upright.Value = 20;
            upright.ValueChanged += (s, e) => info.Text = "Standing fader: Value " + e.Value;

            // The channel strip, -80..20 dB in tenths, with a level, mute on and one EQ band.
            var strip = new MyTextBar { Location = new Point(350, 10), FontColor = Color.White, TitleVisible = true };
            strip.Places = 1;
            strip.MaxValue = 20;
            strip.MinValue = -80;
            strip.Value = -12.5f;
            strip.ChannleText = "IN1";
            strip.TkBar.TrackLineColor = Color.Black;
            strip.ShowUpDown = true;
            strip.SetLableText("Input 1");
            strip.LevelValue = -6;
            strip.MuteValue = 1;
            strip.PhaseValue = 0;
            strip.SetEq(0, 5, 1000, 9, 1.4f, 0);
            strip.SetHlp("H", 80, 2, 0);
            strip.ValueChanged += (s, e) => info.Text = "Strip fader: Value " + strip.Value + ", box " + strip.UpDownText.Text;
            strip.UpDowClick += (s, e) => info.Text = "Strip box: Value " + strip.Value + ", fader " + strip.TkBar.Value;
            strip.MuteButtonClick += (s, e) => info.Text = "Mute: " + strip.MuteValue;
            strip.PhaseButtonClick += (s, e) => info.Text = "Phase: " + strip.PhaseValue;

            page.Controls.AddRange(new Control[] { across, upright, strip, info });
        }
    }
}
