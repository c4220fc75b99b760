/*
 * Tracks USB debugger devices as they are plugged in and pulled out, and polls the connected
 * motor-control chip for a block of status words that timer_Tick then displays. EnumDevice keeps
 * three lists in step (arrDeviceSN, arrPortMapInfo and m_DevList) and rebuilds statusBar1 with a
 * fixed seven-item layout. timer_Tick later updates the ellipse at index 4 and the text at index 5
 * by position. PollChipStatus runs as a loop on the bw worker, decoding big-endian words from the
 * device buffer into shared fields such as m_byMotorStatus and m_wRunningSpeed. timer_Tick reads
 * those fields, sets colours and counts faults during on/off tests; once the motor has gone idle
 * it can clear DllDebuggerAPI._sStatusPollEn, which makes the poll loop stop reading.
 */
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
   
    public partial class MainWindow : Window
    {
        #region enumDevice
        /// <summary>
        /// Re-enumerates devices and acts on i32Flag: 1 adds devices and 2 handles removals. It
        /// returns true early when the flag has nothing to do (flag 1 with devices already tracked,
        /// flag 2 with none tracked). It returns false when DLL enumeration, a serial read, a
        /// port-info read or PluginUSBDevice fails. Any other flag value runs only the removal
        /// scan.
        /// </summary>
        public bool EnumDevice()
        {
            if (!DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices())
                return false;
            
            int nDeviceCount = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();

            int nEnumRes = 0;
            // This is the number of serials tracked before this call; comparing it with
            // nDeviceCount is how a removal is detected.
            int nDevListCount = arrDeviceSN.Count();
            if (i32Flag == 1)
            {
                if (nDevListCount > 0) return true; 
            }
            if (i32Flag == 2)
            {
                if (nDevListCount <= 0) return true; 
            }
            StringBuilder sDeviceSN = new StringBuilder();
            // One builder receives each serial read in turn; its capacity sets the buffer size
            // offered to the native call when the builder is marshalled.
            sDeviceSN.Capacity = 50;

            // Fewer devices present than tracked means at least one was pulled out. Each tracked
            // serial that differs from the serial at device index i is moved to
            // arrPulloutDeviceSN. Its hub and port are stored in m_wHubIndex and m_wPortIndex,
            // which PulloutUSBDevice reads, so after several removals only the last pair remains.
            if (nDeviceCount < nDevListCount)
            {
                for (int i = 0; i < nDevListCount; ++i)
                {
                    nEnumRes = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(i, sDeviceSN);
                    int iArridx = 0;
                    // ToArray takes a snapshot, so Remove inside the loop does not disturb the
                    // enumeration. iArridx advances only on a match, because after RemoveAt the
                    // next port entry slides into the same index. Example: with tracked A,B,C and
                    // device serial A, A matches (index becomes 1), B is removed with port entry
                    // 1, then C, now at index 1, is removed with that entry.
                    foreach (String sn in arrDeviceSN.ToArray())
                    {
                        if (sn.CompareTo(sDeviceSN.ToString()) == 0)
                        {
                            iArridx++;
                        }
                        else
                        {
                            arrPulloutDeviceSN.Add(sn);
                            arrDeviceSN.Remove(sn);
                            m_wHubIndex = arrPortMapInfo.ElementAt(iArridx).wHubIndex;
                            m_wPortIndex = arrPortMapInfo.ElementAt(iArridx).wPortIndex;
                            arrPortMapInfo.RemoveAt(iArridx);
                        }
                    }
                }
            }
            if (i32Flag == 1)
            {
                // For each device index, the serial, port info and new item are appended to
                // arrDeviceSN, arrPortMapInfo and m_DevList in the same order. The removal scan
                // relies on that order when it uses one index for the first two lists.
                for (int i = 0; i < nDeviceCount; ++i)
                {
                    // A device whose m_DevList entry is not idle is left as it is.
                    if (m_DevList.Count > i)
                    {
                        CDevListItemData it = m_DevList.ElementAt(i);

                        if (it.DevWorkState != CDevListItemData.WORKER_STATE.WS_IDLE) continue;
                    }
                    CDevListItemData pItem = new CDevListItemData();

                    try
                    {
                        nEnumRes = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceSerial(i, sDeviceSN);
                        // An empty serial aborts the whole enumeration with false, leaving items
                        // added for earlier indices in place.
                        if (sDeviceSN == null || sDeviceSN.Length < 1) return false;
                    }
                    catch (Exception e)
                    {
                        // If the serial read throws, "fail" is appended to the builder and
                        // enumeration goes on with that text as the serial.
                        sDeviceSN.Append("fail");
                    }
                    pItem.DevWorkState = CDevListItemData.WORKER_STATE.WS_READY;
                    //update dev port info update
                    DllDebuggerAPI.S_DevMapInfo pMapInfo = new DllDebuggerAPI.S_DevMapInfo();
                    // A failed port-info read returns false before anything for this index is
                    // added to the lists.
                    if (!DllDebuggerAPI.DLL_GPDwnLibGetUSBPortInfoByIdx(i, ref pMapInfo)) return false;
                    arrDeviceSN.Add(sDeviceSN.ToString());
                    pItem.m_strDevSN = sDeviceSN.ToString();
                    m_DevList.Add(pItem);
                    arrPortMapInfo.Add(pMapInfo);
                    string szDevSN = new string(pMapInfo.tszDevSN);
                    // PluginUSBDevice runs after the three lists have been appended, so a false
                    // here returns with this device already tracked.
                    if (!this.PluginUSBDevice(sDeviceSN.ToString(), pMapInfo.wHubIndex, pMapInfo.wPortIndex)) return false;
                    // The status bar is rebuilt from scratch with seven items in fixed order.
                    // timer_Tick casts index 4 to Ellipse and index 5 to TextBlock, so adding,
                    // removing or reordering items breaks those casts. This runs once per added
                    // device, so only the last rebuild remains.
                    this.statusBar1.Items.Clear();
                    // Display Device process status
                    TextBlock textBlock1 = new TextBlock();
                    textBlock1.Text = "Device:";
                    textBlock1.Width = 50;
                    textBlock1.HorizontalAlignment = HorizontalAlignment.Left;
                    this.statusBar1.Items.Add(textBlock1);

                    TextBlock textBlock2 = new TextBlock();
                    textBlock2.Text = "Connected";
                    textBlock2.Width = 70;
                    textBlock2.HorizontalAlignment = HorizontalAlignment.Left;
                    textBlock2.VerticalAlignment = VerticalAlignment.Stretch;
                    this.statusBar1.Items.Add(textBlock2);

                    TextBlock textBlock3 = new TextBlock();
                    textBlock3.Text = "Elaps Time:";
                    textBlock3.Width = 80;
                    this.statusBar1.Items.Add(textBlock3);

                    TextBlock textBlock4 = new TextBlock();
                    textBlock4.Text = "00:00:00";
                    textBlock4.Width = 80;
                    this.statusBar1.Items.Add(textBlock4);

                    // add microbutton
                    Ellipse ElpCurDevStatus = new Ellipse();
                    ElpCurDevStatus.HorizontalAlignment = HorizontalAlignment.Right;
                    ElpCurDevStatus.VerticalAlignment = VerticalAlignment.Center;
                    ElpCurDevStatus.Width = 12;
                    ElpCurDevStatus.Height = 12;
                    // The small ellipse copies the current flagEllipse colour; timer_Tick
                    // refreshes it on every tick.
                    ElpCurDevStatus.Fill = flagEllipse.Background;
                    this.statusBar1.Items.Add(ElpCurDevStatus);

                    TextBlock textBlock5 = new TextBlock();
                    textBlock5.Width = 80;
                    // Index 5 starts with the current lblMessage text and is replaced on each tick
                    // with the motor status message.
                    textBlock5.Text = lblMessage.Content.ToString();
                    this.statusBar1.Items.Add(textBlock5);

                    TextBlock textBlock6 = new TextBlock();
                    textBlock6.Text = "All rights reserved. © 2021 Selmerel Tech.";
                    this.statusBar1.Items.Add(textBlock6);

                    btn_ReadID.IsEnabled = true;
                    btn_WriteID.IsEnabled = true;

                    // m_bFindDev becomes true once any device index is added here, and the flag-2
                    // branch sets it false.
                    m_bFindDev = true;
                }
            }
            // Flag 2 matches every serial in arrPulloutDeviceSN against m_DevList entries by exact
            // string comparison.
            if (i32Flag == 2)
            {

                if (arrPulloutDeviceSN.Count > 0)
                {
                    Int32 i32List = 0;
                    foreach (String sn in arrPulloutDeviceSN)
                    {
                        for (i32List = 0; i32List < m_DevList.Count; i32List++)
                        {
                            String sTemp = m_DevList.ElementAt(i32List).m_strDevSN;
                            if (sTemp.CompareTo(sn) == 0)
                            {
                                // Busy entries (doing a task, downloading, or ended task) are
                                // pulled out and dropped without touching the display. Any other
                                // state also resets the motor status fields and rebuilds the
                                // status bar as disconnected.
                                if ((m_DevList.ElementAt(i32List).DevWorkState == CDevListItemData.WORKER_STATE.WS_DOINGTASK) ||
                                    (m_DevList.ElementAt(i32List).DevWorkState == CDevListItemData.WORKER_STATE.WS_DOWNLOADFILEING) ||
                                    (m_DevList.ElementAt(i32List).DevWorkState == CDevListItemData.WORKER_STATE.WS_ENDEDTASK))
                                {
                                    // PulloutUSBDevice uses the hub and port stored by the removal
                                    // scan above, not values looked up for sn.
                                    PulloutUSBDevice(sn);
                                    m_DevList.RemoveAt(i32List);
                                }
                                else
                                {
                                    PulloutUSBDevice(sn);
                                    m_DevList.RemoveAt(i32List);

                                    // The same seven-item layout as on connect keeps timer_Tick's
                                    // index casts valid; here the ellipse is grey and the message
                                    // comes from status 0.
                                    this.statusBar1.Items.Clear();
                                    // Display Device process status
                                    TextBlock textBlock1 = new TextBlock();
                                    textBlock1.Text = "Device:";
                                    textBlock1.Width = 50;
                                    this.statusBar1.Items.Add(textBlock1);

                                    TextBlock textBlock2 = new TextBlock();
                                    textBlock2.Text = "Disconnected";
                                    textBlock2.Width = 80;
                                    this.statusBar1.Items.Add(textBlock2);

                                    TextBlock textBlock3 = new TextBlock();
                                    textBlock3.Text = "Elaps Time:";
                                    textBlock3.Width = 80;
                                    this.statusBar1.Items.Add(textBlock3);

                                    TextBlock textBlock4 = new TextBlock();
                                    textBlock4.Text = "00:00:00";
                                    textBlock4.Width = 80;
                                    this.statusBar1.Items.Add(textBlock4);

                                    // microbutton
                                    Ellipse ElpCurDevStatus = new Ellipse();
                                    ElpCurDevStatus.HorizontalAlignment = HorizontalAlignment.Right;
                                    ElpCurDevStatus.VerticalAlignment = VerticalAlignment.Center;
                                    ElpCurDevStatus.Width = 12;
                                    ElpCurDevStatus.Height = 12;
                                    ElpCurDevStatus.Fill = System.Windows.Media.Brushes.Gray;
                                    this.statusBar1.Items.Add(ElpCurDevStatus);

                                    // Zeroing these shared fields makes timer_Tick show an idle
                                    // motor with speed 0 until PollChipStatus writes new values.
                                    m_byMotorStatus = 0;
                                    m_byFaultStatus = 0;
                                    m_wRunningSpeed = 0;

                                    var boardconverter = new BrushConverter();
                                    // The grey border brush is parsed from a hex colour string;
                                    // BrushConverter throws on malformed text.
                                    var brush = (Brush)boardconverter.ConvertFromString("#b2b5b7");
                                    flagEllipse.Background = System.Windows.Media.Brushes.Gray;
                                    flagEllipse.BorderBrush = brush;

                                    TextBlock textBlock5 = new TextBlock();
                                    textBlock5.Width = 80;
                                    textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
                                    StringBuilder sMotorStarus = new StringBuilder();
                                    sMotorStarus.Capacity = 30;
                                    // GetMotorStatusByIndex fills the builder with the message for
                                    // status 0, which becomes both lblMessage and the index-5
                                    // text.
                                    GetMotorStatusByIndex(sMotorStarus, m_byMotorStatus);
                                    lblMessage.Content = sMotorStarus.ToString();
                                    textBlock5.Text = lblMessage.Content.ToString();
                                    this.statusBar1.Items.Add(textBlock5);

                                    TextBlock textBlock6 = new TextBlock();
                                    textBlock6.Text = "All rights reserved. © 2021 Selmerel Tech.";
                                    this.statusBar1.Items.Add(textBlock6);
                                }
                            }
                        }
                    }
                }

                // These five buttons are disabled on every flag-2 call, even when no pulled-out
                // serial matched an entry.
                btnDebug.IsEnabled = false;
                btnStartBw.IsEnabled = false;
                btn_ReadID.IsEnabled = false;
                btn_WriteID.IsEnabled = false;
                btn_OnOffTest.IsEnabled = false;

                m_bFindDev = false;

            }

            return true;
        }
        #endregion

        #region initDevice
        /// <summary>
        /// Selects the device by serial in the DLL, then loads the user configuration from a fixed
        /// relative path through InitUserConfig. Selection must succeed before the configuration is
        /// loaded, and either failure returns false.
        /// </summary>
        private bool PluginUSBDevice(String lpszDeviceSN, UInt16 wHubIndex, UInt16 wPortIndex)
        {
            bool lpRes = false;
            lpRes = DllDebuggerAPI.DLL_GPL32DownloaderSelectDevice(lpszDeviceSN);
            if (!lpRes) return false;
            String szRelPath = "\\conf\\FT8133Debugger.conf";
            lpRes = InitUserConfig(szRelPath);
            if (!lpRes) return false;
            return lpRes;
        }

        
        /// <summary>
        /// Passes the serial with the hub and port held in m_wHubIndex and m_wPortIndex, so
        /// EnumDevice's removal scan must set those fields first; returns the DLL call's result.
        /// </summary>
        private bool PulloutUSBDevice(String lpszDeviceSN)
        {
            if (!DllDebuggerAPI.DLL_GPL32DownloadPlugOutDevice(m_wHubIndex, m_wPortIndex,lpszDeviceSN)) return false;

            return true;
        }
        #endregion
        #region timer_ui
        /// <summary>
        /// Refreshes the display from fields written by PollChipStatus. It shows the motor status
        /// as two hex digits plus its message, the fault state and colours, the on/off test fail
        /// count, the speed in Hz, and each status word as four hex digits. It depends on
        /// statusBar1 holding an Ellipse at index 4 and a TextBlock at index 5, as EnumDevice
        /// builds it.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            textBox_MotorStatus.Text = "0x" + m_byMotorStatus.ToString("X2");
            StringBuilder Ledmsg = new StringBuilder();
            Ledmsg.Capacity = 30;
            GetMotorStatusByIndex(Ledmsg, m_byMotorStatus);
            lblMessage.Content = Ledmsg.ToString();

            TextBlock tbMstatus = (TextBlock)statusBar1.Items.GetItemAt(5);
            tbMstatus.Text = lblMessage.Content.ToString();
            this.statusBar1.Items.Refresh();

            // Status 7 is treated as a fault: the flag turns red and the fault code is shown in
            // decimal.
            if (m_byMotorStatus == 7)
            {
                flagEllipse.Background = System.Windows.Media.Brushes.Red;
                flagEllipse.BorderBrush = System.Windows.Media.Brushes.Red;

                StringBuilder sFaultStatus = new StringBuilder();
                sFaultStatus.Capacity = 30;
                // In this branch the fault text is used only as the remark written by the on/off
                // test below.
                GetFaultStringByIndex(sFaultStatus, m_byFaultStatus);
                textBox_FaultStatus.Text = m_byFaultStatus.ToString();
                #region OnOffTest
                // During an on/off test each distinct nonzero fault code counts as one failure. A
                // repeat of the code already counted is ignored, and a zero code clears that
                // memory. Example: codes 4,4,4 on successive ticks count once, while 4,0,4 count
                // twice.
                if (m_eBtnOptType == E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                {
                    if (m_byFaultStatus != 0)
                    {
                        if (m_byOldFaultVal != m_byFaultStatus)
                        {
                            m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt++;
                            textBox_FailCnt.Text = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt.ToString();
                            // m_wFailRealCnt keeps how many test cycles had been executed when
                            // this failure was seen.
                            m_wFailRealCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;
                            m_byOldFaultVal = m_byFaultStatus;
                            OutputDebugString("old_val" + m_byOldFaultVal);
                            Byte bySpdCtlTemp = 0;
                            // Speed control in the user status config is set to 0 before
                            // ExecuteDebugOperation runs.
                            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = bySpdCtlTemp;
                            int iRes = ExecuteDebugOperation();
                            string strFilePath = m_strFilePath;
                            m_strFailRemark = sFaultStatus.ToString();
                            OutputDebugString(m_strFailRemark);
                            // m_strFailRemark is assigned before SaveAsExcel is called with
                            // m_strFilePath.
                            SaveAsExcel(strFilePath);
                        }
                    }
                    else
                    {
                        m_byOldFaultVal = 0;
                        OutputDebugString("clear old_val");
                    }
                }
                #endregion
            }
            else
            {
                // A nonzero speed outside the fault state colours the flag with a fixed colour; at
                // zero speed the colour is left to the idle branch below.
                if (m_wRunningSpeed != 0)
                {
                    var boardconverter = new BrushConverter();
                    var brush = (Brush)boardconverter.ConvertFromString("#FF73be1d");
                    flagEllipse.Background = brush;
                    flagEllipse.BorderBrush = brush;
                }
                StringBuilder sFaultStatus = new StringBuilder();
                sFaultStatus.Capacity = 30;
                GetFaultStringByIndex(sFaultStatus, m_byFaultStatus);
                textBox_FaultStatus.Text = m_byFaultStatus.ToString();
            }

            // Raw speed is a fraction of 32768 scaled by m_fMotorSpeedBase and truncated by the
            // uint cast. Example: raw 16384 with base 200 gives 0.5 × 200 = 100, and raw 100 with
            // base 200 gives 0.61, shown as 0.
            uint u32SpeedHz = (uint)((m_wRunningSpeed / 32768f) * m_fMotorSpeedBase);
            // Only a motor that is both stopped and in status 0 enters this branch.
            if (u32SpeedHz == 0 && m_byMotorStatus == 0)
            {
                #region motor to idle
                OutputDebugString("timer_spd=0_motorSta=0\r\n");
                String refMstatus = "ms" + m_byMotorStatus.ToString();
                String refRS = "rs" + m_wRunningSpeed.ToString();
                refMstatus = refMstatus + refRS;
                // While a storyboard exists, m_byFlagEllipseStopCnt counts idle ticks down, and
                // the animation stops on the tick that finds it at 1. Example: starting at 3, the
                // stop happens on the third consecutive idle tick. The counter is then set to 6
                // and at once decremented to 5; with the storyboard gone, later idle ticks take
                // the else branch.
                if (myStoryboard != null)
                {
                    if (m_byFlagEllipseStopCnt > 0)
                    {
                        if (1 == m_byFlagEllipseStopCnt)
                        {
                            flagEllipse.Background = System.Windows.Media.Brushes.Yellow;
                            flagEllipse.BorderBrush = System.Windows.Media.Brushes.Yellow;
                            myStoryboard.Remove(flagEllipse);
                            myStoryboard = null;
                            m_byFlagEllipseStopCnt = 6;
                            // These casts by position rely on EnumDevice's seven-item status bar.
                            Ellipse flag = (Ellipse)statusBar1.Items.GetItemAt(4);
                            flag.Fill = System.Windows.Media.Brushes.Yellow;
                            TextBlock tbMotorStatus = (TextBlock)statusBar1.Items.GetItemAt(5);
                            tbMotorStatus.Text = lblMessage.Content.ToString();
                            this.statusBar1.Items.Refresh();
                            // This is skipped when the last fault code was 4 or 8. Otherwise the
                            // first stop after a start delay waits 1.5 s and clears that delay,
                            // and later stops zero _sStatusPollEn. A zero flag makes
                            // PollChipStatus skip its device reads.
                            if ((m_byPreFaultCode != 4) && (m_byPreFaultCode != 8))
                            {
                                if (m_byStartTimeDelay != 0)
                                {
                                    m_byStartTimeDelay = 0;
                                    Thread.Sleep(1500);
                                }
                                else DllDebuggerAPI._sStatusPollEn = 0;
                                OutputDebugString("timer_totalCnt=0\r\n");
                            }
                            
                        }
                    }

                    m_byFlagEllipseStopCnt--;

                }
                else
                {

                    // Without a storyboard, an idle stopped motor simply turns the flag yellow.
                    if (m_byMotorStatus == 0)
                    {
                        OutputDebugString("timer_motorIdle\r\n");
                        flagEllipse.Background = System.Windows.Media.Brushes.Yellow;
                        flagEllipse.BorderBrush = System.Windows.Media.Brushes.Yellow;
                    }
                }
                #endregion

            }

            // The status-bar ellipse mirrors flagEllipse on every tick, whichever branch ran
            // above.
            Ellipse ErrStatusMicroWin = (Ellipse)statusBar1.Items.GetItemAt(4);
            ErrStatusMicroWin.Fill = flagEllipse.Background;
            this.statusBar1.Items.Refresh();

            textBox_TargetSpeed.Text = (u32SpeedHz).ToString();
            // Each word is shown as four uppercase hex digits; for example, 4660 is shown as
            // 0x1234.
            textBox_THETA.Text = String.Format("0x{0:X4}", m_wTheta);
            textBox_OMEGA.Text = String.Format("0x{0:X4}", m_wOmega);
            textBox_UDC.Text = String.Format("0x{0:X4}", m_wUDCVal);
            textBox_IPDPOSITION.Text = String.Format("0x{0:X4}", m_wIPDPositionVal);
            textBox_WOUT.Text = String.Format("0x{0:X4}", m_wWOUTVal);
            textBox_UQ.Text = String.Format("0x{0:X4}", m_wUQVal);
            textBox_UD.Text = String.Format("0x{0:X4}", m_wUDVal);
            textBox_IA_MAX.Text = String.Format("0x{0:X4}", m_wIA_MaxVal);
            textBox_IB_MAX.Text = String.Format("0x{0:X4}", m_wIB_MaxVal);
            textBox_IC_MAX.Text = String.Format("0x{0:X4}", m_wIC_MaxVal);
            textBox_IA_AREF.Text = String.Format("0x{0:X4}", m_wIA_ARefVal);
            textBox_IB_AREF.Text = String.Format("0x{0:X4}", m_wIB_ARefVal);
            textBox_IC_AREF.Text = String.Format("0x{0:X4}", m_wIC_ARefVal);
            textBox_EMF.Text = String.Format("0x{0:X4}", m_wEmfVal);
            textBox_PWM_REAL.Text = String.Format("0x{0:X4}", m_wPwmReal);
            textBox_IQFDB.Text = String.Format("0x{0:X4}", m_wIQFDBVal);
            textBox_tim_arr.Text = String.Format("0x{0:X4}", m_wTimArrVal);
            textBox_ITRIP.Text = String.Format("0x{0:X4}", m_wTrip);
            textBox_POWER.Text = String.Format("0x{0:X4}", m_wPower);
            textBox_HallOmega.Text = String.Format("0x{0:X4}", m_wHallOmega);
            textBox_RSV.Text = String.Format("0x{0:X4}", m_wRsv);
            textBox_StatusReg_SpdCtrl.Text = String.Format("0x{0:X4}", m_wSpdCtrl);
        }
        #endregion

        #region pollChipStatus
        /// <summary>
        /// DoWork body for bw. It polls the chip until cancelled or until communication fails. It
        /// returns 2 if the operation type cannot be set, -1 on cancel, and otherwise the value of
        /// i32Ret when the loop breaks (1 on failure).
        /// </summary>
        private int PollChipStatus(object sender, DoWorkEventArgs e)
        {
            int n = (int)e.Argument;
            int i32Ret = 0;
            byte fResult = 0;
            // m_byFaultCnt starts at 0 for each run and is set to 1 after the first status-7 read;
            // nothing in the loop clears it.
            m_byFaultCnt = 0;
            DllDebuggerAPI.S_ByteArrayDef pStatusMoni = new DllDebuggerAPI.S_ByteArrayDef();
            // A 64-byte buffer is shared by both reads, and only bytes 0 to 43 are decoded.
            pStatusMoni.byStatusBuf = new byte[64];
            byte byChipType = 1;
            byte byOptType = 2;

            // Chip and operation type must be set before any read; if that fails, the method
            // returns 2 without entering the loop.
            bool lpres = DllDebuggerAPI.DLL_GPLB32SetOptType(byChipType, byOptType);
            if (!lpres)
            {
                return 2;
            }
            else
            {

                DllDebuggerAPI.S_PreReg pPreReg = new DllDebuggerAPI.S_PreReg();
                pPreReg.adwRegAdd = new uint[384];
                pPreReg.adwRegVal = new uint[384];
                ClearStatusReg();
                while (true)
                {
                    OutputDebugString("While true\r\n");
                    try
                    {
                        // Cancellation is checked once per pass, so a pass that sleeps after a
                        // fault delays the cancel by the length of that sleep.
                        if (bw.CancellationPending)
                        {
                            e.Cancel = true;
                            return -1;
                        }

                        UInt32 nSize = 64;
                        int nDevListCount = arrDeviceSN.Count();

                        // Reads target the first tracked serial, or a fixed default string when
                        // none is tracked.
                        String szDevSN;
                        
                        if (0 != nDevListCount)
                            szDevSN = arrDeviceSN.First();
                        else szDevSN = "Selmerel Device1";

                        // With the flag at 0 no read happens, and the fields below are
                        // refilled from the buffer as last read.
                        if (DllDebuggerAPI._sStatusPollEn > 0)
                        {

                            // A two-byte read with code 2 fills m_wSpdCtrl big-endian; for
                            // example, bytes 0x12 and 0x34 give 0x1234. If this read fails,
                            // m_wSpdCtrl is left unchanged, and i32Ret is overwritten by the main
                            // read below.
                            nSize = 2;
                            i32Ret = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(szDevSN, nSize, ref pStatusMoni, 2);
                            if (i32Ret == 0)
                            {
                                m_wSpdCtrl = (UInt16)(pStatusMoni.byStatusBuf[0] << 8);
                                m_wSpdCtrl |= pStatusMoni.byStatusBuf[1];          
                            }
                            nSize = 64;
                            int iRetryCnt = 0;

                            // Up to three passes each read 44 status bytes and then query the link
                            // state into m_byCommunicationStatus. A state other than 1 ends the
                            // loop as success. On the second pass with state 1, an I2C address
                            // scan runs, and the poll fails if the state is still 1 afterwards. If
                            // the state is 1 again on the third pass, the loop ends with i32Ret 0
                            // from GetCommStatusCmd and decoding goes ahead.
                            do
                            {
                                i32Ret = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(szDevSN, nSize, ref pStatusMoni, 44);// 44
                                if (i32Ret != 0)
                                {
                                    // Each failure in this loop calls RestoreReadThread and sets
                                    // i32Ret to 1 before leaving, which then ends the outer loop.
                                    // Every case except the still-1 state after the scan also
                                    // shows a message box.
                                    RestoreReadThread();
                                    MessageBox.Show("usb communication fail.", "CF");
                                    i32Ret = 1;
                                    break;
                                }
                                m_byCommunicationStatus = 0;
                                pPreReg.byRegisterNum = 2;
                                pPreReg.adwRegVal[0] = 0;
                                pPreReg.adwRegVal[1] = 1;
                                i32Ret = GetCommStatusCmd();
                                if (i32Ret != 0)
                                {
                                    RestoreReadThread();
                                    OutputDebugString("While--ret!=0--2\r\n");
                                    MessageBox.Show("usb communication fail.", "CF Comm");
                                    i32Ret = 1;
                                    break;
                                }
                                if (m_byCommunicationStatus == 1)
                                {
                                    if (iRetryCnt == 1)
                                    {
                                        i32Ret = ScanI2CAddrDevID();
                                        if (i32Ret != 0)
                                        {
                                            RestoreReadThread();
                                            MessageBox.Show("usb communication fail.", "CF Scan");
                                            i32Ret = 1;
                                            break;
                                        }
                                        else
                                        {
                                            if (m_byCommunicationStatus == 1)
                                            {
                                                RestoreReadThread();
                                                i32Ret = 1;
                                                break;
                                            }
                                        }
                                    }
                                 }
                                else break;
                                iRetryCnt++;
                            } while (iRetryCnt < 3);
                        }

                        // When _sStatusPollEn is 0, i32Ret keeps its value from the previous pass,
                        // so a 1 set by the fault check at the end of that pass ends the loop
                        // here. i32Test records 1 for a good pass and 0 for a failed one.
                        if (i32Ret == 0)
                        {
                            i32Ret = 0;
                            i32Test = 1;
                        }
                        else
                        {
                            OutputDebugString("While--ret!=0--3\r\n");
                            i32Ret = 1;
                            i32Test = 0;
                            break;
                        }

                        // Byte 0 is motor status and byte 1 the fault code. Every other field is a
                        // big-endian 16-bit word built from a byte pair, high byte first. Example:
                        // bytes 4 and 5 of 0x40 and 0x00 give running speed 16384, which is also
                        // copied to m_wOmega.
                        m_byMotorStatus = pStatusMoni.byStatusBuf[0];
                        m_byFaultStatus = pStatusMoni.byStatusBuf[1];
                        m_wRunningSpeed = (UInt16)((pStatusMoni.byStatusBuf[4] << 8) | pStatusMoni.byStatusBuf[5]);
                        m_wOmega = m_wRunningSpeed;
                        m_wTheta = pStatusMoni.byStatusBuf[2];
                        m_wTheta = (UInt16)((m_wTheta << 8) | pStatusMoni.byStatusBuf[3]);
                        m_wUDCVal = pStatusMoni.byStatusBuf[6];
                        m_wUDCVal = (UInt16)((m_wUDCVal << 8) | pStatusMoni.byStatusBuf[7]);
                        m_wIPDPositionVal = pStatusMoni.byStatusBuf[8];
                        m_wIPDPositionVal = (UInt16)((m_wIPDPositionVal << 8) | pStatusMoni.byStatusBuf[9]);
                        m_wWOUTVal = pStatusMoni.byStatusBuf[10];
                        m_wWOUTVal = (UInt16)((m_wWOUTVal << 8) | pStatusMoni.byStatusBuf[11]);
                        m_wUQVal = pStatusMoni.byStatusBuf[12];
                        m_wUQVal = (UInt16)((m_wUQVal << 8) | pStatusMoni.byStatusBuf[13]);
                        m_wUDVal = pStatusMoni.byStatusBuf[14];
                        m_wUDVal = (UInt16)((m_wUDVal << 8) | pStatusMoni.byStatusBuf[15]);
                        m_wIA_MaxVal = pStatusMoni.byStatusBuf[16];
                        m_wIA_MaxVal = (UInt16)((m_wIA_MaxVal << 8) | pStatusMoni.byStatusBuf[17]);
                        m_wIB_MaxVal = pStatusMoni.byStatusBuf[18];
                        m_wIB_MaxVal = (UInt16)((m_wIB_MaxVal << 8) | pStatusMoni.byStatusBuf[19]);
                        m_wIC_MaxVal = pStatusMoni.byStatusBuf[20];
                        m_wIC_MaxVal = (UInt16)((m_wIC_MaxVal << 8) | pStatusMoni.byStatusBuf[21]);
                        m_wIA_ARefVal = pStatusMoni.byStatusBuf[22];
                        m_wIA_ARefVal = (UInt16)((m_wIA_ARefVal << 8) | pStatusMoni.byStatusBuf[23]);
                        m_wIB_ARefVal = pStatusMoni.byStatusBuf[24];
                        m_wIB_ARefVal = (UInt16)((m_wIB_ARefVal << 8) | pStatusMoni.byStatusBuf[25]);
                        m_wIC_ARefVal = pStatusMoni.byStatusBuf[26];
                        m_wIC_ARefVal = (UInt16)((m_wIC_ARefVal << 8) | pStatusMoni.byStatusBuf[27]);
                        m_wEmfVal = pStatusMoni.byStatusBuf[28];
                        m_wEmfVal = (UInt16)((m_wEmfVal << 8) | pStatusMoni.byStatusBuf[29]);
                        m_wPwmReal = pStatusMoni.byStatusBuf[30];
                        m_wPwmReal = (UInt16)((m_wPwmReal << 8) | pStatusMoni.byStatusBuf[31]);
                        m_wIQFDBVal = pStatusMoni.byStatusBuf[32];
                        m_wIQFDBVal = (UInt16)((m_wIQFDBVal << 8) | pStatusMoni.byStatusBuf[33]);
                        m_wTimArrVal = pStatusMoni.byStatusBuf[34];
                        m_wTimArrVal = (UInt16)((m_wTimArrVal << 8) | pStatusMoni.byStatusBuf[35]);
                        m_wTrip = pStatusMoni.byStatusBuf[36];
                        m_wTrip = (UInt16)((m_wTrip << 8) | pStatusMoni.byStatusBuf[37]);
                        m_wPower = pStatusMoni.byStatusBuf[38];
                        m_wPower = (UInt16)((m_wPower << 8) | pStatusMoni.byStatusBuf[39]);
                        m_wHallOmega = pStatusMoni.byStatusBuf[40];
                        m_wHallOmega = (UInt16)((m_wHallOmega << 8) | pStatusMoni.byStatusBuf[41]);
                        m_wRsv = pStatusMoni.byStatusBuf[42];
                        m_wRsv = (UInt16)((m_wRsv << 8) | pStatusMoni.byStatusBuf[43]);

                        // Once a fault has been seen, a zero speed sets i32Ret to 1; a status-7
                        // read in the same pass resets it to 0 below.
                        if (m_byFaultCnt == 1 && m_wRunningSpeed == 0)
                        {
                            OutputDebugString("While--ret!=0--4\r\n");
                            i32Ret = 1;
                        }
                        // A fault read pauses polling for 800 ms on fault codes 4 and 8 and for 5
                        // s on any other code. m_byPreFaultCode keeps the code for timer_Tick's
                        // idle branch.
                        if (m_byMotorStatus == 7)
                        {
                            OutputDebugString("While--ms fault\r\n");                   
                            i32Ret = 0;
                            if (m_byFaultStatus == 4 || m_byFaultStatus == 8)
                            {
                                OutputDebugString("While--U/O vol\r\n");
                                Thread.Sleep(800);
                            }
                            else
                            {
                                Thread.Sleep(5000);
                            }
                            m_byFaultCnt = 1;
                            m_byPreFaultCode = m_byFaultStatus;

                        }

                    }
                    catch (Exception err)
                    {
                        // Any exception in a pass ends polling with 1.
                        i32Ret = 1;
                        break;
                    }


                }
                // The loop is left here only by a break, and both breaks set i32Ret to 1 first.
                return i32Ret;
            }

        }
    }
    #endregion
}
