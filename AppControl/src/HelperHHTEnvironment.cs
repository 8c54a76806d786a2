using System;

namespace AppHelper
{
    /// <summary>
    /// 运行环境
    /// </summary>
    public static class HelperHHTEnvironment
    {
        /// <summary>
        /// The program's root folder, without a trailing separator.
        /// </summary>
        public static string GetSystemRootFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }
}
