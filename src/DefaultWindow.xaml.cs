using System.Windows;

namespace IxbeZo
{
    /// <summary>
    /// DefaultWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DefaultWindow : Window
    {
        public DefaultWindow()
        {
            InitializeComponent();
        }

        // The window is reused for every load, so it hides instead of closing.
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Visibility = Visibility.Hidden;
        }

        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Hidden;
        }
    }
}
