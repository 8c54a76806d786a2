using System.Drawing;

namespace AppHelp
{
    /// <summary>
    /// 颜色帮助: the colours of the fader strips' dark skin.
    /// </summary>
    public static class ColorHelp
    {
        /// <summary>按钮字体颜色</summary>
        public static Color Color_SliderButtonText = Color.White;
        /// <summary>Mute/Phase 按钮底色</summary>
        public static Color Color_MuteBtnBack = Color.FromArgb(0, 84, 132);
        /// <summary>推子底色</summary>
        public static Color Color_BarBackGround = Color.FromArgb(30, 30, 30);
        /// <summary>分隔线/边框颜色</summary>
        public static Color Color_SplitterNoAlpha = Color.FromArgb(70, 70, 70);
        /// <summary>文字颜色</summary>
        public static Color Color_Text0 = Color.FromArgb(200, 200, 200);
    }
}
