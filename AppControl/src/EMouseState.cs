namespace AppControl
{
    /// <summary>
    /// 鼠标状态
    /// </summary>
    public enum EMouseState
    {
        None = 0,
        MouseMove,
        MouseDown,
        MouseLeave
    }
}
