/*
 * Shows speed values derived from the motor parameter configuration and reshapes the configuration
 * window to match the sensor mode and circuit type. The speed displays scale fields of
 * m_sMotorParamCfg by wFreqBase and byJiDuiShu into rpm and write coloured runs into text blocks.
 * The SpdBlkWid text box is validated when it loses focus or Enter is pressed, stored back into
 * the configuration, and then shown again as a speed. CircuitTypeParamDisplay either rebuilds
 * tabControl1 around a mode-specific user control, or keeps the standard tabs and hands off to
 * ParamDisplayInSensorMode or ParamDisplayInSensorlessMode, which pin combo boxes and radio pairs
 * to fixed values through the small Enable and Checked helpers at the end.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Win32.SafeHandles;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Windows.Resources;
using System.Windows.Controls.Primitives;
using System.IO.Ports;
using IxbeZo.m_UC_Model;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// show SPD_Blank2 DOUT1 and DOUT2 frequency, and translate them to speed value
        /// </summary>
        public void ShowSpdBlk2Speed()
        {
            /* time length between DOUT1 edge and DOUT2 edge = (wSpdBlk * 64) * Freq_base / 32768 */
            double dOut1Spd = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 + 1) * 64 * (m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768d;
            // dOut1Spd uses wSpdBlk2 + 1 and dOut2Spd uses wSpdBlk2 itself, so the two edges
            // differ by exactly one step of 64 counts. Dividing by 32768d makes the result a
            // double and keeps the fraction. With wSpdBlk2 = 10 and wFreqBase = 1000, DOUT1 gives
            // 11 * 64 * 1000 / 32768 = 21.48 and DOUT2 gives 10 * 64 * 1000 / 32768 = 19.53.
            double dOut2Spd = (m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2) * 64 * (m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768d;

            /* rpm value = 60 * pll_frq / pllmult 
             *           = 60 / (P_INTER * PLL_division) */
            dOut1Spd = dOut1Spd * 60 / (m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu/*P_INTER*/);
            // Both frequencies become rpm by multiplying by 60 and dividing by byJiDuiShu.
            // Continuing with byJiDuiShu = 2, 21.48 * 30 = 644.5 and 19.53 * 30 = 585.9, shown as
            // 645 and 586 after formatting with "0". The division is done in double, so a zero
            // byJiDuiShu gives an infinite or NaN value rather than an exception.
            dOut2Spd = dOut2Spd * 60 / (m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu/*P_INTER*/);

            // Each value gets its own Span: the number in Chocolate, then a gray unit run. The
            // DOUT1 unit text ends with a comma so the two text blocks read as a pair.
            Span span_1 = new Span() { FontSize = 10 };
            Span span_2 = new Span() { FontSize = 10 };
            Run run_dout1 = new Run(dOut1Spd.ToString("0"));
            Run run_dout2 = new Run(dOut2Spd.ToString("0"));
            run_dout1.Foreground = Brushes.Chocolate;
            run_dout2.Foreground = Brushes.Chocolate;
            span_1.Inlines.Add(run_dout1);
            span_1.Inlines.Add(new Run(" rpm, ") { Foreground = Brushes.Gray });
            span_2.Inlines.Add(run_dout2);
            span_2.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            // Clearing Inlines before adding means each call replaces the previous readout instead
            // of appending a second copy after it.
            textBlock_SpdBlk2_InSpeed.Inlines.Clear();
            textBlock_SpdBlk2_InSpeed.Inlines.Add(span_1);
            textBlock_SpdBlk2_OutSpeed.Inlines.Clear();
            textBlock_SpdBlk2_OutSpeed.Inlines.Add(span_2);
        }

        /// <summary>
        /// textBox check when data lose focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_SpdBlkWid_LostFocus(object sender, RoutedEventArgs e)
        {
            // Losing focus and pressing Enter share one validation path, so a value is checked and
            // stored the same way whichever way the user leaves it.
            CheckSpdBlkWidInputValid();
        }

        /// <summary>
        /// textBox check when Enter is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_SpdBlkWid_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers validation, and other keys go to the text box as usual.
            // Pressing Enter and then moving focus away validates twice, and the second pass sees
            // text that was already accepted or reset.
            if (e.Key == Key.Return)
                CheckSpdBlkWidInputValid();
        }

        /// <summary>
        /// check input value validity
        /// </summary>
        private void CheckSpdBlkWidInputValid()
        {
            // ret is a failure flag: 0 means the text parsed and lies in 0 to 15, and 1 means the
            // value must be replaced by a fallback.
            int ret = 0;
            byte tempValue = 0;
            string tempStr = textBox_SpdBlkWid.Text;
            try
            {
                // Byte.Parse throws for empty text, non-digits, negative numbers and values above
                // 255, and the bare catch below handles all of these. Values from 16 to 255 parse
                // but fail the range test. For example, "7" is kept, while "16" and "-1" both show
                // the message.
                tempValue = Byte.Parse(tempStr);
                if (tempValue > 15)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 15.");
                    ret = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 15.");
                ret = 1;
            }

            // On failure the field is refilled from a fallback: the stored wSpdBlkWid when
            // m_byIsLoadDefault is 1, otherwise 0. The text box is rewritten so that it matches
            // the value about to be stored.
            if (ret != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    tempValue = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid;
                    textBox_SpdBlkWid.Text = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid.ToString();
                }
                else
                {
                    tempValue = 0;
                    textBox_SpdBlkWid.Text = "0";
                }
            }
            // This assignment runs on every path, valid or not. The configuration therefore always
            // ends up holding either the accepted value or the fallback, and the rpm readout is
            // refreshed to match it.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = tempValue;
            ShowSpdBlkWidSpeed();
        }

        /// <summary>
        /// show SPD_BlkWid speed value
        /// </summary>
        public void ShowSpdBlkWidSpeed()
        {
            /* value = (wSpdBlkWid * 32) * Freq_base / 32768 */
            double dOutSpd = m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid * 32 * (m_sMotorParamCfg.m_sFocParamCfg.wFreqBase) / 32768d;
            // One unit of wSpdBlkWid counts 32, half the 64 used for each unit of wSpdBlk2, and
            // the result goes through the same rpm scaling by 60 and byJiDuiShu.
            dOutSpd = dOutSpd * 60 / (m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu/*P_INTER*/);

            // As in ShowSpdBlk2Speed, the frequency is turned into rpm. With wSpdBlkWid = 15,
            // wFreqBase = 1000 and byJiDuiShu = 2, 15 * 32 * 1000 / 32768 = 14.65, shown as 439 rpm.
            Span span_Speed = new Span() { FontSize = 10 };
            Run run_speed = new Run(dOutSpd.ToString("0"));
            run_speed.Foreground = Brushes.Chocolate;
            span_Speed.Inlines.Add(run_speed);
            span_Speed.Inlines.Add(new Run(" rpm") { Foreground = Brushes.Gray });
            textBlock_SpdBlkWid_Speed.Inlines.Clear();
            textBlock_SpdBlkWid_Speed.Inlines.Add(span_Speed);
        }

        /// <summary>
        /// Fills the lock minimum speed box from the Hall settings: fHallLockSel plus byHallCorMd,
        /// times 0.937, times the value from GetMotorSpeedBase. For example, fHallLockSel = 1.5,
        /// byHallCorMd = 1 and a base of 100 give 2.5 * 0.937 * 100 = 234.25, shown as 234. The
        /// result is only displayed, and nothing here writes it back to the configuration.
        /// </summary>
        private void ShowLockMinSpeedValue()
        {
            float fHallLockSel = m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel;
            byte byHallCorMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;
            float value = GetMotorSpeedBase();
            double hallMinSpeed = (fHallLockSel + byHallCorMd) * 0.937 * value;
            textBox_LockMinSpeed.Text = hallMinSpeed.ToString("0");
        }

        /// <summary>
        /// Restores the full four-entry speed control list. A count of exactly 4 counts as already
        /// complete, so the method returns false and leaves the selection alone. Any other count is
        /// rebuilt from the resources in order 0 to 3; one example is the 3 left after
        /// CircuitTypeParamDisplay removes Cfg_OtherSpdCtrlMD0 in Power_LOOP. Clearing the list
        /// drops the selection, so bySpdCtrlMd is applied again and the method returns true.
        /// </summary>
        private bool AddSpdCtrlModeAllItems()
        {
            if (comboBox_SpdCtrlMD.Items.Count == 4)
                return false;
            comboBox_SpdCtrlMD.Items.Clear();
            comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
            comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD1"));
            comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD2"));
            comboBox_SpdCtrlMD.Items.Add((string)this.FindResource("Cfg_OtherSpdCtrlMD3"));
            SetSpdCtrlModeSelectedIndex(m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
            return true;
        }

        /// <summary>
        /// Same pattern for the run control mode list. A count of 4 means there is nothing to do,
        /// so the method returns false. Otherwise it re-adds the four resource strings in order and
        /// reapplies byControlMode, because Clear drops the current selection.
        /// </summary>
        private bool AddControlModeAllItems()
        {
            if (comboBox_ContrlMode.Items.Count == 4)
                return false;
            comboBox_ContrlMode.Items.Clear();
            comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode0"));
            comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode1"));
            comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode2"));
            comboBox_ContrlMode.Items.Add((string)this.FindResource("Cfg_RunControlMode3"));
            SetControlModeSelectedIndex(m_sMotorParamCfg.m_sStartCfg.byControlMode);
            return true;
        }

        /// <summary>
        /// Chooses the window layout. The first four branches test the field m_i16SensorMode, not
        /// the sensorMode argument, and two of them also require App.eArgsLen above 1. Each of
        /// those clears tabControl1, puts a newly created mode-specific user control at index 0,
        /// and re-inserts the shared curve, display and download tabs after it. When none of them
        /// matches, the standard tabs stay, and the sensorMode and CircuitType arguments decide any
        /// further restrictions.
        /// </summary>
        private void CircuitTypeParamDisplay(short sensorMode, byte CircuitType)
        {
            
            if (m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
            {
                // Clearing removes every tab, including those of the standard layout, so only the
                // tabs inserted here remain. Each Insert index equals the current count, so the
                // order of these calls matters.
                tabControl1.Items.Clear();
                TabItem sensorlessTab = new TabItem()
                {
                    Header = "Sensorless Function",
                    Background = Brushes.LightSeaGreen,
                    Width = 150
                };

                // A new SensorlessUC is created on each call and stored in m_SensorlessUC,
                // replacing any earlier instance.
                m_SensorlessUC = new SensorlessUC();
                sensorlessTab.Content = m_SensorlessUC;
                tabControl1.Items.Insert(0, sensorlessTab);
                tabControl1.SelectedIndex = 0;

                tabItem_Curve.Width = 150;
                tabControl1.Items.Insert(1, tabItem_Curve);

                tabItem_Display.Width = 150;
                tabControl1.Items.Insert(2, tabItem_Display);

                tabItem_Download.Width = 150;
                tabControl1.Items.Insert(3, tabItem_Download);

                ShowTreeView_RoboticVacuumCleaner();
            }
            else if (m_i16SensorMode == (int)E_SensorMode.HALLIC)
            {
                // HALLIC uses two custom tabs, so the shared tabs move to indices 2 to 4 and are
                // widened to 160 to match.
                tabControl1.Items.Clear();

                TabItem sensorlessTab = new TabItem()
                {
                    Header = "Sensor & Sensorless",
                    Background = Brushes.LightSeaGreen,
                    Width = 160
                };
                // Both HALLIC user controls receive this window in their constructor, and the
                // second one also gets adWindow before it is placed in its tab.
                m_uc2HallICCoolFan_s1 = new uc_2HallICCoolFan_s1(this);
                sensorlessTab.Content = m_uc2HallICCoolFan_s1;
                tabControl1.Items.Insert(0, sensorlessTab);

                TabItem tableSen = new TabItem()
                {
                    Header = "Function & Protect & Other",
                    Background = Brushes.LightSeaGreen
                };
                m_uc2HallICCoolFan_s2 = new uc_2HallICCoolFan_s2(this);
                m_uc2HallICCoolFan_s2.adWindow = adWindow;
                tableSen.Content = m_uc2HallICCoolFan_s2;
                tabControl1.Items.Insert(1, tableSen);
                // The selection is set only after both custom tabs exist, so the first custom tab
                // is the one shown.
                tabControl1.SelectedIndex = 0;

                tabItem_Curve.Width = 160;
                tabControl1.Items.Insert(2, tabItem_Curve);

                tabItem_Display.Width = 160;
                tabControl1.Items.Insert(3, tabItem_Display);

                tabItem_Download.Width = 160;
                tabControl1.Items.Insert(4, tabItem_Download);
                
                ShowTreeView_2HIC_CoolFan();
                ShowHallComMd(true);

                // The comparator mode box inside the second HALLIC control is locked.
                // comboBox_SMPMode follows the field m_byCircuitType rather than the CircuitType
                // argument: 0 selects index 0, and any other value selects index 1.
                m_uc2HallICCoolFan_s2.comboBox_CmpModeSel.IsEnabled = false;

                if (m_byCircuitType == 0)
                    comboBox_SMPMode.SelectedIndex = 0;
                else
                    comboBox_SMPMode.SelectedIndex = 1;
            }
            else if ((System.Windows.Application.Current as App).eArgsLen > 1 && m_i16SensorMode == (int)E_SensorMode.SENSORLESS)
            {
                // This branch needs both App.eArgsLen above 1 and SENSORLESS. With eArgsLen of 1
                // or less, a SENSORLESS mode falls through to the standard layout in the final
                // branch.
                tabControl1.Items.Clear();
                TabItem sensorlessTab = new TabItem()
                {
                    Header = "Sensorless Function",
                    Background = Brushes.LightSeaGreen,
                    Width = 150
                };

                m_2Res_FOC_UVW_ASUC = new UC_2Res_FOC_UVW_AS();
                sensorlessTab.Content = m_2Res_FOC_UVW_ASUC;
                tabControl1.Items.Insert(0, sensorlessTab);
                tabControl1.SelectedIndex = 0;

                tabItem_Curve.Width = 150;
                tabControl1.Items.Insert(1, tabItem_Curve);

                tabItem_Display.Width = 150;
                tabControl1.Items.Insert(2, tabItem_Display);

                tabItem_Download.Width = 150;
                tabControl1.Items.Insert(3, tabItem_Download);

                ShowTreeView_2Res_Foc_UVW_AS();

                // The XON0 group is taken off screen. The label and the percent label are only
                // hidden, while the slider, text box and text block are also disabled.
                label_XON0.Visibility = Visibility.Hidden;
                slider_XON0.Visibility = Visibility.Hidden;
                slider_XON0.IsEnabled = false;
                textBox_XON0.Visibility = Visibility.Hidden;
                textBox_XON0.IsEnabled = false;
                textBlock_XON0.Visibility = Visibility.Hidden;
                textBlock_XON0.IsEnabled = false;
                label_XON0_Percent.Visibility = Visibility.Hidden;
            }
            else if ((System.Windows.Application.Current as App).eArgsLen > 1 && m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                tabControl1.Items.Clear();
                TabItem sensorlessTab = new TabItem()
                {
                    Header = "Sensor Function",
                    Background = Brushes.LightSeaGreen,
                    Width = 150
                };

                // The SENSOR layout mirrors the SENSORLESS one with a different user control and
                // tree view. It then hides the same XON0 group and trims the Hall mode list.
                m_2Hall_sensor_2Res_FOC_ASUC = new UC_2Hall_sensor_2Res_FOC_AS();
                sensorlessTab.Content = m_2Hall_sensor_2Res_FOC_ASUC;
                tabControl1.Items.Insert(0, sensorlessTab);
                tabControl1.SelectedIndex = 0;

                tabItem_Curve.Width = 150;
                tabControl1.Items.Insert(1, tabItem_Curve);

                tabItem_Display.Width = 150;
                tabControl1.Items.Insert(2, tabItem_Display);

                tabItem_Download.Width = 150;
                tabControl1.Items.Insert(3, tabItem_Download);

                ShowTreeView_2HallSensor_2Res_Foc_AS();

                label_XON0.Visibility = Visibility.Hidden;
                slider_XON0.Visibility = Visibility.Hidden;
                slider_XON0.IsEnabled = false;
                textBox_XON0.Visibility = Visibility.Hidden;
                textBox_XON0.IsEnabled = false;
                textBlock_XON0.Visibility = Visibility.Hidden;
                textBlock_XON0.IsEnabled = false;
                label_XON0_Percent.Visibility = Visibility.Hidden;

                // Entries are removed by their resource strings rather than by position, so one
                // removal does not shift the target of the next. Cfg_HallMode0, 1 and 3 go, and
                // byHallMd is then applied again to the shortened list.
                comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode1"));
                comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);
            }
            else
            {
                // A pending reload clears the UI and loads the default configuration first. If
                // loading fails, the method returns before touching any control and m_bReload
                // stays true, so the next call tries again.
                if (m_bReload)
                {
                    ClearUIContent();
                    bool bRes = LoadDefaultConfig();
                    if (!bRes)
                        return;
                    m_bReload = false;
                }

                // In Power_LOOP control mode the first speed control entry is removed and the
                // selection is applied again. AddSpdCtrlModeAllItems brings the entry back,
                // because it rebuilds whenever the count is not 4.
                if (m_sMotorParamCfg.m_sStartCfg.byControlMode == Power_LOOP)
                {
                    comboBox_SpdCtrlMD.Items.Remove((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                    SetSpdCtrlModeSelectedIndex(m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
                }

                // SENSOR and SENSORLESS values go on to the per-circuit restrictions. A sensorMode
                // matching none of the three tests changes nothing further.
                if (sensorMode == 0)
                {
                    // 无感，用标准UI界面
                    return;
                }
                else if (sensorMode == (int)E_SensorMode.SENSOR)
                {
                    // 有感，用标准UI界面
                    ParamDisplayInSensorMode(CircuitType);
                }
                else if (sensorMode == (int)E_SensorMode.SENSORLESS)
                {
                    // 1有1无，用标准UI界面
                    ParamDisplayInSensorlessMode(CircuitType);
                }
            }

        }

        /// <summary>
        /// Locks the standard tabs to what a sensored circuit allows. For every circuit type, the
        /// initial alignment is first pinned to index 0 and disabled, and winding RSD modes 2 and 3
        /// are removed. Each case then fixes comboBox_SMPMode and comboBox_CmpModeSel to preset
        /// indices and disables them, trims or fixes the Hall mode, and forces some radio pairs to
        /// a value with their buttons disabled. CircuitType values outside 0 to 6 get only the
        /// common steps.
        /// </summary>
        private void ParamDisplayInSensorMode(byte CircuitType)
        {   
            // 起动参数的索引(反电动势定位，给定电流值，给定时间)相对其他选项有点特殊，先不动
            comboBox_RPDAlign.SelectedIndex = 0;
            comboBox_RPDAlign.IsEnabled = false;            // 定位初始位置检测相关的UI控件，默认设置如下

            comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode2"));
            comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode3"));       // 绕组处理相关的UI控件，默认设置如下，启用后视具体情况来赋默认值

            switch (CircuitType)
            {
                // Cases 0 and 1 differ only in the comparator index, 0 versus 8. Both remove Hall
                // modes 0 and 3 and lock HallForMd and EtcEn at 0.
                case 0:
                    // 器件使用无分相、比较器
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 0; comboBox_CmpModeSel.IsEnabled = false;    // 比较器选择项相关的UI控件，默认设置如下

                    // 采样方法选项里面只有普通有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);
                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                case 1:
                    // 器件使用无分相、比较器无用
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 8; comboBox_CmpModeSel.IsEnabled = false;

                    // 采样方法选项里面只有普通有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);
                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                // Case 2 removes no Hall mode entries. Instead it fixes the selection at index 2
                // and disables the box, and it leaves HallForMd as it was.
                case 2:
                    // 器件使用无分相、比较器无用
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 8; comboBox_CmpModeSel.IsEnabled = false;

                    // 采样任意选择，这里选择deglitch方式
                    comboBox_HallMode.SelectedIndex = 2; comboBox_HallMode.IsEnabled = false;

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                // Case 3 also removes Cfg_HallMode1 and is the only sensored case that leaves
                // EtcEn untouched.
                case 3:
                    // 器件使用无分相、比较器无用
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 8; comboBox_CmpModeSel.IsEnabled = false;
                    
                    // 采样方法选项里面只有双闭合有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);
                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    break;
                // Cases 4 to 6 add a StaSin lock at 0. Cases 4 and 6 differ only in the sampling
                // index, 1 versus 3.
                case 4:
                    // 器件使用分相、比较器
                    comboBox_SMPMode.SelectedIndex = 1; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 0; comboBox_CmpModeSel.IsEnabled = false;

                    // 采样方法选项里面只有普通有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);

                    CheckedStaSin(0);
                    EnableStaSin(false);

                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                // Case 5 is the most restricted. It uses comparator index 8, removes Hall modes 0,
                // 1 and 3, and forces AmpFs to 1, DirEn0 to 1 and DirEn1 to 0, all disabled, on
                // top of the StaSin, HallForMd and EtcEn locks.
                case 5:
                    // 器件使用分相、比较器无用
                    comboBox_SMPMode.SelectedIndex = 1; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 8; comboBox_CmpModeSel.IsEnabled = false;

                    // 采样方法选项里面只有普通有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode1"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);

                    CheckedStaSin(0);
                    EnableStaSin(false);

                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    
                    CheckedAmpFs(1);
                    EnableAmpFs(false);

                    CheckedDirEn0(1);
                    EnableDirEn0(false);

                    CheckedDirEn1(0);
                    EnableDirEn1(false);
                    break;
                case 6:
                    // 器件使用不分相、比较器
                    comboBox_SMPMode.SelectedIndex = 3; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 0; comboBox_CmpModeSel.IsEnabled = false;

                    // 采样方法选项里面只有普通有感模式，其余模式是无感模式的，将其余的UI选项去掉
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode0"));
                    comboBox_HallMode.Items.Remove((string)this.FindResource("Cfg_HallMode3"));
                    SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);

                    CheckedStaSin(0);
                    EnableStaSin(false);

                    CheckedHallForMd(0);
                    EnableHallForMd(false);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adjusts the standard tabs for a sensorless circuit. The sensor basic tab is collapsed to
        /// zero width rather than removed, and if it was selected, the selection moves to index 1
        /// so the zero-width tab is not left showing. Each case pins the sampling and comparator
        /// modes, removes RSD modes 2 and 3, and applies byRsdMode again. CircuitType values
        /// outside 0 to 3 leave the combo boxes unchanged.
        /// </summary>
        private void ParamDisplayInSensorlessMode(byte CircuitType)
        {
            tabItem_SensorBasic.Width = 0;
            if(tabControl1.SelectedIndex == 0)
                tabControl1.SelectedIndex = 1;
            
            switch (CircuitType)
            {
                // Cases 0, 2 and 3 use comparator index 12 and lock EtcEn at 0, and they differ
                // mainly in the sampling index: 0, 1 and 3. Cases 2 and 3 also lock StaSin at 0
                // and the DirEn pairs at 1 and 0.
                case 0:
                    // 器件使用无分相、比较器
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 12; comboBox_CmpModeSel.IsEnabled = false;    // 比较器选择项相关的UI控件，默认设置如下

                    // 初始位置检测方式选项里面只有IPD内置比较器模式和offline模式，其余模式是有感模式的，将其余的UI选项去掉
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode2"));
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode3"));
                    SetRSDModeSelectedIndex(m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    break;
                // Case 1 is the only sensorless case that leaves EtcEn free. Instead it trims the
                // RPD alignment list by removing Cfg_AlignIPDEn2 and Cfg_AlignIPDEn3, then applies
                // byRpdAlignEn again.
                case 1:
                    // 器件使用无分相、比较器无用
                    comboBox_SMPMode.SelectedIndex = 0; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 8; comboBox_CmpModeSel.IsEnabled = false;

                    // 初始位置检测方式选项里面只有IPD内置比较器模式和offline模式，其余模式是有感模式的，将其余的UI选项去掉
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode2"));
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode3"));
                    SetRSDModeSelectedIndex(m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);

                    comboBox_RPDAlign.Items.Remove((string)this.FindResource("Cfg_AlignIPDEn2"));
                    comboBox_RPDAlign.Items.Remove((string)this.FindResource("Cfg_AlignIPDEn3"));
                    SetRPDAlignSelectedIndex(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
                    
                    CheckedDirEn0(1);
                    EnableDirEn0(false);

                    CheckedDirEn1(0);
                    EnableDirEn1(false);
                    break;
                case 2:
                    // 器件使用分相、比较器
                    comboBox_SMPMode.SelectedIndex = 1; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 12; comboBox_CmpModeSel.IsEnabled = false;

                    // 初始位置检测方式选项里面只有IPD内置比较器模式和offline模式，其余模式是有感模式的，将其余的UI选项去掉
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode2"));
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode3"));
                    SetRSDModeSelectedIndex(m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    CheckedStaSin(0);
                    EnableStaSin(false);
                    CheckedDirEn0(1);
                    EnableDirEn0(false);

                    CheckedDirEn1(0);
                    EnableDirEn1(false);
                    break;
                case 3:
                    // 器件使用分相、比较器
                    comboBox_SMPMode.SelectedIndex = 3; comboBox_SMPMode.IsEnabled = false;
                    comboBox_CmpModeSel.SelectedIndex = 12; comboBox_CmpModeSel.IsEnabled = false;

                    // 初始位置检测方式选项里面只有IPD内置比较器模式和offline模式，其余模式是有感模式的，将其余的UI选项去掉
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode2"));
                    comboBox_RSDMode.Items.Remove((string)this.FindResource("Cfg_WindRSDMode3"));
                    SetRSDModeSelectedIndex(m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);

                    CheckedEtcEn(0);
                    EnableEtcEn(false);
                    CheckedStaSin(0);
                    EnableStaSin(false);
                    CheckedDirEn0(1);
                    EnableDirEn0(false);

                    CheckedDirEn1(0);
                    EnableDirEn1(false);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The plain Enable helpers set IsEnabled on both buttons of a pair together and leave
        /// IsChecked alone, so a disabled pair keeps whichever value was last set.
        /// </summary>
        private void EnableLock0(bool isEnabled)
        {
            radioBtn_Lock0Dis.IsEnabled = isEnabled;
            radioBtn_Lock0En.IsEnabled = isEnabled;
        }

        private void EnableLock1(bool isEnabled)
        {
            radioBtn_Lock1Dis.IsEnabled = isEnabled;
            radioBtn_Lock1En.IsEnabled = isEnabled;
        }

        private void EnableLock2(bool isEnabled)
        {
            radioBtn_Lock2Dis.IsEnabled = isEnabled;
            radioBtn_Lock2En.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Only IsEnabled changes; the text written by ShowLockMinSpeedValue stays in the box.
        /// </summary>
        private void EnableLockMinSpeed(bool isEnabled)
        {
            textBox_LockMinSpeed.IsEnabled = isEnabled;
        }

        private void EnableHallForMd(bool isEnabled)
        {
            radioBtn_HallForMdDis.IsEnabled = isEnabled;
            radioBtn_HallForMDEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Each Checked helper treats only 1 as the enabled choice, so 0 and every other byte value
        /// check the disabled button. Only the chosen button is set to true; the other is not set
        /// to false here.
        /// </summary>
        private void CheckedHallForMd(byte value)
        {
            if (value == 1)
                radioBtn_HallForMDEn.IsChecked = true;
            else
                radioBtn_HallForMdDis.IsChecked = true;
        }

        private void EnableHallStaMd(bool isEnabled)
        {
            radioBtn_HallStaMdDis.IsEnabled = isEnabled;
            radioBtn_HallStaMdEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Helpers with opacity also dim or restore the buttons and their label using
        /// CTRL_EN_OPACITY or CTRL_DIS_OPACITY. The label keeps its IsEnabled state, so only its
        /// appearance follows the state.
        /// </summary>
        private void EnablePllSmo(bool isEnabled)
        {
            radioButton_PllSmo_Dis.IsEnabled = isEnabled;
            radioButton_PllSmo_En.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            radioButton_PllSmo_Dis.Opacity = opacity;
            radioButton_PllSmo_En.Opacity = opacity;
            label_PllSmo.Opacity = opacity;
        }

        private void EnableAoEn(bool isEnabled)
        {
            radioBtn_MfpDis.IsEnabled = isEnabled;
            radioBtn_MfpEn.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            radioBtn_MfpDis.Opacity = opacity;
            radioBtn_MfpEn.Opacity = opacity;
            label_AOEN.Opacity = opacity;
        }

        /// <summary>
        /// Same opacity rule applied to a single input box and its label.
        /// </summary>
        private void EnableAOEK3(bool isEnabled)
        {
            textBox_MfpEk3.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            textBox_MfpEk3.Opacity = opacity;
            label_AOEK3.Opacity = opacity;
        }

        private void EnableStaPll(bool isEnabled)
        {
            radioButton_StaPll_Dis.IsEnabled = isEnabled;
            radioButton_StaPll_En.IsEnabled = isEnabled;
        }

        private void EnableSinAtan(bool isEnabled)
        {
            radioButton_Atan_Dis.IsEnabled = isEnabled;
            radioButton_Atan_En.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            radioButton_Atan_Dis.Opacity = opacity;
            radioButton_Atan_En.Opacity = opacity;
            label_SinAtan.Opacity = opacity;
        }

        private void EnableStaSin(bool isEnabled)
        {
            radioButton_StaSin_Dis.IsEnabled = isEnabled;
            radioButton_StaSin_En.IsEnabled = isEnabled;
        }

        private void CheckedStaSin(byte value)
        {
            if (value == 1)
                radioButton_StaSin_En.IsChecked = true;
            else
                radioButton_StaSin_Dis.IsChecked = true;
        }

        /// <summary>
        /// Unlike the other opacity helpers, EnableEBW also sets IsEnabled on its label, not just
        /// its opacity.
        /// </summary>
        private void EnableEBW(bool isEnabled)
        {
            textBox_EBw.IsEnabled = isEnabled;
            label_EBW.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            label_EBW.Opacity = opacity;
            textBox_EBw.Opacity = opacity;
        }

        /// <summary>
        /// Only the slider is disabled; the label and the text block beside it just follow its
        /// opacity.
        /// </summary>
        private void EnableEBWMode(bool isEnabled)
        {
            slider_EBWMode.IsEnabled = isEnabled;
            double opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            slider_EBWMode.Opacity = opacity;
            label_EBWMode.Opacity = opacity;
            txtBlock_EBwMode.Opacity = opacity;

        }

        private void EnableEtcEn(bool isEnabled)
        {
            radioBtn_EtcEn0.IsEnabled = isEnabled;
            radioBtn_EtcEn1.IsEnabled = isEnabled;
        }

        private void CheckedEtcEn(byte value)
        {
            if (value == 1)
                radioBtn_EtcEn1.IsChecked = true;
            else
                radioBtn_EtcEn0.IsChecked = true;
        }

        private void EnableAmpFs(bool isEnabled)
        {
            radioBtn_AmpFs0.IsEnabled = isEnabled;
            radioBtn_AmpFs1.IsEnabled = isEnabled;
        }

        private void CheckedAmpFs(byte value)
        {
            if (value == 1)
                radioBtn_AmpFs1.IsChecked = true;
            else
                radioBtn_AmpFs0.IsChecked = true;
        }

        private void EnableDirInv(bool isEnabled)
        {
            radioBtn_DirInv0.IsEnabled = isEnabled;
            radioBtn_DirInv1.IsEnabled = isEnabled;
        }

        private void EnableDirEn0(bool isEnabled)
        {
            radioBtn_DirEn00.IsEnabled = isEnabled;
            radioBtn_DirEn01.IsEnabled = isEnabled;
        }

        /// <summary>
        /// DirEn0 and DirEn1 are separate pairs, and the sensor and sensorless layouts above set
        /// them to opposite values, 1 and 0.
        /// </summary>
        private void CheckedDirEn0(byte value)
        {
            if (value == 1)
                radioBtn_DirEn01.IsChecked = true;
            else
                radioBtn_DirEn00.IsChecked = true;
        }

        private void EnableDirEn1(bool isEnabled)
        {
            radioBtn_DirEn10.IsEnabled = isEnabled;
            radioBtn_DirEn11.IsEnabled = isEnabled;
        }

        private void CheckedDirEn1(byte value)
        {
            if (value == 1)
                radioBtn_DirEn11.IsChecked = true;
            else
                radioBtn_DirEn10.IsChecked = true;
        }

        private void EnableCurveSpdDis(bool isEnabled)
        {
            radioBtn_CurveSpdDis.IsEnabled = isEnabled;
            radioBtn_CurveSpdEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Same rule as the other Checked helpers: 1 selects radioBtn_CurveSpdEn, and anything else
        /// selects radioBtn_CurveSpdDis.
        /// </summary>
        private void CheckedeCurveSpdDis(byte value)
        {
            if (value == 1)
                radioBtn_CurveSpdEn.IsChecked = true;
            else
                radioBtn_CurveSpdDis.IsChecked = true;
        }

        private void EnableHallPll(bool isEnabled)
        {
            radioBtn_HallPllDis.IsEnabled = isEnabled;
            radioBtn_HallPllEn.IsEnabled = isEnabled;
        }

        /// <summary>
        /// As with the other pairs, only a value of 1 selects radioBtn_HallPllEn, and any other
        /// value selects radioBtn_HallPllDis.
        /// </summary>
        private void CheckedHallPll(byte value)
        {
            if (value == 1)
                radioBtn_HallPllEn.IsChecked = true;
            else
                radioBtn_HallPllDis.IsChecked = true;
        }
    }
}
