namespace AppControl
{
    /// <summary>
    /// 锁参数: the same as LockType, under the name that MyEqItem uses.
    /// </summary>
    public enum MyLockType
    {
        None = 0
    }
}
