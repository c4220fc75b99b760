/*
 * Event handlers for a partial WPF main window that copy hall, current-limit, alignment,
 * overcurrent and speed-block settings from sliders, combo boxes, radio buttons and text boxes
 * into the shared motor configuration m_sMotorParamCfg. Many branches depend on m_i16SensorMode,
 * and the hall SVPWM radio pair reconfigures whole groups of dependent controls when toggled.
 * m_nPreviousValueDict keeps remembered slider values under string keys so that a mode switch can
 * restore them. Text inputs are parsed as bytes; a rejected entry falls back to the stored config
 * value when m_byIsLoadDefault is 1, otherwise to 0. After storing a value, the Show methods
 * rebuild small formatted spans showing the derived voltage or rpm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Schema;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region <<< Panel Pse_Press_Alg >>>

        /// <summary>
        /// Truncates the slider value to an integer, then narrows it to a byte for byTheCompSel;
        /// nothing else is refreshed.
        /// </summary>
        public void slider_TheCompSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UInt16 TheCompSel = (UInt16)this.slider_TheCompSel.Value;
            this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = (byte)TheCompSel;

            return;
        }
        #endregion <<< End of Panel Pse_Press_Alg >>>

        #region <<< Panel Limit Current >>>

        /// <summary>
        /// Stores the current limit in the config, then passes it to UpdateLimitItrip so SVPWM mode
        /// can restore it later.
        /// </summary>
        private void slider_LimitITrip_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            UInt16 LimitITrip = (UInt16)this.slider_LimitITrip.Value;
            this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = (byte)LimitITrip;
            UpdateLimitItrip((byte)LimitITrip);
            return;
        }

        /// <summary>
        /// Only in SENSOR mode does this keep the "LimtiItrip_SVPWM" entry that
        /// radioBtn_HallSvMdEn_Checked reads back. On the first call the entry is added from the
        /// config whatever the radio state; the caller has just written value there, so both are
        /// equal. Later calls overwrite it only while the hall SVPWM radio is checked.
        /// </summary>
        private void UpdateLimitItrip(byte value)
        {
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                if( m_nPreviousValueDict.Keys.Contains("LimtiItrip_SVPWM") )
                {
                    if (radioBtn_HallSvMdEn.IsChecked == true)
                        m_nPreviousValueDict["LimtiItrip_SVPWM"] = value;
                }
                else
                {
                    m_nPreviousValueDict.Add("LimtiItrip_SVPWM", m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip);
                }
            }
        }
        #endregion <<< End of Panel Limit Current >>>
        #region <<< Panel HallCfg >>>

        public void comboBox_HallMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            byte byHallMd = 0;
            if (comboBox_HallMode.SelectedValue == null) return;
            String strHallMd = comboBox_HallMode.SelectedValue.ToString();

            // In sensor modes 1 and 2 the code comes from the item text, and text not listed
            // leaves byHallMd at 0. Other modes use the item index directly.
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR || m_i16SensorMode == (int)E_SensorMode.SENSORLESS)
            {
                switch (strHallMd)
                {
                    case "Disable":
                        byHallMd = 0;
                        break;
                    case "3 hall 120":
                        byHallMd = 1;
                        break;
                    case "1 hall":
                        byHallMd = 2;
                        break;
                    case "2 hall 120":
                        byHallMd = 3;
                        break;
                    case "2 hall 90":
                        byHallMd = 4;
                        break;
                }
            }
            else
                byHallMd = (byte)comboBox_HallMode.SelectedIndex;
            // 2019.10.07 Hall Mode Lock PLL EN
            switch (strHallMd)
            {
                // "Disable" and "3 hall 120" unlock the PLL radios again unless a hall reverse
                // keeps them locked. The other modes force the PLL on and lock both radios.
                case "Disable":
                case "3 hall 120":
                    if (radioBtn_Hall0RevEn.IsChecked == false && radioBtn_Hall1RevEn.IsChecked == false
                        && radioBtn_Hall2RevEn.IsChecked == false)
                        EnableHallPll(true);
                    break;
                case "1 hall":
                    radioBtn_HallPllEn.IsChecked = true;
                    radioBtn_HallPllDis.IsEnabled = false;
                    radioBtn_HallPllEn.IsEnabled = false;
                    // Besides locking the PLL on, "1 hall" refreshes the shown minimum lock speed
                    // and makes that text box read-only.
                    ShowLockMinSpeedValue();
                    textBox_LockMinSpeed.IsEnabled = false;
                    break;
                case "2 hall 120":
                    radioBtn_HallPllEn.IsChecked = true;
                    radioBtn_HallPllDis.IsEnabled = false;
                    radioBtn_HallPllEn.IsEnabled = false;
                    break;
                case "2 hall 90":
                    radioBtn_HallPllEn.IsChecked = true;
                    radioBtn_HallPllDis.IsEnabled = false;
                    radioBtn_HallPllEn.IsEnabled = false;
                    break;
            }

            // Codes above 1 become 2n-1, so the stored byHallMd is 0, 1, 3, 5 or 7. For example,
            // "1 hall" gives 2*2-1 = 3, "2 hall 120" gives 5 and "2 hall 90" gives 7. In
            // non-sensor modes the item index goes through the same mapping, so index 2 also gives
            // 3.
            if(byHallMd>1) this.m_sMotorParamCfg.m_sHallParamCfg.byHallMd = (byte)( byHallMd*2 -1);
            else this.m_sMotorParamCfg.m_sHallParamCfg.byHallMd = byHallMd;
            // Reloads the mapped code so the lock test below sees the stored value, not the combo
            // code.
            byHallMd = this.m_sMotorParamCfg.m_sHallParamCfg.byHallMd;
            // Only a stored code of 0 re-enables all lock controls. Any hall mode forces Lock1 and
            // Lock2 to disabled and locks them, along with the minimum-speed field.
            if (byHallMd == 0)
            {
                EnableLock0(true);
                EnableLock1(true);
                EnableLock2(true);
                EnableLockMinSpeed(true);
            }
            else
            {
                radioBtn_Lock1Dis.IsChecked = true;
                radioBtn_Lock2Dis.IsChecked = true;
                EnableLock1(false);
                EnableLock2(false);
                ShowLockMinSpeedValue();
                EnableLockMinSpeed(false);
            }
        }

        /// <summary>
        /// SelectedIndex is -1 while nothing is selected, so the handler returns before a negative
        /// index can be cast to a byte.
        /// </summary>
        public void comboBox_HallFgMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_HallFgMd.SelectedIndex < 0) return;
            this.m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = (byte)this.comboBox_HallFgMd.SelectedIndex;

            UInt32 byTemp = m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;
        }
        #endregion <<< End of Panel HallCfg >>>

        #region <<< Panel Other-Parameters - Pro2 >>>

        /// <summary>
        /// Same pattern as the FG mode box: the selected index is stored as byCmp0ModSel, and no
        /// selection leaves it unchanged.
        /// </summary>
        public void comboBox_CmpModeSel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_CmpModeSel.SelectedIndex < 0) return;
            this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = (byte)this.comboBox_CmpModeSel.SelectedIndex;

            UInt32 byTemp = m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel;
        }

        private void radioBtn_HallStaMdDis_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Turning the hall start mode on makes the Lock0 choices available again.
        /// </summary>
        private void radioBtn_HallStaMdEn_Checked(object sender, RoutedEventArgs e)
        {
            EnableLock0(true);
        }
        #endregion <<< End of Panel Other-Parameters - Pro2 >>>

        #region   <<< panel Hall >>>

        /// <summary>
        /// Leaves hall SVPWM mode. It locks the align duty, time and speed boxes and frees the
        /// start-mode and curve-speed choices again. In SENSOR mode it also undoes what
        /// radioBtn_HallSvMdEn_Checked locked down.
        /// </summary>
        private void radioBtn_HallSvMdDis_Checked(object sender, RoutedEventArgs e)
        {
            textBox_HaDu.IsEnabled = false;
            textBox_HaTi.IsEnabled = false;
            textBox_HallAlignSpeed.IsEnabled = false;
            EnableHallStaMd(true);
            EnableCurveSpdDis(true);
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR)//for FOC C51
            {
                int tempVal = 0;
                // Restores the maximum output from the remembered "WOutMax_FOC" value, or from the
                // config's byWoutMax when none was remembered.
                if (m_nPreviousValueDict.TryGetValue("WOutMax_FOC", out tempVal) == true)
                    slider_WOutMax.Value = tempVal;
                else
                    slider_WOutMax.Value = this.m_sMotorParamCfg.m_sRunCfg.byWoutMax;
                slider_WOutMax.IsEnabled = true;
                textBox_WOutMax.IsEnabled = true;
                
                // The current limit applies only in SVPWM mode, so it is zeroed and locked here.
                // If slider_LimitITrip_ValueChanged handles this slider, the change to 0 also
                // zeroes byLimitITrip in the config.
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;
                // Puts back the speed-control item that SVPWM mode removes.
                AddSpdCtrlModeAllItems();

                EnablePllSmo(true);
                EnableAoEn(true);
                textBox_MfpEk3.IsEnabled = true;

                EnableStaPll(true);

                EnableSinAtan(true);

                EnableStaSin(true);

                textBox_EBw.IsEnabled = true;
                textBox_AtoBw.IsEnabled = true;

                slider_SampleTime.IsEnabled = true;
                slider_EBWMode.IsEnabled = true;
                slider_LeadAngle.IsEnabled = true;
                slider_EKNum.IsEnabled = true;
                slider_TSMIN.IsEnabled = true;

                radioBtn_LossPhaseDis.IsEnabled = true;
                radioBtn_LossPhaseEn.IsEnabled = true;

                slider_TheCompSel.IsEnabled = true;

                //add control mode items for svpwm
                AddControlModeAllItems();

                // The hall lead-angle sliders are used only in SVPWM mode, so each one is reset to
                // 0 and locked.
                slider_HallLa0.Value = 0;
                slider_HallLa0.IsEnabled = false;
                slider_HallLa125.Value = 0;
                slider_HallLa125.IsEnabled = false;
                slider_HallLa250.Value = 0;
                slider_HallLa250.IsEnabled = false;

                slider_HallLa375.Value = 0;
                slider_HallLa375.IsEnabled = false;
                slider_HallLa500.Value = 0;
                slider_HallLa500.IsEnabled = false;
                slider_HallLa625.Value = 0;
                slider_HallLa625.IsEnabled = false;

                slider_HallLa750.Value = 0;
                slider_HallLa750.IsEnabled = false;
                slider_HallLa875.Value = 0;
                slider_HallLa875.IsEnabled = false;
                slider_HallLa999.Value = 0;
                slider_HallLa999.IsEnabled = false;
            }

            // In sensorless mode only the current limit is cleared and locked; the estimator
            // controls are left as they are.
            if (m_i16SensorMode == (int)E_SensorMode.SENSORLESS)
            {
                slider_LimitITrip.Value = 0;
                slider_LimitITrip.IsEnabled = false;
                textBox_LimitITrip.IsEnabled = false;

            }

            // With open-loop start on, the start-current field is shown in place of the start-duty
            // fields, and the reverse otherwise.
            if (radioBtn_HallStaOpEn.IsChecked == true)
            {
                label25.Visibility = System.Windows.Visibility.Visible;
                textBox_StartCurrent.Visibility = System.Windows.Visibility.Visible;
                label_StartDuty30.Visibility = System.Windows.Visibility.Hidden;
                textBox_StartDuty30.Visibility = System.Windows.Visibility.Hidden;
                label_StartDutyUnit.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                label25.Visibility = System.Windows.Visibility.Hidden;
                textBox_StartCurrent.Visibility = System.Windows.Visibility.Hidden;
                label_StartDuty30.Visibility = System.Windows.Visibility.Visible;
                textBox_StartDuty30.Visibility = System.Windows.Visibility.Visible;
                label_StartDutyUnit.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Enters hall SVPWM mode. It unlocks the align boxes, forces the hall start mode off,
        /// clears the curve-speed setting and locks both of those groups.
        /// </summary>
        private void radioBtn_HallSvMdEn_Checked(object sender, RoutedEventArgs e)
        {
            textBox_HaDu.IsEnabled = true;
            textBox_HaTi.IsEnabled = true;
            textBox_HallAlignSpeed.IsEnabled = true;
            radioBtn_HallStaMdDis.IsChecked = true;
            EnableHallStaMd(false);
            CheckedeCurveSpdDis(0);
            EnableCurveSpdDis(false);
            // While this handler runs the SVPWM radio is checked, so the start-current field is
            // shown and the start-duty fields are hidden.
            if (radioBtn_HallStaOpEn.IsChecked == true || radioBtn_HallSvMdEn.IsChecked == true)
            {
                label25.Visibility = System.Windows.Visibility.Visible;
                textBox_StartCurrent.Visibility = System.Windows.Visibility.Visible;
                label_StartDuty30.Visibility = System.Windows.Visibility.Hidden;
                textBox_StartDuty30.Visibility = System.Windows.Visibility.Hidden;
                label_StartDutyUnit.Visibility = System.Windows.Visibility.Hidden;
            }

            // In SENSOR mode the FOC estimator options are pinned to fixed values and locked, and
            // the SVPWM current limit and hall lead angles become editable.
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                slider_WOutMax.Value = 0;
                slider_WOutMax.IsEnabled = false;
                textBox_WOutMax.IsEnabled = false;

                int tempVal = 0;
                // Prefers the limit remembered by UpdateLimitItrip; otherwise it takes the config
                // value.
                if (m_nPreviousValueDict.TryGetValue("LimtiItrip_SVPWM", out tempVal))
                    slider_LimitITrip.Value = tempVal;
                else
                    slider_LimitITrip.Value = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip;
                slider_LimitITrip.IsEnabled = true;
                textBox_LimitITrip.IsEnabled = true;

                // Removing an item shifts the indices after it, so the selection is set again from
                // the stored bySpdCtrlMd.
                this.comboBox_SpdCtrlMD.Items.Remove((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                this.SetSpdCtrlModeSelectedIndex(this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);

                radioButton_PllSmo_En.IsChecked = true;
                EnablePllSmo(false);

                radioBtn_MfpDis.IsChecked = true;
                EnableAoEn(false);
                // The fixed texts written here go through the boxes' own handling only if that
                // runs; the boxes are disabled right after.
                textBox_MfpEk3.Text = "2.5";
                textBox_MfpEk3.IsEnabled = false;

                radioButton_StaPll_Dis.IsChecked = true;
                EnableStaPll(false);

                radioButton_Atan_En.IsChecked = true;
                EnableSinAtan(false);

                radioButton_StaSin_Dis.IsChecked = true;
                EnableStaSin(false);

                textBox_EBw.Text = "3200";
                textBox_EBw.IsEnabled = false;
                textBox_AtoBw.Text = "50";
                textBox_AtoBw.IsEnabled = false;

                slider_SampleTime.Value = 0;
                slider_SampleTime.IsEnabled = false;

                slider_EBWMode.Value = 0;
                slider_EBWMode.IsEnabled = false;

                slider_LeadAngle.Value = 0;
                slider_LeadAngle.IsEnabled = false;

                slider_EKNum.Value = 0;
                slider_EKNum.IsEnabled = false;

                slider_TSMIN.Value = 0;
                slider_TSMIN.IsEnabled = false;

                radioBtn_LossPhaseDis.IsChecked = true;
                radioBtn_LossPhaseDis.IsEnabled = false;
                radioBtn_LossPhaseEn.IsEnabled = false;

                slider_TheCompSel.Value = 0;
                slider_TheCompSel.IsEnabled = false;

                //remove control mode items for svpwm
                comboBox_ContrlMode.Items.Remove((string)this.FindResource("Cfg_RunControlMode1"));
                // The same reselection is needed after removing the two control-mode items, this
                // time from byControlMode.
                comboBox_ContrlMode.Items.Remove((string)this.FindResource("Cfg_RunControlMode3"));
                this.SetControlModeSelectedIndex(this.m_sMotorParamCfg.m_sStartCfg.byControlMode);

                slider_HallLa0.IsEnabled = true;
                slider_HallLa125.IsEnabled = true;
                slider_HallLa250.IsEnabled = true;

                slider_HallLa375.IsEnabled = true;
                slider_HallLa500.IsEnabled = true;
                slider_HallLa625.IsEnabled = true;

                slider_HallLa750.IsEnabled = true;
                slider_HallLa875.IsEnabled = true;
                slider_HallLa999.IsEnabled = true;
            }
        }
        #endregion <<< End of Hall >>>

        #region <<< Panel IpdAlignCfg >>>

        /// <summary>
        /// Clears the reverse-align flag, then redraws the alignment display from byRpdAlignEn.
        /// </summary>
        private void radioBtn_RvsAlignEn0_Checked(object sender, RoutedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;
            HandleAlignDisplay(this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }

        /// <summary>
        /// Sets the reverse-align flag to 1, then redraws the alignment display from byRpdAlignEn
        /// in the same way.
        /// </summary>
        private void radioBtn_RvsAlignEn1_Checked(object sender, RoutedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 1;
            HandleAlignDisplay(this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }
        #endregion <<< End of Panel IpdAlignCfg]>
        #region <<< Menu CRC Address Start At 0x86 >>>
        private void menuItem_CRCAddrStartAt86_Checked(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region <<< Menu CRC Address Start At 0x88 >>>
        private void menuItem_CRCAddrStartAt88_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Preview runs before the menu item acts on the press. Once m_isAuthorize is true no
        /// dialog appears again. Otherwise the modal AuthorizeWindow must return true for the flag
        /// to be set; cancelling or closing leaves it false.
        /// </summary>
        private void menuItem_CRCAddr_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (m_isAuthorize) return;

            //show authorize code interface
            AuthorizeWindow winAuthor = new AuthorizeWindow();
            if (winAuthor.ShowDialog() == true)
            {
                m_isAuthorize = true;
            }

        }
        #endregion


        #region <<< Setup D-Pos Value >>>
        /// <summary>
        /// Byte.Parse throws on empty, non-numeric, negative or over-255 text, and the catch turns
        /// that into a rejection. Values 32 to 255 parse but are refused by the range check. For
        /// example, "40" is rejected, and the box shows the stored byHaDu if defaults are loaded,
        /// otherwise 0.
        /// </summary>
        private void textBox_HaDu_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRejected = 0;
            Byte byInValue = 0;
            String strTemp = this.textBox_HaDu.Text;

            try
            {
                byInValue = Byte.Parse(strTemp);
                if (byInValue > 31)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                // A rejected entry takes the stored config value when defaults are loaded,
                // otherwise 0, and the box shows the value that is written below.
                if (m_byIsLoadDefault == 1)
                    byInValue = this.m_sMotorParamCfg.m_sHallParamCfg.byHaDu;
                else
                    byInValue = 0;
                this.textBox_HaDu.Text = byInValue.ToString();
            }
            // Reached in every case, so byHaDu is always written: with the parsed value, the
            // stored value or 0.
            this.m_sMotorParamCfg.m_sHallParamCfg.byHaDu = byInValue;
        }

        /// <summary>
        /// Same 0 to 31 validation and fallback as the hall duty box, applied to byHaTi.
        /// </summary>
        private void textBox_HaTi_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRejected = 0;
            Byte byInValue = 0;
            String strTemp = this.textBox_HaTi.Text;

            try
            {
                byInValue = Byte.Parse(strTemp);
                if (byInValue > 31)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                if (m_byIsLoadDefault == 1)
                    byInValue = this.m_sMotorParamCfg.m_sHallParamCfg.byHaTi;
                else
                    byInValue = 0;
                this.textBox_HaTi.Text = byInValue.ToString();
            }
            this.m_sMotorParamCfg.m_sHallParamCfg.byHaTi = byInValue;
        }

        /// <summary>
        /// Same 0 to 31 validation and fallback, applied to the hall align speed.
        /// </summary>
        private void textBox_HallAlignSpeed_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRejected = 0;
            Byte byInValue = 0;
            String strTemp = this.textBox_HallAlignSpeed.Text;

            try
            {
                byInValue = Byte.Parse(strTemp);
                if (byInValue > 31)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 31.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                if (m_byIsLoadDefault == 1)
                    byInValue = this.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed;
                else
                    byInValue = 0;
                this.textBox_HallAlignSpeed.Text = byInValue.ToString();
            }
            this.m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed = byInValue;
        }
        #endregion <<< ~Setup D-Pos Value >>>

        #region <<< Panel Speed-Block-Release - Pro3 >>>

        #region <<< Panel Overcurrent-Protection - OCP >>>
        /// <summary>
        /// Losing focus and pressing Return both commit the value through the same check.
        /// </summary>
        public void textBox_OcpDa_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckOcpDaInputValid();
        }

        public void textBox_OcpDa_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CheckOcpDaInputValid();
            }
        }

        /// <summary>
        /// Range errors reach the catch as byte.Parse overflow, so entries such as "300" or "-1"
        /// are rejected there and show the 0 to 255 message.
        /// </summary>
        public void CheckOcpDaInputValid()
        {
            int iRejected = 0;
            byte OCL_DA = 0;
            String strTemp = this.textBox_OcpDa.Text;

            try
            {
                OCL_DA = byte.Parse(strTemp);
                if (OCL_DA > 255)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                // On rejection the box shows the stored config value when defaults are loaded,
                // otherwise "0".
                if (this.m_byIsLoadDefault == 1)
                {
                    OCL_DA = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;
                    this.textBox_OcpDa.Text = OCL_DA.ToString();
                }
                else
                    this.textBox_OcpDa.Text = "0";
            }

            // byOcpDa always receives OCL_DA, which after a rejection is what the box now shows.
            this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = OCL_DA;

            // Refreshes the voltage readout from the value just stored.
            ShowOcpDaVoltage();
        }

        /// <summary>
        /// Maps the 0 to 255 DAC code linearly onto 0 to 5 V. For example, 128 gives 128/255*5 ≈
        /// 2.510 and is shown as "voltage: 2.510 v".
        /// </summary>
        public void ShowOcpDaVoltage()
        {
            byte OCL_DA = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;

            double Voltage = (OCL_DA / 255.0) * 5;

            Span Vot = new Span();
            Vot.Inlines.Add(new Run("voltage: ") { Foreground = Brushes.Gray });
            Vot.Inlines.Add(new Run(Voltage.ToString("0.000")) { Foreground = Brushes.Chocolate });
            Vot.Inlines.Add(new Run(" v") { Foreground = Brushes.Gray });
            Vot.FontSize = 10;

            this.textBlock_OcpDa_Voltage.Inlines.Clear();
            this.textBlock_OcpDa_Voltage.Inlines.Add(Vot);

            // The sensorless panel shows the same voltage in its own span once that panel exists.
            if (this.m_SensorlessUC != null)
            {
                // The sensorless panel receives the raw code as a string, not the computed
                // voltage.
                this.m_SensorlessUC.ShowOcpDaVoltage(OCL_DA.ToString());
            }
            // gSpan keeps a reference to the span that was last built.
            gSpan = Vot;
        }
        #endregion <<< End of Panel Overcurrent-Protection - OCP >>>

        #region <<< Panel Speed-Block0-Release - Pro4 >>>

        private void textBox_SpdBlk0_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk0InputValid();
        }
        /// <summary>
        /// Only Return commits; other keys leave the box and the config unchanged.
        /// </summary>
        private void textBox_SpdBlk0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                CheckSpdBlk0InputValid();
        }
        /// <summary>
        /// Same byte parse and fallback as the overcurrent box, with one difference: after a
        /// rejection with defaults loaded the stored wSpdBlk0 is kept, and the box shows it again.
        /// </summary>
        private void CheckSpdBlk0InputValid()
        {
            int iRejected = 0;
            byte bySpdBlk = 0;
            String strTemp = textBox_SpdBlk0.Text;

            try
            {
                bySpdBlk = byte.Parse(strTemp);
                if (bySpdBlk > 255)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                if (m_byIsLoadDefault == 1)
                    this.textBox_SpdBlk0.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0.ToString();
                else
                    this.textBox_SpdBlk0.Text = "0";
            }

            // A rejection that put the stored value back in the box leaves it; otherwise the box's
            // value is written, 0 when parsing failed.
            if (iRejected == 0 || m_byIsLoadDefault != 1)
                this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = bySpdBlk;

            // Recomputes both threshold speeds from the stored value, including when the input was
            // rejected.
            ShowSpdBlk0Speed();
        }

        /// <summary>
        /// Converts the speed-block code to rpm. The entry speed uses code+1 and the exit speed
        /// uses the code itself. Each is scaled by 64*wFreqBase/32768, then by 60/byJiDuiShu. For
        /// example, code 9 with wFreqBase 512 and byJiDuiShu 4 gives 10 → 150 rpm in and 9 → 135
        /// rpm out.
        /// </summary>
        public void ShowSpdBlk0Speed()
        {
            double BlockSpeed_In = ((m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 + 1) * (64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0);
            double BlockSpeed_Out = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 * (64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0);
            // The dividend is already double, so a zero byJiDuiShu yields Infinity or NaN text
            // instead of throwing.
            double BlockRPM_In = BlockSpeed_In * 60 / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            double BlockRPM_Out = BlockSpeed_Out * 60 / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            Span BlockSpd_In = new Span();
            Span BlockSpd_Out = new Span();
            // The entry span ends with " rpm, " because it is shown before the exit speed.
            BlockSpd_In.Inlines.Add(new Run(BlockRPM_In.ToString("0")) { Foreground = Brushes.Chocolate });
            BlockSpd_In.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            BlockSpd_Out.Inlines.Add(new Run(BlockRPM_Out.ToString("0")) { Foreground = Brushes.Chocolate });
            BlockSpd_Out.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            BlockSpd_In.FontSize = 10;
            BlockSpd_Out.FontSize = 10;

            this.textBlock_SpdBlk0_InSpeed.Inlines.Clear();
            this.textBlock_SpdBlk0_InSpeed.Inlines.Add(BlockSpd_In);
            this.textBlock_SpdBlk0_OutSpeed.Inlines.Clear();
            this.textBlock_SpdBlk0_OutSpeed.Inlines.Add(BlockSpd_Out);
        }
        #endregion <<< End of Panel Speed-Block0-Release - Pro4 >>>

        #region <<< Panel Speed-Block1-Release - Pro5 >>>
        private void textBox_SpdBlk1_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk1InputValid();
        }
        private void textBox_SpdBlk1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                CheckSpdBlk1InputValid();
        }
        /// <summary>
        /// Same validation and keep-on-rejection rule as block 0, applied to wSpdBlk1.
        /// </summary>
        private void CheckSpdBlk1InputValid()
        {
            int iRejected = 0;
            byte bySpdBlk = 0;
            String strTemp = textBox_SpdBlk1.Text;

            try
            {
                bySpdBlk = byte.Parse(strTemp);
                if (bySpdBlk > 255)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                if (m_byIsLoadDefault == 1)
                    this.textBox_SpdBlk1.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1.ToString();
                else
                    this.textBox_SpdBlk1.Text = "0";
            }

            if (iRejected == 0 || m_byIsLoadDefault != 1)
                this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = bySpdBlk;

            ShowSpdBlk1Speed();
        }

        /// <summary>
        /// Same conversion as ShowSpdBlk0Speed, using wSpdBlk1 and the block 1 text blocks.
        /// </summary>
        public void ShowSpdBlk1Speed()
        {
            double BlockSpeed_In = ((m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 + 1) * (64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0);
            double BlockSpeed_Out = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 * (64 * m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768.0);
            double BlockRPM_In = BlockSpeed_In * 60 / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            double BlockRPM_Out = BlockSpeed_Out * 60 / m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            Span BlockSpd_In = new Span();
            Span BlockSpd_Out = new Span();
            BlockSpd_In.Inlines.Add(new Run(BlockRPM_In.ToString("0")) { Foreground = Brushes.Chocolate });
            BlockSpd_In.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            BlockSpd_Out.Inlines.Add(new Run(BlockRPM_Out.ToString("0")) { Foreground = Brushes.Chocolate });
            BlockSpd_Out.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            BlockSpd_In.FontSize = 10;
            BlockSpd_Out.FontSize = 10;

            this.textBlock_SpdBlk1_InSpeed.Inlines.Clear();
            this.textBlock_SpdBlk1_InSpeed.Inlines.Add(BlockSpd_In);
            this.textBlock_SpdBlk1_OutSpeed.Inlines.Clear();
            this.textBlock_SpdBlk1_OutSpeed.Inlines.Add(BlockSpd_Out);
        }
        #endregion <<< End of Panel Speed-Block1-Release - Pro5 >>>

        #region <<< Panel Speed-Block2-Release - Pro6 >>>
        private void textBox_SpdBlk2_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckSpdBlk2InputValid();
        }
        private void textBox_SpdBlk2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                CheckSpdBlk2InputValid();
        }
        /// <summary>
        /// Same validation and keep-on-rejection rule, applied to wSpdBlk2.
        /// </summary>
        private void CheckSpdBlk2InputValid()
        {
            int iRejected = 0;
            byte bySpdBlk = 0;
            String strTemp = textBox_SpdBlk2.Text;

            try
            {
                bySpdBlk = byte.Parse(strTemp);
                if (bySpdBlk > 255)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    iRejected = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                iRejected = 1;
            }

            if (iRejected != 0)
            {
                if (m_byIsLoadDefault == 1)
                    this.textBox_SpdBlk2.Text = this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2.ToString();
                else
                    this.textBox_SpdBlk2.Text = "0";
            }

            if (iRejected == 0 || m_byIsLoadDefault != 1)
                this.m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = bySpdBlk;

            // As with blocks 0 and 1, the rpm readout is refreshed after every check, whether or
            // not the input was accepted.
            ShowSpdBlk2Speed();
        }
        #endregion <<< End of Panel Speed-Block2-Release - Pro6 >>>

        #endregion <<< ~Panel Speed-Block-Release - Pro3 >>>
    }
}
