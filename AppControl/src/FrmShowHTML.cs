/*
 * Shows a help file's text in a modal window. There is no browser engine under Mono, so the text
 * is shown as it is, in a read-only text box.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AppHelper
{
    public class FrmShowHTML : Form
    {
        public FrmShowHTML(string title, string html)
        {
            Text = title;
            ClientSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = html });
        }

        /// <summary>
        /// 读取帮助文件的文本
        /// </summary>
        public static string GetHtmlText(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// 以模态窗口显示帮助文本
        /// </summary>
        public static void ShowAsModalDialog(string title, string html)
        {
            using (FrmShowHTML frm = new FrmShowHTML(title, html))
                frm.ShowDialog();
        }
    }
}
