namespace AppControl
{
    /// <summary>
    /// 项目接口
    /// One item (a band, a bar) that a control lays out and draws; MyIItem is the same interface
    /// under its other name.
    /// </summary>
    public interface IItem
    {
    }
}
