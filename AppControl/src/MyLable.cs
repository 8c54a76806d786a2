using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppControl
{
    /// <summary>
    /// 标签: a Label whose caption is also reachable as LableText, with an optional picture.
    /// </summary>
    public class MyLable : Label
    {
        private Image _selectedImage;

        public MyLable()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// 标签文本: the Text.
        /// </summary>
        [Category("附加属性"), Description("标签文本")]
        public string LableText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 正常图片: the picture shown, the Image.
        /// </summary>
        [Category("附加属性"), Description("正常图片")]
        public Image NormalImage
        {
            get { return Image; }
            set { Image = value; }
        }

        /// <summary>
        /// 选中图片
        /// </summary>
        [Category("附加属性"), Description("选中图片")]
        public Image SelectedImage
        {
            get { return _selectedImage; }
            set { _selectedImage = value; }
        }
    }
}
