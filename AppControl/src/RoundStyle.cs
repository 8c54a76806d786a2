namespace AppControl
{
    /// <summary>
    /// 圆角样式: which corners of a rectangle are rounded.
    /// </summary>
    public enum RoundStyle
    {
        None = 0,
        All = 1,
        Left = 2
    }
}
