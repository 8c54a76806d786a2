namespace AppControl
{
    /// <summary>
    /// The same item interface as IItem, under the name that MyEqItem and MyHlpItem use.
    /// </summary>
    public interface MyIItem : IItem
    {
    }
}
