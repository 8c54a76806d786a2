/*
 * Describes one toolbar entry with its image, text and a free-form tag, plus a list type that
 * holds these entries and keeps a reference to the toolbar that owns it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
namespace AppControl
{
    public class ToolItem
    {
        private Image _image;
        private object _tag = null;
        private string _text = "toolItem";
        private Rectangle _rectangle;
        private EMouseState _mouseState = EMouseState.None;
        public Image Image
        {
            get { return _image; }
            set { _image = value; }
        }
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        [DefaultValue("toolItem")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>
        /// Internal, so only code in this assembly sets the bounds and the mouse state; they start
        /// as an empty rectangle and EMouseState.None.
        /// </summary>
        internal Rectangle Rectangle
        {
            get { return _rectangle; }
            set { _rectangle = value; }
        }
        internal EMouseState MouseState
        {
            get { return _mouseState; }
            set { _mouseState = value; }
        }
    }
    /// <summary>
    /// ListBindable(false) keeps the designer from offering this collection as a data-binding
    /// source.
    /// </summary>
    [ListBindable(false)]
    public class ToolItemCollection : List<ToolItem>
    {
        private ToolBar _owner;
        public ToolItemCollection(ToolBar owner)
        {
            _owner = owner;
        }
        public int GetIndexOfRange(ToolItem item)
        {
            // The item's position, -1 when it is absent (as ButtonItemCollection).
            return IndexOf(item);
        }
    }
}
