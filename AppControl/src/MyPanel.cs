using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 面板: a Panel that names up to six buddy controls laid out with it.
    /// </summary>
    public class MyPanel : Panel
    {
        public Control BuddyControl_1 { get; set; }
        public Control BuddyControl_2 { get; set; }
        public Control BuddyControl_3 { get; set; }
        public Control BuddyControl_4 { get; set; }
        public Control BuddyControl_5 { get; set; }
        public Control BuddyControl_6 { get; set; }
    }
}
