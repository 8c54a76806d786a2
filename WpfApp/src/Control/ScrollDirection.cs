/*
 * Declares three scroll direction values: all, horizontal only, vertical only.
 */
namespace WpfApp.Control
{
    public enum ScrollDirection
    {
        All,
        Horizontal,
        Vertical
    }
}
