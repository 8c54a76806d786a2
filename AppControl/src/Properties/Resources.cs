/*
 * Placeholder art: the product's images are not in this repository; each image here is a plain
 * placeholder drawn by MyResource.Placeholder.
 */
using System.Drawing;

namespace AppControl.Properties
{
    /// <summary>
    /// Project resources (placeholders).
    /// </summary>
    internal static class Resources
    {
        internal static Image IntellLowControl_Range { get; } = MyResource.Placeholder(120, 60, Color.FromArgb(40, 40, 40));
    }
}
