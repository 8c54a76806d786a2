/*
 * Holds a MyButtonList's ButtonItem entries as a plain List and keeps the control passed in at
 * construction. GetIndexOfRange finds an item's position by scanning in order and returns -1 when
 * the item is absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// 名称：ButtonItemCollection
    /// </summary>
    [ListBindable(false)]
    public class ButtonItemCollection : List<ButtonItem>
    {
        Control _owner;
        /// <summary>
        /// 使用指定的窗口控件初始化 ButtonItemCollection 类的新实例.
        /// </summary>
        public ButtonItemCollection(Control owner)
        {
            _owner = owner;
        }
     
        /// <summary>
        /// 获取 Item 在集合中的索引
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetIndexOfRange(ButtonItem item)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // ButtonItem does not override Equals, so this matches by reference. A null item
                // throws NullReferenceException here instead of returning -1.
                if (item.Equals(this[i]))
                    return i;
            }
            return -1;
        }
    }
}
