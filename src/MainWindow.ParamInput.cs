/*
 * Event handlers for a WPF window's motor-parameter page: they validate text boxes when focus
 * leaves them and copy slider, radio-button, check-box and combo-box choices into the shared
 * m_sMotorParamCfg structure. Each text-box handler parses its text and range-checks it. On
 * failure it shows a message and restores the box, taking the value from m_sMotorParamCfg when
 * m_byIsLoadDefault is 1 and from a window resource otherwise; of these handlers, only the MfpEk3
 * handler writes an accepted value back to the config. The speed and current limits are derived
 * from bases recomputed by CacluCurrenAndSpeedBase. The nine Hall lead-angle sliders each redraw
 * the curve through HandleLACurveShow, which keeps the plotted data points so that Grid_MouseMove
 * can map the mouse position back to curve coordinates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;  //使用正则表达式

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Accepts 0.0 to 4.0 inclusive. Text that float.Parse rejects (empty, non-numeric, out of
        /// float range) goes to the catch and is treated exactly like an out-of-range number. An
        /// accepted value stays only in the text box; this handler does not store it in
        /// m_sMotorParamCfg.
        /// </summary>
        public void textBox_DQKp_LostFocus(object sender, RoutedEventArgs e)
        {
            // nErr merges the parse-failure path and the range-failure path so that the restore
            // step below runs once for either.
            int nErr = 0;
            try
            {
                float fValue = float.Parse(textBox_DQKp.Text);
                if (fValue < 0 || fValue > 4)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                nErr = 1;
            }

            if (nErr != 0)
            {
                // The restore source depends on m_byIsLoadDefault: 1 reloads the value currently
                // held in the config structure, and any other value reloads the resource string
                // named here.
                if (m_byIsLoadDefault == 1)
                    textBox_DQKp.Text = m_sMotorParamCfg.m_sRunCfg.fDqKp.ToString();
                else
                    textBox_DQKp.Text = (string)this.FindResource("Cfg_RunDQKP");
            }
        }

        /// <summary>
        /// The same pattern as the DQ Kp box, but with an upper bound of 0.5. For example, 0.6
        /// shows the message and restores the box, while 0.5 is accepted.
        /// </summary>
        public void textBox_DQKi_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                float fValue = float.Parse(textBox_DQKi.Text);
                if (fValue < 0 || fValue > 0.5)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_DQKi.Text = m_sMotorParamCfg.m_sRunCfg.fDqKi.ToString();
                else
                    textBox_DQKi.Text = (string)this.FindResource("Cfg_RunDQKI");
            }
        }

        /// <summary>
        /// The same 0.0 to 4.0 check as the DQ Kp box, restoring from fWKp or the Cfg_RunWKP
        /// resource.
        /// </summary>
        public void textBox_WKp_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                float fValue = float.Parse(textBox_WKp.Text);
                if (fValue < 0 || fValue > 4)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0 and 4.0");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_WKp.Text = m_sMotorParamCfg.m_sRunCfg.fWKp.ToString();
                else
                    textBox_WKp.Text = (string)this.FindResource("Cfg_RunWKP");
            }
        }

        /// <summary>
        /// The same 0.0 to 0.5 check as the DQ Ki box, restoring from fWKi or the Cfg_RunWKI
        /// resource.
        /// </summary>
        public void textBox_WKi_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                float fValue = float.Parse(textBox_WKi.Text);
                if (fValue < 0 || fValue > 0.5)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0 and 0.500");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_WKi.Text = m_sMotorParamCfg.m_sRunCfg.fWKi.ToString();
                else
                    textBox_WKi.Text = (string)this.FindResource("Cfg_RunWKI");
            }
        }

        /// <summary>
        /// The upper limit is a quarter of the motor speed base. uint.Parse throws on negative or
        /// fractional text, so the lower bound of 0 is enforced by the parse itself and not by an
        /// explicit comparison.
        /// </summary>
        public void textBox_LockMinSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            // The three base fields are cleared before CacluCurrenAndSpeedBase runs, and
            // m_fMotorSpeedBase is read only after that call. This order keeps the limit tied to
            // that call's result and not to a value left over from an earlier event.
            m_fMotorVoltageBase = 0f;
            m_fMotorCurrentBase = 0f;
            m_fMotorSpeedBase = 0f;
            CacluCurrenAndSpeedBase();

            int nErr = 0;
            // The cast truncates after dividing. For example, a speed base of 3001.0 gives 750.25,
            // which becomes a limit of 750.
            uint uMaxSpeed = (uint)(m_fMotorSpeedBase / 4f);
            try
            {
                uint uValue = uint.Parse(textBox_LockMinSpeed.Text);
                if (uValue > uMaxSpeed)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString());
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString());
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LockMinSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString();
                else
                    textBox_LockMinSpeed.Text = (string)this.FindResource("Cfg_PtLockMinSpeed");
            }
        }

        /// <summary>
        /// The same flow as the minimum lock speed, except that the limit is the whole speed base
        /// truncated to uint. For example, 3000.7 gives a limit of 3000.
        /// </summary>
        public void textBox_LockMaxSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0f;
            m_fMotorCurrentBase = 0f;
            m_fMotorSpeedBase = 0f;
            CacluCurrenAndSpeedBase();

            int nErr = 0;
            uint uMaxSpeed = (uint)m_fMotorSpeedBase;
            try
            {
                uint uValue = uint.Parse(textBox_LockMaxSpeed.Text);
                if (uValue > uMaxSpeed)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString());
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString());
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LockMaxSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed.ToString();
                else
                    textBox_LockMaxSpeed.Text = (string)this.FindResource("Cfg_PtLockMaxSpeed");
            }
        }

        /// <summary>
        /// The current limit is half the motor current base, kept as a float. For example, a base
        /// of 5.0 allows 0.0 to 2.5. Negative input parses successfully, so it is rejected by the
        /// explicit fValue &lt; 0 test.
        /// </summary>
        private void textBox_LPNorhCur_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0f;
            m_fMotorCurrentBase = 0f;
            m_fMotorSpeedBase = 0f;
            CacluCurrenAndSpeedBase();

            int nErr = 0;
            float fMaxCurrent = m_fMotorCurrentBase / 2f;
            try
            {
                float fValue = float.Parse(textBox_LPNorhCur.Text);
                if (fValue < 0 || fValue > fMaxCurrent)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxCurrent.ToString());
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0 and " + fMaxCurrent.ToString());
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LPNorhCur.Text = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent.ToString();
                else
                    textBox_LPNorhCur.Text = (string)this.FindResource("Cfg_PtLPNorhCurrent");
            }
        }

        /// <summary>
        /// The speed limit must stay strictly below the truncated speed base, so a base of 3000.0
        /// allows 0 to 2999. If the base truncates to 0, the uint decrement wraps to uint.MaxValue,
        /// and any value that uint.Parse can read then passes.
        /// </summary>
        private void textBox_LimitSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            m_fMotorVoltageBase = 0f;
            m_fMotorCurrentBase = 0f;
            m_fMotorSpeedBase = 0f;
            CacluCurrenAndSpeedBase();

            int nErr = 0;
            uint uMaxSpeed = (uint)m_fMotorSpeedBase;
            uMaxSpeed--;
            try
            {
                uint uValue = uint.Parse(textBox_LimitSpeed.Text);
                if (uValue > uMaxSpeed)
                {
                    // The second MessageBox argument is the caption, which here is the sender's
                    // current text, so the dialog title shows the rejected input.
                    MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString(), (sender as TextBox).Text);
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and " + uMaxSpeed.ToString(), (sender as TextBox).Text);
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_LimitSpeed.Text = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed.ToString();
                else
                    textBox_LimitSpeed.Text = (string)this.FindResource("Cfg_RunLimitSpeed");
            }
        }

        /// <summary>
        /// ushort.Parse throws on negative or non-numeric text and on values above 65535, so those
        /// take the catch path. Values from 32 to 65535 take the explicit range path, and both
        /// paths show the same 0 to 31 message.
        /// </summary>
        private void textBox_XON0_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_XON0.Text);
                if (usValue > 31)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_XON0.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0.ToString();
                else
                    textBox_XON0.Text = (string)this.FindResource("Cfg_CurveCfgXON0Def");
            }
        }

        /// <summary>
        /// The same pattern with a 0 to 63 range, restoring from byX_ON or the Cfg_CurveCfgXONDef
        /// resource.
        /// </summary>
        private void textBox_XON_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_XON.Text);
                if (usValue > 63)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_XON.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON.ToString();
                else
                    textBox_XON.Text = (string)this.FindResource("Cfg_CurveCfgXONDef");
            }
        }

        /// <summary>
        /// The same pattern with a 0 to 127 range, restoring from byY_ON or the Cfg_CurveCfgYONDef
        /// resource.
        /// </summary>
        private void textBox_YON_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_YON.Text);
                if (usValue > 127)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_YON.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON.ToString();
                else
                    textBox_YON.Text = (string)this.FindResource("Cfg_CurveCfgYONDef");
            }
        }

        /// <summary>
        /// Same 0 to 127 check as the YON box, for the byY_25 curve point.
        /// </summary>
        private void textBox_Y25_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_Y25.Text);
                if (usValue > 127)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_Y25.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25.ToString();
                else
                    textBox_Y25.Text = (string)this.FindResource("Cfg_CurveCfgY25Def");
            }
        }

        /// <summary>
        /// Same 0 to 127 check as the YON box, for the byY_50 curve point.
        /// </summary>
        private void textBox_Y50_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_Y50.Text);
                if (usValue > 127)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_Y50.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50.ToString();
                else
                    textBox_Y50.Text = (string)this.FindResource("Cfg_CurveCfgY50Def");
            }
        }

        /// <summary>
        /// Same 0 to 127 check as the YON box, for the byY_75 curve point.
        /// </summary>
        private void textBox_Y75_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_Y75.Text);
                if (usValue > 127)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 127.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_Y75.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75.ToString();
                else
                    textBox_Y75.Text = (string)this.FindResource("Cfg_CurveCfgY75Def");
            }
        }

        /// <summary>
        /// Accepts 0 to 63 and restores from byWoutMax in the run configuration or from the
        /// Cfg_RunWoutMaxDef resource.
        /// </summary>
        private void textBox_WOutMax_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                ushort usValue = ushort.Parse(textBox_WOutMax.Text);
                if (usValue > 63)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 63.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_WOutMax.Text = m_sMotorParamCfg.m_sRunCfg.byWoutMax.ToString();
                else
                    textBox_WOutMax.Text = (string)this.FindResource("Cfg_RunWoutMaxDef");
            }
        }

        private void textBox_SpdCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            try
            {
                // byte.Parse throws on anything above 255, so 256 and higher take the catch path,
                // while 101 to 255 take the range path. Both paths show the same message.
                byte byValue = byte.Parse(textBox_SpdCtrl.Text);
                if (byValue > 100)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 100.");
                    nErr = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 100.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_SpdCtrl.Text = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl.ToString();
                else
                    textBox_SpdCtrl.Text = (string)this.FindResource("Cfg_UserCfgSpdCtrlDef");
            }
        }

        /// <summary>
        /// The handler reads IsChecked instead of assuming the box is checked, so a false or null
        /// state stores 0 and only true stores 1.
        /// </summary>
        private void checkBox_DirSwitch_Checked(object sender, RoutedEventArgs e)
        {
            if (checkBox_DirSwitch.IsChecked == true)
                m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch = 1;
            else
                m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch = 0;
        }

        public void comboBox_RSDMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            byte byRsdMode = 0;

            // A negative index means nothing is selected; the handler returns without touching the
            // config or the dependent controls.
            if (comboBox.SelectedIndex < 0)
                return;

            if (comboBox.SelectedValue != null)
            {
                // 根据选中的文字查找对应的模式序号
                string sSelected = comboBox.SelectedValue.ToString();
                // The selected text is compared with the four resources Cfg_WindRSDMode0 to
                // Cfg_WindRSDMode3, and the first match gives the mode number. If no resource
                // matches, byRsdMode keeps its initial value of 0.
                for (int i = 0; i < 4; i++)
                {
                    string sModeStr = (string)this.FindResource("Cfg_WindRSDMode" + i.ToString());
                    if (sSelected == sModeStr)
                    {
                        byRsdMode = (byte)i;
                        break;
                    }
                }
            }
            else
            {
                // This branch runs only when an item is selected but SelectedValue is null. In
                // that case the list position is used directly as the mode number.
                byRsdMode = (byte)comboBox.SelectedIndex;
            }

            m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = byRsdMode;

            // Only modes 2 and 3 enable the two threshold radio buttons and the ISD time slider
            // and its label. Every other mode disables them.
            if (byRsdMode == 2 || byRsdMode == 3)
            {
                radioBtn_ThresholdL.IsEnabled = true;
                radioBtn_ThresholdH.IsEnabled = true;
                slider_IsdMd2Time.IsEnabled = true;
                textBlock_IsdMd2Time.IsEnabled = true;
            }
            else
            {
                radioBtn_ThresholdL.IsEnabled = false;
                radioBtn_ThresholdH.IsEnabled = false;
                slider_IsdMd2Time.IsEnabled = false;
                textBlock_IsdMd2Time.IsEnabled = false;
                // Setting the slider to 0 raises slider_IsdMd2Time_ValueChanged whenever the
                // slider held a different value, which also stores 0 in byIsdMd2Time.
                slider_IsdMd2Time.Value = 0;
            }
        }

        public void slider_AlignDuty_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast to byte truncates the slider's double value, so 12.9 is stored as 12. The
            // same byte is passed to the display helper.
            byte byValue = (byte)slider_AlignDuty.Value;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = byValue;
            HandleAlignDutyDisplay(byValue);
        }

        public void slider_AlignTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            byte byValue = (byte)slider_AlignTime.Value;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = byValue;
            HandleAlignTimeDisplay(byValue);
        }

        private void radioBtn_HallCorMdDis_Checked(object sender, RoutedEventArgs e)
        {
            // Hall correction is disabled (0). The minimum lock speed text is refreshed only while
            // its text box is disabled, which is when that box shows a derived value and not a
            // typed one.
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 0;
            if (!textBox_LockMinSpeed.IsEnabled)
                ShowLockMinSpeedValue();
        }

        private void radioBtn_HallCorMdEn_Checked(object sender, RoutedEventArgs e)
        {
            // Same as the disable case, but stores 1 to enable Hall correction.
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = 1;
            if (!textBox_LockMinSpeed.IsEnabled)
                ShowLockMinSpeedValue();
        }

        public void slider_HallLockSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Unlike the other Hall sliders, this one keeps its value as a float instead of
            // truncating it to an integer.
            float fValue = (float)slider_HallLockSel.Value;
            m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = fValue;
            if (!textBox_LockMinSpeed.IsEnabled)
                ShowLockMinSpeedValue();
        }

        public void slider_HallSwiMd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated through ushort to byte. The label text is then looked
            // up from the stored byte, so the label matches what was saved.
            ushort usValue = (ushort)slider_HallSwiMd.Value;
            m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = (byte)usValue;
            textBlock_HallSwiMd.Text = m_clsDlgItemSet45.GetHallSwiStrByIdx(m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd);
        }

        private void slider_HallLa0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Each of the nine lead-angle sliders stores one raw curve point and then rebuilds the
            // whole plotted curve from all nine stored values.
            ushort usValue = (ushort)slider_HallLa0.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa125_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa125.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa250_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa250.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa375_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa375.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa500_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa500.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa625_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa625.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa750_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa750.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa875_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa875.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = (byte)usValue;
            HandleLACurveShow();
        }

        private void slider_HallLa999_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort usValue = (ushort)slider_HallLa999.Value;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = (byte)usValue;
            HandleLACurveShow();
        }

        /// <summary>
        /// 鼠标在超前角曲线上移动时，显示对应的坐标值
        /// </summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            // Before HandleLACurveShow has drawn a curve there are no points to compare against,
            // so the position label is left unchanged.
            if (m_hallLaCurveDpl == null)
                return;

            Point ptMouse = e.GetPosition(contentCtrl_HallLaCurve);
            PointCollection curvePoints = m_hallLaCurveDpl.GetCurvePoints();
            double dX = 0;
            double dY = 0;

            // Segments are scanned from left to right, and the first segment containing the mouse
            // X wins. If the mouse lies left of the first vertex or right of the last one, no case
            // matches and the label shows X: 0.0, Y: 0.000.
            for (int i = 0; i < m_hallLaCurveDataSource.Count - 1; i++)
            {
                Point ptStart = curvePoints[i];
                Point ptEnd = curvePoints[i + 1];

                // An exact hit on a vertex reports that vertex's stored data coordinates and skips
                // the interpolation.
                if (ptMouse.X == ptStart.X)
                {
                    dX = m_hallLaCurveDataSource[i].X;
                    dY = m_hallLaCurveDataSource[i].Y;
                    break;
                }

                if (ptMouse.X == ptEnd.X)
                {
                    dX = m_hallLaCurveDataSource[i + 1].X;
                    dY = m_hallLaCurveDataSource[i + 1].Y;
                    break;
                }

                // Between two vertices, the mouse offset from the segment start is scaled by data
                // X span over screen X span and added to the start X. Y is then taken on the data
                // line through the two points at that X.
                if (ptMouse.X > ptStart.X && ptMouse.X < ptEnd.X)
                {
                    // 按屏幕线段与数据线段的水平跨度比例换算
                    double dScreenLen = ptEnd.X - ptStart.X;
                    double dDataLen = m_hallLaCurveDataSource[i + 1].X - m_hallLaCurveDataSource[i].X;
                    // Data X points are 12.5 apart. For example, if the screen segment starts at
                    // 100 and ends at 140, and the mouse is at 110 over the segment whose data X
                    // runs from 25 to 37.5, then dX = 10 / 40 * 12.5 + 25 = 28.125.
                    dX = (ptMouse.X - ptStart.X) / dScreenLen * dDataLen;
                    dX += m_hallLaCurveDataSource[i].X;
                    dY = PointYAtOneLine(m_hallLaCurveDataSource[i], m_hallLaCurveDataSource[i + 1], dX);
                    break;
                }
            }

            // X is shown with one decimal place and Y with three, so the 28.125 above is displayed
            // as 28.1.
            textBlock_HallLaCurvePosition.Text = string.Format("X: {0:F1}, Y: {1:F3}", dX, dY);
        }

        /// <summary>
        /// 根据超前角配置重新绘制曲线
        /// </summary>
        private void HandleLACurveShow()
        {
            // The curve is skipped while the configuration structure has not been created, because
            // the sliders can fire before that happens.
            if (m_sMotorParamCfg == null)
                return;

            int nPointNum = 9;
            float[] fXValues = new float[nPointNum];
            float[] fYValues = new float[nPointNum];
            float[] fSteps = new float[nPointNum];

            fYValues[0] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0;
            fYValues[1] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125;
            fYValues[2] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250;
            fYValues[3] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375;
            fYValues[4] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500;
            fYValues[5] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625;
            fYValues[6] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750;
            fYValues[7] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875;
            fYValues[8] = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999;

            for (int i = 0; i < nPointNum; i++)
            {
                // The nine X positions are evenly spaced in percent: 0, 12.5, 25, up to 100.
                fXValues[i] = (float)(i * 12.5);
                // Each raw slider byte becomes an angle increment of raw / 16 * 11.25 degrees. For
                // example, raw 32 gives 22.5.
                fSteps[i] = (float)(fYValues[i] / 16d * 11.25);
            }

            // 各点的角度为前面各段增量的累加
            for (int i = 0; i < fYValues.Length; i++)
            {
                // Each point's Y is the running sum of the increments so far. For example, raws of
                // 16, 16 and 0 give Y values of 11.25, 22.5 and 22.5, so the curve never
                // decreases.
                if (i == 0)
                    fYValues[i] = fSteps[i];
                else
                    fYValues[i] = fYValues[i - 1] + fSteps[i];
            }

            PointCollection points = new PointCollection();
            for (int i = 0; i < nPointNum; i++)
            {
                points.Add(new Point(fXValues[i], fYValues[i]));
            }

            // Each call builds a new DrawPolyLine and replaces the content control's previous one,
            // so Grid_MouseMove reads the points from the newest curve.
            m_hallLaCurveDpl = new DrawPolyLine
            {
                DataSource = points,
                XUnit = "%",
                YUnit = "°",
                PolyPen = new Pen(Brushes.Yellow, 1),
                DashPen = new Pen(Brushes.LightGray, 1),
                AxisPen = new Pen(Brushes.Yellow, 1),
                TextColor = Brushes.LightBlue
            };
            contentCtrl_HallLaCurve.Content = m_hallLaCurveDpl;
            // A separate copy of the data points is kept for Grid_MouseMove, which interpolates in
            // data coordinates against the screen points that the DrawPolyLine returns.
            m_hallLaCurveDataSource = points.Clone();
        }

        /// <summary>
        /// Accepts 0.01 to 100.0 inclusive. This is the only text-box handler in this group that
        /// writes an accepted value into m_sMotorParamCfg. A rejected value leaves the config
        /// unchanged and restores the box text.
        /// </summary>
        public void textBox_MfpEk3_LostFocus(object sender, RoutedEventArgs e)
        {
            int nErr = 0;
            float fValue = 0f;
            try
            {
                fValue = float.Parse(textBox_MfpEk3.Text);
                if (fValue > 100 || fValue < 0.01)
                {
                    MessageBox.Show("invalid value, please input decimal float between 0.01 and 100.0.");
                    nErr = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal float between 0.01 and 100.0.");
                nErr = 1;
            }

            if (nErr != 0)
            {
                if (m_byIsLoadDefault == 1)
                    textBox_MfpEk3.Text = m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3.ToString();
                else
                    textBox_MfpEk3.Text = (string)this.FindResource("Cfg_FocMfpEk3");
            }
            else
            {
                m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = fValue;
            }
        }

        private void slider_PwrAmpSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        public void slider_LimitSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The slider value is truncated to a byte and stored directly; no display text depends
            // on it here.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = (byte)slider_LimitSel.Value;
        }

        private void slider_IsdMd2Time_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The value is truncated through ushort to byte. This handler also runs when the RSD
            // mode handler resets the slider to 0.
            ushort usValue = (ushort)slider_IsdMd2Time.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = (byte)usValue;
        }

        private void slider_TsdSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }

        public void slider_OvpThr_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The threshold byte is stored first, because ShowOvpThrText reads it back from the
            // config and not from the slider.
            ushort usValue = (ushort)slider_OvpThr.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = (byte)usValue;
            ShowOvpThrText();
        }

        /// <summary>
        /// 显示过压保护阈值对应的电压
        /// </summary>
        private void ShowOvpThrText()
        {
            byte byThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            float fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            // The ADC reference voltage is chosen by byVRefSel from the extended configuration,
            // and fRV comes from the hardware configuration.
            float fRefVoltage = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            float fVoltage = 0f;

            // A threshold of 0 shows 0 V. Any other threshold uses (threshold + 1) * 1024 / 32768,
            // which is (threshold + 1) / 32 of the reference, scaled by fRV. For example,
            // threshold 15, reference 5.0 and fRV 10 give 16 / 32 * 5 * 10 = 25.000.
            if (byThr == 0)
                fVoltage = (float)(byThr * 1024 / 32768d * fRefVoltage * fRV);
            else
                fVoltage = (float)((byThr + 1) * 1024 / 32768d * fRefVoltage * fRV);

            // The voltage is formatted with exactly three decimal places, for example 25.000.
            textBox_OvpThr.Text = fVoltage.ToString("0.000");
        }

        public void slider_UvpThr_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The byte is stored before ShowUvpThrText runs, because that method reads the
            // threshold from the config.
            ushort usValue = (ushort)slider_UvpThr.Value;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = (byte)usValue;
            ShowUvpThrText();
        }

        /// <summary>
        /// 显示欠压保护阈值对应的电压
        /// </summary>
        private void ShowUvpThrText()
        {
            byte byThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;
            float fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            float fRefVoltage = GetAdcRefVoltage(m_sMotorParamCfg.m_sExtendCfg.byVRefSel);
            // Unlike the over-voltage conversion, there is no +1 offset here. For example,
            // threshold 16, reference 5.0 and fRV 10 give 16 / 32 * 5 * 10 = 25.000.
            float fVoltage = (float)(byThr * 1024 / 32768d * fRefVoltage * fRV);

            textBox_UvpThr.Text = fVoltage.ToString("0.000");
        }

        private void slider_Cmp0CkSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
        }
    }
}
