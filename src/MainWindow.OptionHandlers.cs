/*
 * Handlers and helpers for the main window's option controls, built on shared state in
 * m_sMotorParamCfg. Configuration bytes are mapped onto combo box selections through resource
 * strings. Hall-reverse buttons are tied to the hall PLL option, and the observer radio buttons
 * (PllSmo, Mfp, StaPll, EBW, Atan) lock and unlock one another. Slider positions are turned into
 * displayed speeds, scaled by the frequency base. The file also gates the hall commutation
 * controls behind an authorization dialog, logs on/off test errors to CSV through a lazily created
 * g_csvHelper, and runs the custom title bar buttons.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// Builds a resource key from the value (value 2 gives "Cfg_HallMode2") and finds that
        /// string's position among the combo items by exact string comparison. FindResource throws
        /// if the key is missing, and every item must be a string for the foreach cast to work.
        /// </summary>
        private void SetHallModeSelectedIndex(byte value)
        {
            var i = 0;
            var valueStr = (string)this.FindResource("Cfg_HallMode" + value);
            foreach (string str in comboBox_HallMode.Items)
            {
                if (string.Compare(str, valueStr) == 0)
                {
                    break;
                }
                i++;
            }
            // When nothing matched, the loop ran to the end and i equals Items.Count, so selection
            // falls back to the first item.
            if (i >= comboBox_HallMode.Items.Count)
                i = 0;

            // SelectedIndex is written only when it would actually change.
            if (comboBox_HallMode.SelectedIndex != i)
                comboBox_HallMode.SelectedIndex = i;
        }

        /// <summary>
        /// Same lookup as SetHallModeSelectedIndex, with key prefix "Cfg_WindRSDMode" against
        /// comboBox_RSDMode.
        /// </summary>
        private void SetRSDModeSelectedIndex(byte value)
        {
            var i = 0;
            var valueStr = (string)this.FindResource("Cfg_WindRSDMode" + value);
            foreach (string str in comboBox_RSDMode.Items)
            {
                if (string.Compare(str, valueStr) == 0)
                {
                    break;
                }
                i++;
            }
            if (i >= comboBox_RSDMode.Items.Count)
                i = 0;

            if (comboBox_RSDMode.SelectedIndex != i)
                comboBox_RSDMode.SelectedIndex = i;
        }

        /// <summary>
        /// Same lookup as SetHallModeSelectedIndex, with key prefix "Cfg_AlignIPDEn" against
        /// comboBox_RPDAlign.
        /// </summary>
        private void SetRPDAlignSelectedIndex(byte value)
        {
            var i = 0;
            var valueStr = (string)this.FindResource("Cfg_AlignIPDEn" + value);
            foreach (string str in comboBox_RPDAlign.Items)
            {
                if (string.Compare(str, valueStr) == 0)
                {
                    break;
                }
                i++;
            }
            if (i >= comboBox_RPDAlign.Items.Count)
                i = 0;

            if (comboBox_RPDAlign.SelectedIndex != i)
                comboBox_RPDAlign.SelectedIndex = i;
        }

        /// <summary>
        /// Same lookup as SetHallModeSelectedIndex, with key prefix "Cfg_RunControlMode" against
        /// comboBox_ContrlMode.
        /// </summary>
        private void SetControlModeSelectedIndex(byte value)
        {
            var i = 0;
            var valueStr = (string)this.FindResource("Cfg_RunControlMode" + value);
            foreach (string str in comboBox_ContrlMode.Items)
            {
                if (string.Compare(str, valueStr) == 0)
                {
                    break;
                }
                i++;
            }
            if (i >= comboBox_ContrlMode.Items.Count)
                i = 0;

            if (comboBox_ContrlMode.SelectedIndex != i)
                comboBox_ContrlMode.SelectedIndex = i;
        }
        /// <summary>
        /// Same lookup as SetHallModeSelectedIndex, with key prefix "Cfg_OtherSpdCtrlMD" against
        /// comboBox_SpdCtrlMD.
        /// </summary>
        private void SetSpdCtrlModeSelectedIndex(byte value)
        {
            var i = 0;
            var valueStr = (string)this.FindResource("Cfg_OtherSpdCtrlMD" + value);
            foreach (string str in comboBox_SpdCtrlMD.Items)
            {
                if (string.Compare(str, valueStr) == 0)
                {
                    break;
                }
                i++;
            }
            if (i >= comboBox_SpdCtrlMD.Items.Count)
                i = 0;

            if (comboBox_SpdCtrlMD.SelectedIndex != i)
                comboBox_SpdCtrlMD.SelectedIndex = i;
        }

        /// <summary>
        /// Any value other than SENSOR or SENSORLESS, including out-of-range values, falls to the
        /// default and yields "Full".
        /// </summary>
        private string GetSensorModeText(short sensorMode)
        {
            var sensorModeText = "";

            switch (sensorMode)
            {
                case (int)E_SensorMode.SENSOR:
                    sensorModeText = "Sensor";
                    break;
                case (int)E_SensorMode.SENSORLESS:
                    sensorModeText = "Sensorless";
                    break;
                default:
                    sensorModeText = "Full";
                    break;
            }
            return sensorModeText;
        }

        /// <summary>
        /// The resource key joins a prefix for the mode with the circuit type number, so sensor
        /// mode with type 3 reads "SensorCircuitType3". Any other mode returns the empty string,
        /// and a missing key makes FindResource throw.
        /// </summary>
        private string GetCircuitTypeText(short sensorMode, byte CircuitType)
        {
            var circuitTypeText = "";

            if (sensorMode == (int)E_SensorMode.SENSOR)    //hall sensor mode
            {
                circuitTypeText = (string)this.FindResource("SensorCircuitType" + CircuitType);
            }
            else if (sensorMode == (int)E_SensorMode.SENSORLESS)   //hall sensor  less mode
            {
                circuitTypeText = (string)this.FindResource("SensorlessCircuitType" + CircuitType);
            }

            return circuitTypeText;
        }

        /// <summary>
        /// Any nonzero byte counts as enabled, and all three hall channels are always set together.
        /// </summary>
        public void SetHallRevEnValue(byte isEnabled)
        {
            // Setting IsChecked on each button raises its Checked handler, so the hall PLL
            // lock below follows this value.
            if (isEnabled == 0)
            {
                radioBtn_Hall0RevDis.IsChecked = true;
                radioBtn_Hall1RevDis.IsChecked = true;
                radioBtn_Hall2RevDis.IsChecked = true;
            }
            else
            {
                radioBtn_Hall0RevEn.IsChecked = true;
                radioBtn_Hall1RevEn.IsChecked = true;
                radioBtn_Hall2RevEn.IsChecked = true;
            }
        }

        /// <summary>
        /// Builds a one-row DataTable with four columns and hands it to g_csvHelper. The time stamp
        /// carries month, day and time but no year.
        /// </summary>
        public void RecordOnOffError2CSV(string errorInfo)
        {
            var filePath = AppDomain.CurrentDomain.BaseDirectory + "log\\OnOffErrorInfo.csv";

            string[] columns =
            {
                "Time", "ExeCnt", "Desc", "Fault Code"
            };

            DataTable dt = new DataTable();   //define datatable
            DataRow dr = dt.NewRow();    //define a row

            //define column
            foreach (var c in columns)
            {
                dt.Columns.Add(c);
            }

            //set column value
            dr["Time"] = System.DateTime.Now.ToString("MM/dd HH:mm:ss");
            dr["ExeCnt"] = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
            dr["Desc"] = errorInfo;
            dr["Fault Code"] = m_byFaultStatus;
            dt.Rows.Add(dr);

            // The helper is created on the first call only, so the file path and column list of
            // that call stay fixed for every later call.
            if (g_csvHelper == null)
            {
                g_csvHelper = new CSVHelper(filePath, columns);
            }
            g_csvHelper.ExportDataTable2CSV(dt);
        }

        public void radioBtn_Hall0RevDis_Checked(object sender, RoutedEventArgs e)
        {
            // The hall PLL option is unlocked only when no other hall reverse is enabled.
            if (radioBtn_Hall1RevEn.IsChecked == false
                && radioBtn_Hall2RevEn.IsChecked == false)
            {
                EnableHallPll(true);
            }
        }

        public void radioBtn_Hall0RevEn_Checked(object sender, RoutedEventArgs e)
        {
            // Any enabled hall reverse forces the hall PLL choice to 1 and locks it.
            CheckedHallPll(1);
            EnableHallPll(false);
        }

        /// <summary>
        /// Mirror of the Hall0 rule: it checks the other two channels, Hall0 and Hall2.
        /// </summary>
        public void radioBtn_Hall1RevDis_Checked(object sender, RoutedEventArgs e)
        {
            if (radioBtn_Hall0RevEn.IsChecked == false
                && radioBtn_Hall2RevEn.IsChecked == false)
            {
                EnableHallPll(true);
            }
        }

        /// <summary>
        /// Same as the Hall0 enable handler: sets the hall PLL choice to 1 and locks it.
        /// </summary>
        public void radioBtn_Hall1RevEn_Checked(object sender, RoutedEventArgs e)
        {
            CheckedHallPll(1);
            EnableHallPll(false);
        }

        /// <summary>
        /// Checks Hall0 and Hall1 before unlocking the hall PLL option.
        /// </summary>
        private void radioBtn_Hall2RevDis_Checked(object sender, RoutedEventArgs e)
        {
            if (radioBtn_Hall0RevEn.IsChecked == false
               && radioBtn_Hall1RevEn.IsChecked == false)
            {
                EnableHallPll(true);
            }
        }

        private void radioBtn_Hall2RevEn_Checked(object sender, RoutedEventArgs e)
        {
            CheckedHallPll(1);
            EnableHallPll(false);
        }

        /// <summary>
        /// The double slider value is truncated to a byte before it is stored, and the label is
        /// then refreshed from the stored value.
        /// </summary>
        private void slider_ReverseBrakeSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = (byte)slider_ReverseBrakeSpeed.Value;
            DisplayReverseBrakeSpeedText();
        }
        private void DisplayReverseBrakeSpeedText()
        {
            float x = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            float freqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            double value;

            // Maps the 0–15 step onto a fraction of a quarter of the frequency base. For x = 7 and
            // freqBase = 2000 this gives 8/16 × 500 = 250 Hz.
            value = (x + 1) / 16.0 * (freqBase / 4.0);

            // The top step, 15, is shown as "Brake" instead of a frequency.
            if (x == 15)
                textBlock_ReverseBrakeSpeed.Text = "Brake";
            else
                textBlock_ReverseBrakeSpeed.Text = Math.Round((double)value, 2) + "Hz";

        }

        /// <summary>
        /// Inverse of UpdateStatisSpeedTextBlock: it finds the displayed value's index in the table
        /// for the level and moves the slider there. IndexOf needs an exact double match, for
        /// example 0.167, and gives -1 when the value is absent.
        /// </summary>
        private void UpdateStatisSpeedSliderValue(byte level, double textBlockValue)
        {
            double value = 0;
            DoubleCollection x1 = new DoubleCollection() { 1, 2, 4, 8, 16, 20, 24, 28 };
            DoubleCollection x2 = new DoubleCollection() { 1, 2, 4, 8, 16, 32, 64, 100 };
            DoubleCollection x3 = new DoubleCollection() { 1, 2, 4, 8, 16, 0.167, 0.25, 0.5 };
            switch (level)
            {
                case 1:
                    value = x1.IndexOf(textBlockValue);
                    break;
                case 2:
                    value = x2.IndexOf(textBlockValue);
                    break;
                default:
                    value = x3.IndexOf(textBlockValue);
                    break;
            }
            slider_StaticSpeed.Value = value;
        }
        /// <summary>
        /// Looks up the value at the slider index in the table for the level. Level 2 with index 5
        /// shows 32, and level 0 with index 5 shows 0.167. Any index above 7 throws.
        /// </summary>
        private void UpdateStatisSpeedTextBlock(byte level, byte index)
        {
            double value = 0;
            DoubleCollection x1 = new DoubleCollection() { 1, 2, 4, 8, 16, 20, 24, 28 };
            DoubleCollection x2 = new DoubleCollection() { 1, 2, 4, 8, 16, 32, 64, 100 };
            DoubleCollection x3 = new DoubleCollection() { 1, 2, 4, 8, 16, 0.167, 0.25, 0.5 };
            switch (level)
            {
                case 1:
                    value = x1[index];
                    break;
                case 2:
                    value = x2[index];
                    break;
                default:
                    value = x3[index];
                    break;
            }
            textBlock_StaticSpeed.Text = value.ToString();
        }

        /// <summary>
        /// The EBW option is unlocked unless Mfp is enabled, and the EBW mode option is always
        /// unlocked.
        /// </summary>
        private void radioButton_PllSmo_Dis_Checked(object sender, RoutedEventArgs e)
        {
            if (false == radioBtn_MfpEn.IsChecked)
                EnableEBW(true);

            EnableEBWMode(true);
        }

        /// <summary>
        /// "true !=" also treats an indeterminate (null) StaPll state as not enabled. EBW stays
        /// unlocked only while StaPll is enabled.
        /// </summary>
        private void radioButton_PllSmo_En_Checked(object sender, RoutedEventArgs e)
        {
            if (true != radioButton_StaPll_En.IsChecked)
                EnableEBW(false);

            EnableEBWMode(false);
        }

        /// <summary>
        /// The EBW pair is re-enabled only when PllSmo is not enabled. AOEK3 is locked again, and
        /// the PllSmo and SinAtan choices are unlocked.
        /// </summary>
        private void radioBtn_MfpDis_Checked(object sender, RoutedEventArgs e)
        {
            if (true != radioButton_PllSmo_En.IsChecked)
            {
                EnableEBW(true);
                EnableEBWMode(true);
            }
            EnableAOEK3(false);
            EnablePllSmo(true);
            EnableSinAtan(true);
        }

        /// <summary>
        /// Checking PllSmo_En here runs its Checked handler if it wasn't already checked, which
        /// locks EBW mode again. The PllSmo and Atan choices are forced on before their groups are
        /// locked, so the user cannot change them while Mfp is enabled.
        /// </summary>
        private void radioBtn_MfpEn_Checked(object sender, RoutedEventArgs e)
        {
            EnableEBW(false);
            EnableEBWMode(false);
            EnableAOEK3(true);
            radioButton_PllSmo_En.IsChecked = true;
            EnablePllSmo(false);
            radioButton_Atan_En.IsChecked = true;
            EnableSinAtan(false);

        }

        /// <summary>
        /// Leaving StaPll unlocks the AoEn and PllSmo choices.
        /// </summary>
        private void radioButton_StaPll_Dis_Checked(object sender, RoutedEventArgs e)
        {
            EnableAoEn(true);
            EnablePllSmo(true);
        }

        /// <summary>
        /// Checking MfpDis can run its handler, which unlocks PllSmo. EnablePllSmo(false) therefore
        /// comes last so the lock stands. Checking PllSmo_En can also run its handler, and that
        /// handler leaves EBW enabled because StaPll_En is now checked.
        /// </summary>
        private void radioButton_StaPll_En_Checked(object sender, RoutedEventArgs e)
        {
            EnableEBW(true);
            radioBtn_MfpDis.IsChecked = true;
            EnableAoEn(false);
            radioButton_PllSmo_En.IsChecked = true;
            EnablePllSmo(false);
        }

        /// <summary>
        /// The slider position is truncated to a byte and used as the table index for the current
        /// frequency-base level.
        /// </summary>
        public void slider_StaticSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte level = GetFreqBaseLevel();

            UpdateStatisSpeedTextBlock(level, (byte)slider_StaticSpeed.Value);
        }

        /// <summary>
        /// Three bands of wFreqBase: below 640 gives level 0, 640–1999 gives level 1, and 2000 or
        /// more gives level 2. For example, 1500 selects level 1 and the table
        /// {1,2,4,8,16,32,64,100}.
        /// </summary>
        private byte GetFreqBaseLevel()
        {
            int i = 0;

            if (m_sMotorParamCfg.m_sFocParamCfg.wFreqBase < 2000)   //freqBase <20kHz(8bit Zmax,20Khz)
            {
                if (m_sMotorParamCfg.m_sFocParamCfg.wFreqBase < 640)  //freqBase < 6.4kHz(10bit Zmax,6.4Khz)
                {
                    i = 0;
                }
                else
                {
                    i = 1;//freqBase <20kHz(8bit Zmax,20Khz)
                }
            }
            else  //freqBase >=20kHz(greater than 8bit Zmax)
            {
                i = 2;
            }

            return (byte)i;
        }

        /// <summary>
        /// The authorization dialog is shown only until it first succeeds, after which
        /// m_isAuthorize stays true. If the dialog fails, the event is left unhandled and the
        /// Checked handler shows nothing while m_isAuthorize is false.
        /// </summary>
        private void menuItem_ShowHallComMd_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_isAuthorize)
                return;

            AuthorizeWindow authorizeWindow = new AuthorizeWindow();
            var result = authorizeWindow.ShowDialog();
            if (result == true)
            {
                m_isAuthorize = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Showing requires prior authorization, while hiding through the Unchecked handler does
        /// not.
        /// </summary>
        private void menuItem_ShowHallComMd_Checked(object sender, RoutedEventArgs e)
        {
            if (m_isAuthorize)
            {
                ShowHallComMd(true);
            }
        }
        private void menuItem_ShowHallComMd_Unchecked(object sender, RoutedEventArgs e)
        {
            ShowHallComMd(false);
        }

        /// <summary>
        /// Hiding uses Opacity 0 plus IsEnabled false rather than Visibility, so the controls keep
        /// their layout space but cannot be seen or clicked.
        /// </summary>
        public void ShowHallComMd(bool isVisible)
        {
            if (isVisible)
            {
                label_HallComMd.Opacity = 1;
                radioBtn_HallComMd0.Opacity = 1;
                radioBtn_HallComMd1.Opacity = 1;
                radioBtn_HallComMd3.Opacity = 1;
                radioBtn_HallComMd2.Opacity = 1;

                label_HallComMd.IsEnabled = true;
                radioBtn_HallComMd0.IsEnabled = true;
                radioBtn_HallComMd1.IsEnabled = true;
                radioBtn_HallComMd3.IsEnabled = true;
                radioBtn_HallComMd2.IsEnabled = true;
            }
            else
            {
                label_HallComMd.Opacity = 0;
                radioBtn_HallComMd0.Opacity = 0;
                radioBtn_HallComMd1.Opacity = 0;
                radioBtn_HallComMd3.Opacity = 0;
                radioBtn_HallComMd2.Opacity = 0;

                label_HallComMd.IsEnabled = false;
                radioBtn_HallComMd0.IsEnabled = false;
                radioBtn_HallComMd1.IsEnabled = false;
                radioBtn_HallComMd3.IsEnabled = false;
                radioBtn_HallComMd2.IsEnabled = false;
            }
        }

        /// <summary>
        /// Convert.ToByte throws for empty, non-numeric or out-of-byte-range text, and the catch
        /// treats that like a value above 50. On error the box is reset to the loaded configuration
        /// value when m_byIsLoadDefault is 1, and otherwise to the resource default. A valid entry
        /// is left in the box and is not written to m_sMotorParamCfg here.
        /// </summary>
        public void textBox_StartDuty30_LostFocus(object sender, RoutedEventArgs e)
        {
            var strStartDuty = textBox_StartDuty30.Text;
            var errInfo = 0;
            byte startDuty;

            try
            {
                startDuty = Convert.ToByte(strStartDuty);
                if (startDuty < 0 || startDuty > 50)
                {
                    MessageBox.Show("invalid value, please input int data between 0 and 50.");
                    errInfo = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0 and 50.");
                errInfo = 1;
            }
            if (errInfo != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_StartDuty30.Text = m_sMotorParamCfg.m_sStartCfg.byStartDuty.ToString();
                else
                    textBox_StartDuty30.Text = (string)this.FindResource("Cfg_StartDuty30");
            }
        }
        /// <summary>
        /// With hall start open-loop disabled, the start-duty fields show if HallSvMdEn is checked,
        /// and otherwise the start-current fields show.
        /// </summary>
        private void radioBtn_HallStaOpDis_Checked(object sender, RoutedEventArgs e)
        {
            if (radioBtn_HallSvMdEn.IsChecked == true)
            {
                label25.Visibility = Visibility.Hidden;
                textBox_StartCurrent.Visibility = Visibility.Hidden;
                label_StartDuty30.Visibility = Visibility.Visible;
                textBox_StartDuty30.Visibility = Visibility.Visible;
                label_StartDutyUnit.Visibility = Visibility.Visible;
            }
            else
            {
                label25.Visibility = Visibility.Visible;
                textBox_StartCurrent.Visibility = Visibility.Visible;
                label_StartDuty30.Visibility = Visibility.Hidden;
                textBox_StartDuty30.Visibility = Visibility.Hidden;
                label_StartDutyUnit.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Shows the start-duty fields in place of the start-current ones. Unlike the Dis handler,
        /// it has no branch that restores the start-current fields.
        /// </summary>
        private void radioBtn_HallStaOpEn_Checked(object sender, RoutedEventArgs e)
        {
            if (radioBtn_HallStaOpEn.IsChecked == true
                || radioBtn_HallSvMdEn.IsChecked == true)
            {
                label25.Visibility = Visibility.Hidden;
                textBox_StartCurrent.Visibility = Visibility.Hidden;
                label_StartDuty30.Visibility = Visibility.Visible;
                textBox_StartDuty30.Visibility = Visibility.Visible;
                label_StartDutyUnit.Visibility = Visibility.Visible;
            }
        }
        private void comboBox_IdleBrakeEn_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A SelectedIndex of -1, meaning no selection, would be stored as 255 by the unchecked
            // byte cast.
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = (byte)comboBox_IdleBrakeEn.SelectedIndex;
        }

        private void btn_advancedOptions_Click(object sender, RoutedEventArgs e)
        {
            // The same adWindow instance is reused on each click and shown modally with this
            // window as its owner.
            adWindow.Owner = this;
            adWindow.ShowDialog();
        }

        private void btn_WinMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void btn_WinMax_Click(object sender, RoutedEventArgs e)
        {
            // A maximized window is restored to Normal; any other state goes to Maximized.
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
            else
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
        }

        private void btn_WinClose_Click(object sender, RoutedEventArgs e)
        {
            // Passes null for both sender and args, so Window_Closing must not read them when it
            // is reached from here.
            Window_Closing(null, null);
        }

        private void TitleBar_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is called only while the left button is down, which WPF requires for it to
            // work.
            if (e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }
    }
}
