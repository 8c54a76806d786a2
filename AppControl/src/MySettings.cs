using System.Configuration;

namespace Melvenix
{
    /// <summary>
    /// 用户设置: the user's settings, kept by the .NET settings store.
    /// </summary>
    public sealed class MySettings : ApplicationSettingsBase
    {
        private static MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 界面语言: 0 = Chinese, otherwise another language.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Language
        {
            get { return (int)this["Language"]; }
            set { this["Language"] = value; }
        }
    }
}
