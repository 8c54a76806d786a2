/*
 * Adds a VScroll flag to a ToolStripDropDown; the flag hides the base member, defaults to true and
 * is not read in this class.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using AppWin32;
using AppHelper;
using AppResource;

namespace AppControl
{
    public class MyToolStripDropDown : ToolStripDropDown
    {
        /// <summary>
        /// 是否显示滚动条
        /// </summary>
        public new bool VScroll { get; set; } = true;

        public MyToolStripDropDown()
        {
        }
    }
}
