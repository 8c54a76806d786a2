using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// 数值文本框: the number box without up/down arrows, as the grid's value column edits with.
    /// </summary>
    public class MyValueText : MyUpDownText
    {
        public MyValueText()
        {
            ShowUpDown = false;
        }

        /// <summary>
        /// 绑定值: the name of the data the box edits.
        /// </summary>
        [Browsable(false)]
        public string DataBindingValue { get; set; }
    }
}
