/*
 * Holds the data for one button in MyButtonList: its text, the name that SelectedName looks up, an
 * image, a custom Tag, and flags for selection, visibility and enabled state. The list reads
 * Enable and the internal Rectangle in OnMouseUp to decide which item a click lands on, and it
 * writes IsSelect as the selection changes. Every property only wraps a field and raises no
 * notification, so setting one does not repaint the owning control.
 */
using System.Drawing;
using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// 名称：ButtonItem
    /// </summary>
    public class ButtonItem
    {
        #region 私有变量
        /// <summary>
        /// SelectedName compares against this by exact, case-sensitive string equality.
        /// </summary>
        string _name;
        Image _image;
        /// <summary>
        /// MyButtonList writes this flag. In multi-select mode a left click toggles it, and in
        /// single-select mode SelectedIndex and SelectedName move it from one item to another.
        /// </summary>
        bool _isSelect;
        object _tag;
        /// <summary>
        /// The DefaultValue attribute on Text only informs the designer; the field itself starts
        /// null.
        /// </summary>
        string _text;
        /// <summary>
        /// Starts false, whereas CpRItem's Visible starts true.
        /// </summary>
        bool _visible;
        /// <summary>
        /// The hit-test area in the owning control's client coordinates. OnMouseUp tests the
        /// mouse-up point with Rectangle.Contains, which counts the left and top edges but not the
        /// right and bottom edges. For example, with X 0 and Width 60, point x 59 hits and x 60
        /// misses.
        /// </summary>
        Rectangle _rect;
        ControlState _mouseState;
        /// <summary>
        /// Starts false, so a newly created item ignores clicks in MyButtonList until Enable is set
        /// to true.
        /// </summary>
        bool _enable;
        #endregion
        #region 构造函数
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public ButtonItem()
        {

        }
        #endregion
        #region 属性
        /// <summary>
        /// 获取或设置 Item 中的 Name 名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 获取或设置 Item 中的 Image
        /// </summary>
        public Image Image
        {
            get
            {
                return _image;
            }

            set
            {
                _image = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 是否选中
        /// </summary>
        public bool IsSelect
        {
            get
            {
                return _isSelect;
            }

            set
            {
                _isSelect = value;
            }
        }
        /// <summary>
        /// 获取或设置 自定义数据
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }

            set
            {
                _tag = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 中的 Text 名称
        /// </summary>
        [DefaultValue("ButtonItem")]
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 是否可视
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                _visible = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 所在的大小区域
        /// </summary>
        internal System.Drawing.Rectangle Rectangle
        {
            get
            {
                return _rect;
            }

            set
            {
                _rect = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 的状态
        /// </summary>
        internal ControlState MouseState
        {
            get
            {
                return _mouseState;
            }

            set
            {
                _mouseState = value;
            }
        }

        /// <summary>
        /// 获取或设置Item的可操作
        /// </summary>
        public bool Enable
        {
            get
            {
                return _enable;
            }

            set
            {
                _enable = value;
            }
        }

        #endregion

    }
}
