namespace AppControl
{
    /// <summary>
    /// 锁参数: which parameters of an EQ band are locked.
    /// </summary>
    public enum LockType
    {
        None = 0
    }
}
