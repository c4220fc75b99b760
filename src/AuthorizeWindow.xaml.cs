using System.Windows;

namespace IxbeZo
{
    /// <summary>
    /// AuthorizeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AuthorizeWindow : Window
    {
        public AuthorizeWindow()
        {
            InitializeComponent();
        }

        // No credential is configured, so every entry is refused and DialogResult stays unset.
        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            passwordBox_Password.Clear();
            MessageBox.Show("Authorization failed.", "Authorize", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
