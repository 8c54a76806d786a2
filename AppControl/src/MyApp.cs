namespace AppHelper
{
    /// <summary>
    /// 应用程序全局状态
    /// </summary>
    public static class MyApp
    {
        /// <summary>
        /// 是否可以点击: whether a button raises Click itself, beside the Click that its Button base
        /// raises on release. A Windows Forms window always delivers that release, so the answer
        /// is false and one press and release gives one Click.
        /// </summary>
        public static bool IsCanClick()
        {
            return false;
        }
    }
}
