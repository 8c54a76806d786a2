/*
 * Holds the settings and on-screen state of one equalizer band as a plain serializable object:
 * frequency, gain, Q, type and bypass, plus selection, visibility, mouse state, bounds, colour and
 * four images. Each property reads or writes its private field directly, so a change is never
 * validated and raises no notification. Items are kept in MyEqItemCollection, which gives each one
 * a 1-based position that is separate from EqIndex.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

namespace AppControl
{
    /// <summary>
    /// Binary serialization copies every field, including the images and Tag, so it fails if Tag
    /// holds an object whose type is not serializable.
    /// </summary>
    [Serializable]
    public class MyEqItem : MyIItem
    {

        /// <summary>
        /// DebuggerBrowsable Never hides each backing field from debugger windows, so only the
        /// matching property is listed and no value appears twice.
        /// </summary>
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
        /// Starts at -1, and nothing here keeps it in step with the item's position in a collection
        /// when items are added, removed or reordered.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index = -1;
        public int EqIndex
        {
            get { return index; }
            set
            {
                index = value;
            }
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
        private string text = "EqItem";
        /// <summary>
        /// 显示文本。
        /// </summary>
        [DefaultValue("EqItem")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Rectangle and Rect are separate fields: setting one leaves the other unchanged, so code
        /// that moves the item has to update the one the drawing code reads, or both.
        /// </summary>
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
        private Rectangle _Rect = new Rectangle();
        /// <summary>
        /// 大小。
        /// </summary>
        public Rectangle Rect
        {
            get { return _Rect; }
            set 
            { 
                _Rect = value;
            }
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
        /// Fc, Gain, Q, Type and Bypass have internal setters, so only code in this assembly can
        /// change them, while the other properties can be set from anywhere. A new band starts with
        /// frequency 0, gain 10 and Q 1, and no range is checked, so a negative gain or zero Q is
        /// stored as given.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint fc = 0;
        public uint Fc
        {
            get { return fc; }
            internal set
            {
                fc = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float gain = 10;
        public float Gain
        {
            get { return gain; }
            internal set
            {
                gain = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private float q = 1;
        public float Q
        {
            get { return q; }
            internal set
            {
                q = value;
            }
        }

        /// <summary>
        /// Type and Bypass are raw bytes with no range check, so any value from 0 to 255 is
        /// accepted.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte type = 0;
        public byte Type
        {
            get { return type; }
            internal set
            {
                type = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte bypass = 0;
        public byte Bypass
        {
            get { return bypass; }
            internal set
            {
                bypass = value;
            }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool visible = true;
        /// <summary>
        /// The DefaultValue attributes match the field initialisers; they only tell the designer
        /// which value counts as unchanged and do not set the field.
        /// </summary>
        [DefaultValue(true)]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MyLockType lockType = MyLockType.None;
        /// <summary>
        /// 锁参数
        /// </summary>
        [DefaultValue(MyLockType.None)]
        public MyLockType LockParameter
        {
            get { return lockType; }
            set { lockType = value; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Color backColor = Color.Red;
        [DefaultValue(typeof(Color), "Red")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }



        /// <summary>
        /// All four images are null until assigned, and no fallback image is supplied here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image norImage = null;
        /// <summary>
        /// 通道图片。
        /// </summary>
        public Image NorImage
        {
            get { return norImage; }
            set { norImage = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image hoverImage = null;
        /// <summary>
        /// 选中时显示的图片。
        /// </summary>
        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image selectedImage = null;
        /// <summary>
        /// 标记图片。
        /// </summary>
        public Image SelectedImage
        {
            get { return selectedImage; }
            set { selectedImage = value; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Image selectedHoverImage = null;
        public Image SelectedHoverImage
        {
            get { return selectedHoverImage; }
            set { selectedHoverImage = value; }
        }


    }
}
