namespace AppControl
{
    /// <summary>
    /// 边框样式 of MyNewTrackBar: none, a plain user-painted line, or a 3-D border.
    /// </summary>
    public enum MACBorderStyle
    {
        None = 0,
        UserPaint,
        Groove,
        Ridge,
        Inset,
        Outset
    }
}
