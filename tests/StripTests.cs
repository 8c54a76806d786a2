/*
 * Exercises MyNiceTextBar and MyHighLowTextBar on real forms, calling their children's protected
 * input handlers by reflection through the Ui helpers, and checks the SlopeTrans conversions
 * directly. Each control test shows its control with Host inside a using block, so the form is
 * disposed when the test ends. Child finds nested controls that the strips do not expose as
 * properties.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using AppHelper;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    // MyNiceTextBar (fader + number box) and MyHighLowTextBar (slope editor), shown on a form
    // and driven through their children's input handlers.
    public class StripTests
    {
        /// <summary>
        /// Presses and releases at the same x, at half the bar's height, with no move in between. A
        /// position of Width - 1 is the right end, which the tests expect to give the maximum.
        /// </summary>
        static void Drag(MyNewTrackBar bar, int x)
        {
            var at = new MouseEventArgs(MouseButtons.Left, 1, x, bar.Height / 2, 0);
            Raise(bar, "OnMouseDown", at);
            Raise(bar, "OnMouseUp", at);
        }

        /// <summary>
        /// Depth-first search in Controls order. Each child is returned if it is a T; otherwise its
        /// own children are searched. FirstOrDefault stops at the first hit and gives null if none
        /// is found.
        /// </summary>
        static T Child<T>(Control root) where T : Control
        {
            return root.Controls.Cast<Control>().Select(c => c as T ?? Child<T>(c)).FirstOrDefault(c => c != null);
        }

        [Fact]
        public void NiceTextBarFaderAndBoxFollowEachOther()
        {
            var strip = new MyNiceTextBar { MaxValue = 12, MinValue = -60, Places = 1 };
            using (Host(strip))
            {
                int changes = 0;
                strip.ValueChanged += (s, e) => changes++;
                // Dragging to the right edge must set both the value and the box to MaxValue, 12,
                // and raise ValueChanged.
                Drag(strip.TkBar, strip.TkBar.Width - 1);
                Assert.Equal(12f, strip.Value);
                Assert.Equal(12m, strip.UpDownText.Value);
                Assert.True(changes > 0);

                // 'x' is sent as Keys.X. The expected -20 means the box ignores the letter and
                // Enter commits "-20". The bar then shows -20 too, in the same units as Value.
                Type(strip.UpDownText, "-2x0\r");
                Assert.Equal(-20f, strip.Value);
                Assert.Equal(-20, strip.TkBar.Value);
                // 50 is above MaxValue, so the value is expected to clamp to 12.
                Type(strip.UpDownText, "50\r");
                Assert.Equal(12f, strip.Value);
            }
        }

        // As its designer code sets it up, the strip's box shows its digits left of the strip's
        // arrows picture, which it holds, and draws no arrows of its own.
        [Fact]
        public void NiceTextBarBoxShowsDigitsBesideOneSetOfArrows()
        {
            var strip = new MyNiceTextBar { MaxValue = 12, MinValue = -60, Places = 1, Value = -20 };
            using (Host(strip))
            using (Bitmap bmp = Shot(strip.UpDownText)) // the box alone
            {
                MyUpDownText box = strip.UpDownText;
                // The box's first child is taken as the arrows picture.
                Control arrows = box.Controls[0];
                // The background colour is sampled near the top-right corner of the box's bitmap.
                Color back = bmp.GetPixel(bmp.Width - 3, 2);
                int left = 0, right = 0;
                // A 2-pixel border is skipped. Pixels that differ from the background are counted
                // left of the arrows and right of them; pixels within the arrows' own span are not
                // counted.
                for (int x = 2; x < bmp.Width - 2; x++)
                    for (int y = 2; y < bmp.Height - 2; y++)
                        if (bmp.GetPixel(x, y) != back)
                        {
                            if (x < arrows.Left) left++;
                            else if (x >= arrows.Right) right++;
                        }
                // More than 20 marked pixels left of the arrows means digits were drawn there.
                // None to the right means nothing else was drawn past the arrows.
                Assert.True(left > 20);
                Assert.Equal(0, right);
            }
        }

        // Tab on the strip's slider goes on to the next control, as anywhere else in a form.
        [Fact]
        public void NiceTextBarTabMovesFocusOn()
        {
            var strip = new MyNiceTextBar();
            using (Host(strip))
            {
                strip.TkBar.Focus();
                Assert.True(strip.TkBar.Focused);
                // Tab goes through PreProcessMessage, where the form's own tab handling takes it
                // and moves focus.
                Type(strip.TkBar, "\t");
                Assert.False(strip.TkBar.Focused);
            }
        }

        // UpDownTextWith is the box's width without the arrows, and 18 more than it with them.
        [Fact]
        public void NiceTextBarBoxTakesUpDownTextWith()
        {
            var strip = new MyNiceTextBar();
            using (Host(strip))
            {
                strip.UpDownTextWith = 60;
                strip.ShowUpDown = false;
                Assert.Equal(60, strip.UpDownText.Width);
                strip.ShowUpDown = true;
                // With the arrows shown, the box is 18 narrower: 60 - 18 = 42.
                Assert.Equal(42, strip.UpDownText.Width);
            }
        }

        [Fact]
        public void HighLowSlopeChoiceGivesItsFcValue()
        {
            var slope = new MyHighLowTextBar();
            using (Host(slope))
            {
                slope.SlopeValues = SlopeTrans.SlopeValues;
                var types = Child<MyComboBox>(slope);
                object sender = null;
                slope.ValueChanged += (s, e) => sender = s;
                // The amount is set first, so selecting a type yields a combined FcValue of that
                // slope and 4.
                slope.UpDownText.Value = 4;
                types.SelectedIndex = (int)SlopeWay1.Way_0To5;
                // ValueChanged is expected to come from the combo box itself, not from the strip.
                Assert.Same(types, sender);
                Assert.Equal(SlopeTrans.SlopeToValue(SlopeTrans.SLOPE_5DB, 4), slope.FcValue);

                // 0~6 dB keeps its own id, also after SlopeId has been read.
                types.SelectedIndex = (int)SlopeWay1.Way_0To6;
                // Reading SlopeId must not change the 0~6 dB selection, so FcValue still uses
                // SLOPE_6_DB.
                Assert.Equal(SlopeTrans.SLOPE_6_DB, slope.SlopeId);
                Assert.Equal(SlopeTrans.SlopeToValue(SlopeTrans.SLOPE_6_DB, 4), slope.FcValue);

                // The bar and the box move each other.
                Drag(slope.TkBar, slope.TkBar.Width - 1);
                // A drag to the right edge pushes the bar's Maximum into the box.
                Assert.Equal(slope.TkBar.Maximum, (int)slope.UpDownText.Value);
                slope.UpDownText.Value = 3;
                Assert.Equal(3, slope.TkBar.Value);
            }
        }

        [Fact]
        public void HighLowBypassButtonTogglesBypassValue()
        {
            var slope = new MyHighLowTextBar { BypassValue = 0 };
            using (Host(slope))
            {
                int clicks = 0;
                slope.BypassButtonClick += (s, e) => clicks++;
                var bypass = Child<MyBaseButton>(slope);
                // Each click toggles BypassValue between 0 and 1 and raises BypassButtonClick
                // once.
                bypass.PerformClick();
                Assert.Equal(1, slope.BypassValue);
                bypass.PerformClick();
                Assert.Equal(0, slope.BypassValue);
                Assert.Equal(2, clicks);
            }
        }

        [Fact]
        public void HighLowBypassButtonTakesBtnWidth()
        {
            var slope = new MyHighLowTextBar { Size = new Size(240, 48) };
            using (Host(slope))
            {
                slope.BtnWidth = 70;
                // The strip is made wide enough at 240 for a 70-wide button to be kept as set.
                Assert.Equal(70, slope.BtnWidth);
            }
        }

        // Setting FcValue selects the slope and amount it holds, whatever was selected before, and
        // reads back the same for every slope type with an amount inside its range.
        [Fact]
        public void HighLowFcValueSelectsItsSlope()
        {
            var slope = new MyHighLowTextBar();
            using (Host(slope))
            {
                slope.SlopeValues = SlopeTrans.SlopeValues;
                var types = Child<MyComboBox>(slope);
                // An encoded SLOPE_9DB with amount 7 must select Way_6To9 and put 7 in the box,
                // whatever was chosen before.
                slope.FcValue = SlopeTrans.SlopeToValue(SlopeTrans.SLOPE_9DB, 7);
                Assert.Equal((int)SlopeWay1.Way_6To9, types.SelectedIndex);
                Assert.Equal(7f, slope.UpDownText.UpdownValue);
                // Each value written must read back unchanged. The list ends at 0 again, so the
                // last write returns from a nonzero selection to zero.
                foreach (float fc in new[] { 0f, 102, 202, 204, 305, 306, 407, 501, 504, 0 })
                {
                    slope.FcValue = fc;
                    Assert.Equal(fc, slope.FcValue);
                }
            }
        }

        [Fact]
        public void SlopeConversionsRoundTrip()
        {
            foreach (byte id in SlopeTrans.SlopeValues)
            {
                // Every slope id is checked with amounts 0, 2.5 and 9. Amounts are compared to
                // three decimal places, ids exactly.
                foreach (float amount in new[] { 0f, 2.5f, 9f })
                {
                    byte backId = 0;
                    float backAmount = -1;
                    SlopeTrans.ValueToSlope(SlopeTrans.SlopeToValue(id, amount), ref backId, ref backAmount);
                    Assert.Equal(id, backId);
                    Assert.Equal(amount, backAmount, 3);
                }
            }
            // Every slope id must map to its own distinct string.
            Assert.Equal(SlopeTrans.SlopeValues.Length, SlopeTrans.SlopeValues.Select(SlopeTrans.SlopeToString).Distinct().Count());
        }
    }
}
