/*
 * Lets the user change the maximum number of concurrent conversion tasks and the interface
 * language, and applies both to the main window that opened it. The MainWindow passed to the
 * constructor supplies the convert service, plus the lists and image that a language switch
 * rebuilds. Window_Initialized loads the current values into the two combo boxes, and
 * buttonOK_Click validates, applies, persists and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CalriNex.Converter
{
    /// <summary>
    /// SystemSetting.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSetting : Window
    {
        /// <summary>
        /// Owner whose convertService, list views and imageNew are changed when settings are
        /// confirmed.
        /// </summary>
        MainWindow mainWindow;
        public SystemSetting(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// 加载后初始化
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            int nMaxTaskCount = mainWindow.convertService.GetMaxTaskCount();
                       
            if (Options.language == Options.English)
            {
                comboBoxLanguage.SelectedIndex = 1;
            }
            else comboBoxLanguage.SelectedIndex = 0;
            // Combo item i stands for a count of i+1, for example a maximum of 3 selects index 2,
            // and buttonOK_Click reverses this mapping.
            comboBoxMaxCount.SelectedIndex = nMaxTaskCount - 1;
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected SelectedIndex is -1, giving 0, which fails the 1 to 10 check.
            // The error leaves the window open and changes nothing, including the language.
            int nNum = comboBoxMaxCount.SelectedIndex + 1;
            if(nNum<1 || nNum > 10)
            {
                System.Windows.MessageBox.Show(FindResource("numbertaskerror").ToString(), FindResource("warning").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                // The new count goes to the running service, then to the in-memory Options, then
                // to the stored options.
                mainWindow.convertService.SetMaxTaskCount(nNum);
                Options.maxTaskCount = nNum;
                Options.WriteOptions(Options.MaxTaskCount, Options.maxTaskCount.ToString());
            }
            string languageFilePath = @"Resources\zh-cn.xaml";
            // The language is switched only when the selection differs from the current language.
            // Choosing the current language does nothing further.
            if (comboBoxLanguage.SelectedIndex == 0 && Options.language == Options.English)
            {
                // Options.language is updated and persisted first. Then both list views are
                // emptied and refilled by InitList, and only after that is the new resource
                // dictionary loaded and the matching new-task image set.
                Options.language = Options.Chinese;
                Options.WriteOptions(Options.Language, Options.language);
                languageFilePath = @"Resources\zh-cn.xaml";
                mainWindow.listView.Items.Clear();
                mainWindow.listViewFinish.Items.Clear();
                mainWindow.InitList();
                Options.LoadLanguage(languageFilePath);
                //更改图片
                mainWindow.imageNew.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/image/newtask.png"));
            }
            else if (comboBoxLanguage.SelectedIndex == 1 && Options.language == Options.Chinese)
            {
                Options.language = Options.English;
                Options.WriteOptions(Options.Language, Options.language);
                languageFilePath = @"Resources\en-us.xaml";
                mainWindow.listView.Items.Clear();
                mainWindow.listViewFinish.Items.Clear();
                mainWindow.InitList();
                Options.LoadLanguage(languageFilePath);
                mainWindow.imageNew.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/image/newtask-en.png"));
            }
            // Reached on every valid confirmation, whether or not the language changed.
            this.Close();
        }

        /// <summary>
        /// 打开输出目录
        /// </summary>
        private void buttonOpenfolder_Click(object sender, RoutedEventArgs e)
        {
            // A Windows Forms open dialog limited to *.config files, one file at a time.
            // RestoreDirectory restores the working directory after the dialog closes.
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Title = FindResource("selectfile").ToString();
            openFileDialog1.Filter = "config|*.config;";
            openFileDialog1.Multiselect = false;
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.DefaultExt = "zip";
            System.Windows.Forms.DialogResult result = openFileDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {

            }
        }


        /// <summary>
        /// 取消
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// ESC关闭
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();//按ESC关闭窗口
            }
        }
    }
}
