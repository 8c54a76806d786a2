using System;

namespace AppHelper
{
    /// <summary>
    /// 应用程序全局状态
    /// </summary>
    public static class MyApp
    {
        /// <summary>
        /// Shortest time between two clicks that the buttons let through.
        /// </summary>
        private const int ClickInterval = 300;
        private static DateTime _lastClick = DateTime.MinValue;

        /// <summary>
        /// 是否可以点击: true when the last click let through is at least ClickInterval ms old,
        /// which then counts as the last click; false for a click that follows too soon.
        /// </summary>
        public static bool IsCanClick()
        {
            DateTime now = DateTime.Now;
            if ((now - _lastClick).TotalMilliseconds < ClickInterval)
            {
                return false;
            }
            _lastClick = now;
            return true;
        }
    }
}
