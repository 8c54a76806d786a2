// Buttons tab: the skinned buttons, the button rows, the toolbar and the knob. The
// label at the bottom tells what the last click or turn did.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppControl;

namespace ControlsExample
{
    static partial class Program
    {
        // A plain w x h picture of one colour (the placeholder art of the example).
        static Bitmap Swatch(int w, int h, Color color)
        {
            // The caller owns the bitmap; it is not disposed here because the controls keep
            // drawing it.
            var bmp = new Bitmap(w, h);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                // The border is drawn at w-1 and h-1 so it stays inside the picture, e.g. 0..17
                // for an 18x18 swatch.
                g.DrawRectangle(Pens.DimGray, 0, 0, w - 1, h - 1);
            }
            return bmp;
        }

        /// <summary>
        /// Every handler below reports through show, so the one status label always holds the
        /// latest event from any control.
        /// </summary>
        static partial void AddButtons(TabControl tabs)
        {
            TabPage page = NewPage(tabs, "Buttons");
            // Placed at y=540, below every other control on the page.
            var status = new Label { Location = new Point(10, 540), Size = new Size(860, 20), Text = "click or turn something" };
            Action<string> show = text => status.Text = text;

            // Buttons
            var nice = new MyBaseButton { ShowNice = true, Text = "MyBaseButton", Location = new Point(10, 10), Size = new Size(130, 30), BaseColor = Color.SteelBlue, RoundStyle = RoundStyle.Left, Radius = 8, IconImage = Swatch(18, 18, Color.Orange), TextAlighn = ContentAlignment.MiddleRight, ForeColor = Color.White };
            // The handler flips Checked itself and then reports the new state.
            nice.Click += (s, e) => { nice.Checked = !nice.Checked; show("MyBaseButton click, Checked=" + nice.Checked); };
            // Starts Checked, so the first click reports False.
            var latched = new MyBaseButton { Text = "Checked (std)", Location = new Point(150, 10), Size = new Size(110, 30), Checked = true };
            latched.Click += (s, e) => { latched.Checked = !latched.Checked; show("standard MyBaseButton Checked=" + latched.Checked); };
            // Each state image matches the 110x30 button size: NormalImage, MoveImage for hover,
            // DownImage for a press.
            var imgButton = new MyButton { Text = "MyButton", Location = new Point(270, 10), Size = new Size(110, 30), IsShowBorder = true, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White,
                NormalImage = Swatch(110, 30, Color.SeaGreen), MoveImage = Swatch(110, 30, Color.MediumSeaGreen), DownImage = Swatch(110, 30, Color.DarkGreen) };
            imgButton.Click += (s, e) => show("MyButton click");
            var light = new MyLightButton { Text = "Light", Location = new Point(390, 5), Size = new Size(80, 40), ForeColor = Color.White,
                NormalColor = Color.DodgerBlue, HoverColor = Color.DeepSkyBlue, PressedColor = Color.Navy, BeginColor = Color.White, EndColor = Color.DodgerBlue,
                BorderNormalColor = Color.Navy, InnerBorderColor = Color.LightSkyBlue, Opacity = 230 };
            light.Click += (s, e) => show("MyLightButton click");
            var lightImage = new MyLightButton { Text = "Image mode", Location = new Point(480, 5), Size = new Size(100, 40), Ellipse = false, DrawImage = true };
            lightImage.Click += (s, e) => show("MyLightButton (image mode) click");
            // Eight 16x16 swatches, added in this order, make up the image list the check box
            // draws from.
            var checkImages = new ImageList { ImageSize = new Size(16, 16) };
            foreach (Color c in new[] { Color.Green, Color.Black, Color.DarkGreen, Color.LimeGreen, Color.Silver, Color.White, Color.Gainsboro, Color.LightGreen })
                checkImages.Images.Add(Swatch(16, 16, c));
            var check = new MyCheckBox { Text = "MyCheckBox", Location = new Point(590, 15), Size = new Size(120, 20), ImageList = checkImages, Checked = true };
            check.CheckedChanged += (s, e) => show("MyCheckBox Checked=" + check.Checked);

            // Button rows and the toolbar
            var single = new MyButtonList { Location = new Point(10, 70), Size = new Size(400, 25), BorderColor = Color.SteelBlue,
                DataSource = new List<string> { "Low", "Mid", "High", "Off" } };
            // Set after the initializer has filled DataSource, so "Mid" is already one of the
            // items when it is chosen.
            single.SelectedName = "Mid";
            // The sender is the clicked ButtonItem, not the list, so its Text names the button
            // pressed.
            single.ButtonClick += (s, e) => show("MyButtonList single: " + ((ButtonItem)s).Text + ", SelectedIndex=" + single.SelectedIndex);
            var multi = new MyButtonList { Location = new Point(10, 105), Size = new Size(250, 50), MutiSelect = true, BorderColor = Color.SteelBlue,
                DataSource = new List<string> { "In1", "In2", "In3", "In4", "In5", "In6" } };
            // The chained assignment selects items 0 and 2 ("In1" and "In3"), which exist because
            // DataSource was set first.
            multi.Items[0].IsSelect = multi.Items[2].IsSelect = true;
            multi.ButtonClick += (s, e) => show("MyButtonList multi checked: " + string.Join(",", multi.ButtonChecked));
            // Qualified with AppControl so it is not taken for System.Windows.Forms.ToolBar.
            var bar = new AppControl.ToolBar { Location = new Point(10, 170), Size = new Size(400, 48), BackColor = Color.WhiteSmoke };
            foreach (var t in new[] { "Open", "Save", "Connect", "Help" })
                bar.Items.Add(new ToolItem { Text = t, Image = Swatch(20, 20, Color.CornflowerBlue) });
            // The sender is the clicked ToolItem; its position is looked up in the bar's item
            // list.
            bar.ItemClick += (s, e) => show("ToolBar: " + ((ToolItem)s).Text + " (index " + bar.Items.GetIndexOfRange((ToolItem)s) + ")");

            // The knob
            var knob = new MyKnobButton { Location = new Point(10, 240), Size = new Size(120, 120), MinValue = -20, MaxValue = 20, Value = 5, TickStep = 2 };
            // Reads the knob's Value, which stays within MinValue..MaxValue (-20..20).
            knob.ValueChanged += (s, e) => show("MyKnobButton Value=" + knob.Value);

            // The status label goes onto the page with the rest, so show has somewhere visible to
            // write.
            page.Controls.AddRange(new Control[] { nice, latched, imgButton, light, lightImage, check, single, multi, bar, knob, status });
        }
    }
}
