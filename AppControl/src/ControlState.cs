namespace AppControl
{
    /// <summary>
    /// 控件状态
    /// Normal is 0, so an unset field means Normal.
    /// </summary>
    public enum ControlState
    {
        Normal = 0,
        Hover,
        Pressed,
        Activity,
        Clicked
    }
}
