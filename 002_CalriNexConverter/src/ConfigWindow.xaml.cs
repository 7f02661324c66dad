/*
 * Edits a conversion configuration through a copy. editConfig is filled by writing the source out
 * with ConvertConfigUtil.ToString and loading that text back, and it serves as the DataContext. OK
 * writes the copy either into the task's StrConfig or, when no task is given, into the passed
 * object. Cancel and Escape only close the window.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CalriNex.Convert.Tasks;

namespace CalriNex.Converter
{
    /// <summary>
    /// ConfigWindow.xaml 的交互逻辑。编辑的是设置的副本，确定后才写回。
    /// </summary>
    public partial class ConfigWindow : Window
    {
        private readonly ConvertConfig config;
        private readonly ConvertTask task;
        private readonly ConvertConfig editConfig = new ConvertConfig();

        public ConfigWindow(ConvertConfig config)
        {
            this.config = config;
            ConvertConfigUtil.LoadFromString(editConfig, ConvertConfigUtil.ToString(config));
            InitializeComponent();
            DataContext = editConfig;
        }

        /// <summary>
        /// A task with no stored config text starts from the file at Options.defaultConfigPath;
        /// otherwise its text is parsed. Either way, a fresh ConvertConfig is built.
        /// </summary>
        public ConfigWindow(ConvertTask task)
            : this(string.IsNullOrEmpty(task.StrConfig)
                ? ConvertConfigUtil.Load(new ConvertConfig(), Options.defaultConfigPath)
                : ConvertConfigUtil.LoadFromString(new ConvertConfig(), task.StrConfig))
        {
            this.task = task;
        }

        private void buttonLOD_Click(object sender, RoutedEventArgs e)
        {
            // LODList gets the copy's ToleranceLevels, not the source's, and runs modal, owned by
            // this window.
            LODList lodList = new LODList(editConfig.ToleranceLevels);
            lodList.ShowInTaskbar = false;
            lodList.Owner = this;
            lodList.ShowDialog();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (task != null)
            {
                task.StrConfig = ConvertConfigUtil.ToString(editConfig);
            }
            else
            {
                ConvertConfigUtil.LoadFromString(config, ConvertConfigUtil.ToString(editConfig));
                // After the copy is written back, ID is set to a fixed marker string.
                config.ID = "changedcongifg";
            }
            Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
