/*
 * The menu skin MyMenuStrip.Init copies from its properties when it builds a MacMenuStripRender:
 * drop-down items (Item*), the item whose menu is open (Title*), the bar's items (BaseItem*), the
 * separators and the bar's colour and border. The renderer reads these values when it paints.
 */
using System.Drawing;

namespace AppControl.Render
{
    public class ToolStripColorTable
    {
        public ToolStripColorTable(RoundStyle radiusStyle)
        {
            RadiusStyle = radiusStyle;
        }

        /// <summary>控件圆角样式</summary>
        public RoundStyle RadiusStyle { get; set; }

        public int ItemRadius { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public bool ItemBorderShow { get; set; }
        public Color ItemBorder { get; set; }
        public bool ItemAnamorphosis { get; set; }
        /// <summary>弹出菜单分隔符与边框的颜色</summary>
        public Color DropDownImageSeparator { get; set; }

        public bool TitleAnamorphosis { get; set; }
        public Color TitleColor { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }

        public Color Base { get; set; }
        public Image BaseItemMouse { get; set; }
        public Image BaseItemDown { get; set; }
        public Color BaseItemHover { get; set; }
        public Color BaseItemPressed { get; set; }
        public Color BaseItemBorder { get; set; }
        public bool BaseItemBorderShow { get; set; }
        public bool BaseItemAnamorphosis { get; set; }
        public int BaseItemRadius { get; set; }
        public RoundStyle BaseItemRadiusStyle { get; set; }
        /// <summary>菜单栏分隔符颜色 (MyMenuStrip.BaseItemSplitter)</summary>
        public Color ItemSplitter { get; set; }
        /// <summary>菜单栏边框颜色 (MyMenuStrip.BaseBorder)</summary>
        public Color Border { get; set; }
    }
}
