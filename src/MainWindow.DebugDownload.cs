/*
 * Prepares a register table from the UI settings, writes it to each device through DllDebuggerAPI,
 * and manages the start, stop and on/off-test controls of the window. InitParamBeforeDebug turns
 * the settings into the 57-entry sPreReg table. ExecuteDebugOpt merges read-back bits into that
 * table, writes it in two blocks while a status-bar progress bar advances, and then starts the
 * BackgroundWorker and timer that poll chip status. DllDebuggerAPI._sStatusPollEn is shared with
 * that worker: it is zeroed before a write while the worker is busy and before cancelling, and it
 * is set to 1 before the worker starts. The stop and on/off-test handlers set the speed-control
 * value and flags, switch buttons on or off, and start timeThread. Text-box handlers validate the
 * JiDuiShu and DianZu entries, and helpers save and load '|'-joined string arrays and a register
 * dump as text files.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.ComponentModel;
using NPOI.HSSF.UserModel;

using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Media.Effects;




namespace IxbeZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region handle array and txt ---
        /// <summary>
        /// Joins the strings with '|' and writes them to path, replacing any existing file. Returns
        /// false for a null argument or any exception. TxtToArray reads the result back.
        /// </summary>
        private bool ArrayToTxt(string[] array, string path)
        {
            string arrString = "";

            if ((path == null) || (array == null))
            {
                return false;
            }

            try
            {
                foreach (string strElem in array)
                {
                    // Each element is followed by a separator, so {"a","b"} builds "a|b|" before
                    // the trailing '|' is cut below.
                    arrString += strElem;
                    arrString += @"|";
                }

                // For an empty array the string is still empty here, so Substring(0, -1) throws
                // and the catch returns false.
                arrString = arrString.Substring(0, arrString.Length - 1);

                // FileMode.Create truncates an existing file rather than appending to it.
                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
               
                sw.Write(arrString);
                sw.Flush();
                sw.Close();
                fs.Close();

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the whole file and splits it on '|', giving back the array that ArrayToTxt wrote.
        /// Returns null for a null path or any read error. An element that itself contained '|'
        /// comes back as two elements, and an empty file gives a one-element array holding an empty
        /// string.
        /// </summary>
        private string[] TxtToArray(string path)
        {
            if (path == null) return null;
            string arrString = "";
            try
            {
                arrString = "";
                StreamReader sr = new StreamReader(path);
                arrString = sr.ReadToEnd();
                sr.Close();
                return arrString.Split(new Char[] { '|' });
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Writes a text dump of the first byRegisterNum address/value pairs of sPregParm to path,
        /// under a fixed header. Returns false for a null path or any exception.
        /// </summary>
        private bool WriteArrayToTxt(DllDebuggerAPI.S_PreReg sPregParm, string path)
        {
            uint dwRegAdd = 0;
            uint dwRegVal=0;

            string strOutput = "";
            string strArrTemp = "";
            string strBuf = "";

            if (path == null)
            {
                return false;
            }
            
            try
            {
                bool header = true;
                if (header)
                {
                    strOutput += "        SelroTec  FT8133  Debugger    \r\n";
                    strOutput += "----------------------------------------------------------------\r\n";
                    strOutput += "      Type      Value";
                    strOutput += "\r\n";
                    strOutput += "----------------------------------------------------------------\r\n";
                    header = false;
                }

                // The loop count comes from byRegisterNum, so adwRegAdd and adwRegVal must hold at
                // least that many entries.
                for (int i=0;i<sPregParm.byRegisterNum; i++)
                {
                    dwRegAdd = sPregParm.adwRegAdd[i];
                    dwRegVal = sPregParm.adwRegVal[i];
                    // Only the low byte of the address and of the value is printed. For example,
                    // address 0x86 with value 0x15A yields "   Reg[0x86] =  0x5A".
                    byte tempByte = (byte)dwRegAdd;


                    strBuf = String.Format("   Reg[0x{0:X2}]", tempByte);
                    strArrTemp = strBuf;
                    tempByte = (byte)dwRegVal;
                    strBuf = String.Format(" 0x{0:X2}", tempByte);
                    strOutput += strArrTemp;
                    strOutput += " = ";
                    strOutput += strBuf;
                    strOutput += "\r\n";
                }

                // Removes the last character, which is the line feed ending the final row, or
                // ending the header when byRegisterNum is 0.
                strOutput = strOutput.Substring(0, strOutput.Length - 1);

                FileStream fs = new FileStream(path, FileMode.Create);
                StreamWriter sw = new StreamWriter(fs);
              
                sw.Write(strOutput);
                sw.Flush();
                sw.Close();
                fs.Close();

                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Same whole-file read and '|' split as TxtToArray, returning null for a null path or a
        /// read failure.
        /// </summary>
        private string[] ReadTxtToArray(string path)
        {
            if (path == null) return null;
            string arrString = "";
            try
            {
                arrString = "";
                StreamReader sr = new StreamReader(path);
                arrString = sr.ReadToEnd();
                sr.Close();
                return arrString.Split(new Char[] { '|' });
            }
            catch (Exception)
            {
                return null;
            }
        }



        /// <summary>
        /// Builds the register table sPreReg from the UI and the configuration. Returns 1 when
        /// CalculateParam fails, otherwise 0. ExecuteDebugOpt calls this first and relies on the
        /// address order set here.
        /// </summary>
        private int InitParamBeforeDebug()
        {
            // The speed-control and direction values are captured before ConverUIToParam runs so
            // they can be put back further down.
            byte bySpeedCtrlWay = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            byte byReadMotorDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            m_blIsSave2HallUC = true;
            ConverUIToParam();
            // The slave ID text is parsed as hexadecimal. Text that is not hex, or that is larger
            // than 0xFF, makes Convert.ToByte throw out of this method.
            byte byReadSlvAdd = Convert.ToByte(textBox_SlvID.Text, 16);

            // Only slave address 0x7F selects the new-function option, both in the advanced
            // window's combo box and in byNewFunc. Any other address clears it.
            if (127 == byReadSlvAdd)
            {
                adWindow.comboBox_newFunc.SelectedIndex = 1;
                m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc = 1;
            }
            else
            {
                adWindow.comboBox_newFunc.SelectedIndex = 0;
                m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc = 0;
            }
           
            // In on/off-test mode, or for a stop operation, the speed-control value held before
            // ConverUIToParam is restored. The direction is restored only when checkBox_DirSwitch
            // is checked.
            if ((m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn == 1) || (m_eBtnOptType == E_BtnOptType.eBtn_OPT_STOP))
            {
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpeedCtrlWay;

                bool? checkState = checkBox_DirSwitch.IsChecked;

                if (checkState == true)
                {
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = byReadMotorDir;
                }
            }

            if (!CalculateParam())
            {
                return 1;
            }

            int index = 0;

            // There are 57 entries: indexes 0–51 form the contiguous block, and indexes 52–56 are
            // the trailing registers written separately.
            sPreReg.byRegisterNum = 57 ;

            byte bData = 0;
            for (index = 0; index < sPreReg.byRegisterNum; index++)
            {
                // Index 0 maps to address 0x86 and index 51 to 0xB9. Every value comes from
                // m_byEfuseArr at the same index, so that array needs at least 57 entries.
                if (index <= 51)
                {
                    sPreReg.adwRegAdd[index] = (uint)(0x86 + index);
                    sPreReg.adwRegVal[index] = m_byEfuseArr[index];
                }
                else
                {
                    // The five trailing entries go to addresses 0x04, 0x06, 0x02 and 0x03, and
                    // index 56 goes to 0xF2.
                    switch(index)
                    {
                        case 52:
                            bData = 0x04;
                            break;
                        case 53:
                            bData = 0x06;
                            break;
                        case 54:
                            bData = 0x02;
                            break;
                        case 55:
                            bData = 0x03;
                            break;
                        default:
                            bData = 0xF2;
                            break;
                    }
                    sPreReg.adwRegAdd[index] = bData;
                    sPreReg.adwRegVal[index] = m_byEfuseArr[index];
                }

            }

            return 0;

        }

     
        /// <summary>
        /// Writes the prepared table to each device in m_DevList and then starts status polling.
        /// Returns 0 on success and 1 when preparation fails or a device is not ready. Returns 2
        /// when an operation-type switch or the first read fails; otherwise it returns the
        /// pass-through or communication code. With an empty device list it returns 0 after only
        /// building the status bar.
        /// </summary>
        private int ExecuteDebugOpt()
        {
            int nRet = 1;
            bool bRet = false;

            nRet = InitParamBeforeDebug();

            // A nonzero preparation result stops the method here, before the status bar is
            // touched.
            if (nRet != 0) return nRet;

            #region 状态栏显示烧录情况
            //状态栏添加显示
            statusBar1.Items.Clear();


            //设备序列号显示
            TextBlock DevSNValueBlock = new TextBlock();
            // Status-bar items are added in a fixed order, so the progress bar ends up at index 6;
            // the GetItemAt(6) calls below depend on that order.
            DevSNValueBlock.Text = "Device:";
            DevSNValueBlock.Width = 50;
            DevSNValueBlock.HorizontalAlignment = HorizontalAlignment.Left;
            statusBar1.Items.Add(DevSNValueBlock);

            TextBlock DebuggingValueBlock = new TextBlock();
            DebuggingValueBlock.Text = "Debugging...";
            DebuggingValueBlock.Width = 80;
            DebuggingValueBlock.HorizontalAlignment = HorizontalAlignment.Left;
            DebuggingValueBlock.VerticalAlignment = VerticalAlignment.Stretch;
            statusBar1.Items.Add(DebuggingValueBlock);


            //烧录时间
            TextBlock TimeBlock1 = new TextBlock();
            TimeBlock1.Text = "Elaps Time:";
            TimeBlock1.Width = 80;
            statusBar1.Items.Add(TimeBlock1);

            TextBlock TimeBlock3 = new TextBlock();
            TimeBlock3.Text = "00:00:00";
            TimeBlock3.Width = 80;
            statusBar1.Items.Add(TimeBlock3);

            //动态显示led
            Ellipse _ellipse1 = new Ellipse();

            _ellipse1.HorizontalAlignment = HorizontalAlignment.Right;
            _ellipse1.VerticalAlignment = VerticalAlignment.Center;
            _ellipse1.Width = 12;
            _ellipse1.Height = 12;
            
            _ellipse1.Fill = Brushes.YellowGreen;
            statusBar1.Items.Add(_ellipse1);

            //烧录状态
            TextBlock DebuggingValueBlock1 = new TextBlock();
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Capacity = 30;
            GetMotorStatusByIndex(strBuilder, 4); //init strBuilder
            DebuggingValueBlock1.Text = strBuilder.ToString();
            DebuggingValueBlock1.Width = 80;
            statusBar1.Items.Add(DebuggingValueBlock1);


            //统计烧录进度
            ProgressBar pBar = new ProgressBar();
            pBar.Width = 480;
            pBar.Height = 20;
            Duration custom_doubleanimation_duration = new Duration(TimeSpan.FromSeconds(1));
            // The bar animates to 20 over one second. Later steps animate it to 70, 90 and 100 and
            // update the tooltip to match.
            DoubleAnimation _da = new DoubleAnimation(20, custom_doubleanimation_duration);

            pBar.BeginAnimation(ProgressBar.ValueProperty, _da);

            ToolTip ptooltip = new ToolTip();
            ptooltip.Content = "downloading: 20%";
            pBar.ToolTip = ptooltip;
            statusBar1.Items.Add(pBar);
            #endregion

            m_byFaultStatus = 0;
            textBox_FaultStatus.Text = m_byFaultStatus.ToString();
            GetFaultStringByIndex(strBuilder, m_byFaultStatus);

            SurspendReadThread();



            Int32 i32TmpOptVal=0;
            i32OptVal = 0;

            for (int idx = 0; idx < m_DevList.Count; idx++)
            {
                string devSN = m_DevList.ElementAt(idx).m_strDevSN;

                // A device that finished an earlier task is reset to ready. A device in any other
                // state ends the call with 1, leaving the status bar at its 20% state.
                if (m_DevList.ElementAt(idx).DevWorkState == CDevListItemData.WORKER_STATE.WS_ENDEDTASK) //just one okay
                    m_DevList.ElementAt(idx).DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;

                if (m_DevList.ElementAt(idx).DevWorkState != CDevListItemData.WORKER_STATE.WS_READY)
                    return 1;

                m_dwOkFailFlag = 0;

                dtBeginTime = System.DateTime.Now;

                nRet = SetCurrentDevID(); // 修改了切换用户的逻辑--必须切换

                //get status from register to show in datagrid
                byte byModeHighPrt = 0x04;
                byte byModeLowPrt = 0x13;
                // Operation type 0x04/0x13 is selected before the first two registers are read
                // back. A failed switch returns 2.
                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byModeHighPrt, byModeLowPrt);

                if (bRet != true)
                {
                    nRet = 2;
                    return nRet;
                }

                // Only the first two table addresses, 0x86 and 0x87, are copied for the read.
                // Their values are zeroed, and the pass-through call with mode 0 fills them.
                sPreCcfgReg.byRegisterNum = 2;
                for (int i = 0; i < sPreCcfgReg.byRegisterNum; i++)
                {
                    sPreCcfgReg.adwRegAdd[i] = sPreReg.adwRegAdd[i];
                    sPreCcfgReg.adwRegVal[i] = 0;
                }

                nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreCcfgReg);

                if (nRet != 0)
                {
                    nRet = 2;
                    return nRet;
                }

                byte byRdVal = (byte)sPreCcfgReg.adwRegVal[0];


                // The masked read-back bits are ORed into the table value while every table bit is
                // kept, so bits can be added but never cleared. For example, table 0x01 with read
                // 0xFF gives 0x01 | 0xB6 = 0xB7.
                byRdVal &= 0xB6;  //10110110               
                sPreReg.adwRegVal[0] = (byte)((sPreReg.adwRegVal[0] & 0xFF) | byRdVal);
                byRdVal = (byte)sPreCcfgReg.adwRegVal[1];
                // For the second register, table 0x20 with read 0xE0 gives 0x20 | (0xE0 & 0x9F) =
                // 0x20 | 0x80 = 0xA0.
                byRdVal &= 0x9F;  //10011111       
                sPreReg.adwRegVal[1] = (byte)((sPreReg.adwRegVal[1] & 0xFF) | byRdVal);

                int nCommStCnt = 0;
                // Only the 52-entry block at 0x86–0xB9 is written in this loop; the five trailing
                // registers follow separately.
                sPreReg.byRegisterNum = 52;

                // Makes up to three write attempts, and any nonzero code is logged, shown and
                // returned. While m_byCommunicationStatus stays 1 the loop retries. After the
                // second attempt an address scan runs, and if the status is still 1 the call
                // returns 0 without writing the rest. If the scan changes the status, the third
                // attempt runs; a status of 1 after that falls through to the next step. Any other
                // status leaves the loop at once.
                for (nCommStCnt = 0; nCommStCnt < 3; nCommStCnt++)
                {

                    nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);


                    // ORing keeps a nonzero code from either the write or GetCommStatus.
                    nRet = nRet | GetCommStatus();

                    if (nRet != 0)
                    {
                        string strErr = "usb communication fail";
                        RecordOnOffError2CSV(strErr);
                        MessageBox.Show(strErr, "EDO");

                        return nRet;
                    }

                    if (m_byCommunicationStatus == 1)
                    {

                        if (nCommStCnt == 1)
                        {
                            nRet = ScanI2CAddrDevID();

                            if (nRet != 0)
                            {
                                string strErr = "usb communication fail";
                                RecordOnOffError2CSV(strErr);
                                MessageBox.Show(strErr, "EDO Scan");
                                return nRet;
                            }
                            if (m_byCommunicationStatus == 1)
                            {
                                return nRet;
                            }
                        }

                        continue;
                    }
                    else
                    {
                        break;
                    }
                }

                // Index 6 is the progress bar added above; a different item order would make this
                // cast throw.
                pBar = (ProgressBar)statusBar1.Items.GetItemAt(6);
                custom_doubleanimation_duration = new Duration(TimeSpan.FromSeconds(1));
                _da = new DoubleAnimation(70, custom_doubleanimation_duration);
                pBar.BeginAnimation(ProgressBar.ValueProperty, _da);

                ptooltip = new ToolTip();
                ptooltip.Content = "downloading:70%";
                pBar.ToolTip = ptooltip;

                statusBar1.Items.Refresh();

                
                // The five trailing entries (indexes 52–56) are copied into sPreCcfgReg, and the
                // count of sPreReg is set back to 57.
                sPreCcfgReg.byRegisterNum = 5;
                sPreReg.byRegisterNum = 52;
                sPreReg.byRegisterNum += sPreCcfgReg.byRegisterNum;
   

                byte byReadVal = 0;

                for (int i = 0; i < sPreCcfgReg.byRegisterNum; i++)
                {

                    sPreCcfgReg.adwRegAdd[i] = sPreReg.adwRegAdd[52 + i];
                    sPreCcfgReg.adwRegVal[i] = sPreReg.adwRegVal[52 + i];
                }


                // Operation type 0x01/0x02 is selected for writing the trailing registers, and a
                // failure returns 2.
                byModeHighPrt = 0x01;
                byModeLowPrt = 0x02;
                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byModeHighPrt, byModeLowPrt);

                if (bRet != true)
                {
                    nRet = 2;
                    return nRet;
                }

                // While the worker is running, the poll flag it shares is zeroed and 10 ms pass
                // before the write. It is set back to 1 just before the worker is started further
                // down.
                if (bw.IsBusy == false)
                {
                    nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreCcfgReg);
                }
                else
                {                    
                    DllDebuggerAPI._sStatusPollEn = 0; 
                    Thread.Sleep(10); 
                    nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreCcfgReg);
                 }

                // A failed trailing write returns its code without showing a message.
                if (nRet != 0)
                {
                    return nRet;
                }

                pBar = (ProgressBar)statusBar1.Items.GetItemAt(6);
                custom_doubleanimation_duration = new Duration(TimeSpan.FromSeconds(1));
                _da = new DoubleAnimation(90, custom_doubleanimation_duration);
                pBar.BeginAnimation(ProgressBar.ValueProperty, _da);

                ptooltip = new ToolTip();
                ptooltip.Content = "downloading:90%";
                pBar.ToolTip = ptooltip;

                statusBar1.Items.Refresh();

                byte byOldolverOff = 0x01;
                byte bySpdCtrMode = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

                // Except in speed-control mode 2, register 0x04 is read and written back with bit
                // 0 cleared. Example: 0x05 becomes 0x04. A failed read or write stops the operation
                // with 2.
                if (bySpdCtrMode != 2)
                {
                    sPreCcfgReg.byRegisterNum = 1;

                    sPreCcfgReg.adwRegAdd[0] = 0x04;
                    sPreCcfgReg.adwRegVal[0] = 0;

                    byOldolverOff = 0;


                    byModeHighPrt = 0x01;
                    byModeLowPrt = 0x02;
                    bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byModeHighPrt, byModeLowPrt);


                    nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreCcfgReg);
                    if (nRet != 0)
                    {
                        MessageBox.Show("clear override fail..");
                        return 2;
                    }
                    byOldolverOff = (byte)sPreCcfgReg.adwRegVal[0];
                    sPreCcfgReg.adwRegVal[0] = byOldolverOff & 0xFEu;

                    nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreCcfgReg);
                    if (nRet != 0)
                    {
                        MessageBox.Show("clear override fail..");
                        return 2;
                    }

                }



                pBar = (ProgressBar)statusBar1.Items.GetItemAt(6);
                custom_doubleanimation_duration = new Duration(TimeSpan.FromSeconds(1));
                _da = new DoubleAnimation(100, custom_doubleanimation_duration);
                pBar.BeginAnimation(ProgressBar.ValueProperty, _da);

                ptooltip = new ToolTip();
                ptooltip.Content = "100%, write register completely";
                pBar.ToolTip = ptooltip;

                statusBar1.Items.Refresh();



                m_byFaultStatus = 0;
                // The poll flag must be 1 before RunWorkerAsync. The worker and timer are started
                // only if the worker is idle, so a second call never starts another run.
                DllDebuggerAPI._sStatusPollEn = 1;
                if (bw.IsBusy == false)
                {
                    timer.Start();
                    // i32OptVal, which is 0 here, becomes DoWorkEventArgs.Argument in bw_DoWork.
                    bw.RunWorkerAsync(i32OptVal);
                }

                // The flag ellipse turns green, and together with the label it shows the running
                // state.
                BrushConverter brushConve = new BrushConverter();
                Brush background = (Brush)brushConve.ConvertFromString("#FF73be1d");
                flagEllipse.Background = background;
                flagEllipse.BorderBrush = background;

                lblMessage.Content = "Running...";

                // A nonzero idle time sets m_byStartTimeDelay to 1; a zero idle time leaves it
                // unchanged.
                if (m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime != 0)
                    m_byStartTimeDelay = 1;

                // Opacity fades from 1 to 0 in 0.5 s and auto-reverses forever, so the ellipse
                // blinks once per second until the storyboard is stopped or replaced.
                // SnapshotAndReplace takes over from any earlier animation on the property, and
                // the true argument makes the storyboard controllable.
                daFlagEllipse = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.5)));
                daFlagEllipse.Name = "ani";
                daFlagEllipse.AutoReverse = true;
                daFlagEllipse.RepeatBehavior = RepeatBehavior.Forever;
                myStoryboard = new Storyboard();


                myStoryboard.Children.Add(daFlagEllipse);
                Storyboard.SetTargetName(daFlagEllipse, flagEllipse.Name);
                Storyboard.SetTargetProperty(daFlagEllipse, new PropertyPath(Ellipse.OpacityProperty));
                myStoryboard.Begin(flagEllipse, HandoffBehavior.SnapshotAndReplace, true);

                // A second storyboard of the same shape is begun with the status-bar ellipse
                // _ellipse1 as its containing object.
                daStatusLed = new DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.5)));
                daStatusLed.Name = "ani";
                daStatusLed.AutoReverse = true;
                daStatusLed.RepeatBehavior = RepeatBehavior.Forever;
                myStaustStoryboard = new Storyboard();

                myStaustStoryboard.Children.Add(daStatusLed);
                Storyboard.SetTargetName(daStatusLed, StatusLed.Name);
                Storyboard.SetTargetProperty(daStatusLed, new PropertyPath(Ellipse.OpacityProperty));
                myStaustStoryboard.Begin(_ellipse1, HandoffBehavior.SnapshotAndReplace, true);
            }

            // Holds the result of the last step run for the last device, which is 0 when every
            // step succeeded.
            return nRet;
        }

        /// <summary>
        /// Zeroes the shared poll flag before cancelling, then stops the timer.
        /// </summary>
        private void CancelBackWorker()
        {
            DllDebuggerAPI._sStatusPollEn = 0;
            // CancelAsync only sets CancellationPending; whether and when the worker stops depends
            // on PollChipStatus.
            bw.CancelAsync();
            timer.Stop();
        }


        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        #endregion

        #region backgroundworker

        /// <summary>
        /// Runs on a thread-pool thread. PollChipStatus receives the worker and the event args,
        /// whose Argument is the value passed to RunWorkerAsync. Its return value becomes e.Result
        /// for the RunWorkerCompleted event.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = PollChipStatus(worker, e);
        }

        #endregion

        /// <summary>
        /// InitParamBeforeDebug checks this stop type and, when it is set, keeps the preset
        /// speed-control value instead of the one derived from the UI.
        /// </summary>
        private void btnStartBw_Click(object sender, RoutedEventArgs e)
        {
            m_eBtnOptType = E_BtnOptType.eBtn_OPT_STOP;
            ExecuteStopOperation();
        }

        /// <summary>
        /// Sends a zero speed-control value through ExecuteDebugOperation, then stops polling and
        /// resets the buttons and flags. Returns true whatever ExecuteDebugOperation returned.
        /// </summary>
        private bool ExecuteStopOperation()
        {
            byte byOutputMode = 0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byOutputMode; // it is stop operation
            int nRet = ExecuteDebugOperation();



            
            #region during of off
            // The poll flag is zeroed here and again inside CancelBackWorker, which also stops the
            // timer before the repeated Stop below.
            DllDebuggerAPI._sStatusPollEn = 0;
            CancelBackWorker();
            timer.Stop();

            bool bEnable = true;
            byOutputMode = m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn;

            // In on/off-test mode, HandleOnoffDisplay(true) re-enables the test inputs and the
            // check box, and then btnDebug is forced off. Otherwise the test button is disabled
            // and the debug and stop buttons are enabled.
            if (byOutputMode == 0x01)
            {
                HandleOnoffDisplay(bEnable);
                btnDebug.IsEnabled = !bEnable;
            }
            else
            {
                btn_OnOffTest.IsEnabled = !bEnable;
                btnDebug.IsEnabled = bEnable;
                btnStartBw.IsEnabled = bEnable;
            }
           
            // These are the flags StartOnOffTest sets to false, true and false at the start of a
            // run.
            m_bCanceled = true;
            m_bStartFlag = false;
            m_bStopFlag = false;

            #endregion


            return true;
        }


        /// <summary>
        /// An indeterminate (null) check state counts as unchecked. The state both enables the test
        /// inputs and sets byOnOffTestEn to 1 or 0.
        /// </summary>
        private void checkBox_EnOnOffTest_Click(object sender, RoutedEventArgs e)
        {
            bool bIschecked = checkBox_EnNewOnOffTest.IsChecked == true;

            InitOnOffConfig(bIschecked);
            if (bIschecked)
                m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x01;
            else m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0x00;

         }

        /// <summary>
        /// Enables the five test-parameter boxes when bChecked is true. With a device found and the
        /// test on, only the on/off-test button is enabled. Otherwise that button is disabled, and
        /// the debug and stop buttons follow m_bFindDev. Always returns true.
        /// </summary>
        private bool InitOnOffConfig(bool bChecked)
        {
            textBox_StartDuty.IsEnabled = bChecked;
            textBox_StopDuty.IsEnabled = bChecked;

            textBox_StartDurationTime.IsEnabled = bChecked;
            textBox_StopDurationTime.IsEnabled = bChecked;

            textBox_TotalOnOffCnt.IsEnabled = bChecked;

            if (m_bFindDev && bChecked)
            {
                btn_OnOffTest.IsEnabled = true;
                btnDebug.IsEnabled = false;
                btnStartBw.IsEnabled = false;
            }
            else
            {
                btn_OnOffTest.IsEnabled = false;
                btnDebug.IsEnabled = m_bFindDev;
                btnStartBw.IsEnabled = m_bFindDev;
            }


            return true;
        }

        /// <summary>
        /// With bCtrlShow false, as StartOnOffTest passes it, a checked test box disables the
        /// inputs and the test button through InitOnOffConfig, and the check box is locked. When
        /// byOnOffTestEn is 1, the stop button is enabled and btnDebug is disabled; true reverses
        /// these settings. Always returns true.
        /// </summary>
        private bool HandleOnoffDisplay(bool bCtrlShow)
        {
            bool? bOnOffChecked = checkBox_EnNewOnOffTest.IsChecked;

            if (bOnOffChecked == true)
            {
                InitOnOffConfig(bCtrlShow);
            }

            checkBox_EnNewOnOffTest.IsEnabled = bCtrlShow;
            byte byOnOffVal = m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn;

            if (byOnOffVal == 0x01)
            {
                btnStartBw.IsEnabled = !bCtrlShow;
                btnDebug.IsEnabled = bCtrlShow;
            }
            return true;
        }

        private void btn_OnOffTest_Click(object sender, RoutedEventArgs e)
        {
            bool? bOnOffChecked = checkBox_EnNewOnOffTest.IsChecked;

            // Only a checked test box starts a run; clicks are otherwise ignored.
            if (bOnOffChecked == true)
                StartOnOffTest(sender, e);


        }




        /// <summary>
        /// Locks the controls and copies the test settings from the text boxes into
        /// m_sOnOffTestCfg. Sends the start duty as the speed-control value through
        /// ExecuteDebugOperation. Hands the timing over to timeThread through the flags set at the
        /// end.
        /// </summary>
        private void StartOnOffTest(object sender, RoutedEventArgs e)
        {

            byte oldCtrl = 0;
            oldCtrl = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;

            DateTime dt = DateTime.Now;
            int nOnOff = 0;

            string fileName = dt.ToString("yyyy_MM_dd_HH_mm_ss");
            // The log path is built from the application base directory, a log subfolder and the
            // current time formatted as year_month_day_hour_minute_second.
            m_strFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\log\\" + "FT8133_" + fileName + ".xls";

            bool show = false;

            HandleOnoffDisplay(show);


            byte byVal = 0;


            m_eBtnOptType = E_BtnOptType.eBtn_OPT_ON_OFF_TEST;
            string strBuf = "";

            strBuf = textBox_StartDuty.Text;

            // The four values are parsed as decimal bytes from 0 to 255. Empty, non-numeric or
            // larger text makes Convert.ToByte throw out of this method after the controls have
            // already been locked.
            byVal = Convert.ToByte(strBuf, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = byVal;




            strBuf = textBox_StopDuty.Text;
            byVal = Convert.ToByte(strBuf, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = byVal;

            strBuf = textBox_StartDurationTime.Text;

            byVal = Convert.ToByte(strBuf, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = byVal;

            strBuf = textBox_StopDurationTime.Text;
            byVal = Convert.ToByte(strBuf, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = byVal;


            strBuf = textBox_TotalOnOffCnt.Text;
            // The total count is a decimal UInt16 in the range 0–65535.
            UInt16 wVal = Convert.ToUInt16(strBuf, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = wVal;

            // The executed and fail counters start at zero and are shown in their boxes.
            m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = 0;


            wVal = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
            textBox_DoneCnt.Text = wVal.ToString();

            wVal = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt;
            textBox_FailCnt.Text = wVal.ToString();

            byte byStartDruationTim = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            byte byStopDruationTim = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            // The durations are whole seconds, so 5 in the start box gives a 5-second OnTimer
            // interval and 0 gives a zero interval.
            OnTimer.Interval = TimeSpan.FromSeconds(byStartDruationTim);
            OffTimer.Interval = TimeSpan.FromSeconds(byStopDruationTim);

            int indexOnOffCnt = 0;

            int nRet = 0;

            // The start duty is used as the speed-control value for the first command.
            byte out_mode = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty; // start motor
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = out_mode;
            byte byExitVal = 0;
            byte byExitIndex = 0;

            bool bRet = true;
            nRet = ExecuteDebugOperation();

            // With simulated communication checked, LogWriteDataToTxt is called after the command.
            bRet = checkBox_SimulateComm.IsChecked == true;
            if (bRet == true)
            {
                LogWriteDataToTxt();
            }

            byExitVal = 0;
            byExitIndex = 0;

            OutputDebugString("begin onoff test..\r\n");
            m_bFinishedTest = false;
            m_bCanceled = false;
            m_bStartFlag = true;
            m_bStopFlag = false;

            // A Thread can be started only once, so Start runs only while timeThread is still
            // unstarted; later runs only reset the flags above.
            if (timeThread.ThreadState == System.Threading.ThreadState.Unstarted)
                timeThread.Start();
        }

        /// <summary>
        /// Accepts a decimal byte from 1 to 20 in textBox_JiDuiShu and returns 0 when valid.
        /// Otherwise it shows a message, restores the text and returns 1. For example, "0" and "21"
        /// fail the range test, while "300" and "abc" throw in byte.Parse and are caught.
        /// </summary>
        private int CheckJiDuiShuValidation()
        {
            int nRet = 0;

            string strValue = textBox_JiDuiShu.Text;

            byte byTmepVal;

            try
            {
                byTmepVal = byte.Parse(strValue);

                if ((byTmepVal < 1) || (byTmepVal > 20))
                {
                    MessageBox.Show("invalid value, please input decimal integer between 1 and 20.");
                    nRet = 1;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("invalid value, please input decimal integer between 1 and 20.");
                nRet = 1;
            }


            if (nRet != 0)               
            {
                // The replacement text comes from the stored configuration when m_byIsLoadDefault
                // is 1, and otherwise from the window's TextBox_JiDuiShu resource string.
                if (m_byIsLoadDefault == 0x01)
                    textBox_JiDuiShu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString();
                else textBox_JiDuiShu.Text = (string)this.FindResource("TextBox_JiDuiShu");
            }
            return nRet;


        }

        /// <summary>
        /// Only Enter triggers validation; on success the value is stored and the dependent
        /// displays are refreshed.
        /// </summary>
        public void textBox_JiDuiShu_KeyDown(object sender, KeyEventArgs e)
        {
            int nRet;

            if (e.Key == Key.Return)
            {
                nRet = 0;
                nRet = CheckJiDuiShuValidation();

                if (nRet != 0) return;


                HandleJiDuiShuShow();

                // The minimum-speed value is recomputed and shown only while its box is disabled.
                if (textBox_LockMinSpeed.IsEnabled != true)
                    ShowLockMinSpeedValue();

                DisplayReverseBrakeSpeedText();
            }
        }
        /// <summary>
        /// Runs the same check as the Enter handler when focus is lost. An accepted value is parsed
        /// again and stored before the displays refresh, while a rejected one leaves the
        /// configuration unchanged.
        /// </summary>
        public void textBox_JiDuiShu_LostFocus(object sender, RoutedEventArgs e)
        {
            uint dwReferceSpd = 0;
            int nRet = 0;

            nRet = CheckJiDuiShuValidation();

            bool bHasInit = false;


            if (m_byIsLoadDefault == 0x01) bHasInit = false;
            else bHasInit = true;

            if (nRet == 0)
            {
                byte byVal = 0;
                byVal = byte.Parse(textBox_JiDuiShu.Text);
                m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = byVal;

                if (textBox_LockMinSpeed.IsEnabled != true)
                    ShowLockMinSpeedValue();

                DisplayReverseBrakeSpeedText();

            }
        }

        /// <summary>
        /// Stores the box's value into byJiDuiShu and always returns 0. byte.Parse is unguarded
        /// here, so callers run CheckJiDuiShuValidation first, as the Enter handler does.
        /// </summary>
        private int HandleJiDuiShuShow()
        {
            uint dwReferceSpd = 0;

            bool bHasInit = false;

            if (m_byIsLoadDefault == 0x01) bHasInit = false;
            else bHasInit = true;


            byte byVal = 0;


            byVal = byte.Parse(textBox_JiDuiShu.Text);

            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = byVal;

            return 0;

        }

        #region handle dianzu minimum indicate speed

        /// <summary>
        /// Checks the DianZu text as a float no greater than 200: "200.00" passes, while "200.5"
        /// and non-numeric text fail. Only the upper bound is tested, so a negative value such as
        /// "-5" also passes.
        /// </summary>
        public void textBox_DianZu_LostFocus(object sender, RoutedEventArgs e)
        {

            int nRet = 0;

            string strValue = textBox_DianZu.Text;

            float fValue;

            try
            {
                // float.Parse follows the current culture's decimal separator.
                fValue = float.Parse(strValue);

                if (fValue > 200.00)
                {
                    MessageBox.Show("invalid value, please input float between 0.0 and 200.00");
                    nRet = 1;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("invalid value, please input float between 0.0 and 200.00.");
                nRet = 1;
            }

            // On rejection the box gets the configured value when m_byIsLoadDefault is 1, and
            // otherwise the TextBox_DianZu resource. An accepted value stays in the box and is not
            // written to m_sMotorParamCfg here.
            if (nRet != 0)
            {

                if (m_byIsLoadDefault == 0x01)
                    textBox_DianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString();
                else textBox_DianZu.Text = (string)this.FindResource("TextBox_DianZu");
               

            }

        }



        #endregion
    }
}
