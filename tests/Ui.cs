using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    // How the control tests show a control and feed it input.
    static class Ui
    {
        // Shows c on a form of its own, as a window of the program would.
        public static Form Host(Control c, int width = 700, int height = 300)
        {
            var form = new Form { ClientSize = new Size(width, height), StartPosition = FormStartPosition.Manual, Location = new Point(100, 100) };
            form.Controls.Add(c);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Runs c's protected input handler (OnMouseDown, OnKeyPress...) as the window system would.
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }
    }
}
