/*
 * Main window that reads the options and file filter before building its controls, swaps the
 * new-task button image for English, and owns the ConvertService. The service's state events move
 * finished tasks from listView to listViewFinish on the UI thread. The buttons open modal dialogs
 * owned by this window, and a double-click opens the property window for the selected task.
 * InitList fills both lists from a snapshot of the service's tasks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CalriNex.Convert.Tasks;

namespace CalriNex.Converter
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        public ConvertService convertService;

        public MainWindow()
        {
            // Options must be read before the language check below, which depends on
            // Options.language.
            Options.ReadOptions();
            Options.ReadFilter();
            InitializeComponent();
            if (Options.language == Options.English)
            {
                imageNew.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/newtask-en.png"));
            }
            convertService = new ConvertService();
            // This event is raised both on the thread that starts a task and on thread-pool
            // threads when a task ends.
            convertService.TaskStateChanged += convertService_TaskStateChanged;
        }

        /// <summary>
        /// 完成的任务从转换列表移到完成列表。
        /// </summary>
        private void convertService_TaskStateChanged(ConvertTask task)
        {
            // ItemCollection belongs to the UI thread, so the change is marshalled there;
            // BeginInvoke does not block the converter thread while it waits.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Only finished tasks move and failed ones stay in listView. The Contains check
                // stops a task that is no longer in listView from being added to the finished list
                // a second time.
                if (task.State == ConvertTask.ConvertState.已完成 && listView.Items.Contains(task))
                {
                    listView.Items.Remove(task);
                    listViewFinish.Items.Add(task);
                }
            }));
        }

        /// <summary>
        /// 按服务中的任务重新填充两个列表。
        /// </summary>
        public void InitList()
        {
            // GetTasks returns a copy, so this loop cannot clash with the service adding tasks at
            // the same time.
            foreach (ConvertTask task in convertService.GetTasks())
            {
                if (task.State == ConvertTask.ConvertState.已完成)
                {
                    listViewFinish.Items.Add(task);
                }
                else
                {
                    listView.Items.Add(task);
                }
            }
        }

        private void buttonNew_Click(object sender, RoutedEventArgs e)
        {
            NewTaskWindow newTaskWindow = new NewTaskWindow(this);
            newTaskWindow.Owner = this;
            newTaskWindow.ShowDialog();
        }

        private void buttonSetting_Click(object sender, RoutedEventArgs e)
        {
            SystemSetting systemSetting = new SystemSetting(this);
            systemSetting.Owner = this;
            systemSetting.ShowDialog();
        }

        private void buttonAbout_Click(object sender, RoutedEventArgs e)
        {
            About about = new About();
            about.Owner = this;
            about.ShowDialog();
        }

        private void listView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedItem is null after a double-click on an empty area, and the check skips that
            // case; reading sender lets the handler serve whichever ListView raised it.
            ConvertTask task = ((ListView)sender).SelectedItem as ConvertTask;
            if (task != null)
            {
                PropertyWindow propertyWindow = new PropertyWindow(task);
                propertyWindow.Owner = this;
                propertyWindow.ShowDialog();
            }
        }
    }
}
