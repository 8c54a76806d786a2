/*
 * Stores MyEqItem objects as an ordinary List with one added 1-based position lookup;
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
    public class MyEqItemCollection : List<MyEqItem>
    {
        #region 构造函数
        public MyEqItemCollection(Control owner)
        {
            _owner = owner;
        }
        private Control _owner;
        #endregion

        /// <summary>
        /// 获取索引范围
        /// </summary>
        public int GetIndexOfRange(MyEqItem item)
        {
            // IndexOf compares references here, so the third item gives 2 + 1 = 3 and an item not
            // in the list gives 0.
            return this.IndexOf(item) + 1;
        }


    }
}
