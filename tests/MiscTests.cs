/*
 * Drives WinForms controls on real forms through the statically imported Ui helpers, then checks
 * their pixels, their text and the values they store. Host puts a control on a form inside a using
 * block. The tests then act on it by selecting or editing, or by raising its protected mouse
 * handlers by name through Raise. The result is read back from a Shot bitmap or from a property.
 * Click reads each ButtonItem's non-public Rectangle by reflection, so a mouse-up can be raised at
 * the centre of a routing input button.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AppControl;
using AppControl.Render;
using AppHelper;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>The menu bar skin, routing, the status screen and grid value editing.</summary>
    public class MiscTests
    {
        // Init installs the renderer built on the table; the bar, its border (BaseBorder read as
        // the table's Border), the bar separator (BaseItemSplitter read as ItemSplitter) and the
        // hovered bar item are painted from the skin, and a later Base reaches the renderer.
        [Fact]
        public void MenuPaintsTheSkinInitInstalls()
        {
            // A fixed 240x26 size with AutoSize off pins the coordinates sampled below. Hover
            // anamorphosis and item borders are off, so the point two pixels inside the hovered
            // item shows the plain hover colour.
            var menu = new MyMenuStrip { Dock = DockStyle.None, AutoSize = false, Size = new Size(240, 26), Base = Color.Red, BaseBorder = Color.Blue,
                BaseItemSplitter = Color.Lime, BaseItemHover = Color.Purple, BaseItemAnamorphosis = false, BaseItemBorderShow = false };
            menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem("File"), new ToolStripSeparator(), new ToolStripMenuItem("Help") });
            using (Form form = Host(menu, 300, 60))
            {
                // The strip starts with a renderer of another type, so the skin takes effect only
                // after Init.
                Assert.IsNotType<MacMenuStripRender>(menu.Renderer);
                menu.Init();
                Assert.IsType<MacMenuStripRender>(menu.Renderer);
                // Bounds are read after hosting, so the sample points come from the laid-out
                // items.
                Rectangle sep = menu.Items[1].Bounds, help = menu.Items[2].Bounds;
                menu.Items[2].Select();
                Bitmap bmp = Shot(menu);
                // x=230 lies right of the three items in the 240-wide bar. y=4 samples the
                // background, and y=25, the last row of the 26-pixel height, samples the bottom
                // border.
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(230, 4).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(230, 25).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(sep.X + sep.Width / 2, sep.Y + sep.Height / 2).ToArgb());
                Assert.Equal(Color.Purple.ToArgb(), bmp.GetPixel(help.X + 2, help.Y + 2).ToArgb());
                // Changing Base after Init must reach the installed renderer without calling Init
                // again.
                menu.Base = Color.Yellow;
                Assert.Equal(Color.Yellow.ToArgb(), Shot(menu).GetPixel(230, 4).ToArgb());
            }
        }

        // The default eight inputs; clicking inputs 1 and 3 routes both, clicking 1 again drops it.
        [Fact]
        public void ToggledInputsBuildTheRoute()
        {
            // OutputName and OutPutText become the two ends of the arrow-joined route label.
            var routing = new RoutingControl { Size = new Size(520, 80), OutputName = "Out", OutPutText = "Amp" };
            routing.ButtonList.Size = new Size(500, 30);
            using (Form form = Host(routing, 540, 100))
            {
                Label label = routing.Controls.OfType<Label>().First(l => l.Name == "lbl_Output");
                Assert.Equal(8, routing.ButtonList.Items.Count);
                // Indices are zero-based, so 0 and 2 are the first and third inputs.
                Click(routing.ButtonList, 0);
                Click(routing.ButtonList, 2);
                Assert.Equal("Out→输入1→输入3→Amp", label.Text);
                Assert.Equal(new[] { "输入1", "输入3" }, routing.RouteList);
                // A second click on an item deselects it, and the item leaves both the label and
                // RouteList.
                Click(routing.ButtonList, 0);
                Assert.Equal("Out→输入3→Amp", label.Text);
            }
        }

        /// <summary>
        /// Each InputNum assignment replaces the items: after 3 and then 2, exactly two items
        /// remain, numbered from 1.
        /// </summary>
        [Fact]
        public void InputNumReplacesTheInputs()
        {
            var routing = new RoutingControl();
            routing.InputNum = 3;
            routing.InputNum = 2;
            Assert.Equal(new[] { "输入1", "输入2" }, routing.ButtonList.Items.Select(i => i.Text));
        }

        /// <summary>
        /// Refresh first, so the list lays out and paints its items and each ButtonItem has its
        /// Rectangle. A left mouse-up is then raised at that rectangle's centre.
        /// </summary>
        static void Click(MyButtonList list, int index)
        {
            list.Refresh();
            var rect = (Rectangle)typeof(ButtonItem).GetProperty("Rectangle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(list.Items[index]);
            Raise(list, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0));
        }

        /// <summary>
        /// On a 40x20 rectangle the pill's rounded ends leave the corners (0,0) and (39,19) fully
        /// transparent. The centre and a point one pixel in at mid-height on the left end are
        /// filled.
        /// </summary>
        [Fact]
        public void FillPillLeavesTheCornersOfItsRectangle()
        {
            var bmp = new Bitmap(40, 20);
            using (Graphics g = Graphics.FromImage(bmp))
                DrawMACStyleHelper.FillPill(Brushes.Black, new RectangleF(0, 0, 40, 20), g);
            Assert.Equal(0, bmp.GetPixel(0, 0).A);
            Assert.Equal(0, bmp.GetPixel(39, 19).A);
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(20, 10).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(1, 10).ToArgb());
        }

        // The value column makes rows; a cell opened and left keeps its value, and a number
        // typed into its editor is stored as typed.
        [Fact]
        public void EditingAValueCellStoresTheTypedValue()
        {
            // With AllowUserToAddRows off, the grid holds only the row added below.
            var grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grid.Columns.Add(new DataGridViewValueTextColumn());
            grid.Rows.Add(2.75);
            using (Form form = Host(grid, 300, 200))
            {
                grid.CurrentCell = grid[0, 0];
                // Opening and closing the editor without typing must leave the stored double as it
                // was.
                Assert.True(grid.BeginEdit(true));
                Assert.True(grid.EndEdit());
                Assert.Equal(2.75, grid[0, 0].Value);
                Assert.True(grid.BeginEdit(true));
                var editor = Assert.IsType<TextEditingControl>(grid.EditingControl);
                // The typed text is stored as the double -5.0, not as the string.
                Type(editor, "-5");
                Assert.True(grid.EndEdit());
                Assert.Equal(-5.0, grid[0, 0].Value);
            }
        }

        /// <summary>
        /// CellTemplate accepts only DataGridViewValueTextCell or a subclass of it. A plain text
        /// box cell throws InvalidCastException, and a subclass instance is kept as the same
        /// object.
        /// </summary>
        [Fact]
        public void ValueColumnTakesOnlyValueCellsAsTemplate()
        {
            var column = new DataGridViewValueTextColumn();
            Assert.Throws<InvalidCastException>(() => column.CellTemplate = new DataGridViewTextBoxCell());
            var cell = new SubValueCell();
            column.CellTemplate = cell;
            Assert.Same(cell, column.CellTemplate);
        }

        /// <summary>
        /// A derived cell, used to show that subclasses pass the template check.
        /// </summary>
        class SubValueCell : DataGridViewValueTextCell { }

        // The bar fills Value/MaxValue of the width; a drag moves the control by the mouse in
        // its parent's coordinates; a click opens the help file's text.
        [Fact]
        public void StatusScreenDrawsItsBarMovesInItsParentAndShowsHelp()
        {
            // A white background with ShowLargeText off leaves the bar as the coloured area. Value
            // 40 of MaxValue 160 is a quarter, so on the 200-wide control the bar ends near x=50,
            // and the samples at x=40 and x=60 fall on either side of it.
            var screen = new MyTextScreen { Location = new Point(10, 10), Size = new Size(200, 60), BackColor = Color.White,
                ShowLargeText = false, Value = 40, MaxValue = 160, TitleLogNoPathName = "MiscTestsHelp.txt" };
            // The help file is written where the screen reads it: Cfgs/LogNos under the system
            // root folder, with the name given in TitleLogNoPathName.
            string dir = Path.Combine(HelperHHTEnvironment.GetSystemRootFolder(), "Cfgs", "LogNos");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "MiscTestsHelp.txt"), "help text");
            using (Form form = Host(screen, 400, 300))
            {
                Bitmap bmp = Shot(screen);
                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(40, 45).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(60, 45).ToArgb());

                string shown = null;
                // The test expects the mouse-up call to return only after the dialog closes. This
                // timer ticks on the message loop while the dialog runs. It records the dialog's
                // title and first control's text, then closes the dialog.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dlg = Application.OpenForms.OfType<FrmShowHTML>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    shown = dlg.Text + ":" + dlg.Controls[0].Text;
                    dlg.Close();
                };
                // The grab is at (5,6) inside the control, and the cursor then goes to form point
                // (105,86). The new location is that point minus the grab, (100,80). The move
                // event carries zeros, so the position must come from Cursor.Position.
                Raise(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 6, 0));
                Cursor.Position = form.PointToScreen(new Point(105, 86));
                Raise(screen, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                Assert.Equal(new Point(100, 80), screen.Location);
                timer.Start();
                // A mouse-up at the same point in the control opens the help dialog.
                Raise(screen, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 6, 0));
                timer.Dispose();
                Assert.Equal("帮助:help text", shown);
            }
        }
    }
}
