/*
 * Placeholder art: the product's images are not in this repository; each image here is a plain
 * placeholder drawn by MyResource.Placeholder: the fader thumb in each state and the track.
 */
using System.Drawing;

namespace AppControl
{
    /// <summary>
    /// Default images of MyNewTrackBar (placeholders).
    /// </summary>
    internal static class MyNewTrackBar_Resource
    {
        internal static Image Track_EnableImage { get; } = MyResource.Placeholder(20, 40, Color.FromArgb(160, 160, 160));
        internal static Image Track_NormalImage { get; } = MyResource.Placeholder(20, 40, Color.FromArgb(210, 210, 210));
        internal static Image Track_PressedImage { get; } = MyResource.Placeholder(20, 40, Color.FromArgb(30, 110, 200));
        internal static Image Track_HoverImage { get; } = MyResource.Placeholder(20, 40, Color.FromArgb(120, 190, 255));
        internal static Image Track_ActivityImage { get; } = MyResource.Placeholder(20, 40, Color.FromArgb(255, 160, 40));
        internal static Image LinearGradient2 { get; } = MyResource.Placeholder(8, 100, Color.FromArgb(0, 120, 200));
    }
}
