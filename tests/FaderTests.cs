using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>The fader MyNewTrackBar and the channel strip MyTextBar.</summary>
    public class FaderTests
    {
        static void Press(Control c, int x, int y)
        {
            Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Raise(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        // A press on the track and a drag move the thumb; each move raises ValueChanged and
        // Scroll once, and a move without drag raises MouseMove once.
        [Fact]
        public void DraggingTheFaderSetsValueAndRaisesEachEventOnce()
        {
            var bar = new MyNewTrackBar { Size = new Size(113, 30), Maximum = 10 };
            using (Host(bar))
            {
                int changed = 0, scrolled = 0, moved = 0, last = -1;
                bar.ValueChanged += (s, e) => { changed++; last = e.Value; };
                bar.Scroll += (s, e) => scrolled++;
                bar.MouseMove += (s, e) => moved++;
                Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 56, 15, 0));
                Assert.Equal(5, bar.Value);
                Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 106, 15, 0));
                Assert.Equal(10, bar.Value);
                Assert.Equal(new[] { 2, 2, 10 }, new[] { changed, scrolled, last });
                Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 106, 15, 0));
                moved = 0;
                Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 30, 15, 0));
                Assert.Equal(new[] { 10, 1, 2 }, new[] { bar.Value, moved, changed });
                bar.Refresh();
                Assert.Equal(13, bar.ThumbRect.Width);
            }
        }

        // Range rules: ends snap, vertical maps along Y, a range change or a step raises
        // ValueChanged once, and an untouchable fader ignores the mouse.
        [Fact]
        public void RangeAndStepRules()
        {
            var bar = new MyNewTrackBar { Orientation = Orientation.Vertical, Size = new Size(30, 213), Maximum = 100 };
            using (Host(bar))
            {
                Press(bar, 15, 3);
                Assert.Equal(0, bar.Value);
                Press(bar, 15, 106);
                Assert.Equal(50, bar.Value);
                int changed = 0;
                bar.ValueChanged += (s, e) => changed++;
                bar.Increment(200);
                Assert.Equal(new[] { 100, 1 }, new[] { bar.Value, changed });
                bar.Maximum = 40;
                Assert.Equal(new[] { 40, 2 }, new[] { bar.Value, changed });
                bar.Decrement(5);
                Assert.Equal(new[] { 35, 3 }, new[] { bar.Value, changed });
                bar.untouchable = true;
                Press(bar, 15, 3);
                Assert.Equal(35, bar.Value);
            }
        }

        // SetRange applies the range asked for, also one wholly above the current one.
        [Fact]
        public void SetRangeAboveTheOldRange()
        {
            var bar = new MyNewTrackBar { Size = new Size(113, 30) };
            bar.SetRange(20, 30);
            Assert.Equal(new[] { 20, 30, 25 }, new[] { bar.Minimum, bar.Maximum, bar.Value });
        }

        // Rows of the bitmap where a pixel is near the given color.
        static bool[] RowsWith(Bitmap bmp, Color color)
        {
            var rows = new bool[bmp.Height];
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color p = bmp.GetPixel(x, y);
                    if (Math.Abs(p.R - color.R) + Math.Abs(p.G - color.G) + Math.Abs(p.B - color.B) < 90)
                        rows[y] = true;
                }
            return rows;
        }

        // The track: left of the thumb in TrackBarColor and right of it white, on every paint; an
        // empty TrackBarColor with no track image paints without one.
        [Fact]
        public void TrackShowsTheValue()
        {
            var bar = new MyNewTrackBar { Size = new Size(113, 30), Maximum = 10 };
            using (Host(bar))
            {
                Shot(bar);
                Bitmap bmp = Shot(bar);
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 15).ToArgb());
                bar.Value = 10;
                Assert.Equal(Color.Orange.ToArgb(), Shot(bar).GetPixel(50, 15).ToArgb());
            }
            var plain = new MyNewTrackBar { Size = new Size(113, 30), TrackerImage = false, TrackBarColor = Color.Empty };
            using (Host(plain))
                Assert.Null(Record.Exception(() => Shot(plain)));
        }

        // Ticks and labels are drawn in pixels inside the control: ticks under the thumb, the
        // border after text labels, and standing labels along the track.
        [Fact]
        public void TicksAndLabelsLieInsideTheControl()
        {
            var bar = new MyNewTrackBar { Size = new Size(113, 40), TickStyle = TickStyle.BottomRight, TickColor = Color.Red };
            using (Host(bar))
            {
                bool[] rows = RowsWith(Shot(bar), Color.Red);
                Assert.Contains(true, rows.Skip(25));
                bar.TickStyle = TickStyle.None;
                bar.TextTickStyle = TickStyle.TopLeft;
                bar.BorderStyle = MACBorderStyle.UserPaint;
                Assert.Equal(Color.Crimson.ToArgb(), Shot(bar).GetPixel(112, 39).ToArgb());
            }
            var upright = new MyNewTrackBar { Orientation = Orientation.Vertical, Size = new Size(80, 200), TrackerSize = new Size(13, 24),
                Maximum = 10, TickFrequency = 5, TextTickStyle = TickStyle.TopLeft, TickColor = Color.Red };
            upright.Size = new Size(80, 200);
            using (Host(upright))
            {
                bool[] rows = RowsWith(Shot(upright), Color.Red);
                Assert.Contains(true, rows.Take(40));
                Assert.Contains(true, rows.Skip(160));
            }
        }

        // Text in the box that is no number (a lone sign being typed) keeps the strip's value
        // when the box is clicked or left.
        [Fact]
        public void TextThatIsNoNumberKeepsTheValue()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                strip.Value = -20;
                Type(strip.UpDownText, "-");
                Raise(strip.UpDownText, "OnClick", EventArgs.Empty);
                Assert.Equal(-20f, strip.Value);
                Raise(strip.UpDownText, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(-20f, strip.Value);
                Assert.Equal(600, strip.TkBar.Value);
            }
        }

        static MyTextBar Strip()
        {
            var strip = new MyTextBar();
            strip.Places = 1;
            strip.MaxValue = 20;
            strip.MinValue = -80;
            strip.Value = 0;
            return strip;
        }

        // Moving the strip's fader changes Value and the box, and raises ValueChanged.
        [Fact]
        public void MovingTheStripFaderUpdatesValueAndBox()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                int changed = 0;
                strip.ValueChanged += (s, e) => changed++;
                MyNewTrackBar bar = strip.TkBar;
                Press(bar, bar.Width / 2, bar.Height / 4);
                Assert.NotEqual(800, bar.Value);
                Assert.Equal(bar.Value / 10f - 80, strip.Value, 3);
                Assert.Equal(strip.Value, (float)strip.UpDownText.Value, 3);
                Assert.True(changed > 0);

                // A press and a drag move the thumb and Value with the pointer.
                Mouse(bar, Down, bar.Width / 2, bar.Height / 2);
                int pressed = bar.Value;
                Mouse(bar, Move, bar.Width / 2, bar.Height / 2 + 60);
                Assert.True(bar.Value > pressed + 100);
                Assert.Equal(bar.Value / 10f - 80, strip.Value, 3);
                Mouse(bar, Up, bar.Width / 2, bar.Height / 2 + 60);
            }
        }

        // The readout the strip draws beside the fader is repainted after a fader drag, a
        // typed value and a Value set by code.
        [Fact]
        public void EachValueChangeRepaintsTheReadout()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                // OnPaint does not raise Paint, so the test counts the requests to repaint.
                int painted = 0;
                strip.Invalidated += (s, e) => painted++;
                MyNewTrackBar bar = strip.TkBar;
                Func<Action, int> paintsAfter = change =>
                {
                    Application.DoEvents();
                    painted = 0;
                    change();
                    Application.DoEvents();
                    return painted;
                };
                Assert.NotEqual(0, paintsAfter(() =>
                {
                    Mouse(bar, Down, bar.Width / 2, bar.Height / 2);
                    Mouse(bar, Move, bar.Width / 2, bar.Height / 2 + 60);
                    Mouse(bar, Up, bar.Width / 2, bar.Height / 2 + 60);
                }));
                Assert.NotEqual(0, paintsAfter(() => Type(strip.UpDownText, "-20\r")));
                Assert.NotEqual(0, paintsAfter(() => strip.Value = 5));
            }
        }

        // Keys typed into the box reach it past the strip: Enter moves the fader and raises
        // UpDowClick, letters are ignored and a value past the range is held to it.
        [Fact]
        public void TypingIntoTheBoxMovesTheFader()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                int clicked = 0;
                strip.UpDowClick += (s, e) => clicked++;
                strip.UpDownText.Focus();
                Type(strip.UpDownText, "-2x0\r");
                Assert.Equal(-20f, strip.Value, 3);
                Assert.Equal(600, strip.TkBar.Value);
                Assert.Equal("-20.0", strip.UpDownText.Text);
                Assert.True(clicked > 0);
                Type(strip.UpDownText, "50\r");
                Assert.Equal(20f, strip.Value, 3);
            }
        }

        // Tab in the strip's box goes on to the next control, as anywhere else in a form.
        [Fact]
        public void TabMovesFocusOnFromTheBox()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                strip.UpDownText.Focus();
                Assert.True(strip.UpDownText.Focused);
                Type(strip.UpDownText, "\t");
                Assert.False(strip.UpDownText.Focused);
            }
        }

        // A value set or typed comes back unchanged, and one fader move raises one ValueChanged.
        [Fact]
        public void ValuesComeBackAsSetOrTyped()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                foreach (float v in new[] { -75.3f, -79.9f, 3.3f })
                {
                    strip.Value = v;
                    Assert.Equal(v, strip.Value);
                }
                Type(strip.UpDownText, "-75.3\r");
                Assert.Equal(-75.3f, strip.Value);
                int changed = 0;
                strip.ValueChanged += (s, e) => changed++;
                strip.TkBar.Value = 833;
                Assert.Equal(new[] { 3.3f, 1 }, new[] { strip.Value, changed });
            }
        }

        // The strip's range reaches its box: typed and stepped values stay inside the new range.
        [Fact]
        public void RangeReachesTheBox()
        {
            MyTextBar strip = Strip();
            strip.MaxValue = 100;
            strip.MinValue = 0;
            using (Host(strip))
            {
                Type(strip.UpDownText, "50\r");
                Assert.Equal(50f, strip.Value);
                strip.UpDownText.UpRow();
                Assert.Equal(50.1f, strip.Value, 3);
            }
        }

        // The fader's span is (MaxValue - MinValue) * 10^Places from 0, and fader steps map back
        // with their decimals; a read-only strip keeps its fader still.
        [Fact]
        public void SpanAndPlaceValueScaling()
        {
            MyTextBar strip = Strip();
            using (Host(strip))
            {
                Assert.Equal(new[] { 0, 1000, 10, 800 }, new[] { strip.TkBar.Minimum, strip.TkBar.Maximum, strip.TkBar.PlaceValue, strip.TkBar.Value });
                strip.TkBar.Value = 675;
                Assert.Equal(-12.5f, strip.Value, 3);
                strip.Places = 2;
                strip.Value = -12.25f;
                Assert.Equal(new[] { 10000, 6775 }, new[] { strip.TkBar.Maximum, strip.TkBar.Value });
                strip.ReadOnly = true;
                Press(strip.TkBar, 13, 5);
                Assert.Equal(-12.25f, strip.Value, 3);
                strip.MinValue = -40;
                Assert.Equal(new[] { 0, 6000 }, new[] { strip.TkBar.Minimum, strip.TkBar.Maximum });
            }
        }
    }
}
