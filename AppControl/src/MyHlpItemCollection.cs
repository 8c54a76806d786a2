/*
 * Stores MyHlpItem objects as an ordinary List with one added 1-based position lookup;
 * ListBindable(false) keeps designers from offering it as a data-binding source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace AppControl
{
    /// <summary>
    /// 图像器集合。
    /// </summary>
    [System.ComponentModel.ListBindable(false)]
    [Serializable]
    public class MyHlpItemCollection : List<MyHlpItem>
    {
        #region 构造函数
        public MyHlpItemCollection(Control owner)
        {
            _owner = owner;
        }
        private Control _owner;

        /// <summary>
        /// 获取索引范围
        /// </summary>
        public int GetIndexOfRange(MyHlpItem item)
        {
            // IndexOf compares references here, so the first item gives 0 + 1 = 1 and an item not
            // in the list gives 0.
            return this.IndexOf(item) + 1;
        }
        #endregion
    }
}
