/*
 * A window with no logic of its own beyond loading its XAML through InitializeComponent.
 */
using System.Windows;

namespace IxbeZo
{
    /// <summary>
    /// SpecialSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SpecialSettingWindow : Window
    {
        public SpecialSettingWindow()
        {
            InitializeComponent();
        }
    }
}
