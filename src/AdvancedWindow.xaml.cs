/*
 * Keeps a hidden, reusable window whose four combo boxes write byte settings into the shared motor
 * parameter configuration. The new-function handler forces its own selection from the main
 * window's slave ID. It then stores that selection and turns the three dependent combo boxes on or
 * off. The other three handlers each copy their combo box's index into the same special register
 * configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace IxbeZo
{
    /// <summary>
    /// AdvancedWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AdvancedWindow : Window
    {
        MainWindow _mainWindow;
        public MainWindow mainWindow
        {
            get { return _mainWindow; }
            set { _mainWindow = value; }
        }

        /// <summary>
        /// Target of every handler's write; it is assigned from outside and must be set before any
        /// selection changes, or the handlers throw a null reference.
        /// </summary>
        private ParamStructureDef _m_sMotorParamCfg;
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return _m_sMotorParamCfg; }
            set { _m_sMotorParamCfg = value; }
        }

        //===================================================================
        public AdvancedWindow()
        {
            InitializeComponent();
            // The running application's main window supplies the slave ID text that decides the
            // new-function choice.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
        }

        // 重写closing事件
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled and the window is only hidden, so this instance and its control
            // state stay alive and can be shown again.
            e.Cancel = true;
            Visibility = System.Windows.Visibility.Hidden;
        }

        public void comboBox_newFunc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The slave ID text is read as hexadecimal; text that is not hex, or a value above FF,
            // makes Convert.ToByte throw.
            byte slvAddr = Convert.ToByte(mainWindow.textBox_SlvID.Text, 16);

            // The user's pick is overridden: ID "7F" (127) gives index 1, any other ID gives index
            // 0. Setting the same index again raises no further selection change.
            if (slvAddr == 0x7F)
                comboBox_newFunc.SelectedIndex = 1;
            else
                comboBox_newFunc.SelectedIndex = 0;

            byte bySelect = (byte)comboBox_newFunc.SelectedIndex;
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc = bySelect;

            // Index 0 enables the three dependent settings; index 1, reached only for slave ID 7F,
            // disables them.
            if (bySelect == 0)
            {
                comboBox_restaEn.IsEnabled = true;
                comboBox_IsdFwMd.IsEnabled = true;
                comboBox_lamd.IsEnabled = true;
            }
            else
            {
                comboBox_restaEn.IsEnabled = false;
                comboBox_IsdFwMd.IsEnabled = false;
                comboBox_lamd.IsEnabled = false;
            }
        }

        public void comboBox_restaEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // These handlers read this window's own combo box rather than the sender, so a change
            // elsewhere reaches the configuration only once it is reflected here.
            m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn = (byte)comboBox_restaEn.SelectedIndex;
        }

        public void comboBox_IsdFwMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd = (byte)comboBox_IsdFwMd.SelectedIndex;
        }

        public void comboBox_lamd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd = (byte)comboBox_lamd.SelectedIndex;
        }
    }
}
