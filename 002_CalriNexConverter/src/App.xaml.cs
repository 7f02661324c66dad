/*
 * Keeps the application to one running instance. At startup it tries to create and own a system
 * mutex with a fixed name. If that mutex already exists, it shows a localized message and ends the
 * process.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Markup;

namespace SVLConverter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App:Application
    {
        /// <summary>
        /// Held in a field so the mutex stays referenced while the application runs.
        /// </summary>
        private Mutex mutex;
        public App()
        {
            this.Startup += new StartupEventHandler(App_Startup);
        }
        void App_Startup(object sender, StartupEventArgs e)
        {
            bool createNew;
            //创建mutex实例
            mutex = new Mutex(true, "SVLConverter", out createNew);
            if (!createNew)//未创建新的mutex，说明程序已在运行
            {
                MessageBox.Show(this.FindResource("programruning").ToString());
                Environment.Exit(0);
            }
        }
    }
}
