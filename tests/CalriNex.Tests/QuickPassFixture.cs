using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using MIROVIA.CalriNex.QuickPass;
using Xunit;

namespace CalriNex.Tests
{
    /// <summary>
    /// Starts the server stand-in on a free port with a fresh data folder, and points QuickPass's
    /// own settings (QuickPass.exe.config) at it and at a fresh database file.
    /// </summary>
    public class QuickPassFixture : IDisposable
    {
        public readonly string Data = Path.Combine(Path.GetTempPath(), "quickpass-test-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public QuickPassFixture()
        {
            // Binding port 0 lets the OS pick a free port, and the probe is stopped so the server
            // can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(Data);
            string dir = Path.GetDirectoryName(typeof(Utility).Assembly.Location);
            server = Process.Start(new ProcessStartInfo(Path.Combine(dir, "QuickPassServer.exe"), port + " \"" + Data + "\"") { UseShellExecute = false });
            // Opening by the assembly's path edits that assembly's .config file, which is saved to
            // disk before Utility.InitSetting is called.
            Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(Utility).Assembly.Location);
            config.AppSettings.Settings["ServerPath"].Value = "http://127.0.0.1:" + port + "/";
            config.AppSettings.Settings["DBFilePath"].Value = Path.Combine(Data, "QuickPass.s3db");
            config.Save();
            Utility.InitSetting();
            // Up to 100 tries 100 ms apart, about 10 seconds. If the port never opens, the
            // constructor returns anyway and later calls fail.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Logs a new user in as QQForm does and returns the online id.
        /// </summary>
        public string Login(string unionId)
        {
            LoginJson json = JsonHelper.ParseFromJson<LoginJson>(PostData.HttpPost(Utility.GetServerPath() + "login",
                "type=qq&union_id=" + unionId + "&device_type=PC&device_id=" + new computer().GetMacAddress() + "&nick_name=n&image=i"));
            LoginUserGlobal.OnlineId = json.onlineid;
            return json.onlineid;
        }

        public string Space(string unionId)
        {
            return Path.Combine(Data, "space", unionId);
        }

        public static T Get<T>(object form, string name)
        {
            // The lookup uses the form's runtime type; a name that is not found gives null, and
            // GetValue then throws a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(Data, true);
        }
    }

    /// <summary>
    /// Tests in the "QuickPass" collection share one fixture instance, and xUnit does not run them
    /// in parallel with each other.
    /// </summary>
    [CollectionDefinition("QuickPass")]
    public class QuickPassCollection : ICollectionFixture<QuickPassFixture>
    {
    }
}
