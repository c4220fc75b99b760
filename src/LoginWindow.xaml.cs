using System.Windows;

namespace IxbeZo
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        // No credential is configured, so every entry is refused and DialogResult stays unset.
        private void button_OK_Click(object sender, RoutedEventArgs e)
        {
            passwordBox_Password.Clear();
            MessageBox.Show("Login failed.", "Login", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
