/*
 * Code-behind for the about dialog. Escape or the close button closes it, and dragging the grid
 * moves the window. The link handlers open web pages in the default browser through Process.Start,
 * picking the page by Options.language.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace CalriNex.Converter
{
    /// <summary>
    /// About.xaml 的交互逻辑
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            // In English the version-check text is hidden; the hyperlink is still added below,
            // just not visible.
            if (Options.language == Options.English)
            {
                textBlockVersionCheck.Visibility = Visibility.Hidden;
            }
            // The link text comes from the "versioncheck" resource. FindResource throws if no
            // window or application resource has that key.
            Hyperlink hyperlink = new Hyperlink(new Run(FindResource("versioncheck").ToString()));
            textBlockVersionCheck.Inlines.Add(hyperlink);
            // handledEventsToo is true, so the handler runs even after the Hyperlink has marked
            // the mouse-up as handled. The handler is attached to the up event despite its name.
            textBlockVersionCheck.AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(textBlockVersionCheck_MouseLeftButtonDown), true);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void gridAbout_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Hyperlink_Click_1(object sender, RoutedEventArgs e)
        {
            if (Options.language == Options.English)
            {
                System.Diagnostics.Process.Start("http://www.company.example/index.php/Home/Index/index?l=en-us");
            }
            else
                System.Diagnostics.Process.Start("http://www.company.example");
        }

        private void textBlockVersionCheck_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Diagnostics.Process.Start("http://tools.company.example/tool");
        }
    }
}
