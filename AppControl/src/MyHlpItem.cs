/*
 * Holds the settings and on-screen state of one high- or low-pass filter band as a plain
 * serializable object: frequency, slope, type, bypass and a HorL string, plus selection,
 * visibility, mouse state, bounds and colour. Each property reads or writes its private field
 * directly, with no validation or change notification. Unlike MyEqItem, every setter is public, Fc
 * is a ushort, and the item has no gain, Q, lock setting or images.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// Binary serialization includes Tag, so it fails if Tag holds an object whose type is not
    /// serializable.
    /// </summary>
    [Serializable]
    public class MyHlpItem : MyIItem
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name = string.Empty;

        /// <summary>
        /// 名称。
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }


        /// <summary>
        /// Starts at -1 and is separate from the 1-based position that
        /// MyHlpItemCollection.GetIndexOfRange works out.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index = -1;
        public int HlpIndex
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// New items start selected, because the field defaults to true.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool selected = true;
        public bool IsSelect
        {
            get { return selected; }
            set { selected = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private object tag = null;
        /// <summary>
        /// 值。
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string text = "HlpItem";
        /// <summary>
        /// 显示文本。
        /// </summary>
        [DefaultValue("HlpItem")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RectangleF rect = new RectangleF();
        /// <summary>
        /// 大小。
        /// </summary>
        public RectangleF Rectangle
        {
            get { return rect; }
            set { rect = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ControlState mouseState = ControlState.Normal;
        /// <summary>
        /// 鼠标状态
        /// </summary>
        public ControlState MouseState
        {
            get { return mouseState; }
            set { mouseState = value; }
        }

        /// <summary>
        /// A ushort limits the frequency to 0–65535, and a larger int needs an explicit cast, which
        /// wraps in unchecked code: (ushort)70000 becomes 4464.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ushort fc=0;
        public ushort Fc
        {
            get { return fc; }
            set { fc = value; }
        }
      
        /// <summary>
        /// Slope starts at 1 while type and bypass start at 0; none of the three bytes is
        /// range-checked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte slope = 1;
        public byte Slope
        {
            get { return slope; }
            set { slope = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte type = 0;
        public byte Type
        {
            get { return type; }
            set { type = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte bypass = 0;
        public byte Bypass
        {
            get { return bypass; }
            set { bypass = value; }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool visible = true;
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// HorL starts as an empty string rather than null, so it can be compared or measured
        /// without a null check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string horl = string.Empty;
        public string HorL
        {
            get { return horl; }
            set { horl = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color backColor = Color.Red;
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

    }
}
