using System.Configuration;

namespace MIROVIA.CalriNex.QuickPass
{
    /// <summary>
    /// 读取QuickPass.exe.config中的设置：服务器地址和本地数据库文件。
    /// </summary>
    public static class Utility
    {
        private static KeyValueConfigurationCollection settings;

        public static void InitSetting()
        {
            // QuickPass's own config is read by path, so the settings also reach UploadForm when
            // it runs inside the converter's process.
            settings = ConfigurationManager.OpenExeConfiguration(typeof(Utility).Assembly.Location).AppSettings.Settings;
        }

        public static string GetServerPath()
        {
            return GetSetting("ServerPath");
        }

        public static string GetDBFilePath()
        {
            return GetSetting("DBFilePath");
        }

        private static string GetSetting(string key)
        {
            if (settings == null)
            {
                InitSetting();
            }
            return settings[key].Value;
        }
    }

    public static class LoginUserGlobal
    {
        public static string OnlineId;
        public static bool bEdit;
    }
}
