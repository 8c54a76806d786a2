/*
 * A drop-down list that can sit transparent on a skinned panel. It starts as a DropDownList (no
 * typing), draws its own items when DrawMode asks for owner drawing, and raises MyTextChanged with
 * SelectedIndexChanged. The label, border and layout settings are kept for the parent that lays
 * it out; the list itself does not draw them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public class MyComboBox : ComboBox
    {
        public MyComboBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [Category("附加属性"), Description("选中项改变时触发")]
        public event EventHandler MyTextChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (MyTextChanged != null)
                MyTextChanged(this, e);
        }

        /// <summary>
        /// Owner drawing: the item text in ForeColor, on the highlight colour when selected.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0)
            {
                bool selected = (e.State & DrawItemState.Selected) != 0;
                using (SolidBrush back = new SolidBrush(selected ? SystemColors.Highlight : (BackColor.A == 0 ? SystemColors.Window : BackColor)))
                    e.Graphics.FillRectangle(back, e.Bounds);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
                    selected ? SystemColors.HighlightText : (BackColor.A == 0 ? SystemColors.WindowText : ForeColor),
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            base.OnDrawItem(e);
        }

        [Category("附加属性"), Description("边框样式")]
        public ButtonBorderStyle BorderStyle { get; set; }

        [Category("附加属性"), Description("边框颜色")]
        public Color BorderColor { get; set; }

        [Category("附加属性"), Description("是否当前活动控件")]
        public bool ActivityValue { get; set; }

        [Category("附加属性"), Description("背景图片透明度")]
        public int BackImageAlpha { get; set; } = 255;

        [Category("附加属性"), Description("下拉框宽度")]
        public int ComboBoxWidth { get; set; }

        [Category("附加属性"), Description("标签文字位置")]
        public ContentAlignment LableAlign { get; set; }

        [Category("附加属性"), Description("标签文字颜色")]
        public Color LableForeColor { get; set; }

        [Category("附加属性"), Description("标签宽度")]
        public int LableWidth { get; set; }

        [Category("附加属性"), Description("是否显示左边")]
        public bool ShowLeft { get; set; }

        [Category("附加属性"), Description("是否显示右边")]
        public bool ShowRight { get; set; }
    }
}
