/*
 * Each test builds a control, drives it with simulated mouse gestures and then checks selection
 * state, the events raised in order, and pixel colours from fresh paints. At, Pixel and Click are
 * the shared helpers. Most tests call the protected handlers by name through Raise. The base,
 * image and light button tests instead put the control in a Host and send Mouse gestures, and the
 * clicks they count come from those gestures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppControl;
using AppHelper;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    // The buttons, button rows, toolbar and knob, driven through their mouse handlers and
    // painted with DrawToBitmap (which runs OnPaint, as a form's paint does).
    public class ButtonsTests
    {
        /// <summary>
        /// Only the button and position vary; the click count is fixed at 1 and the wheel delta at
        /// 0.
        /// </summary>
        static MouseEventArgs At(int x, int y, MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        /// <summary>
        /// The bitmap is disposed after one pixel is read, so two Pixel calls compare two separate
        /// paints rather than one image.
        /// </summary>
        static Color Pixel(Control c, int x, int y)
        {
            using (Bitmap bmp = Shot(c))
                return bmp.GetPixel(x, y);
        }

        /// <summary>
        /// A press and a release at the same point, in that order, with no move between them.
        /// </summary>
        static void Click(Control c, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            Raise(c, "OnMouseDown", At(x, y, button));
            Raise(c, "OnMouseUp", At(x, y, button));
        }

        /// <summary>
        /// With items 60 wide and 1 apart, A covers x 0..59, B 61..120 and C 122..181. The clicks
        /// at x 10, 70 and 130 therefore land in A, B and C, and the last 18 pixels hold no item.
        /// </summary>
        static MyButtonList NewList(bool multi)
        {
            var list = new MyButtonList { Size = new Size(200, 30), MutiSelect = multi, DataSource = new List<string> { "A", "B", "C" } };
            Pixel(list, 0, 0); // lays the items out: 60 wide, 1 apart
            return list;
        }

        [Fact]
        public void ButtonListClickSelectsItemAndRaisesEvents()
        {
            MyButtonList list = NewList(false);
            var seen = new List<string>();
            list.SelectedIndexChanged += (s, e) => seen.Add("index");
            list.SelectedItemChanged += (s, e) => seen.Add("item");
            list.ButtonClick += (s, e) => seen.Add("click " + ((ButtonItem)s).Text);
            // x 90 lies inside B, so sampling it before and after the click shows B's look
            // changing when it becomes selected.
            Color normal = Pixel(list, 90, 15);
            Click(list, 70, 10);
            Assert.Equal(1, list.SelectedIndex);
            Assert.Same(list.Items[1], list.SelectedItem);
            // The index event comes before the item event. ButtonClick's sender is the clicked
            // ButtonItem, not the list.
            Assert.Equal(new[] { "index", "item", "click B" }, seen);
            Assert.NotEqual(normal, Pixel(list, 90, 15));
            Click(list, 130, 10);
            Assert.Equal(new List<bool> { false, false, true }, list.ButtonChecked);
            Click(list, 10, 10, MouseButtons.Right); // single select ignores other buttons
            Assert.Equal(2, list.SelectedIndex);
        }

        [Fact]
        public void ButtonListMultiSelectToggles()
        {
            MyButtonList list = NewList(true);
            // In multi-select each left click flips one item: A on, C on, then A off again while C
            // stays on.
            Click(list, 10, 10);
            Click(list, 130, 10);
            Assert.Equal(new List<bool> { true, false, true }, list.ButtonChecked);
            Click(list, 10, 10);
            Assert.Equal(new List<bool> { false, false, true }, list.ButtonChecked);
        }

        [Fact]
        public void ButtonListSelectionByNameAndIndex()
        {
            MyButtonList list = NewList(false);
            // SelectedName picks the item by its text.
            list.SelectedName = "C"; // from nothing selected
            Assert.True(list.Items[2].IsSelect);
            Assert.Same(list.Items[2], list.SelectedItem);
            list.SelectedName = "A";
            Assert.Equal(new List<bool> { true, false, false }, list.ButtonChecked);
            // Index -1 clears every check and leaves SelectedItem null.
            list.SelectedIndex = -1;
            Assert.Equal(new List<bool> { false, false, false }, list.ButtonChecked);
            Assert.Null(list.SelectedItem);
            bool resized = false;
            list.SizeChanged += (s, e) => resized = true;
            list.Width = 300;
            Assert.True(resized);
        }

        [Fact]
        public void ToolBarClickHitsTheItemUnderTheMouse()
        {
            var bar = new AppControl.ToolBar { Size = new Size(300, 40) };
            var items = new[] { new ToolItem { Text = "One" }, new ToolItem { Text = "Two" }, new ToolItem { Text = "Three" } };
            bar.Items.AddRange(items);
            Pixel(bar, 0, 0);
            object clicked = null;
            bar.ItemClick += (s, e) => clicked = s;
            // The point lies 12 pixels past the width of "One" in the bar's font. The test relies
            // on the first item being no wider than that, so the click falls in the second item.
            int x = TextRenderer.MeasureText("One", bar.Font).Width + 12; // into the second item
            Click(bar, x, 20);
            Assert.Same(items[1], clicked);
            Assert.Equal(1, bar.Items.GetIndexOfRange(items[1]));
            // An item that is not in the collection gives -1.
            Assert.Equal(-1, bar.Items.GetIndexOfRange(new ToolItem()));
        }

        [Fact]
        public void KnobDragTurnsValueWithinRange()
        {
            var knob = new MyKnobButton { Size = new Size(100, 100) };
            int changes = 0;
            knob.ValueChanged += (s, e) => changes++;
            // Without a press, a move leaves the value at its initial 0 and raises no event.
            Raise(knob, "OnMouseMove", At(50, 0)); // not pressed: no turn
            Assert.Equal(0f, knob.Value);
            Raise(knob, "OnMouseDown", At(50, 50));
            // The track spans 270 degrees. The top is 135 of them, so a 0..100 range gives 50, and
            // this one move is the only change counted.
            Raise(knob, "OnMouseMove", At(50, 0)); // top: half way along the track
            Assert.Equal(50f, knob.Value);
            Assert.Equal(1, changes);
            // 100 × 45 / 270 = 16.7, expected here as 17.
            Raise(knob, "OnMouseMove", At(0, 50)); // left: 45 of 270 degrees
            Assert.Equal(17f, knob.Value);
            // The bottom gap splits at the centre line: right of x 50 gives the maximum, left
            // gives the minimum.
            Raise(knob, "OnMouseMove", At(60, 99)); // the gap's right half: the end
            Assert.Equal(100f, knob.Value);
            Raise(knob, "OnMouseMove", At(40, 99));
            Assert.Equal(0f, knob.Value);
            knob.MinValue = -20;
            knob.MaxValue = 20;
            // −20 + 40 × 225 / 270 = 13.3, expected as 13.
            Raise(knob, "OnMouseMove", At(100, 50)); // right: 225 of 270 degrees
            Assert.Equal(13f, knob.Value);
        }

        [Fact]
        public void BaseButtonClicksAndPaintsItsState()
        {
            // RoundStyle.None with Radius 8 makes the expected corners square, and BaseColor red
            // gives the top row its red channel.
            var button = new MyBaseButton { ShowNice = true, Size = new Size(60, 30), BaseColor = Color.Red, RoundStyle = RoundStyle.None, Radius = 8 };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            using (Host(button))
            {
                Mouse(button, Down, 5, 5);
                Mouse(button, Up, 5, 5);
                Assert.Equal(1, clicks); // one press and release, one Click
                Assert.Equal(255, Pixel(button, 30, 1).R); // the red gradient
                // A square corner paints the same colour as the middle of the top row.
                Assert.Equal(Pixel(button, 30, 1), Pixel(button, 1, 1)); // a square corner
                button.Checked = true;
                // When checked, the centre is expected in this fixed light blue, not a shade of
                // BaseColor.
                Color down = Color.FromArgb(128, 208, 255);
                Assert.Equal(down.ToArgb(), Pixel(button, 30, 15).ToArgb());
                button.RoundStyle = RoundStyle.All;
                // Switching to rounded corners changes the corner pixel away from the checked
                // fill.
                Assert.NotEqual(down.ToArgb(), Pixel(button, 1, 1).ToArgb());
            }
        }

        [Fact]
        public void ImageButtonClicksOnceAndShowsStateImage()
        {
            // Only DownImage is painted green, so green at the centre proves the pressed image is
            // shown.
            var button = new MyButton { Size = new Size(40, 20), NormalImage = new Bitmap(40, 20), DownImage = new Bitmap(40, 20) };
            using (var g = Graphics.FromImage(button.DownImage)) g.Clear(Color.Green);
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            using (Host(button))
            {
                Mouse(button, Down, 5, 5);
                Assert.Equal(Color.Green.ToArgb(), Pixel(button, 5, 5).ToArgb());
                Mouse(button, Up, 5, 5);
            }
            // The click is counted after the host is gone, so exactly one was raised for the press
            // and release.
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void LightButtonPaintsStateColours()
        {
            // Opacity 255 lets the state colours be compared exactly at the centre pixel.
            var button = new MyLightButton { Size = new Size(60, 40), NormalColor = Color.Red, HoverColor = Color.Lime, PressedColor = Color.Blue, Opacity = 255 };
            Func<int> centre = () => Pixel(button, 30, 30).ToArgb();
            Assert.Equal(Color.Red.ToArgb(), centre());
            Raise(button, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Lime.ToArgb(), centre());
            Raise(button, "OnMouseDown", At(30, 30));
            Assert.Equal(Color.Blue.ToArgb(), centre());
            Raise(button, "OnMouseUp", At(30, 30));
            // After release the pointer is still inside, so the hover colour returns, not the
            // normal one.
            Assert.Equal(Color.Lime.ToArgb(), centre());
            button.DrawImage = true; // image mode: the picture of the state
            Assert.NotNull(button.Image);
            Raise(button, "OnMouseLeave", EventArgs.Empty);
            button.Enabled = false;
            button.DrawImage = false;
            // A disabled button in colour mode paints gray, whatever its other colours are.
            Assert.Equal(Color.Gray.ToArgb(), centre());
        }

        [Fact]
        public void CheckBoxDrawsImageOfItsState()
        {
            var images = new ImageList();
            // Images 0 to 7 are solid colours. The checks expect index 0 (red) when checked and
            // normal, 3 (yellow) when checked and hovered, and 7 (lime) when unchecked and still
            // hovered.
            var colours = new[] { Color.Red, Color.Black, Color.Blue, Color.Yellow, Color.Gray, Color.White, Color.Cyan, Color.Lime };
            foreach (Color c in colours)
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp)) g.Clear(c);
                images.Images.Add(bmp);
            }
            var box = new MyCheckBox { Size = new Size(80, 16), ImageList = images, Checked = true };
            Assert.Equal(Color.Red.ToArgb(), Pixel(box, 8, 8).ToArgb());
            Raise(box, "OnMouseEnter", EventArgs.Empty);
            Assert.Equal(Color.Yellow.ToArgb(), Pixel(box, 8, 8).ToArgb());
            box.Checked = false;
            Assert.Equal(Color.Lime.ToArgb(), Pixel(box, 8, 8).ToArgb());
        }
    }
}
