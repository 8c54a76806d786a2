using System.Drawing;

namespace AppControl
{
    /// <summary>
    /// 颜色管理: the colours the controls start with.
    /// </summary>
    public static class MyColorManager
    {
        /// <summary>
        /// Normal colour of a button (DodgerBlue, as the DefaultValue attributes of MyLightButton say).
        /// </summary>
        public static Color Normal = Color.DodgerBlue;
    }
}
