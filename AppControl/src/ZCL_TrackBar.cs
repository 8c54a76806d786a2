/*
 * The ZCL-style trackbar that MyNiceTextBar's designer code sets up. MyNewTrackBar does the
 * drawing and dragging; the ZCL settings that MyNewTrackBar has no counterpart for are kept here
 * as given, under the names and enum members the designer code uses.
 */
using System.Drawing;

namespace AppControl
{
    /// <summary>
    /// 拉杆控件 (ZCL API over MyNewTrackBar)
    /// </summary>
    public class ZCL_TrackBar : MyNewTrackBar
    {
        public enum BorderShapes { Square }
        public enum BorderStyles { None }
        public enum DrawTypes { BackImage }
        public enum ScrollerHeightModes { AllControlHeight }
        public enum ScrollerWidthModes { Automatic }
        public enum VerticalAligns { Center }

        public Color BorderColor1 { get; set; }
        public Color BorderColor2 { get; set; }
        public BorderShapes BorderShapeMode { get; set; }
        /// <summary>
        /// The ZCL border style; MyNewTrackBar's own MACBorderStyle stays None.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStyle2 { get; set; }
        public DrawTypes DrawType { get; set; }
        public bool MouseDownSelectOnlyOnScrollerLocation { get; set; }
        public Color RectangleColor { get; set; }
        public int RectangleWidth { get; set; }
        public ScrollerHeightModes ScrollerHeightMode { get; set; }
        public ScrollerWidthModes ScrollerWidthMode { get; set; }
        public VerticalAligns TrackBarVerticalAlign { get; set; }
        public int TrackBarWidth { get; set; }
        public bool ValueWithMouseWheelOrKeyboardArrows { get; set; }
    }
}
