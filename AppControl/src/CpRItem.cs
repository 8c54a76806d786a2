/*
 * Holds the data for one coloured bar in a chart: a name, text, a custom Tag, a numeric Value, the
 * bar colour, selection and mouse state, and the float area the bar occupies. It implements IItem.
 * Every member only wraps a field, so a change triggers nothing by itself. Unlike ButtonItem,
 * Rectangle and MouseState are public here, the area uses float coordinates, and Visible starts
 * true.
 */
using System.Drawing;
using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// 名称：CpRItem
    /// </summary>
    public class CpRItem : IItem
    {
        #region 变量
        string _name;
        bool _isSelect;
        object _tag;
        /// <summary>
        /// The DefaultValue attribute on Text only informs the designer; the field itself starts
        /// null.
        /// </summary>
        string _text;
        /// <summary>
        /// Float coordinates allow fractional bar positions and sizes. The area starts as an empty
        /// rectangle at the origin.
        /// </summary>
        RectangleF _rect;
        ControlState _mouseState;
        /// <summary>
        /// Starts at 0 until it is assigned.
        /// </summary>
        float _value;
        /// <summary>
        /// Starts true to match the DefaultValue(true) attribute, so the designer writes this
        /// property out only when it is false.
        /// </summary>
        bool _visible = true;
        /// <summary>
        /// Starts red to match the DefaultValue attribute on BackColor, so a bar that has not been
        /// configured is still drawn in a visible colour.
        /// </summary>
        Color _backColor = Color.Red;
        #endregion
        #region 构造函数
        /// <summary>
        /// 初始化 CpRItem 类的新实例
        /// </summary>
        public CpRItem()
        {
        }
        #endregion
        #region 公共属性
        /// <summary>
        /// 获取 CpRItem 类的 Name 属性
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 获取或设置 CpRItem 类的 IsSelect 属性
        /// </summary>
        public bool IsSelect
        {
            get { return _isSelect; }
            set { _isSelect = value; }
        }
        /// <summary>
        /// 获取 CpRItem 类的 Tag 属性
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        /// <summary>
        /// 获取 CpRItem 类的 Text 属性
        /// </summary>
        [DefaultValue("CpRItem")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// 获取或设置 Item 所在控件的区域
        /// </summary>
        public RectangleF Rectangle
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
        ///  获取或设置 Item 鼠标的状态
        /// </summary>
        public ControlState MouseState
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
        ///  获取或设置 Item 保存的值
        /// </summary>
        public float Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }
        /// <summary>
        /// 获取或设置是否参与绘图，但参数能正常配置和均衡计算
        /// </summary>
        [DefaultValue(true)]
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
        /// 柱子背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public Color BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
            }
        }

        #endregion
    }
}
