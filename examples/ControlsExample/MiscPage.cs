// The "Misc" tab: a skinned menu bar, a routing control, a status screen with a help
// file, a grid column of values and the aqua pill drawing; the label at the bottom tells what
// happened.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppControl;
using AppHelper;

namespace ControlsExample
{
    static partial class Program
    {
        /// <summary>
        /// Fills the page with five demo controls, and every handler writes into the one info label
        /// at y=420.
        /// </summary>
        static partial void AddMisc(TabControl tabs)
        {
            TabPage page = NewPage(tabs, "Menu, routing, screen, grid");
            var info = new Label { Location = new Point(10, 420), AutoSize = true, Text = "Click a menu, an input, the screen or edit a value" };

            // The menu bar, skinned by Init as a form does after setting the properties.
            var menu = new MyMenuStrip
            {
                Dock = DockStyle.None, Location = new Point(10, 10), Size = new Size(560, 26),
                Base = Color.FromArgb(45, 45, 48), BaseFore = Color.White, BaseHoverFore = Color.Yellow,
                BaseBorder = Color.DodgerBlue, BaseItemSplitter = Color.Gray, BaseItemHover = Color.SteelBlue,
                BaseItemPressed = Color.DodgerBlue, BaseItemRadius = 4, BaseItemBorder = Color.LightSkyBlue,
                BaseForeAnamorphosisColor = Color.Navy, BaseForeAnamorphosisBorder = 1,
                TitleColor = Color.DodgerBlue, TitleRadius = 4, ItemHover = Color.LightSkyBlue,
                ItemBorder = Color.DodgerBlue, ItemRadius = 3, ItemRadiusStyle = RoundStyle.All,
                DropDownImageSeparator = Color.SteelBlue
            };
            // A shared click handler; the sender is the clicked menu item, so its own Text is
            // reported.
            EventHandler said = (s, e) => info.Text = "Menu: " + ((ToolStripItem)s).Text;
            var file = new ToolStripMenuItem("File");
            // The Add overload takes text, image and click handler; null gives the item no image.
            file.DropDownItems.Add("Open", null, said);
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add("Save", null, said);
            // The skinned drop-down is set before any items are added, so Inputs and Outputs go
            // into it.
            var view = new ToolStripMenuItem("View") { DropDown = new MyToolStripDropDown() };
            view.DropDownItems.Add("Inputs", null, said);
            view.DropDownItems.Add("Outputs", null, said);
            // Help is a top-level item with its own click handler, while the separator sits
            // between View and Help.
            menu.Items.AddRange(new ToolStripItem[] { file, view, new ToolStripSeparator(), new ToolStripMenuItem("Help", null, said) });
            // Runs after AddRange, so the File, View and Help items already exist when Init runs.
            menu.Init();

            // Eight inputs (the default InputNum) routed to one output.
            var routing = new RoutingControl { Location = new Point(10, 50), Size = new Size(560, 80), OutputName = "Out1", OutPutText = "Amp" };
            // Overrides the size of the inner button list after construction.
            routing.ButtonList.Size = new Size(500, 30);
            routing.ButtonClick += (s, e) => info.Text = "Route: " + string.Join(", ", routing.RouteList);

            // A status screen with its bar; a click opens Cfgs/LogNos/StatusHelp.txt.
            string help = Path.Combine(HelperHHTEnvironment.GetSystemRootFolder(), "Cfgs", "LogNos");
            // Creates every missing folder on the path and does nothing if it already exists.
            Directory.CreateDirectory(help);
            // Overwrites the file on each run, so the screen always finds the same help text.
            File.WriteAllText(Path.Combine(help, "StatusHelp.txt"), "Status screen help\r\nThe bar shows how far the connection has come.");
            // The bar starts at Value 100 of MaxValue 160, and TitleLogNoPathName names the file
            // written just above.
            var screen = new MyTextScreen
            {
                Location = new Point(10, 140), Size = new Size(300, 100), BackColor = Color.WhiteSmoke,
                IsInBottom = true, ShowLargeText = false, ShowBar = true, TitleText = "Connecting...",
                Value = 100, MaxValue = 160, TitleLogNoPathName = "StatusHelp.txt"
            };
            // Move fires on each change of Location, so the label follows the screen while it is
            // dragged.
            screen.Move += (s, e) => info.Text = "Screen dragged to " + screen.Location;

            // A grid whose Gain column is edited with the value box.
            var grid = new DataGridView { Location = new Point(330, 140), Size = new Size(240, 130), AllowUserToAddRows = false, RowHeadersVisible = false };
            // Band is read-only; only the Gain column can be edited.
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Band", ReadOnly = true });
            // The Gain column uses the value box as its editor.
            grid.Columns.Add(new DataGridViewValueTextColumn { HeaderText = "Gain" });
            // Row values follow column order: the band name, then a double gain.
            grid.Rows.Add("Low", 3.0);
            grid.Rows.Add("Mid", 2.75);
            grid.Rows.Add("High", 6.0);
            // The grid indexer takes the column first and then the row.
            grid.CellValueChanged += (s, e) => info.Text = "Grid: row " + e.RowIndex + " = " + grid[e.ColumnIndex, e.RowIndex].Value;

            // DrawMACStyleHelper's aqua pills.
            var pills = new Panel { Location = new Point(10, 290), Size = new Size(300, 110) };
            // Runs on every repaint, so the pills are drawn again each time.
            pills.Paint += (s, e) =>
            {
                DrawMACStyleHelper.DrawAquaPill(e.Graphics, new RectangleF(10, 10, 200, 36), Color.DodgerBlue, Orientation.Horizontal);
                DrawMACStyleHelper.DrawAquaPillSingleLayer(e.Graphics, new RectangleF(10, 60, 200, 36), Color.SeaGreen, Orientation.Horizontal);
                // A 36x100 upright rectangle, drawn with Vertical orientation to suit it.
                DrawMACStyleHelper.DrawAquaPill(e.Graphics, new RectangleF(230, 5, 36, 100), Color.OrangeRed, Orientation.Vertical);
            };

            // The info label is added last, with the rest.
            page.Controls.AddRange(new Control[] { menu, routing, screen, grid, pills, info });
        }
    }
}
