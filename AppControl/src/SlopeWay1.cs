namespace AppHelper
{
    /// <summary>
    /// 坡度方式: the entries of MyHighLowTextBar's slope drop-down, by index.
    /// </summary>
    public enum SlopeWay1
    {
        Flat = 0,
        Way_0To2_5 = 1,
        Way_0To5 = 2,
        Way_3To6 = 3,
        Way_6To9 = 4,
        Way_0To6 = 5
    }
}
