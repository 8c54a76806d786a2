/*
 * The other part of MyEqControl: SendMessage hands a window message straight to this control's
 * own WndProc, as user32's SendMessage does for a window of the calling thread, so it works under
 * Mono too.
 */
using System;
using System.Windows.Forms;

namespace AppControl
{
	public partial class MyEqControl
	{
		private int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			Message m = Message.Create(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam);
			WndProc(ref m);
			return (int)m.Result;
		}
	}
}
