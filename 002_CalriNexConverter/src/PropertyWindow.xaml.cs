/*
 * Shows the properties of one conversion task in a dialog and lets the user act on that task. The
 * task passed to the constructor is kept in taskProperty and read by every handler.
 * Window_Initialized fills the labels once, partly through DataContext and partly by copying
 * values, and buttonRefresh_Click copies the current values again on demand. GetUsedTime derives
 * the elapsed time from the task's begin and finish strings, and it is used only for a task in the
 * ConvertState.已完成 state. Other handlers open the output folder or the .svl file, open a modal
 * ConfigWindow on the same task, or open an UploadForm after a registry check.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using CalriNex.Convert.Tasks;
using Microsoft.Win32;
using MIROVIA.CalriNex.QuickPass;

namespace CalriNex.Converter
{
    /// <summary>
    /// 任务属性窗口
    /// </summary>
    public partial class PropertyWindow : Window
    {
        /// <summary>
        /// The task shown and acted on. The constructor overwrites this initial instance before
        /// InitializeComponent runs, so the Initialized handler already sees the caller's task.
        /// </summary>
        ConvertTask taskProperty = new ConvertTask();

        public PropertyWindow(ConvertTask task)
        {
            taskProperty = task;
            InitializeComponent();
        }

        /// <summary>
        /// 加载后初始化
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            // Labels given the task as DataContext read their values through their bindings, and
            // the other labels get a one-time copy here.
            labelName.DataContext = taskProperty;

            // With English selected the State value itself is shown, otherwise the StateShow
            // property.
            if (Options.language == Options.English)
            {
                label4.Content = taskProperty.State;
            }
            else label4.Content = taskProperty.StateShow;

            label6.Content = taskProperty.FileSize;
            label10.DataContext = taskProperty;
            label12.Content = taskProperty.SvlFileSize;
            label14.DataContext = taskProperty;
            label16.DataContext = taskProperty;
            label18.DataContext = taskProperty;
            // This is the expected output file name, for example Name "part1" gives "part1.svl",
            // matching the path that buttonOpen_Click builds.
            label24.Text = taskProperty.Name + ".svl";
            // Elapsed time needs both timestamps, so label26 is filled only in the
            // ConvertState.已完成 state and is left unchanged otherwise.
            if (taskProperty.State == ConvertTask.ConvertState.已完成)
            {
                label26.Content = GetUsedTime(taskProperty.BeginTime, taskProperty.FinishTime);
            }
            label21.DataContext = taskProperty;

            // The output path is shown as a hyperlink. The handler is attached to the TextBlock
            // for the mouse-up event with handledEventsToo set to true, so it still runs when the
            // Hyperlink marks the event handled.
            Hyperlink hp = new Hyperlink(new Run(taskProperty.OutputPath));
            textBlockOutput.Inlines.Add(hp);
            textBlockOutput.AddHandler(TextBlock.MouseLeftButtonUpEvent, new MouseButtonEventHandler(textBlockOutput_MouseLeftButtonDown), true);
        }
        
        /// <summary>
        /// 获取耗时
        /// </summary>
        /// <param name="strBeginTime"></param>
        /// <param name="strFinishTime"></param>
        /// <returns></returns>
        private String GetUsedTime(String strBeginTime, String strFinishTime)
        {
            // Both strings are parsed with the current culture. A string that is not a date makes
            // Convert.ToDateTime throw, and nothing here catches it.
            DateTime dtBeginTime = System.Convert.ToDateTime(strBeginTime);
            DateTime dtFinishTime = System.Convert.ToDateTime(strFinishTime);

            TimeSpan tsTime = dtFinishTime - dtBeginTime;
            String strTimeSpan = "";

            // Days, hours and minutes are appended only when non-zero, seconds always, each
            // followed by its localized unit resource. For example, 10:00:00 to 11:02:05 is 1 h 2
            // min 5 s, giving "1"+hours+"2"+minutes+"5"+seconds, while equal times give only
            // "0"+seconds.
            if (tsTime.Days != 0)
            {
                strTimeSpan += tsTime.Days.ToString() + FindResource("days").ToString();
            }
            if (tsTime.Hours != 0)
            {
                strTimeSpan += tsTime.Hours.ToString() + FindResource("hours").ToString();
            }
            if (tsTime.Minutes != 0)
            {
                strTimeSpan += tsTime.Minutes.ToString() + FindResource("minutes").ToString();
            }
            strTimeSpan += tsTime.Seconds.ToString() + FindResource("seconds").ToString();
            
            return strTimeSpan;
        }

        /// <summary>
        /// 刷新任务
        /// </summary>
        private void buttonRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Re-reads the task, which may have changed while this window was open, and writes the
            // values straight into the labels.
            labelName.Content = taskProperty.Name;

            if (Options.language == Options.English)
            {
                label4.Content = taskProperty.State;
            }
            else label4.Content = taskProperty.StateShow;

            label6.Content = taskProperty.FileSize;
            label10.Content = taskProperty.CreateTime;
            label12.Content = taskProperty.SvlFileSize;
            label14.Content = taskProperty.FileType;
            label16.Content = taskProperty.BeginTime;
            label18.Content = taskProperty.FinishTime;
            if (taskProperty.State == ConvertTask.ConvertState.已完成)
            {
                label26.Content = GetUsedTime(taskProperty.BeginTime, taskProperty.FinishTime);
            }

        }

        /// <summary>
        /// 配置
        /// </summary>
        private void buttonConfig_Click(object sender, RoutedEventArgs e)
        {
            // ConfigWindow receives the same task object, is owned by this window and blocks until
            // closed. Labels here update only when Refresh is pressed.
            ConfigWindow configWindow = new ConfigWindow(taskProperty);
            configWindow.ShowInTaskbar = false;
            configWindow.Owner = this;
            configWindow.ShowDialog();
        }

        /// <summary>
        /// 打开输出目录
        /// </summary>
        private void textBlockOutput_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            String strOutputPath = taskProperty.OutputPath;
            // The path is passed as Explorer's argument. This runs for a click anywhere on the
            // TextBlock.
            Process.Start("explorer.exe", strOutputPath);
        }

        /// <summary>
        /// 打开输出文件
        /// </summary>
        private void buttonOpen_Click(object sender, RoutedEventArgs e)
        {
            // The path is built by plain concatenation, for example OutputPath "out" and Name
            // "part1" give "out\part1.svl", the same name shown in label24.
            string svlFilePath = taskProperty.OutputPath + "\\" + taskProperty.Name + ".svl";
            if (System.IO.File.Exists(svlFilePath))
            {
                try
                {
                    // Starting a file path opens it with the program associated with .svl. A
                    // failure here is shown as a warning instead of propagating.
                    System.Diagnostics.Process.Start(svlFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            {
                MessageBox.Show(FindResource("nofile").ToString(), FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void buttonUpload_Click(object sender, RoutedEventArgs e)
        {
            // Upload requires the Install value under the .NET Framework 3.5 setup key to equal
            // "1". A missing key or value becomes an empty string and takes the warning branch,
            // and the key is closed before any form opens.
            RegistryKey netdotver = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
            String retdotver = netdotver == null ? "" : System.Convert.ToString(netdotver.GetValue("Install"));
            if (netdotver != null) netdotver.Close();
            if (retdotver != "1")
            {
                MessageBox.Show(FindResource("nofile").ToString(), FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                // UploadForm gets the task name, the image and .svl paths that Util derives from
                // the task, and an empty fourth argument, and it is shown modally.
                UploadForm uploadForm = new UploadForm(taskProperty.Name, Util.GetImgFilePath(taskProperty), Util.GetSvlFilePath(taskProperty), "");
                uploadForm.ShowDialog();
            }
        }

        /// <summary>
        /// 分享
        /// </summary>
        private void buttonShare_Click(object sender, RoutedEventArgs e)
        {
            // Same registry check and same UploadForm call as buttonUpload_Click.
            RegistryKey netdotver = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
            String retdotver = netdotver == null ? "" : System.Convert.ToString(netdotver.GetValue("Install"));
            if (netdotver != null) netdotver.Close();
            if (retdotver != "1")
            {
                MessageBox.Show(FindResource("nofile").ToString(), FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                UploadForm uploadForm = new UploadForm(taskProperty.Name, Util.GetImgFilePath(taskProperty), Util.GetSvlFilePath(taskProperty), "");
                uploadForm.ShowDialog();
            }
        }

        /// <summary>
        /// ESC关闭
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();//按ESC关闭窗口
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
