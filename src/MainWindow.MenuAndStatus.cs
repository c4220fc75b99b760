/*
 * Menu, keyboard and text-box handlers for the main window, plus the status-register panel,
 * default and user configuration loading and saving, shutdown, and register logging to text files.
 * Loading runs a .pfd file through OpenSpecifyConfig and then HandleParamDisplay and InitStatusReg
 * to fill the UI. Saving runs the other way: ConverUIToParam and UpdateUIDataToUserCfg copy the UI
 * into commonConfigSetting, then SaveSpecifyConfig writes it. m_i16SensorMode and m_byCircuitType
 * pick the default file and which user controls are refreshed after a load. checkBox_SimulateComm
 * is stored as commonConfigSetting.m_byLogEn and also decides whether register writes are logged
 * after a debug operation.
 */
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Mime;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Refreshes the parameter and status panels after a configuration has been opened. It sets
        /// m_byIsLoadDefault to 1, which makes textBox_SlvID_LostFocus restore a bad slave ID from
        /// the loaded configuration rather than from the resource default.
        /// </summary>
        private bool UpdateUserConfigToUI()
        {
            m_byIsLoadDefault = 1;
            HandleParamDisplay();
            InitStatusReg();

            return true;
        }

        /// <summary>
        /// Zeroes the cached status-register fields so that a later InitStatusReg shows zeros.
        /// m_wSpdCtrl is not reset here, so its text box keeps its last value.
        /// </summary>
        private int ClearStatusReg()
        {
            // 可以根据需要，初始化状态寄存器的相关成员
            m_byMotorStatus = 0;
            m_byFaultStatus = 0;
            m_wRunningSpeed = 0;
            m_wTheta = 0;
            m_wOmega = 0;
            m_wUDCVal = 0;
            m_wWOUTVal = 0;
            m_wUQVal = 0;
            m_wUDVal = 0;
            m_wIA_MaxVal = 0;
            m_wIB_MaxVal = 0;
            m_wIC_MaxVal = 0;
            m_wIA_ARefVal = 0;
            m_wIB_ARefVal = 0;
            m_wIC_ARefVal = 0;
            m_wEmfVal = 0;
            m_wPwmReal = 0;
            m_wIQFDBVal = 0;
            m_wTimArrVal = 0;
            m_wTrip = 0;
            m_wPower = 0;
            m_wHallOmega = 0;
            m_wRsv = 0;
            m_wIPDPositionVal = 0;

            return 0;
        } // ClearStatusReg

        /// <summary>
        /// Puts all eight fault indicators back to the inactive look: a light gray fill and a gray
        /// border parsed from a hex colour string.
        /// </summary>
        private void InitStautsDisplay() {

            ellipse_DuZhan.Background = Brushes.LightGray;
            ellipse_LossPhase.Background = Brushes.LightGray;
            ellipse_UnderVoltage.Background = Brushes.LightGray;
            ellipse_OverVoltage.Background = Brushes.LightGray;
            ellipse_OverTemp.Background = Brushes.LightGray;
            ellipse_OverCurrent.Background = Brushes.LightGray;
            ellipse_IrefErr.Background = Brushes.LightGray;
            ellipse_HallAbn.Background = Brushes.LightGray;

            var converter = new BrushConverter();
            var normalBrush = (Brush)converter.ConvertFromString("#b2b5b7");
            ellipse_DuZhan.BorderBrush = normalBrush;
            ellipse_LossPhase.BorderBrush = normalBrush;
            ellipse_UnderVoltage.BorderBrush = normalBrush;
            ellipse_OverVoltage.BorderBrush = normalBrush;
            ellipse_OverTemp.BorderBrush = normalBrush;
            ellipse_OverCurrent.BorderBrush = normalBrush;
            ellipse_IrefErr.BorderBrush = normalBrush;
            ellipse_HallAbn.BorderBrush = normalBrush;

        } // InitStautsDisplay
        /// <summary>
        /// Appends one fault name to strBuildTmp for each set bit of byFaultBits, from bit 0 up,
        /// with no separator, and turns the matching indicator red. All indicators are reset first,
        /// so bits that are clear always show as inactive. Example: 0x21 has bits 0 and 5 set,
        /// which appends "Stall" then "OCP" (giving "StallOCP" after any existing text) and lights
        /// the stall and over-current indicators. It always returns true.
        /// </summary>
        private bool GetFaultStringByIndex(StringBuilder strBuildTmp, byte byFaultBits)
        {
            string strRet = strBuildTmp.ToString();
            int i = 0;
            byte byMask = 0;

            InitStautsDisplay();
            // With no fault bits set, the indicators have just been reset and the builder is left
            // as it was.
            if (0 == byFaultBits) return true;
            for (i = 0; i < 8; ++i)
            {
                // Isolates bit i. For example, i = 3 gives a mask of 0x08, which is non-zero only
                // when the under-voltage bit is set.
                byMask = (byte)(byFaultBits & (1 << i));
                if (byMask > 0) // exist
                {
                    switch (i)
                    {
                        case 0:
                            strRet += "Stall";
                            strBuildTmp.Append("Stall");
                            this.ellipse_DuZhan.Background = Brushes.Red;
                            this.ellipse_DuZhan.BorderBrush = Brushes.Red;
                            break;
                        case 1:
                            strRet += "LossPhase";
                            strBuildTmp.Append("LossPhase");
                            this.ellipse_LossPhase.Background = Brushes.Red;
                            this.ellipse_LossPhase.BorderBrush = Brushes.Red;
                            break;
                        case 2:
                            strRet += "OVOL";
                            strBuildTmp.Append("OVOL");
                            this.ellipse_OverVoltage.Background = Brushes.Red;
                            this.ellipse_OverVoltage.BorderBrush = Brushes.Red;
                            break;
                        case 3:
                            strRet += "UVOL";
                            strBuildTmp.Append("UVOL");
                            this.ellipse_UnderVoltage.Background = Brushes.Red;
                            this.ellipse_UnderVoltage.BorderBrush = Brushes.Red;
                            break;
                        case 4:
                            strRet += "TSD";
                            strBuildTmp.Append("TSD");
                            this.ellipse_OverTemp.Background = Brushes.Red;
                            this.ellipse_OverTemp.BorderBrush = Brushes.Red;
                            break;
                        case 5:
                            strRet += "OCP";
                            strBuildTmp.Append("OCP");
                            this.ellipse_OverCurrent.Background = Brushes.Red;
                            this.ellipse_OverCurrent.BorderBrush = Brushes.Red;
                            break;
                        case 6:
                            strRet += "IREF_ERR";
                            strBuildTmp.Append("IREF_ERR");
                            this.ellipse_IrefErr.Background = Brushes.Red;
                            this.ellipse_IrefErr.BorderBrush = Brushes.Red;
                            break;
                        case 7:
                            strRet += "hall_abn";
                            strBuildTmp.Append("hall_abn");
                            this.ellipse_HallAbn.Background = Brushes.Red;
                            this.ellipse_HallAbn.BorderBrush = Brushes.Red;
                            break;
                        default:
                            break;
                    }//switch
                }//if
            }//for
            return true;

        } // GetFaultStringByIndex


        /// <summary>
        /// Replaces the whole content of strBuildTmp with the state name for the low four bits of
        /// byIndex. Example: 0x14 &amp; 0x0F = 4 gives "RUN". Codes 10 to 15 match no case, so str1
        /// keeps the builder's earlier text and the builder ends up unchanged. It always returns
        /// true.
        /// </summary>
        private bool GetMotorStatusByIndex(StringBuilder strBuildTmp, byte byIndex)
        {
            string strRet = strBuildTmp.ToString();
            string str1 = strBuildTmp.ToString();
            byIndex &= 0x0F;
            switch (byIndex)
            {
                case 0:
                    str1 = "IDLE";
                    break;
                case 1:
                    str1 = "INITIAL";
                    break;
                case 2:
                    str1 = "RSD";
                    break;
                case 3:
                    str1 = "START";
                    break;
                case 4:
                    str1 = "RUN";
                    break;
                case 5:
                    str1 = "BRAKE";
                    break;
                case 6:
                    str1 = "ALIGN";
                    break;
                case 7:
                    str1 = "FAULT";
                    break;
                case 8:
                    str1 = "SLEEP";
                    break;
                case 9:
                    str1 = "RPD";
                    break;
                default:
                    break;
            }

            // The old content is removed using the length captured before the switch, then the new
            // name is appended, so the builder holds only the state name.
            int iLen = strRet.Length;
            if (iLen > 0) strBuildTmp.Remove(0, iLen);
            strBuildTmp.Append(str1);
            return true;
        } // GetMotorStatusByIndex

        #region Init Status Register Function
        /// <summary>
        /// Copies the cached status-register fields into their text boxes. The motor status is
        /// shown as 0x plus two hex digits, the fault status and running speed in decimal, and
        /// every other register as 0x plus four hex digits (for example 0x00A3). The message label
        /// gets the state text for index 0 ("IDLE") whatever m_byMotorStatus holds.
        /// </summary>
        private void InitStatusReg()
        {
            textBox_MotorStatus.Text = "0x" + this.m_byMotorStatus.ToString("X2");

            textBox_FaultStatus.Text = this.m_byFaultStatus.ToString();

            StringBuilder strBuildTmp = new StringBuilder();

            // Presizes the builder that GetMotorStatusByIndex fills.
            strBuildTmp.Capacity = 30;
            GetMotorStatusByIndex(strBuildTmp, 0);
            lblMessage.Content = strBuildTmp.ToString();

            textBox_TargetSpeed.Text = this.m_wRunningSpeed.ToString();

            textBox_THETA.Text = string.Format("0x{0:X4}", this.m_wTheta);
            textBox_OMEGA.Text = string.Format("0x{0:X4}", this.m_wOmega);
            textBox_UDC.Text = string.Format("0x{0:X4}", this.m_wUDCVal);
            textBox_WOUT.Text = string.Format("0x{0:X4}", this.m_wWOUTVal);
            textBox_UQ.Text = string.Format("0x{0:X4}", this.m_wUQVal);
            textBox_UD.Text = string.Format("0x{0:X4}", this.m_wUDVal);
            textBox_IA_MAX.Text = string.Format("0x{0:X4}", this.m_wIA_MaxVal);
            textBox_IB_MAX.Text = string.Format("0x{0:X4}", this.m_wIB_MaxVal);
            textBox_IC_MAX.Text = string.Format("0x{0:X4}", this.m_wIC_MaxVal);
            textBox_IA_AREF.Text = string.Format("0x{0:X4}", this.m_wIA_ARefVal);
            textBox_IB_AREF.Text = string.Format("0x{0:X4}", this.m_wIB_ARefVal);
            textBox_IC_AREF.Text = string.Format("0x{0:X4}", this.m_wIC_ARefVal);
            textBox_EMF.Text = string.Format("0x{0:X4}", this.m_wEmfVal);
            textBox_PWM_REAL.Text = string.Format("0x{0:X4}", this.m_wPwmReal);
            textBox_IQFDB.Text = string.Format("0x{0:X4}", this.m_wIQFDBVal);
            textBox_tim_arr.Text = string.Format("0x{0:X4}", this.m_wTimArrVal);
            textBox_ITRIP.Text = string.Format("0x{0:X4}", this.m_wTrip);
            textBox_POWER.Text = string.Format("0x{0:X4}", this.m_wPower);
            textBox_HallOmega.Text = string.Format("0x{0:X4}", this.m_wHallOmega);
            textBox_RSV.Text = string.Format("0x{0:X4}", this.m_wRsv);
            textBox_IPDPOSITION.Text = string.Format("0x{0:X4}", this.m_wIPDPositionVal);
            textBox_StatusReg_SpdCtrl.Text = string.Format("0x{0:X4}", this.m_wSpdCtrl);

        } // InitStatusReg
        #endregion
        /// <summary>
        /// Loads the default configuration for the current sensor mode and circuit type. It first
        /// tries a .pfd file under the application's conf folder. If no file is found, it falls
        /// back to Init2DefaultConfig. It then refreshes the UI and pushes the UI back into the
        /// parameters. It returns false only when a default file exists but OpenSpecifyConfig
        /// rejects it; in that case m_byIsLoadDefault is left at 1 and the UI is not refreshed.
        /// </summary>
        public bool LoadDefaultConfig()
        {
            int iRet = 0;
            // Set before the file attempt. It is cleared only after a file loads or after the
            // built-in defaults are applied.
            m_byIsLoadDefault = 1;
            string AccessDatapath;

            // Each mode maps its circuit types to one file name. A circuit type not listed under
            // the current mode leaves the path as the bare base directory, and File.Exists returns
            // false for a directory, so the built-in defaults are used.
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                AccessDatapath = AppDomain.CurrentDomain.BaseDirectory;
                switch (m_byCircuitType)
                {
                    case (int)E_CircuitType.eCircuitNo1_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_S_No1_3HI_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo2_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_S_No2_3HS_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo3_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_S_No3_1HS_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo4_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_S_No4_2HS_NTC.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo5_Ns_Res2:
                        AccessDatapath += @"conf\FT8133_S_No5_3HI_2R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo6_Ns_Res2:
                        // When the App's eArgsLen is greater than 1, the variant of this file with
                        // the _asic suffix is chosen.
                        if (((App)System.Windows.Application.Current).eArgsLen > 1)
                            AccessDatapath += @"conf\FT8133_S_No6_2HS_2R_asic.pfd";
                        else
                            AccessDatapath += @"conf\FT8133_S_No6_2HS_2R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo7_Ns_Res3:
                        AccessDatapath += @"conf\FT8133_S_No7_3HI_3R.pfd";
                        break;
                }
            }
            else if (m_i16SensorMode == (int)E_SensorMode.SENSORLESS)
            {
                AccessDatapath = AppDomain.CurrentDomain.BaseDirectory;
                switch (m_byCircuitType)
                {
                    case (int)E_CircuitType.eCircuitNo1_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_SL_No1_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo2_Ns_Res1:
                        AccessDatapath += @"conf\FT8133_SL_No2_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo3_Ns_Res2:
                        if (((App)System.Windows.Application.Current).eArgsLen > 1)
                            AccessDatapath += @"conf\FT8133_SL_No3_2R_asic.pfd";
                        else
                            AccessDatapath += @"conf\FT8133_SL_No3_2R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo4_Ns_Res3:
                        AccessDatapath += @"conf\FT8133_SL_No4_3R.pfd";
                        break;
                }
            }
            else if (m_i16SensorMode == (int)E_SensorMode.HALLIC)
            {
                AccessDatapath = AppDomain.CurrentDomain.BaseDirectory;
                switch (m_byCircuitType)
                {
                    case (int)E_CircuitType.eCircuitNo1_Hall_Res1:
                        AccessDatapath += @"conf\FT8133_2HIC_CoolFan_1R.pfd";
                        break;
                    case (int)E_CircuitType.eCircuitNo2_Hall_Res2:
                        AccessDatapath += @"conf\FT8133_2HIC_CoolFan_2R.pfd";
                        break;
                }
            }
            else if (m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
            {
                AccessDatapath = String.Empty;
                if (m_DefaultWindow.comb_DefaultSetting.SelectedIndex == 0)
                    AccessDatapath = AppDomain.CurrentDomain.BaseDirectory + "conf\\FT8133_RoboticVacuum.pfd";
                else
                    AccessDatapath = AppDomain.CurrentDomain.BaseDirectory + "conf\\FT8133_VacuumCleaner.pfd";
            }
            else
            {
                // An unknown sensor mode leaves an empty path, which File.Exists rejects, so only
                // the built-in defaults apply.
                AccessDatapath = String.Empty;
            }


            if (File.Exists(AccessDatapath))
            {
                iRet = OpenSpecifyConfig(AccessDatapath);
                if (0 != iRet)
                {
                    // A return code of 3 from OpenSpecifyConfig means the file is not a
                    // configuration for this debugger, and the user is told so. Other non-zero
                    // codes fail silently here.
                    if (3 == iRet)
                        MessageBox.Show("Please open the configuration file of FT8133 Debugger!", "Tips", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);

                    return false;
                }
                m_byIsLoadDefault = 0;
            }
            // Still 1 only when no default file was found, so the built-in defaults are applied
            // exactly once.
            if (m_byIsLoadDefault != 0)
            {
                Init2DefaultConfig();
                m_byIsLoadDefault = 0;
            }

            HandleParamDisplay();
            InitStatusReg();

            // With this flag false, ConverUIToParam is called in its non-saving mode.
            // Window_Closing and MenuSave_Click set it to true before the same call.
            m_blIsSave2HallUC = false;
            ConverUIToParam();

            return true;
        } // LoadDefaultConfig

        /// <summary>
        /// Writes commonConfigSetting to filename and returns 0 on success. It returns 1 when no
        /// configuration object exists; otherwise it returns whatever error code SaveConfig
        /// reports.
        /// </summary>
        public int SaveSpecifyConfig(string filename)
        {
            int iRet = 0;
            string strFilePath;

            if (null == commonConfigSetting)
            {
                return 1;
            }

            strFilePath = filename;

            //读取版本号
            commonConfigSetting.m_sAppVersion = Title.Substring(Title.IndexOf(".") - 1);

            iRet = commonConfigSetting.SaveConfig(strFilePath);
            if (0 != iRet)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Stores the mode, circuit type and command flag that LoadDefaultConfig, menuOpen_Click
        /// and the menu handlers later branch on. This must be called before a default load for the
        /// right file to be chosen.
        /// </summary>
        public void SetSensorModeCircuitType(short sensorMode, byte CircuitType, bool inInCommand)
        {
            m_i16SensorMode = sensorMode;
            m_byCircuitType = CircuitType;
            m_isInCommand = inInCommand;
        }
        /// <summary>
        /// Stores the reload flag in m_bReload.
        /// </summary>
        public void SetReloadFlag(bool reload)
        {
            m_bReload = reload;
        }
        /// <summary>
        /// On close, an initialized window saves the current UI as the user configuration, stops
        /// the on/off timers and ends the worker thread before shutting the application down. Any
        /// exception in this work is swallowed, so the shutdown always happens.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (m_isInitialized)
                {
                    int iRet = 0;
                    string strFileName;
                    string strCurrentConfig = IxbeZo.Properties.Settings.Default.CurrentConfig;

                    // The true flag makes ConverUIToParam run in its saving mode, as in
                    // MenuSave_Click, before the UI data is copied into the user configuration.
                    m_blIsSave2HallUC = true;
                    ConverUIToParam();
                    UpdateUIDataToUserCfg();

                    // The log flag is saved from the simulate-communication checkbox: 1 if
                    // checked, 0 otherwise.
                    commonConfigSetting.m_byLogEn = 0;
                    if (checkBox_SimulateComm.IsChecked == true)
                    {
                        commonConfigSetting.m_byLogEn = 1;
                    }
                    strFileName = AppDomain.CurrentDomain.BaseDirectory;
                    strFileName += "\\UserConfigFile\\FTClosedConfig.pfd";
                    iRet = this.SaveSpecifyConfig(strFileName);
                    // The settings entry is moved to the closing file only when the save returned
                    // 0, so a failed save keeps the previous path.
                    if (0 == iRet)
                    {
                        IxbeZo.Properties.Settings.Default.CurrentConfig = strFileName;
                        IxbeZo.Properties.Settings.Default.Save();
                    }
                    OnTimer.Stop();
                    OffTimer.Stop();
                    // A suspended worker could not run to completion. It is told the test is
                    // finished, its total count is set to 0, and it is resumed before the abort
                    // and join.
                    if (System.Threading.ThreadState.Suspended == timeThread.ThreadState)
                    {
                        //结束
                        m_bFinishedTest = true;
                        m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 0;
                        timeThread.Resume();
                    }
                    timeThread.Abort();
                    if (timeThread.IsAlive)
                        timeThread.Join();
                }
            }
            catch
            {

            }
            // Set after the save so that LostFocus handlers such as textBox_SlvID_LostFocus stop
            // validating while the window is torn down.
            m_isWindowClosing = true;
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Opens the login dialog modally only while Left Ctrl, F and T are all held down together;
        /// the window is closed once ShowDialog returns.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F)
                && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.T))
            {
                LoginWindow loginWindow = new LoginWindow();
                loginWindow.ShowDialog();
                loginWindow.Close();
            }
        }

        /// <summary>
        /// Lets the user pick a .pfd file and loads it. On success it refreshes the UI, the log
        /// checkbox and the user controls for the current mode. On failure it explains the error
        /// and leaves the UI unchanged.
        /// </summary>
        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "\\UserConfigFile";
            dialog.Filter = "pfd files(*.Pfd,*.pfd)|*.Pfd;*pfd|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;

            // Return codes from OpenSpecifyConfig: 0 loads, 3 means the file is not a
            // configuration for this debugger, and any other non-zero code is reported as a mode
            // or circuit mismatch.
            if (dialog.ShowDialog() == true)
            {
                int iRet = 0;

                iRet = this.OpenSpecifyConfig(dialog.FileName);
                if (0 != iRet)
                {
                    if (3 == iRet)
                    {
                        MessageBox.Show("Please open the configuration file of FT8133 Debugger!", "Tips", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    }
                    else
                    {
                        string strCurrentMode;
                        string strCurrentType;
                        string strFileMode;
                        string strFileType;
                        strCurrentMode = GetSensorModeText(this.m_i16SensorMode);
                        strCurrentType = GetCircuitTypeText(this.m_i16SensorMode, this.m_byCircuitType);
                        // The mode and circuit type of the file are read from commonConfigSetting,
                        // so they can be shown next to the window's current ones.
                        strFileMode = GetSensorModeText(commonConfigSetting.m_i16SensorMode);
                        strFileType = GetCircuitTypeText(commonConfigSetting.m_i16SensorMode, commonConfigSetting.m_byCircuitType);

                        string strTemp = "The sensor mode or circuit type is not match!\r\n\r\n";
                        strTemp += String.Format("Current mode is \"{0:s}\", circuit type is \"{1:s}\".\r\n\r\n", strCurrentMode, strCurrentType);
                        strTemp += String.Format("But, in config file, the mode is \"{0:s}\", circuit type is \"{1:s}\".", strFileMode, strFileType);
                        MessageBox.Show(strTemp, "NOT MATCH", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    return;
                }

                this.UpdateUserConfigToUI();
                // The checkbox is set from the loaded m_byLogEn: checked only when the value is 1.
                checkBox_SimulateComm.IsChecked = false;
                if (commonConfigSetting.m_byLogEn == 1)
                {
                    checkBox_SimulateComm.IsChecked = true;
                }
                CircuitTypeParamDisplay(this.m_i16SensorMode, this.m_byCircuitType);

                // Each mode has its own user controls that must pull the new parameters from the
                // main window. For the sensor mode, only circuit No6 has one, and it may be null.
                if (this.m_i16SensorMode == (int)E_SensorMode.HALLIC)
                {
                    this.m_uc2HallICCoolFan_s1.MainWinTouc2hallIcCoolFans1();
                    this.m_uc2HallICCoolFan_s2.MainWinTouc2hallIcCoolFans2();
                }
                else if (this.m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
                {
                    this.m_SensorlessUC.MainWindowToSaoDiBao();
                }
                else if (this.m_i16SensorMode == (int)E_SensorMode.SENSOR)
                {
                    if (m_byCircuitType == (int)E_CircuitType.eCircuitNo6_Ns_Res2)
                    {
                        if (null != this.m_2Hall_sensor_2Res_FOC_ASUC)
                        {
                            this.m_2Hall_sensor_2Res_FOC_ASUC.InitHallMosel();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the default configuration. In the mode that chooses between two default files,
        /// it first asks the user which one, because LoadDefaultConfig reads that choice. If the
        /// load fails, it stops before any user control is refreshed.
        /// </summary>
        private void MenuLoadDefaultCfg_Click(object sender, RoutedEventArgs e)
        {
            bool bRet = true;
            if (this.m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
            {
                m_DefaultWindow.ShowDialog();
            }
            
            // The UI is cleared before loading, so fields the loaded configuration does not set
            // are left empty.
            this.ClearUIContent();

            bRet = this.LoadDefaultConfig();
            if (!bRet) return;

            if (this.m_i16SensorMode == (int)E_SensorMode.HALLIC)
            {
                this.m_uc2HallICCoolFan_s1.MainWinTouc2hallIcCoolFans1();
                this.m_uc2HallICCoolFan_s2.MainWinTouc2hallIcCoolFans2();
            }
            else if (this.m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
            {
                this.m_SensorlessUC.MainWindowToSaoDiBao();
            }
            else if (this.m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                if (m_byCircuitType == (int)E_CircuitType.eCircuitNo6_Ns_Res2)
                {
                    if (null != this.m_2Hall_sensor_2Res_FOC_ASUC)
                    {
                        this.m_2Hall_sensor_2Res_FOC_ASUC.InitHallMosel();
                        // For sensor circuit No6, three hall-mode entries are removed from the
                        // combo box by their resource strings. The selection is then set again
                        // from the loaded byHallMd, because the item indexes have shifted.
                        this.comboBox_HallMode.Items.Remove(FindResource("Cfg_HallMode0") as string);
                        this.comboBox_HallMode.Items.Remove(FindResource("Cfg_HallMode1") as string);
                        this.comboBox_HallMode.Items.Remove(FindResource("Cfg_HallMode3") as string);
                        SetHallModeSelectedIndex(m_sMotorParamCfg.m_sHallParamCfg.byHallMd);
                    }
                }
            }

        }

        /// <summary>
        /// Runs a debug operation from the menu. An enabled debug button is taken as the sign that
        /// a device is connected; otherwise a warning is shown. Unlike btnDebug_Click, this does
        /// not set m_eBtnOptType.
        /// </summary>
        private void MenuDebug_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;

            if (!btnDebug.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                return;
            }

            i = this.ExecuteDebugOperation();
        }

        /// <summary>
        /// Stops from the menu, using an enabled start button as the sign that a device is
        /// connected. It records the stop as the current button operation before running it.
        /// </summary>
        private void MenuStop_Click(object sender, RoutedEventArgs e)
        {
            if (!btnStartBw.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
                return;
            }

            m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
            this.ExecuteStopOperation();
        }

        /// <summary>
        /// Shows the window title together with a fixed second line in a message box.
        /// </summary>
        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            string strTitle = Title;
            System.Windows.MessageBox.Show(strTitle + "\r\nwww.motor-vendor.example");
        }
        /// <summary>
        /// Opens a fixed absolute CSV path with whatever program the shell associates with it.
        /// </summary>
        private void StartExcelProcess()
        {
            string str = @"E:\Software\Prod_FT8131Debugger\Src\ExeProject\Prod_FT8131Debugger\bin\Debug\temp\test01.csv";
            Process.Start(str);
        }
        /// <summary>
        /// Writes one fixed communication-failure entry through RecordOnOffError2CSV.
        /// </summary>
        private void TestCode()
        {
            RecordOnOffError2CSV("usb communication fail.");
        }
        private void TestStringEmpty(string str)
        {
            if (str == null)
            {
                if (str == "")
                {
                    str = "";
                }else
                {
                    str = "string is null";
                }
            }
            else
            {
                if (str == "")
                {
                    if(str == string.Empty)
                    {
                        str = "string is empty";
                    }
                    else
                    {
                        str = "";
                    }
                   
                }
                else
                {
                    if(str == string.Empty)
                    {
                        if (str == "")
                        {
                            str = "";
                        }
                        else
                        {
                            str = "string is empty";
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Saves the configuration to a file the user chooses. ConverUIToParam and the log flag run
        /// before the dialog opens, so the parameters are updated even if the user cancels. The
        /// user-configuration copy and the file write happen only when the dialog is confirmed.
        /// </summary>
        private void MenuSave_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            int iSaveOK = 0;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "pfd files(*.pfd)|*.pfd";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            m_blIsSave2HallUC = true;
            ConverUIToParam();
            commonConfigSetting.m_byLogEn = 0;
            if (checkBox_SimulateComm.IsChecked == true)
            {
                commonConfigSetting.m_byLogEn = 1;
            }
            if (dialog.ShowDialog() == true)
            {
                UpdateUIDataToUserCfg();
                iSaveOK = SaveSpecifyConfig(dialog.FileName);
            }
        }

        /// <summary>
        /// Checks the slave ID when its box loses focus. The value must parse as hexadecimal from
        /// 0x00 to 0x07; Convert.ToByte with base 16 also accepts a leading 0x. Example: "0x05" is
        /// accepted and resets the combo box of adWindow to its first entry, while "0x09" or "zz"
        /// shows a warning and restores the box.
        /// </summary>
        private void textBox_SlvID_LostFocus(object sender, RoutedEventArgs e)
        {
            int iRet = 0;
            string strTemp;
            byte byValueTmp;
            if (m_isWindowClosing)
                return;
            iRet = 0;
            strTemp = textBox_SlvID.Text;
            try
            {
                // Text that is not hex, or that is above 0xFF, throws here and is handled by the
                // catch below as invalid.
                byValueTmp = Convert.ToByte(strTemp, 16);
                if (byValueTmp > 0x07)
                {
                    System.Windows.MessageBox.Show("invalid value, Please enter an integer between 0x00 and 0x07 in hexadecimal format.");
                    iRet = 1;
                }
                else
                {
                    adWindow.comboBox_newFunc.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                System.Windows.MessageBox.Show("invalid value, Please enter an integer between 0x00 and 0x07 in hexadecimal format.");
                iRet = 1;
            }
            if (0 != iRet)
            {
                // When a configuration was loaded (flag 1), the loaded bySlaveId is restored,
                // formatted as 0x plus two hex digits. Otherwise the default text from the
                // resources is used.
                if (1 == m_byIsLoadDefault)
                {
                    byValueTmp = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
                    strTemp = String.Format("0x{0:X2}", byValueTmp);
                    textBox_SlvID.Text = strTemp;
                }
                else
                    textBox_SlvID.Text = FindResource("Cfg_UserCfgSlvID") as string;
            }
        }

        private void textBox_UID1_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Marks the current button operation as debug, then runs the shared debug path.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;

            m_eBtnOptType = E_BtnOptType.eBtn_OPT_DEBUG;

            i = this.ExecuteDebugOperation();
        }

        /// <summary>
        /// Runs ExecuteDebugOpt and, only if it returns 0, sets m_byDebugFlag to 1 and logs the
        /// written registers when the simulate-communication checkbox is checked. It returns the
        /// ExecuteDebugOpt code unchanged.
        /// </summary>
        private int ExecuteDebugOperation()
        {
            int iRet = 0;
            iRet = ExecuteDebugOpt();
            if (0 == iRet)
            {
                this.m_byDebugFlag = 1;
                if (checkBox_SimulateComm.IsChecked == true)
                {
                    LogWriteDataToTxt();
                }

            }
            return iRet;
        }

        /// <summary>
        /// Copies the first byRegisterNum address and value pairs of sPreReg into new 384-entry
        /// arrays and writes them to log\logWriteReg.txt; entries past the count stay zero. The
        /// count must not exceed 384 or the length of the source arrays, or the copy throws. It
        /// always returns true.
        /// </summary>
        private bool LogWriteDataToTxt()
        {
            bool bRet = true;

            DllDebuggerAPI.S_PreReg sPreRegTmp;

            sPreRegTmp = new DllDebuggerAPI.S_PreReg();
            sPreRegTmp.adwRegAdd = new uint[384];
            sPreRegTmp.adwRegVal = new uint[384];
            int i = 0;
            sPreRegTmp.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPreRegTmp.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                sPreRegTmp.adwRegVal[i] = sPreReg.adwRegVal[i];
            }

            //Log txt path
            String path = AppDomain.CurrentDomain.BaseDirectory + "\\log\\logWriteReg.txt";
            //Method
            WriteArrayToTxt(sPreRegTmp, path);

            return bRet;
        }

        /// <summary>
        /// Same copy as LogWriteDataToTxt, taken from sPreReg, but written to log\logReadReg.txt.
        /// It is public so that callers outside this part of the class can log after a read. The
        /// count must again be at most 384.
        /// </summary>
        public bool LogReadDataToTxt()
        {
            bool bRet = true;

            DllDebuggerAPI.S_PreReg sPreRegTmp;

            sPreRegTmp = new DllDebuggerAPI.S_PreReg();
            sPreRegTmp.adwRegAdd = new uint[384];
            sPreRegTmp.adwRegVal = new uint[384];

            int i = 0;

            sPreRegTmp.byRegisterNum = sPreReg.byRegisterNum;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sPreRegTmp.adwRegAdd[i] = 0;
                sPreRegTmp.adwRegVal[i] = 0;
                sPreRegTmp.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                sPreRegTmp.adwRegVal[i] = sPreReg.adwRegVal[i];
            }
            //Log txt path
            String path = AppDomain.CurrentDomain.BaseDirectory + "\\log\\logReadReg.txt";
            //Method
            WriteArrayToTxt(sPreRegTmp, path);

            return bRet;
        }

        /// <summary>
        /// Logs the pending efuse registers: the first byRegisterNum pairs of sPreRReg are copied
        /// into 384-entry arrays and written to log\logWriteEfuse.txt. It always returns true.
        /// </summary>
        private bool LogWriteEfuseToTxt()
        {
            bool bRet = true;

            DllDebuggerAPI.S_PreReg sPreRegTmp;

            sPreRegTmp = new DllDebuggerAPI.S_PreReg();
            sPreRegTmp.adwRegAdd = new uint[384];
            sPreRegTmp.adwRegVal = new uint[384];
            int i = 0;

            sPreRegTmp.byRegisterNum = sPreRReg.byRegisterNum;

            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                sPreRegTmp.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                sPreRegTmp.adwRegVal[i] = sPreRReg.adwRegVal[i];
            }

            //Log txt path
            String path = AppDomain.CurrentDomain.BaseDirectory + "\\log\\logWriteEfuse.txt";
            //Method
            WriteArrayToTxt(sPreRegTmp, path);

            return bRet;
        }

        /// <summary>
        /// Logs efuse read-back. Addresses come from sPreRReg, but each value comes from
        /// m_byREfuseArr at the same index, so that array must hold at least byRegisterNum entries.
        /// The result goes to log\logReadEfuse.txt.
        /// </summary>
        private bool LogReadEfueToTxt()
        {
            bool bRet = true;

            DllDebuggerAPI.S_PreReg sPreRegTmp;

            sPreRegTmp = new DllDebuggerAPI.S_PreReg();
            sPreRegTmp.adwRegAdd = new uint[384];
            sPreRegTmp.adwRegVal = new uint[384];

            int i = 0;

            sPreRegTmp.byRegisterNum = sPreRReg.byRegisterNum;
            for (i = 0; i < sPreRReg.byRegisterNum; i++)
            {
                sPreRegTmp.adwRegAdd[i] = sPreRReg.adwRegAdd[i];
                sPreRegTmp.adwRegVal[i] = m_byREfuseArr[i];
            }

            //Log txt path
            String path = AppDomain.CurrentDomain.BaseDirectory + "\\log\\logReadEfuse.txt";
            //Method
            WriteArrayToTxt(sPreRegTmp, path);

            return bRet;
        }
    }
}
