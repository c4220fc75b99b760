using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace IxbeZo
{
    /// <summary>
    /// Binds a mirror control (dst) to the main window's control of the same name (src). The main
    /// control is the binding source, so the first transfer goes from it to the mirror.
    /// </summary>
    public static class CommonFunc
    {
        #region <<< Bindings >>>

        private static void SetBinding2Ctrl(DependencyObject src, DependencyObject dst, DependencyProperty dp,
            BindingMode mode, UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
        {
            Binding binding = new Binding();
            binding.Source = src;
            binding.Path = new PropertyPath(dp);
            binding.Mode = mode;
            binding.UpdateSourceTrigger = trigger;
            BindingOperations.SetBinding(dst, dp, binding);
        }

        public static void SetBinding2RadioBtn(RadioButton src, RadioButton dst)
        {
            SetBinding2Ctrl(src, dst, ToggleButton.IsCheckedProperty, BindingMode.TwoWay);
        }

        // Ranges and ticks are copied before a slider is bound, or the mirror clamps the bound value.
        public static void CopyRange(Slider src, Slider dst)
        {
            dst.Minimum = src.Minimum;
            dst.Maximum = src.Maximum;
            dst.Ticks = src.Ticks;
        }

        public static void SetBinding2Slider(Slider src, Slider dst)
        {
            SetBinding2Ctrl(src, dst, RangeBase.ValueProperty, BindingMode.TwoWay);
        }

        // Both combo boxes share one item list, so the indexes line up.
        public static void SetBinding2ComboBox(ComboBox src, ComboBox dst)
        {
            SetBinding2Ctrl(src, dst, Selector.SelectedIndexProperty, BindingMode.TwoWay);
        }

        // Each keystroke reaches the main box, whose LostFocus/KeyDown handlers read its text.
        public static void SetBinding2TextBox(TextBox src, TextBox dst)
        {
            SetBinding2Ctrl(src, dst, TextBox.TextProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
        }

        public static void SetBinding2TextBlock(TextBlock src, TextBlock dst)
        {
            SetBinding2Ctrl(src, dst, TextBlock.TextProperty, BindingMode.OneWay);
        }

        #endregion
    }
}
