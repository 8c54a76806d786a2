// ControlsExample: one WinForms window that hosts one of each AppControl control, a tab per
// group of controls. Each group fills its tab from a file of its own beside this one.
// Run: mono ControlsExample.exe   (add --shot file.png to save a picture of each tab and exit)
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsExample
{
    static partial class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "AppControl controls", ClientSize = new Size(900, 620) };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);
            AddButtons(tabs);
            AddFaders(tabs);
            AddStrips(tabs);
            AddEditors(tabs);
            AddMisc(tabs);
            int shot = Array.IndexOf(args, "--shot");
            if (shot >= 0 && shot + 1 < args.Length)
            {
                form.Shown += (s, e) => SaveShots(form, tabs, args[shot + 1]);
            }
            Application.Run(form);
        }

        static TabPage NewPage(TabControl tabs, string title)
        {
            var page = new TabPage(title) { AutoScroll = true };
            tabs.TabPages.Add(page);
            return page;
        }

        // Saves one picture per tab (name-<index>.png) and closes the window.
        static void SaveShots(Form form, TabControl tabs, string path)
        {
            string stem = System.IO.Path.ChangeExtension(path, null);
            for (int i = 0; i < tabs.TabPages.Count; i++)
            {
                tabs.SelectedIndex = i;
                Application.DoEvents();
                form.Refresh();
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
                using (var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
                {
                    // A copy of the screen: Mono's DrawToBitmap leaves child controls out.
                    using (var g = Graphics.FromImage(bmp))
                        g.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, form.ClientSize);
                    bmp.Save(stem + "-" + i + ".png", System.Drawing.Imaging.ImageFormat.Png);
                }
                Console.WriteLine("tab " + i + ": " + tabs.TabPages[i].Text);
            }
            form.Close();
        }

        static partial void AddButtons(TabControl tabs);
        static partial void AddFaders(TabControl tabs);
        static partial void AddEditors(TabControl tabs);
        static partial void AddMisc(TabControl tabs);
    }
}
