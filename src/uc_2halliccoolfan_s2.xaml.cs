/*
 * Provides a second view of a set of fan and motor settings that the main window already holds,
 * with controls that mirror the main window's own. The constructor must run its steps in order: it
 * stores the owner as the main window, builds the XAML controls, copies slider ranges and item
 * lists, creates one-to-one bindings, and routes this view's change events to the main window's
 * handlers. Two public methods copy every mirrored value in either direction for callers outside
 * this class. The over-current input box has its own checks here: it rejects text that isn't a
 * byte, writes the value into the main window's motor configuration, and shows its equivalent
 * voltage.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// uc_2halliccoolfan_s2.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class uc_2HallICCoolFan_s2 : UserControl
    {
        /// <summary>
        /// Set from outside this class before the advanced-options button is clicked; the click
        /// handler only sets its owner and shows it.
        /// </summary>
        public AdvancedWindow adWindow;

        /// <summary>
        /// Comes from the constructor's owner through an "as" cast, so it is null when the owner is
        /// not a MainWindow, and every later use would then throw.
        /// </summary>
        private MainWindow mainWindow;
        public uc_2HallICCoolFan_s2(Window owner)
        {
            // Assigned before InitializeComponent and the setup calls, because each of them reads
            // the main window's controls through this field.
            this.mainWindow = owner as MainWindow;
            InitializeComponent();
            this.InitUICtrl(owner);
            this.SetBinding2MainWindowCtrl(owner);
            this.Delegate2MainWindowEvent(owner);
        }

        //InitUICtrl仅设置related控件的选项内容， mainwindow的控件的初始化已经完成
        private void InitUICtrl(Window owner)
        {             

              // The combo boxes use the main window's own item collections as their source, so
              // both lists hold the same items at the same indices; the SelectedIndex copies in
              // the two transfer methods rely on this.
              this.comboBox_FgDiv.ItemsSource = mainWindow.comboBox_FgDiv.Items;
              this.comboBox_FgMul.ItemsSource = mainWindow.comboBox_FgMul.Items;
              this.comboBox_FgRdMd.ItemsSource = mainWindow.comboBox_FgRdMd.Items;

              // Each slider takes its Minimum, Maximum and Ticks from its main-window twin, so any
              // value copied across stays inside the same range and tick positions.
              this.slider_StaticSpeed.Minimum = mainWindow.slider_StaticSpeed.Minimum;
              this.slider_StaticSpeed.Maximum = mainWindow.slider_StaticSpeed.Maximum;
              this.slider_StaticSpeed.Ticks = mainWindow.slider_StaticSpeed.Ticks;

              this.comboBox_SpdCtrlMD.ItemsSource = mainWindow.comboBox_SpdCtrlMD.Items;
              this.comboBox_FaultRestoreTimes.ItemsSource = mainWindow.comboBox_FaultRestoreTimes.Items;

              this.slider_UvpThr.Minimum = mainWindow.slider_UvpThr.Minimum;
              this.slider_UvpThr.Maximum = mainWindow.slider_UvpThr.Maximum;
              this.slider_UvpThr.Ticks = mainWindow.slider_UvpThr.Ticks;

              this.slider_OvpThr.Minimum = mainWindow.slider_OvpThr.Minimum;
              this.slider_OvpThr.Maximum = mainWindow.slider_OvpThr.Maximum;
              this.slider_OvpThr.Ticks = mainWindow.slider_OvpThr.Ticks;

              this.slider_TheCompSel.Minimum = mainWindow.slider_TheCompSel.Minimum;
              this.slider_TheCompSel.Maximum = mainWindow.slider_TheCompSel.Maximum;
              this.slider_TheCompSel.Ticks = mainWindow.slider_TheCompSel.Ticks;

              this.slider_LimitSel.Minimum = mainWindow.slider_LimitSel.Minimum;
              this.slider_LimitSel.Maximum = mainWindow.slider_LimitSel.Maximum;
              this.slider_LimitSel.Ticks = mainWindow.slider_LimitSel.Ticks;
              this.comboBox_CmpModeSel.ItemsSource = mainWindow.comboBox_CmpModeSel.Items;

              this.slider_HallLockSel.Minimum = mainWindow.slider_HallLockSel.Minimum;
              this.slider_HallLockSel.Maximum = mainWindow.slider_HallLockSel.Maximum;
              this.slider_HallLockSel.Ticks = mainWindow.slider_HallLockSel.Ticks;
        }

        //设置一对一的绑定关系
        private void SetBinding2MainWindowCtrl(Window owner)
        {
            // CommonFunc does the actual binding of each main-window control to its counterpart
            // here; pairs are listed by control type, and radio buttons are bound one button at a
            // time.
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgDiv, this.comboBox_FgDiv);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgMul, this.comboBox_FgMul);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgRdMd, this.comboBox_FgRdMd);

            CommonFunc.SetBinding2Slider(mainWindow.slider_StaticSpeed, this.slider_StaticSpeed);
            // The static-speed text block is bound but gets no event handler and is not copied by
            // the transfer methods, so this binding is its only link to the main window.
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StaticSpeed, this.textBlock_StaticSpeed);

            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_SpdCtrlMD, this.comboBox_SpdCtrlMD);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FaultRestoreTimes, this.comboBox_FaultRestoreTimes);

            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OcpDa, this.textBox_OcpDa);

            CommonFunc.SetBinding2Slider(mainWindow.slider_UvpThr, this.slider_UvpThr);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_UvpThr, this.textBox_UvpThr);

            CommonFunc.SetBinding2Slider(mainWindow.slider_OvpThr, this.slider_OvpThr);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OvpThr, this.textBox_OvpThr);

            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel0, this.radioBtn_CarrierSel0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel1, this.radioBtn_CarrierSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel2, this.radioBtn_CarrierSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel3, this.radioBtn_CarrierSel3);

            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel0, this.radioBtn_McOffSel0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel1, this.radioBtn_McOffSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel2, this.radioBtn_McOffSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel3, this.radioBtn_McOffSel3);

            CommonFunc.SetBinding2Slider(mainWindow.slider_TheCompSel, this.slider_TheCompSel);

            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv0, this.radioBtn_DirInv0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv1, this.radioBtn_DirInv1);

            CommonFunc.SetBinding2Slider(mainWindow.slider_LimitSel, this.slider_LimitSel);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_CmpModeSel, this.comboBox_CmpModeSel);

            CommonFunc.SetBinding2Slider(mainWindow.slider_HallLockSel, this.slider_HallLockSel);
        }

        //外部事件委托
        //当前specific panel的控件内容发生改变后调用整体界面进行相关处理
        private void Delegate2MainWindowEvent(Window owner)
        {
            // The main window's own handlers are attached here, so a change made in this view runs
            // the same processing as the same change in the main window; those handlers receive
            // this view's control as sender.
            this.comboBox_FgDiv.SelectionChanged += mainWindow.comboBox_FgDiv_SelectionChanged;
            this.comboBox_FgMul.SelectionChanged += mainWindow.comboBox_FgMul_SelectionChanged;
            this.comboBox_FgRdMd.SelectionChanged += mainWindow.comboBox_FgRdMd_SelectionChanged;

            this.slider_StaticSpeed.ValueChanged += mainWindow.slider_StaticSpeed_ValueChanged;
            this.comboBox_SpdCtrlMD.SelectionChanged += mainWindow.comboBox_SpdCtrlMD_SelectionChanged;
            this.comboBox_FaultRestoreTimes.SelectionChanged += mainWindow.comboBox_FaultRestoreTimes_SelectionChanged;

            // For the over-current box the main window handles LostFocus and KeyDown, and this
            // class also handles LostFocus and PreviewKeyUp for the same box, so both sets of
            // handlers run.
            this.textBox_OcpDa.LostFocus += mainWindow.textBox_OcpDa_LostFocus;
            this.textBox_OcpDa.KeyDown += mainWindow.textBox_OcpDa_KeyDown;

            this.slider_UvpThr.ValueChanged += mainWindow.slider_UvpThr_ValueChanged;
            this.slider_OvpThr.ValueChanged += mainWindow.slider_OvpThr_ValueChanged;
            this.slider_TheCompSel.ValueChanged += mainWindow.slider_TheCompSel_ValueChanged;
            this.slider_LimitSel.ValueChanged += mainWindow.slider_LimitSel_ValueChanged;
            this.comboBox_CmpModeSel.SelectionChanged += mainWindow.comboBox_CmpModeSel_SelectionChanged;
            this.slider_HallLockSel.ValueChanged += mainWindow.slider_HallLockSel_ValueChanged;
        }

        //处理OcpDa事件，当按下Enter后即刷新对应的电压数值显示
        private void textBox_OcpDa_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Enter only refreshes the voltage text; validation and storing into the configuration
            // happen on LostFocus.
            if (e.Key == Key.Return)
            {
                this.ShowOcpDaVoltage(textBox_OcpDa.Text);
            }
        }

        public void ShowOcpDaVoltage(String ocpDaText)
        {
            // If TryParse fails, ocpDa stays 0, so empty, non-numeric or out-of-range text (such
            // as "300") shows 0.000.
            Byte ocpDa = 0;
            Byte.TryParse(ocpDaText, out ocpDa);
            //0~255 对应 0~5V
            Double ocpDaVol = (Double)ocpDa / (Double)255 * (Double)5;
            // Example: text "128" gives 128 / 255 * 5 = 2.5098, shown as "2.510"; "255" shows
            // "5.000". The line is styled at font size 10, with the number in a different colour
            // from its label and unit.
            Span voltageSpan = new Span() { FontSize = 10.0 };
            voltageSpan.Inlines.Add(new Run("voltage: ") { Foreground = Brushes.Gray });
            voltageSpan.Inlines.Add(new Run(ocpDaVol.ToString("0.000")) { Foreground = Brushes.Chocolate });
            voltageSpan.Inlines.Add(new Run(" v") { Foreground = Brushes.Gray });
            // The old line is cleared first, so each call replaces the display and does not add to
            // it.
            textBlock_OcpDa_Voltage.Inlines.Clear();
            textBlock_OcpDa_Voltage.Inlines.Add(voltageSpan);
        }


        //传递到主界面，外部调用
        public void uc2hallIcCoolFans2ToMainWin()
        {
            // Setting values on the main-window controls may fire their own change handlers, so a
            // call can do more than copy values.
            mainWindow.comboBox_FgDiv.SelectedIndex = this.comboBox_FgDiv.SelectedIndex;
            mainWindow.comboBox_FgMul.SelectedIndex = this.comboBox_FgMul.SelectedIndex;
            mainWindow.comboBox_FgRdMd.SelectedIndex = this.comboBox_FgRdMd.SelectedIndex;
            mainWindow.slider_StaticSpeed.Value = this.slider_StaticSpeed.Value;
            mainWindow.comboBox_SpdCtrlMD.SelectedIndex = this.comboBox_SpdCtrlMD.SelectedIndex;
            mainWindow.comboBox_FaultRestoreTimes.SelectedIndex = this.comboBox_FaultRestoreTimes.SelectedIndex;
            mainWindow.textBox_OcpDa.Text = this.textBox_OcpDa.Text;
            mainWindow.slider_UvpThr.Value = this.slider_UvpThr.Value;
            mainWindow.slider_OvpThr.Value = this.slider_OvpThr.Value;

            mainWindow.slider_HallLockSel.Value = this.slider_HallLockSel.Value;
            mainWindow.radioBtn_CarrierSel0.IsChecked = this.radioBtn_CarrierSel0.IsChecked;
            mainWindow.radioBtn_CarrierSel1.IsChecked = this.radioBtn_CarrierSel1.IsChecked;
            mainWindow.radioBtn_CarrierSel2.IsChecked = this.radioBtn_CarrierSel2.IsChecked;
            mainWindow.radioBtn_CarrierSel3.IsChecked = this.radioBtn_CarrierSel3.IsChecked;
            mainWindow.radioBtn_McOffSel0.IsChecked = this.radioBtn_McOffSel0.IsChecked;
            mainWindow.radioBtn_McOffSel1.IsChecked = this.radioBtn_McOffSel1.IsChecked;
            mainWindow.radioBtn_McOffSel2.IsChecked = this.radioBtn_McOffSel2.IsChecked;
            mainWindow.radioBtn_McOffSel3.IsChecked = this.radioBtn_McOffSel3.IsChecked;
            mainWindow.slider_TheCompSel.Value = this.slider_TheCompSel.Value;
            mainWindow.radioBtn_DirInv0.IsChecked = this.radioBtn_DirInv0.IsChecked;
            mainWindow.radioBtn_DirInv1.IsChecked = this.radioBtn_DirInv1.IsChecked;
            mainWindow.slider_LimitSel.Value = this.slider_LimitSel.Value;
            mainWindow.comboBox_CmpModeSel.SelectedIndex = this.comboBox_CmpModeSel.SelectedIndex;

        }


        //传递到本界面，外部调用
        public void MainWinTouc2hallIcCoolFans2()
        {
            // Setting these values fires the change events attached in Delegate2MainWindowEvent,
            // so main-window handlers run during the copy.
            this.comboBox_FgDiv.SelectedIndex = mainWindow.comboBox_FgDiv.SelectedIndex;
            this.comboBox_FgMul.SelectedIndex = mainWindow.comboBox_FgMul.SelectedIndex;
            this.comboBox_FgRdMd.SelectedIndex = mainWindow.comboBox_FgRdMd.SelectedIndex;
            this.slider_StaticSpeed.Value = mainWindow.slider_StaticSpeed.Value;
            this.comboBox_SpdCtrlMD.SelectedIndex = mainWindow.comboBox_SpdCtrlMD.SelectedIndex;
            this.comboBox_FaultRestoreTimes.SelectedIndex = mainWindow.comboBox_FaultRestoreTimes.SelectedIndex;
            this.textBox_OcpDa.Text = mainWindow.textBox_OcpDa.Text;
            this.slider_UvpThr.Value = mainWindow.slider_UvpThr.Value;
            this.slider_OvpThr.Value = mainWindow.slider_OvpThr.Value;

            this.slider_HallLockSel.Value = mainWindow.slider_HallLockSel.Value;
            this.radioBtn_CarrierSel0.IsChecked = mainWindow.radioBtn_CarrierSel0.IsChecked;
            this.radioBtn_CarrierSel1.IsChecked = mainWindow.radioBtn_CarrierSel1.IsChecked;
            this.radioBtn_CarrierSel2.IsChecked = mainWindow.radioBtn_CarrierSel2.IsChecked;
            this.radioBtn_CarrierSel3.IsChecked = mainWindow.radioBtn_CarrierSel3.IsChecked;
            this.radioBtn_McOffSel0.IsChecked = mainWindow.radioBtn_McOffSel0.IsChecked;
            this.radioBtn_McOffSel1.IsChecked = mainWindow.radioBtn_McOffSel1.IsChecked;
            this.radioBtn_McOffSel2.IsChecked = mainWindow.radioBtn_McOffSel2.IsChecked;
            this.radioBtn_McOffSel3.IsChecked = mainWindow.radioBtn_McOffSel3.IsChecked;
            this.slider_TheCompSel.Value = mainWindow.slider_TheCompSel.Value;
            this.radioBtn_DirInv0.IsChecked = mainWindow.radioBtn_DirInv0.IsChecked;
            this.radioBtn_DirInv1.IsChecked = mainWindow.radioBtn_DirInv1.IsChecked;
            this.slider_LimitSel.Value = mainWindow.slider_LimitSel.Value;
            this.comboBox_CmpModeSel.SelectedIndex = mainWindow.comboBox_CmpModeSel.SelectedIndex;

        }

        /// <summary>
        /// The box is filled from the main window before the first voltage display, so the text
        /// shows the current value when the view loads.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //init all ocp show value
            this.textBox_OcpDa.Text = mainWindow.textBox_OcpDa.Text;
            this.ShowOcpDaVoltage(this.textBox_OcpDa.Text);      
        }

        private void textBox_OcpDa_LostFocus(object sender, RoutedEventArgs e)
        {
            this.CheckOcpDaInputValid();
        }

        public void CheckOcpDaInputValid()
        {
            // flag becomes 1 when the text is rejected, and the reset branch below runs only then.
            int flag = 0;
            byte val = 0;

            string text = (string)textBox_OcpDa.Text;

            try
            {
                // byte.Parse throws on empty or non-numeric text and on values above 255 or below
                // 0; the catch below handles all of these, and val stays 0.
                val = byte.Parse(text);
                if (val > 0xff)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    flag = 1;
                }

            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                flag = 1;
            }

            if (flag != 0)
            {
                // If defaults are loaded, rejected text is replaced by the byOcpDa value already
                // stored in the main window's configuration; otherwise it is replaced by "0".
                if (mainWindow.m_byIsLoadDefault == 1)
                {
                    val = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;
                    textBox_OcpDa.Text = val.ToString();
                }
                else
                    textBox_OcpDa.Text = "0";
            }
            // On rejected input, val now equals what the box shows.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = val;
            //do show voltage text action 
            this.ShowOcpDaVoltage(textBox_OcpDa.Text);
            
          
        }

        /// <summary>
        /// ShowDialog is modal and blocks until the advanced window closes; the main window is set
        /// as its owner just before it is shown.
        /// </summary>
        private void btn_advancedOptions_Click(object sender, RoutedEventArgs e)
        {
            adWindow.Owner = mainWindow;
            adWindow.ShowDialog();
        }
    }
}
