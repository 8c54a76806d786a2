/*
 * Windows Forms control that holds a collection of ButtonItem entries and turns mouse-up clicks
 * into selection changes and ButtonClick notifications. OnPaint lays out and draws the visible
 * items, and the other mouse handlers give them their hover and pressed looks. OnMouseUp
 * hit-tests each enabled item's Rectangle. It then either toggles the item's IsSelect flag (multi-select) or goes through
 * SelectedIndex, which clears the previously indexed item, marks the new one, raises
 * SelectedIndexChanged and repaints. SelectedName does the same selection by item name.
 * SelectedIndexChanged and SelectedItemChanged are stored in the control's Events list under
 * static keys. ButtonClick is a field event whose sender is the clicked ButtonItem rather than the
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using AppHelper;
namespace AppControl
{
    /// <summary>
    /// 名称：MyButtonList
    /// 剪辑：增加ButtonClick事件
    /// </summary>
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("Items")]
    public class MyButtonList : Control
    {
        #region 变量
        #region 私有变量
        /// <summary>
        /// Created once in Initialize. Items has only a getter, so callers and the designer change
        /// the contents but never replace the collection.
        /// </summary>
        ButtonItemCollection _items;
        Size _itemSize;
        Size _imageSize;
        int _itemSpace;
        /// <summary>
        /// -1 means no item is selected. SelectedIndex and SelectedName both treat -1 as having no
        /// previous item to clear.
        /// </summary>
        int _selectedIndex;
        Color _selectColor;
        Color _normalColor;
        RoundStyle _roundStyle;
        int _radius;
        bool _multiSelect;
        bool _itemBoder;
        ButtonItem _selectedItem;
        /// <summary>
        /// Keeps the last value written to SelectedName even when no item matched it. Changes made
        /// through SelectedIndex or clicks do not update it.
        /// </summary>
        string _selectedName;
        [Category("附加属性")]
        [Description("边框颜色")]
        Color _borderColor;
        #endregion
        #region 公共变量
        #region 静态变量
        /// <summary>
        /// SelectedIndexChanged事件的代理
        /// </summary>
        static readonly object EventSelectedIndexChanged = new object();
        /// <summary>
        /// SelectedItemChanged事件的代理
        /// </summary>
        static readonly object EventSelectedItemChanged = new object();
        #endregion
        #endregion
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public MyButtonList()
        {
            // Runs before anything else can touch the control, so Items is never null and
            // SelectedIndex starts at -1.
            Initialize();
        }
        #endregion
        #region 属性
        /// <summary>
        /// 获取或设置 List 中的 item 项集合
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("按钮")]
        public ButtonItemCollection Items
        {
            // Content serialization makes the designer write out the items themselves rather than
            // assign a new collection.
            get { return _items; }
        }

        /// <summary>
        /// 数据源: one enabled, visible button per string (its Text and Name), replacing the items.
        /// </summary>
        [Browsable(false)]
        public List<string> DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                _items.Clear();
                _selectedIndex = -1;
                _selectedItem = null;
                if (value != null)
                {
                    foreach (string text in value)
                    {
                        _items.Add(new ButtonItem() { Text = text, Name = text, Enable = true, Visible = true });
                    }
                }
                Invalidate();
            }
        }
        List<string> _dataSource;

        /// <summary>
        /// 按钮选中状态: each item's IsSelect, in order.
        /// </summary>
        [Browsable(false)]
        public List<bool> ButtonChecked
        {
            get { return _items.ConvertAll(item => item.IsSelect); }
        }

        /// <summary>
        /// 获取或设置 item 的大小
        /// </summary>
        [Description("Item 的大小")]
        public Size ItemSize
        {
            get { return _itemSize; }
            set
            {
                _itemSize = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 间的间隔
        /// </summary>
        [Description("项与项之间的间隔")]
        public int ItemSpace
        {
            get { return _itemSpace; }
            set
            {
                _itemSpace = value;
            }
        }

        /// <summary>
        /// 获取或设置圆角样式
        /// </summary>
        [Category("附加属性")]
        [DefaultValue(typeof(RoundStyle), "1")]
        [Description("圆角路径样式")]
        public RoundStyle RoundStyle
        {
            get
            {
                return _roundStyle;
            }

            set
            {
                _roundStyle = value;
            }
        }

        /// <summary>
        /// 控制圆弧的大小
        /// </summary>
        [Category("附加属性")]
        [Description("圆弧大小")]
        [DefaultValue(4)]
        public int Radius
        {
            get
            {
                return _radius;
            }

            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// 获取或设置普通时颜色
        /// </summary>
        [Category("附加属性")]
        [Description("正常背景颜色")]
        [DefaultValue(typeof(Color))]
        public virtual Color NormalColor
        {
            get
            {
                return _normalColor;
            }

            set
            {
                _normalColor = value;
            }
        }

        /// <summary>
        /// 获取或设置选中时颜色
        /// </summary>
        [Category("附加属性")]
        [Description("选中背景颜色")]
        [DefaultValue(typeof(Color))]
        public virtual Color SelectColor
        {
            get
            {
                return _selectColor;
            }

            set
            {
                _selectColor = value;
            }
        }
        /// <summary>
        /// 获取 MyButtonList 中选中的Item
        /// </summary>
        [Description("当前选中的 Item")]
        [Browsable(false)]
        public ButtonItem SelectedItem
        {
            get { return _selectedItem; }
        }
        /// <summary>
        /// 获取或设置 MyButtonList 中选中 Item 的索引值
        /// </summary>
        [Description("选中 Item 的索引")]
        [Browsable(false)]
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {

                // Acts only on a real change, so assigning the current index raises no event.
                // Example in single-select mode with index 2 selected: setting 5 clears
                // items[2].IsSelect, stores 5, sets items[5].IsSelect, raises SelectedIndexChanged
                // and repaints. Any index other than -1 must be within 0..Count-1, or the list
                // indexer throws.
                if ((_selectedIndex != value))
                {
                    // Only in single-select mode: in multi-select mode every item keeps the flag
                    // that its own clicks toggled.
                    if (MutiSelect == false && (_selectedIndex != -1))
                    {
                        _items[_selectedIndex].IsSelect = false;
                    }
                    _selectedIndex = value;
                    _selectedItem = value == -1 ? null : _items[value];

                    // Marks the new item only in single-select mode. In multi-select mode
                    // OnMouseUp has already toggled the flag itself.
                    if (MutiSelect == false && (_selectedIndex != -1) && (value != -1))
                    {
                        _items[_selectedIndex].IsSelect = true;
                    }
                    // The flags are updated before the event fires, so handlers see the new
                    // selection state.
                    OnSelectedIndexChanged(EventArgs.Empty);
                    OnSelectedItemChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 获取或设置 MyButtonList 中选中 Item 的名称
        /// </summary>
        [Description("选中 Item 的索引")]
        [Browsable(false)]
        public string SelectedName
        {
            get { return _selectedName; }
            set
            {
                // Stored before the search, so the getter returns this value even when no item has
                // the name.
                _selectedName = value;
                if ((_items != null) && (value != null))
                {
                    for (int i = 0; i < this._items.Count; i++)
                    {
                        // Items are scanned in order, and the first item with this name that is
                        // not already selected is chosen. If the selected item at index 1 and item
                        // 4 share the name, setting that name moves the selection to 4. If no item
                        // matches, nothing else changes.
                        if ((_items[i].Name == value) && (_selectedIndex != i))
                        {
                            int currentIndex = _selectedIndex;
                            _selectedIndex = i;
                            _selectedItem = _items[i];

                            // As in SelectedIndex, flags change only in single-select mode; the
                            // old item is cleared when something was selected before.
                            if (MutiSelect == false && (i != -1))
                            {
                                if (currentIndex != -1)
                                    _items[currentIndex].IsSelect = false;
                                _items[_selectedIndex].IsSelect = true;
                            }
                            OnSelectedIndexChanged(EventArgs.Empty);
                            OnSelectedItemChanged(EventArgs.Empty);
                            Invalidate();
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取或设置是否允许选中多个
        /// </summary>
        [Description("是否允许多选")]
        [DefaultValue(false)]
        [Category("附加属性")]
        public bool MutiSelect
        {
            get
            {
                return _multiSelect;
            }

            // Switching modes leaves every item's IsSelect flag as it is.
            set
            {
                _multiSelect = value;
            }
        }
        /// <summary>
        /// 获取或设置 Item 是否显示边框
        /// </summary>
        [Category("附加属性")]
        [Description("是否显示边框")]
        public bool ItemBoder
        {
            get
            {
                return _itemBoder;
            }

            set
            {
                _itemBoder = value;
            }
        }
        /// <summary>
        /// 获取或设置边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // Only this property repaints on change; the other appearance setters store their
                // value alone.
                Invalidate();
            }
        }
        /// <summary>
        /// 获取控件的默认大小
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                // Used by Control when the control is created without an explicit size.
                return new Size(80, 30);
            }
        }
        #endregion
        #region 事件
        /// <summary>
        /// 选中索引改变事件
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            // Handlers are kept in the per-instance Events list under a shared static key, so each
            // control keeps its own handlers and they are looked up by key identity.
            add { Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }
        /// <summary>
        /// 选中项改变事件
        /// </summary>
        public event EventHandler SelectedItemChanged
        {
            add { Events.AddHandler(EventSelectedItemChanged, value); }
            remove { Events.RemoveHandler(EventSelectedItemChanged, value); }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 初始化值
        /// </summary>
        void Initialize()
        {
            _imageSize = new Size(200, 33);
            _items = new ButtonItemCollection(this);
            _itemSize = new Size(60, 23);
            _itemSpace = 1;
            // Default colours for selected and unselected items, as returned by SelectColor and
            // NormalColor.
            _selectColor = Color.FromArgb(17, 117, 217);
            _normalColor = Color.FromArgb(220, 220, 249);
            _selectedIndex = -1;
            _multiSelect = false;
            _itemBoder = true;
            // As the DefaultValue attributes of RoundStyle and Radius say.
            _roundStyle = RoundStyle.All;
            _radius = 4;
        }
        /// <summary>
        /// 重写绘图事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Visible items are laid out left to right, ItemSpace apart, starting a new row when
            // the next one would pass the right edge; a hidden item gets an empty Rectangle.
            int x = 0, y = 0;
            foreach (ButtonItem item in _items)
            {
                if (item.Visible == false)
                {
                    item.Rectangle = Rectangle.Empty;
                    continue;
                }
                if (x > 0 && x + _itemSize.Width > Width)
                {
                    x = 0;
                    y += _itemSize.Height + _itemSpace;
                }
                item.Rectangle = new Rectangle(new Point(x, y), _itemSize);
                x += _itemSize.Width + _itemSpace;

                // Selected or normal colour, lighter under the mouse and darker while pressed.
                Color back = item.IsSelect ? _selectColor : _normalColor;
                if (item.MouseState == ControlState.Hover)
                    back = ControlPaint.Light(back);
                else if (item.MouseState == ControlState.Pressed)
                    back = ControlPaint.Dark(back);
                Rectangle rect = new Rectangle(item.Rectangle.X, item.Rectangle.Y, item.Rectangle.Width - 1, item.Rectangle.Height - 1);
                using (GraphicsPath path = MethodApp.GetRoundRectPath(rect, _radius, _roundStyle))
                using (SolidBrush brush = new SolidBrush(back))
                {
                    g.FillPath(brush, path);
                    if (_itemBoder)
                    {
                        using (Pen pen = new Pen(_borderColor))
                            g.DrawPath(pen, path);
                    }
                }
                // An image sits at the left, square to the item's height; the text takes the rest.
                Rectangle textRect = item.Rectangle;
                if (item.Image != null)
                {
                    int side = rect.Height - 4;
                    g.DrawImage(item.Image, new Rectangle(rect.X + 2, rect.Y + 2, side, side));
                    textRect = new Rectangle(rect.X + side + 4, rect.Y, rect.Width - side - 4, rect.Height);
                }
                TextRenderer.DrawText(g, item.Text, Font, textRect, item.Enable ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SetMouseState(e.Location, e.Button == MouseButtons.Left ? ControlState.Pressed : ControlState.Hover);
        }
        /// <summary>
        /// 当鼠标移除过后
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetMouseState(new Point(-1, -1), ControlState.Normal);
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SetMouseState(e.Location, ControlState.Pressed);
        }

        /// <summary>
        /// Gives the enabled item under point the state hitState and every other item Normal,
        /// repainting when a state changed.
        /// </summary>
        void SetMouseState(Point point, ControlState hitState)
        {
            bool changed = false;
            foreach (ButtonItem item in _items)
            {
                ControlState state = item.Enable && item.Rectangle.Contains(point) ? hitState : ControlState.Normal;
                if (item.MouseState != state)
                {
                    item.MouseState = state;
                    changed = true;
                }
            }
            if (changed)
                Invalidate();
        }

        /// <summary>
        /// 单击按钮时触发
        /// </summary>
        [Category("附加属性")]
        [Description("单击按钮时触发")]
        public event EventHandler ButtonClick;

        /// <summary>
        /// 鼠标弹起时
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The mouse coordinates are client coordinates, the same space as each item's
            // Rectangle, which OnPaint lays out.
            var point = new Point(e.X, e.Y);
            SetMouseState(point, ControlState.Hover);
            var items = _items;
            if (items.Count > 0)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    // Disabled items are skipped, and Enable starts false, so items must be
                    // enabled before they respond.
                    if (items[i].Enable == false) continue;

                    // The first enabled item containing the point wins and the loop breaks, so
                    // where rectangles overlap the lower index takes the click.
                    if (items[i].Rectangle.Contains(point))
                    {
                        if (_multiSelect)
                        {
                            // Only a left click toggles the item here, but any button still moves
                            // SelectedIndex and raises ButtonClick. Example: right-clicking item 3
                            // leaves its flag alone, sets SelectedIndex to 3 and fires ButtonClick.
                            if (MouseButtons.Left == e.Button)
                            {
                                items[i].IsSelect = !items[i].IsSelect;
                                this.Invalidate();
                            }
                            SelectedIndex = i;

                            // The sender is the clicked ButtonItem, not this control.
                            if (ButtonClick != null)
                                ButtonClick(items[i], EventArgs.Empty);

                        }
                        else
                        {
                            // In single-select mode, buttons other than the left are ignored
                            // completely.
                            if (MouseButtons.Left == e.Button)
                            {
                                SelectedIndex = i;
                                if (ButtonClick != null)
                                    ButtonClick(items[i], EventArgs.Empty);
                            }
                        }
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 引发选中状态发生改变时
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnSelectedItemChanged(EventArgs e)
        {
            // Gets the combined delegate stored under the key; it is null when no handler is
            // attached.
            EventHandler handler = Events[EventSelectedItemChanged] as EventHandler;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// 引发选中索引发生改变时
        /// </summary>
        /// <param name="e"></param>
        public virtual void OnSelectedIndexChanged(EventArgs e)
        {
            // Public and virtual, so a derived control can add behaviour around the notification.
            // SelectedIndex and SelectedName call it after every selection change.
            EventHandler handler = Events[EventSelectedIndexChanged] as EventHandler;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// 控件大小调整的时候
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Repaints the whole control whenever its size changes.
            Invalidate();
        }
        #endregion


    }
}
