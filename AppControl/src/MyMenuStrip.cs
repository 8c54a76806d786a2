/*
 * Skins a Windows Forms menu bar by keeping designer-set colours, images, radii and text-glow
 * options and handing them to a MacMenuStripRender. Init must run before the look changes. It
 * copies the title, item and base-item settings into a new ToolStripColorTable, installs a
 * renderer built on that table, and pushes the bar-level colours. After that, giving a Base
 * property a new value calls PaintRenderer, which copies only the back, fore, hover-fore, border
 * and glow values onto the renderer. The colour table keeps what it held when Init ran, so other
 * settings need another Init call before they are seen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using AppWin32;
using System.ComponentModel;
using AppControl.Render;

namespace AppControl
{
    /// <summary>
    /// The toolbox icon is taken from the stock MenuStrip type.
    /// </summary>
    [ToolboxBitmap(typeof(MenuStrip))]
    public class MyMenuStrip : MenuStrip
    {
        /// <summary>
        /// Built anew by each Init call and passed to the renderer installed there; it is null
        /// until Init runs.
        /// </summary>
        private ToolStripColorTable colorTable;

        /// <summary>
        /// Keeps the stock renderer. Until Init is called, property setters only store their
        /// values, because PaintRenderer acts only on a MacMenuStripRender.
        /// </summary>
        public MyMenuStrip()
        {

        }

        public void Init()
        {
            // RadiusStyle goes into the constructor and every other value is assigned after it.
            // The table keeps the values as they are at this moment, and later property changes
            // reach it only when Init runs again.
            colorTable = new ToolStripColorTable(this.RadiusStyle);
            colorTable.ItemRadius = this.ItemRadius;
            colorTable.ItemRadiusStyle = this.ItemRadiusStyle;
            colorTable.ItemHover = this.ItemHover;
            colorTable.ItemPressed = this.ItemPressed;
            colorTable.ItemBorderShow = this.ItemBorderShow;
            colorTable.ItemBorder = this.ItemBorder;
            colorTable.ItemAnamorphosis = this.ItemAnamorphosis;
            colorTable.DropDownImageSeparator = this.DropDownImageSeparator;

            colorTable.TitleAnamorphosis = this.TitleAnamorphosis;
            colorTable.TitleColor = this.TitleColor;
            colorTable.TitleRadius = this.TitleRadius;
            colorTable.TitleRadiusStyle = this.TitleRadiusStyle;
            colorTable.Base = this.Base;
            // Reads the image fields directly; they hold the same values that the BaseItemMouse
            // and BaseItemDown properties return.
            colorTable.BaseItemMouse = this.baseItemMouse;
            colorTable.BaseItemDown = this.baseItemDown;
            colorTable.BaseItemHover = this.BaseItemHover;
            colorTable.BaseItemPressed = this.BaseItemPressed;
            colorTable.BaseItemBorder = this.BaseItemBorder;
            colorTable.BaseItemBorderShow = this.BaseItemBorderShow;
            colorTable.BaseItemAnamorphosis = this.BaseItemAnamorphosis;
            colorTable.BaseItemRadius = this.BaseItemRadius;
            colorTable.BaseItemRadiusStyle = this.BaseItemRadiusStyle;
            // Two bar properties map to table members with other names: BaseItemSplitter becomes
            // ItemSplitter and BaseBorder becomes Border.
            colorTable.ItemSplitter = this.BaseItemSplitter;
            colorTable.Border = this.BaseBorder;

            // Assigning Renderer raises OnRendererChanged, which already pushes the bar-level
            // values. The PaintRenderer call after it repeats that push with the same values.
            this.Renderer = new MacMenuStripRender(colorTable);
            PaintRenderer();
        }

        /// <summary>
        /// Runs each time Renderer is replaced, including from Init. A MacMenuStripRender assigned
        /// from outside therefore also receives the current back, fore, border and glow settings,
        /// while any other renderer is left as it is.
        /// </summary>
        protected override void OnRendererChanged(EventArgs e)
        {
            if (this.Renderer is MacMenuStripRender)
            {
                ((MacMenuStripRender)this.Renderer).Base = this.baseBack;
                ((MacMenuStripRender)this.Renderer).BaseHoverFore = this.baseHoverFore;
                ((MacMenuStripRender)this.Renderer).BaseFore = this.baseFore;
                ((MacMenuStripRender)this.Renderer).BaseBorder = this.baseBorder;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosis = this.baseForeAnamorphosis;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosisColor = this.baseForeAnamorphosisColor;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosisBorder = this.baseForeAnamorphosisBorder;
            }
            // Called after the copy, so RendererChanged subscribers see a renderer that already
            // holds these values.
            base.OnRendererChanged(e);
        }

        /// <summary>
        /// Copies the seven bar-level values onto the renderer and does nothing when the renderer
        /// is another type, for example before Init. Title, item and base-item values are not
        /// copied here because they live in the colour table.
        /// </summary>
        public void PaintRenderer()
        {
            if (this.Renderer is MacMenuStripRender)
            {
                ((MacMenuStripRender)this.Renderer).Base = this.baseBack;
                ((MacMenuStripRender)this.Renderer).BaseHoverFore = this.baseHoverFore;
                ((MacMenuStripRender)this.Renderer).BaseFore = this.baseFore;
                ((MacMenuStripRender)this.Renderer).BaseBorder = this.baseBorder;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosis = this.baseForeAnamorphosis;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosisColor = this.baseForeAnamorphosisColor;
                ((MacMenuStripRender)this.Renderer).BaseForeAnamorphosisBorder = this.baseForeAnamorphosisBorder;
            }
        }

        #region Base
        /// <summary>
        /// Starts as true, so text glow is on unless it is turned off.
        /// </summary>
        bool baseForeAnamorphosis = true;
        [Category("Base")]
        [Description("BaseItem字体是否有辉光效果")]
        public bool BaseForeAnamorphosis
        {
            get { return baseForeAnamorphosis; }
            set
            {
                // Every setter in this region compares first, so assigning the current value skips
                // the renderer update.
                if (baseForeAnamorphosis != value)
                {
                    baseForeAnamorphosis = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Size of the glow halo around the text; starts at 0.
        /// </summary>
        int baseForeAnamorphosisBorder = 0;
        [Category("Base")]
        [Description("BaseItem辉光字体光圈大小")]
        public int BaseForeAnamorphosisBorder
        {
            get { return baseForeAnamorphosisBorder; }
            set
            {
                if (baseForeAnamorphosisBorder != value)
                {
                    baseForeAnamorphosisBorder = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Colour fields that are never assigned hold Color.Empty, and that is what PaintRenderer
        /// passes on.
        /// </summary>
        Color baseForeAnamorphosisColor;
        [Description("BaseItem辉光字体光圈颜色")]
        [Category("Base")]
        public Color BaseForeAnamorphosisColor
        {
            get { return baseForeAnamorphosisColor; }
            set
            {
                if (baseForeAnamorphosisColor != value)
                {
                    baseForeAnamorphosisColor = value;
                    PaintRenderer();
                }
            }
        }


        /// <summary>
        /// Backing field for Base; PaintRenderer copies it to the renderer's Base.
        /// </summary>
        Color baseBack;
        [Description("Base背景颜色")]
        [Category("Base")]
        public Color Base
        {
            get { return baseBack; }
            set
            {
                if (baseBack != value)
                {
                    baseBack = value;
                    PaintRenderer();
                }
            }
        }  

        Color baseFore;
        [Category("Base")]
        [Description("Base字体颜色")]
        public Color BaseFore
        {
            get { return baseFore; }
            set
            {
                if (baseFore != value)
                {
                    baseFore = value;
                    PaintRenderer();
                }
            }
        }

        Color baseHoverFore;
        [Description("Base悬浮时字体颜色")]
        [Category("Base")]
        public Color BaseHoverFore
        {
            get { return baseHoverFore; }
            set
            {
                if (baseHoverFore != value)
                {
                    baseHoverFore = value;
                    PaintRenderer();
                }
            }
        }

        Color baseBorder;
        [Category("Base")]
        [Description("Base边框颜色")]
        public Color BaseBorder
        {
            get { return baseBorder; }
            set
            {
                if (baseBorder != value)
                {
                    baseBorder = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Starts with the same colour as the splitter field.
        /// </summary>
        Color baseItemBorder = Color.FromArgb(149, 195, 236);
        [Description("BaseItem边框颜色")]
        [Category("Base")]
        public Color BaseItemBorder
        {
            get { return baseItemBorder; }
            set
            {
                if (baseItemBorder != value)
                {
                    baseItemBorder = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Reaches the renderer only through the colour table built in Init. The PaintRenderer call
        /// in this setter does not copy it, and the same holds for the other BaseItem settings
        /// below.
        /// </summary>
        bool baseItemBorderShow = true;
        [Description("BaseItem是否显示边框")]
        [Category("Base")]
        public bool BaseItemBorderShow
        {
            get { return baseItemBorderShow; }
            set
            {
                if (baseItemBorderShow != value)
                {
                    baseItemBorderShow = value;
                    PaintRenderer();
                }
            }
        }

        Color baseItemHover;
        [Category("Base")]
        [Description("BaseItem悬浮时颜色")]
        public Color BaseItemHover
        {
            get { return baseItemHover; }
            set
            {
                if (baseItemHover != value)
                {
                    baseItemHover = value;
                    PaintRenderer();
                }
            }
        }

        Color baseItemPressed;
        [Description("BaseItem点击时颜色")]
        [Category("Base")]
        public Color BaseItemPressed
        {
            get { return baseItemPressed; }
            set
            {
                if (baseItemPressed != value)
                {
                    baseItemPressed = value;
                    PaintRenderer();
                }
            }
        }

        bool baseItemAnamorphosis = true;
        [Category("Base")]
        [Description("颜色绘制BaseItem时，是否启用颜色渐变效果")]
        public bool BaseItemAnamorphosis
        {
            get { return baseItemAnamorphosis; }
            set
            {
                if (baseItemAnamorphosis != value)
                {
                    baseItemAnamorphosis = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Starts at 0 and pairs with BaseItemRadiusStyle, which starts as RoundStyle.All.
        /// </summary>
        int baseItemRadius = 0;
        [Description("Base圆角大小")]
        [Category("Base")]
        public int BaseItemRadius
        {
            get { return baseItemRadius; }
            set
            {
                if (baseItemRadius != value)
                {
                    baseItemRadius = value;
                    PaintRenderer();
                }
            }
        }

        RoundStyle baseItemRadiusStyle = RoundStyle.All;
        [Category("Base")]
        [Description("Base圆角样式")]
        public RoundStyle BaseItemRadiusStyle
        {
            get { return baseItemRadiusStyle; }
            set
            {
                if (baseItemRadiusStyle != value)
                {
                    baseItemRadiusStyle = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Declared nullable but given a colour at the start. The setter only ever stores a
        /// non-null Color, so the getter's Value never meets null.
        /// </summary>
        Color? itemSplitter = Color.FromArgb(149, 195, 236);
        [Description("BaseItem分隔符颜色")]
        [Category("Base")]
        public Color BaseItemSplitter
        {
            get { return itemSplitter.Value; }
            set
            {
                // The incoming Color is lifted to Color? for this comparison, so it counts as
                // equal when the colours match.
                if (itemSplitter != value)
                {
                    itemSplitter = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Images are compared by reference, so a different Image object with the same pixels still
        /// counts as a change.
        /// </summary>
        Image baseItemDown;
        [Category("Base")]
        [Description("BaseItem按下时背景图")]
        public Image BaseItemDown
        {
            get { return baseItemDown; }
            set
            {
                if (baseItemDown != value)
                {
                    baseItemDown = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Like BaseItemDown, this is handed to the colour table by reference in Init.
        /// </summary>
        Image baseItemMouse;
        [Category("Base")]
        [Description("BaseItem悬浮时背景图")]
        public Image BaseItemMouse
        {
            get { return baseItemMouse; }
            set
            {
                if (baseItemMouse != value)
                {
                    baseItemMouse = value;
                    PaintRenderer();
                }
            }
        }

        /// <summary>
        /// Starts as null. The getter turns null into Rectangle.Empty, so reading the property
        /// before any assignment returns an all-zero rectangle.
        /// </summary>
        Rectangle? backRect = null;
        [Category("Base")]
        [Description("九宫绘画区域")]
        public Rectangle BackRectangle
        {
            get { return backRect.GetValueOrDefault(); }
            set
            {
                // Because null differs from every Rectangle, the first assignment counts as a
                // change even when it is Rectangle.Empty.
                if (backRect != value)
                {
                    backRect = value;
                    PaintRenderer();
                }
            }
        }
        #endregion

        

        #region 菜单标头部分
        /// <summary>
        /// Title settings reach the renderer only through the table built in Init, and
        /// PaintRenderer does not copy them. titleRadius starts at 0 and titleRadiusStyle at the
        /// enum's default member.
        /// </summary>
        bool titleAnamorphosis = true;
        Color titleColor;
        int titleRadius;
        RoundStyle titleRadiusStyle;

        [Category("Title")]
        [Description("菜单标头背景色是否启用渐变")]
        public bool TitleAnamorphosis
        {
            get { return titleAnamorphosis; }
            set
            {
                if (titleAnamorphosis != value)
                {
                    titleAnamorphosis = value;
                    PaintRenderer();
                }
            }
        }
        [Description("菜单标头背景色")]
        [Category("Title")]
        public Color TitleColor
        {
            get { return titleColor; }
            set
            {
                if (titleColor != value)
                {
                    titleColor = value;
                    PaintRenderer();
                }
            }
        }
        [Description("菜单标头圆角大小")]
        [Category("Title")]
        public int TitleRadius
        {
            get { return titleRadius; }
            set
            {
                if (titleRadius != value)
                {
                    titleRadius = value;
                    PaintRenderer();
                }
            }
        }
        [Description("菜单标头圆角样式")]
        [Category("Title")]
        public RoundStyle TitleRadiusStyle
        {
            get { return titleRadiusStyle; }
            set
            {
                if (titleRadiusStyle != value)
                {
                    titleRadiusStyle = value;
                    PaintRenderer();
                }
            }
        }

        #endregion

        #region 菜单及菜单子项部分
        /// <summary>
        /// These are plain auto-properties, so setting them triggers no repaint or renderer update.
        /// </summary>
        [Category("Skin")]
        [Description("控件背景色")]
        public Color Back { get; set; }

        [Description("控件字体颜色")]
        [Category("Skin")]
        public Color Fore { get; set; }
        [Description("控件悬浮时字体颜色")]
        [Category("Skin")]
        public Color HoverFore { get; set; }

        [Description("控件圆角大小")]
        [Category("Skin")]
        public int BackRadius { get; set; }

        /// <summary>
        /// Read once by Init as the argument to the ToolStripColorTable constructor.
        /// </summary>
        [Description("控件圆角样式")]
        [Category("Skin")]
        public RoundStyle RadiusStyle { get; set; }


        [Category("Skin")]
        [Description("箭头颜色")]
        public Color Arrow { get; set; }

        /// <summary>
        /// Copied into the colour table by Init.
        /// </summary>
        [Category("Skin")]
        [Description("弹出菜单分隔符与边框的颜色")]
        public Color DropDownImageSeparator { get; set; }
        #endregion

        #region 菜单项部分
        /// <summary>
        /// Item settings have plain setters with no PaintRenderer call, and Init copies them into
        /// the colour table. They take effect at the next Init. By default the border is shown, the
        /// gradient is on and the radius is 0.
        /// </summary>
        bool itemBorderShow = true;
        bool itemAnamorphosis = true;
        int itemRadius;
        RoundStyle itemRadiusStyle;

        [Category("Item")]
        [Description("Item边框颜色")]
        public Color ItemBorder { get; set; }

        /// <summary>
        /// Init copies this value to the table's ItemBorderShow.
        /// </summary>
        [Category("Item")]
        [Description("Item背景色是否启用渐变")]
        public bool ItemBorderShow
        {
            get { return itemBorderShow; }
            set { itemBorderShow = value; }
        }

        [Category("Item")]
        [Description("Item悬浮时背景色")]
        public Color ItemHover { get; set; }

        [Category("Item")]
        [Description("Item按下时背景色")]
        public Color ItemPressed { get; set; }

        /// <summary>
        /// Init copies this value to the table's ItemAnamorphosis.
        /// </summary>
        [Description("Item是否启用渐变")]
        [Category("Item")]
        public bool ItemAnamorphosis
        {
            get { return itemAnamorphosis; }
            set { itemAnamorphosis = value; }
        }

        [Description("Item圆角大小")]
        [Category("Item")]
        public int ItemRadius
        {
            get { return itemRadius; }
            set { itemRadius = value; }
        }

        [Category("Item")]
        [Description("Item圆角样式")]
        public RoundStyle ItemRadiusStyle
        {
            get { return itemRadiusStyle; }
            set { itemRadiusStyle = value; }
        }

        #endregion
    }
}
