/*
 * Placeholder art: the product's images are not in this repository; each image here is a plain
 * placeholder drawn by MyResource.Placeholder.
 */
using System.Drawing;
using AppControl;

namespace AppResource
{
    /// <summary>
    /// Images of the EQ editor (placeholders).
    /// </summary>
    internal static class MResource
    {
        internal static Image Equalizer_Normal { get; } = MyResource.Placeholder(118, 16, Color.FromArgb(70, 70, 70));
    }
}
