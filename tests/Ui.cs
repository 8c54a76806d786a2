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

        // Paints c into a bitmap through DrawToBitmap, which runs its OnPaint as a form's paint does.
        public static Bitmap Shot(Control c)
        {
            var bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(Point.Empty, c.Size));
            return bmp;
        }

        // Runs c's protected input handler (OnMouseDown, OnKeyPress...) as the window system would.
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        // Types keys into c as the window system does: each key's WM_KEYDOWN goes through
        // PreProcessMessage (where c and its parents may take it) and, if none did, its KeyPress.
        public static void Type(Control c, string keys)
        {
            foreach (char ch in keys)
            {
                Keys key = char.IsDigit(ch) ? Keys.D0 + (ch - '0') : char.IsLetter(ch) ? Keys.A + (char.ToUpper(ch) - 'A')
                    : ch == '-' ? Keys.OemMinus : ch == '.' ? Keys.OemPeriod : ch == '\r' ? Keys.Enter : ch == '\t' ? Keys.Tab : Keys.Back;
                Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
                if (!c.PreProcessMessage(ref m))
                    Raise(c, "OnKeyPress", new KeyPressEventArgs(ch));
            }
        }

        public const int Move = 0x200, Down = 0x201, Up = 0x202;

        // Sends c the window message of a left-button press (Down), drag (Move) or release (Up) at
        // x, y, as the window system does; a press captures the mouse, so a release raises a
        // button's Click.
        public static void Mouse(Control c, int message, int x, int y)
        {
            Message m = Message.Create(c.Handle, message, (IntPtr)(message == Up ? 0 : 1), (IntPtr)((y << 16) | (x & 0xFFFF)));
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }
    }
}
