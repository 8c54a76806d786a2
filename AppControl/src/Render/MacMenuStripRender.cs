/*
 * Paints a menu bar in the skin of a ToolStripColorTable: the bar in Base with a BaseBorder line
 * under it, the bar's hovered or pressed item (BaseItem*), the bar item whose menu is open
 * (Title*) and the hovered drop-down item (Item*) as rounded shapes, plain or with a gradient
 * (Anamorphosis), and the separators, the image-margin line and the drop-down border. The bar text
 * takes BaseFore (BaseHoverFore while hovered), with a glow halo when BaseForeAnamorphosis is on.
 * What the skin leaves empty is drawn as the professional renderer draws it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AppHelper;

namespace AppControl.Render
{
    public class MacMenuStripRender : ToolStripProfessionalRenderer
    {
        private ToolStripColorTable colorTable;

        /// <summary>
        /// The bar starts with the table's Base and Border; MyMenuStrip then pushes its own values.
        /// </summary>
        public MacMenuStripRender(ToolStripColorTable colorTable)
        {
            this.colorTable = colorTable;
            Base = colorTable.Base;
            BaseBorder = colorTable.Border;
        }

        public Color Base { get; set; }
        public Color BaseFore { get; set; }
        public Color BaseHoverFore { get; set; }
        public Color BaseBorder { get; set; }
        public bool BaseForeAnamorphosis { get; set; }
        public Color BaseForeAnamorphosisColor { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown || Base.IsEmpty)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            using (SolidBrush brush = new SolidBrush(Base))
                e.Graphics.FillRectangle(brush, e.AffectedBounds);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            Rectangle r = e.AffectedBounds;
            if (e.ToolStrip is ToolStripDropDown && !colorTable.DropDownImageSeparator.IsEmpty)
                ControlPaint.DrawBorder(e.Graphics, r, colorTable.DropDownImageSeparator, ButtonBorderStyle.Solid);
            else if (e.ToolStrip is ToolStripDropDown)
                base.OnRenderToolStripBorder(e);
            else if (!BaseBorder.IsEmpty)
                using (Pen pen = new Pen(BaseBorder))
                    e.Graphics.DrawLine(pen, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            base.OnRenderImageMargin(e);
            Rectangle r = e.AffectedBounds;
            if (!colorTable.DropDownImageSeparator.IsEmpty)
                using (Pen pen = new Pen(colorTable.DropDownImageSeparator))
                    e.Graphics.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            Color color = e.Item.IsOnDropDown ? colorTable.DropDownImageSeparator : colorTable.ItemSplitter;
            if (color.IsEmpty)
            {
                base.OnRenderSeparator(e);
                return;
            }
            Size s = e.Item.Size;
            using (Pen pen = new Pen(color))
            {
                if (e.Vertical)
                    e.Graphics.DrawLine(pen, s.Width / 2, 3, s.Width / 2, s.Height - 4);
                else
                    e.Graphics.DrawLine(pen, e.Item.IsOnDropDown ? 26 : 2, s.Height / 2, s.Width - 3, s.Height / 2);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            ToolStripColorTable t = colorTable;
            if (!item.Selected && !item.Pressed)
                return;
            Rectangle rect = new Rectangle(Point.Empty, item.Size);
            bool painted;
            if (item.IsOnDropDown)
                painted = FillItem(e.Graphics, rect, item.Pressed ? t.ItemPressed : t.ItemHover, null,
                    t.ItemRadius, t.ItemRadiusStyle, t.ItemAnamorphosis, t.ItemBorderShow ? t.ItemBorder : Color.Empty);
            else if (item.Pressed && (item as ToolStripDropDownItem)?.HasDropDownItems == true)
                painted = FillItem(e.Graphics, rect, t.TitleColor, null,
                    t.TitleRadius, t.TitleRadiusStyle, t.TitleAnamorphosis, Color.Empty);
            else
                painted = FillItem(e.Graphics, rect, item.Pressed ? t.BaseItemPressed : t.BaseItemHover, item.Pressed ? t.BaseItemDown : t.BaseItemMouse,
                    t.BaseItemRadius, t.BaseItemRadiusStyle, t.BaseItemAnamorphosis, t.BaseItemBorderShow ? t.BaseItemBorder : Color.Empty);
            if (!painted)
                base.OnRenderMenuItemBackground(e);
        }

        /// <summary>
        /// Draws the image over rect, or else the rounded shape in color (a gradient from a light
        /// tint when anamorphosis is on) with an outline in border; false when both are empty.
        /// </summary>
        private static bool FillItem(Graphics g, Rectangle rect, Color color, Image image, int radius, RoundStyle style, bool anamorphosis, Color border)
        {
            if (image != null)
            {
                g.DrawImage(image, rect);
                return true;
            }
            if (color.IsEmpty)
                return false;
            rect.Width -= 1;
            rect.Height -= 1;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = MethodApp.GetRoundRectPath(rect, radius, style))
            {
                using (Brush brush = anamorphosis ? new LinearGradientBrush(rect, ControlPaint.LightLight(color), color, LinearGradientMode.Vertical) : (Brush)new SolidBrush(color))
                    g.FillPath(brush, path);
                if (!border.IsEmpty)
                    using (Pen pen = new Pen(border))
                        g.DrawPath(pen, path);
            }
            g.SmoothingMode = SmoothingMode.Default;
            return true;
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (!e.Item.IsOnDropDown)
            {
                Color fore = e.Item.Selected && !BaseHoverFore.IsEmpty ? BaseHoverFore : BaseFore;
                if (!fore.IsEmpty)
                    e.TextColor = fore;
                int halo = BaseForeAnamorphosisBorder;
                if (BaseForeAnamorphosis && halo > 0 && !BaseForeAnamorphosisColor.IsEmpty)
                {
                    // 辉光: the text drawn in the glow colour all around its place first.
                    Color textColor = e.TextColor;
                    Rectangle rect = e.TextRectangle;
                    e.TextColor = BaseForeAnamorphosisColor;
                    for (int x = -halo; x <= halo; x++)
                        for (int y = -halo; y <= halo; y++)
                        {
                            e.TextRectangle = new Rectangle(rect.X + x, rect.Y + y, rect.Width, rect.Height);
                            base.OnRenderItemText(e);
                        }
                    e.TextColor = textColor;
                    e.TextRectangle = rect;
                }
            }
            base.OnRenderItemText(e);
        }
    }
}
