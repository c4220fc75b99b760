/*
 * Runs a motor on/off endurance test and exports a one-row fault summary to Excel. A background
 * loop, OnOffTestThread, drives each cycle through a flag handshake: it spins until timer_OnTick
 * clears m_bStartFlag, then until timer_OffTick clears m_bStopFlag, and posts UpdateCnt to the UI
 * thread after every cycle. A second mechanism, OnOffTimer_Tick, alternates on and off phases by
 * its own interval and starts readTimer, whose readTimer_Tick turns measured speed and elapsed
 * time into PASS or FAIL records in m_OnOffTestTotalList. All of them share m_sMotorParamCfg and
 * the start, stop, cancel and finished flags, and push each duty or direction change to the motor
 * through ExecuteDebugOperation.
 */
using IxbeZo;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.InteropServices;
using System.Linq;

using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using System.Data;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// In the thread, code cannot update UI component, 
        /// otherwise, the thread will overtime error.
        /// </summary>
        public void OnOffTestThread()
        {
            // The outer loop never exits; after each pass it sleeps 100 ms and starts again, so
            // once m_bFinishedTest or m_bCanceled is set the inner loop breaks at once and the
            // thread only idles.
            while (true)
            {
                byte byOnSw = 0;
                int i = 0;
                byte byOffFlag = 0;
                // The total is read once per pass, so a change made during a run applies only to
                // the next pass; a total of 0 skips the loop, leaves i at 0 and marks the test
                // finished straight away.
                ushort wTotalCycleCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;

                for (i = 0; i < wTotalCycleCnt; i++)
                {
                    if (!m_bFinishedTest && !m_bCanceled)
                    {
                        OutputDebugString("begin onoff..\r\n");
                    }
                    else
                    {
                        break;
                    }

                    // This wait never sleeps and never checks cancel; it ends only when
                    // m_bStartFlag goes false, which timer_OnTick does, and byOnSw makes
                    // OnTimer.Start run once per cycle rather than on every spin.
                    for (; true; )
                    {
                        // The stored count is 1-based: the cycle with index 0 stores 1, so on the
                        // last cycle it equals wTotalSetCnt.
                        m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = (ushort)(i + 1);
                        if (byOnSw == 0)
                        {
                            byOnSw = 1;
                            OnTimer.Start();
                            // Clearing byOffFlag lets the off phase of this cycle start OffTimer
                            // again.
                            byOffFlag = 0;
                        }

                        if (!m_bStartFlag)
                        {
                            OnTimer.Stop();
                            break;
                        }
                    }
                    
                    // Cancel or finish is checked again between the two phases, so a cancel during
                    // the on phase skips the off phase.
                    if (!m_bFinishedTest && !m_bCanceled)
                    {
                        // Mirrors the on wait: it spins until timer_OffTick sets m_bStopFlag to
                        // false.
                        for (; true; )
                        {
                            if (byOffFlag == 0)
                            {
                                byOffFlag = 1;
                                OffTimer.Start();
                                byOnSw = 0;
                            }

                            if (!m_bStopFlag)
                            {
                                OffTimer.Stop();
                                break;
                            }
                        }
                        
                        // UI controls cannot be touched from this thread, so the count refresh is
                        // queued on the dispatcher and BeginInvoke returns without waiting for it.
                        textBox_DoneCnt.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                            new Action(UpdateCnt));

                        Thread.Sleep(100);//for smoothly update cnt on gui
                    }
                    else
                    {
                        break;
                    }
                }

                // i equals the total only when every cycle ran; a break leaves it lower, e.g.
                // total 5 with a cancel seen at index 2 leaves i at 2 and the test is not marked
                // finished.
                if (wTotalCycleCnt == i)
                {
                    m_bFinishedTest = true;
                    OutputDebugString("finished\r\n");
                }

                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs on the UI thread, queued by OnOffTestThread after each cycle.
        /// </summary>
        private void UpdateCnt()
        {
            ushort cnt = m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt;

            // The end branch runs when the last cycle's count is reached or the test is flagged
            // finished, restoring the display, disabling btnDebug and sending the stop duty so the
            // motor is left at it.
            if (cnt == m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt || m_bFinishedTest)
            {
                bool flag = true;

                HandleOnoffDisplay(flag);

                btnDebug.IsEnabled = !flag;

                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;

                int ret = ExecuteDebugOperation();
            }

            // The count box is refreshed on every call, including the final one.
            textBox_DoneCnt.Text = cnt.ToString();
        }

        //run
        private void timer_OnTick(System.Object sender, EventArgs e)
        {
            // Writes the stop duty and, unless canceled, sends it; when canceled the value changes
            // only locally.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            int ret = 0;

            if (!m_bCanceled)
                ret = ExecuteDebugOperation();

            byte byDirSw = m_sMotorParamCfg.m_sOnOffTestCfg.byDirSwitch;
            byte byDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            bool isCheck = checkBox_DirSwitch.IsChecked ?? false;
            // The direction flips only if the config switch is 1 and the checkbox is ticked; 1
            // becomes 0 and any other value becomes 1, and because this follows the send the new
            // direction goes out with the next ExecuteDebugOperation.
            if (byDirSw == 1 && isCheck) //设置了正反转
            {
                if (byDir == 1)
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 0;
                else
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 1;
            }
            // These two assignments release OnOffTestThread from its on-phase wait.
            m_bStartFlag = false;
            m_bStopFlag = true;
            OutputDebugString("start");
        }

        //stop
        private void timer_OffTick(System.Object sender, EventArgs e)
        {
            int ret = 0;

            // Writes the start duty for the next cycle.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;

            bool cond = false;
            // The send is skipped when canceled or when the last cycle has been counted, e.g.
            // total 3 and executed 3, so the motor is not restarted after the final cycle.
            if(m_bCanceled || m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt == m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt)
            {
                cond = true;
            }

            if (!cond)
                ret = ExecuteDebugOperation();

            // Releases OnOffTestThread from its off-phase wait.
            m_bStartFlag = true;
            m_bStopFlag = false;

            OutputDebugString("stop");

            OutputDebugString(textBox_DoneCnt.Text);
        }

        //关闭/开启功率级
        private void OnOffTimer_Tick(System.Object sender, EventArgs e)
        {
            // Each tick ends the current phase, begins the other one and sets the interval until
            // the next tick, so one on phase plus one off phase make one cycle.
            int ret = 0;
            double speed = 0;
            try
            {
                // Uses >= so a count already past the total also ends the test; the message tells
                // a cancel apart from a normal finish.
                if(m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt >= m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt
                    || m_bStopFlag || m_bCanceled)
                {
                    OutputDebugString("OnOff test stop------");
                    dtFinalTime = DateTime.Now;
                    btn_OnOffTest.Content = "Test";
                    HandleOnoffDisplay(true);
                    OnOffTimer.Stop();

                    if (m_bCanceled)
                        MessageBox.Show("On off test stopped!", "Stop", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    else
                        MessageBox.Show("On off test finished!", "Finish", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    return;
                }
            }
            catch(Exception ex)
            {
                // After an exception is shown, execution falls through to the phase switch below.
                MessageBox.Show(ex.ToString(), "Exception");
            }

            //runing ------ Stop or run (basing ouput on/off)
            //it will run twice on_off_timer, one for run, one for stop.
                //so it will Go into the code only wExecutedCnt incresed.
            int counter = 0;
            // A true m_bStartFlag means the on phase was running, so case 0 begins the off phase;
            // false makes case 1 begin the on phase.
            int sign = m_bStartFlag ? 0 : 1;
            switch (sign)
            {
                case 0:
                    OutputDebugString("Off time start------");
                    DateTime dtNow = DateTime.Now;
                    dtFinalTime = dtNow.AddSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
                    m_bStartFlag = false;
                    // The off phase lasts byStopDuration seconds, a byte, so 0 to 255.
                    OnOffTimer.Interval = TimeSpan.FromSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration);
                    {
                        //获取转速
                        
                        if (readTimer.IsEnabled)
                        {
                            // readTimer still being enabled means readTimer_Tick reached no
                            // verdict during the on phase, so it is stopped and a FAIL is logged
                            // with the speed at the moment of switching.
                            readTimer.Stop();
                            readTimer.IsEnabled = false;

                            DateTime dtEndTime = dtNow; //startTime  读取转速
                            TimeSpan ts = dtEndTime.Subtract(dtBeginOnTestTime);
                            // Scales the raw reading so 32767 maps to m_fMotorSpeedBase, e.g.
                            // 16384 with a base of 3000 gives 1500.0458, rounded to 1500.05.
                            speed = (double)m_wRunningSpeed / 32767.0f * m_fMotorSpeedBase;
                            speed = System.Math.Round(speed, 2);

                            // No verdict was reached in the on phase, so the cycle is a failure.
                            m_OnOffTestRecordS.strStatus = "FAIL";
                            m_OnOffTestRecordS.byPassStatus = 0;
                            m_OnOffTestRecordS.dtBeginTime = dtBeginOnTestTime;
                            m_OnOffTestRecordS.dtEndTime = dtEndTime;
                            m_OnOffTestRecordS.dCurSpeed = speed;
                            m_OnOffTestRecordS.dTimeInterval = System.Math.Round(ts.TotalSeconds, 2);
                            m_OnOffTestTotalList.Add(m_OnOffTestRecordS);
                        }
                    }
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
                    // The count rises only on the on-to-off switch, so each full on/off pair
                    // counts once.
                    m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt++;
                    // Failures are derived rather than counted, e.g. 10 executed and 7 passed
                    // gives 3; if passes exceeded executions the negative difference would wrap in
                    // the ushort cast.
                    m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = (ushort)(m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt
                        - m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt); //update
                    OutputDebugString("exeCnt:" + m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt);
                    break;
                case 1:
                    OutputDebugString("On time start------");
                    // This time anchors the elapsed time that readTimer_Tick measures and stores.
                    dtBeginOnTestTime = DateTime.Now;
                    m_bStartFlag = true;
                    m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
                    OnOffTimer.Interval = TimeSpan.FromSeconds(m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration);
                    counter = Environment.TickCount;

                    // readTimer polls speed through the on phase until it records a verdict.
                    readTimer.IsEnabled = true;
                    readTimer.Start();
                    break;
                default:
                    break;
            }
            // Sends the duty of whichever phase just began, including after an exception.
            ret = ExecuteDebugOperation();
        }

        private void readTimer_Tick(System.Object sender, EventArgs e)
        {
            // Each tick measures the time since the on phase began and the current speed, scaled
            // as in OnOffTimer_Tick.
            DateTime dtEndTime = DateTime.Now; //startTime  读取转速
            TimeSpan ts = dtEndTime.Subtract(dtBeginOnTestTime);
            double speed = (double)m_wRunningSpeed / 32767.0f * m_fMotorSpeedBase;
            speed = System.Math.Round(speed, 2);

            object[] record;
            // Only reaching the target speed leads to a timing check; a slower speed keeps polling
            // until the on duration runs out.
            if (speed >= m_sMotorParamCfg.m_sOnOffTestCfg.dTgtSpeed)
            {
                //test is ok
                ParamStructureDef.S_OnOffTestRecordCfg record2 = default(ParamStructureDef.S_OnOffTestRecordCfg);
                
                record2.dtBeginTime = dtBeginOnTestTime;
                record2.dtEndTime = dtEndTime;
                record2.dCurSpeed = speed;
                record2.dTimeInterval = System.Math.Round(ts.TotalSeconds, 2);

                record = new object[]{"speed:", speed, " time:", ts.TotalSeconds};
                OutputDebugString(string.Concat(record));

                #region 判定
                
                {

                    // The window is inclusive, e.g. with min 1.0 and max 3.0 a target reached at
                    // 2.5 s passes, while one reached at 0.8 s or 3.2 s fails.
                    if (ts.TotalSeconds >= m_sMotorParamCfg.m_sOnOffTestCfg.dMinDetectTime
                        && ts.TotalSeconds <= m_sMotorParamCfg.m_sOnOffTestCfg.dMaxDetectTime)
                    {
                        //pass
                        record2.strStatus = "PASS";
                        record2.byPassStatus = 1;
                        // Only this path raises wPassCnt, which the fail count in OnOffTimer_Tick
                        // subtracts.
                        m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt++;

                        m_OnOffTestTotalList.Add(record2);
                        // m_OnOffTestRecordS keeps the latest verdict of the cycle.
                        m_OnOffTestRecordS = record2;

                        record = new object[]{"current speed ", (object) speed, " >= ", (object) m_sMotorParamCfg.m_sOnOffTestCfg.dTgtSpeed, ", pass cnt:", (object) m_sMotorParamCfg.m_sOnOffTestCfg.wPassCnt};
                        OutputDebugString(string.Concat(record));
                    }
                    else
                    {
                        //fail
                        record2.strStatus = "FAIL";
                        record2.byPassStatus = 0;
                        m_OnOffTestTotalList.Add(record2);
                        m_OnOffTestRecordS = record2;
                    }
                }
                
#endregion
                // Stopping readTimer gives one verdict per on phase and stops OnOffTimer_Tick from
                // adding a second FAIL at the phase switch.
                readTimer.Stop();
                readTimer.IsEnabled = false;
            }
            else
            {
                //在检测时间内，速度没有达到目标。
                if (ts.TotalSeconds >= m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration)
                {  
                    //超过上电的时间了。speed:xxxx time:xxxx
                    //这个时候就需要记录失败了。
                    record = new object[]{"speed:", speed, " time:", ts.TotalSeconds};
                    // Timeout branch: the on duration has passed without the target speed.
                    OutputDebugString(string.Concat(record));

                    //fail
                    ParamStructureDef.S_OnOffTestRecordCfg record2 = default(ParamStructureDef.S_OnOffTestRecordCfg);

                    record2.dtBeginTime = dtBeginOnTestTime;
                    record2.dtEndTime = dtEndTime;

                    record2.dTimeInterval = System.Math.Round(ts.TotalSeconds, 2);
                    // Keeps the stored interval above the on duration, e.g. 5.004 s with a 5 s
                    // duration rounds to 5.00 and is stored as 5.01.
                    if (record2.dTimeInterval == m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration)
                    {
                        record2.dTimeInterval += 0.01;
                    }

                    record2.dCurSpeed = speed;

                    record2.strStatus = "FAIL";
                    record2.byPassStatus = 0;
                    m_OnOffTestTotalList.Add(record2);
                    m_OnOffTestRecordS = record2;
                    readTimer.Stop();
                    readTimer.IsEnabled = false;
                }
            }
        }

        
        /// <summary>  
        /// 将故障记录导出到excel中 
        /// </summary>  
        /// <param name="strFileName">导出Excel文件名称</param>
        public void SaveAsExcel(string strFileName)
        {
            // Builds a one-row table from the current fault fields and writes it through
            // ExcelHelper; the per-cycle records in m_OnOffTestTotalList are not part of it.
            DataTable dt = new DataTable();
            dt.Columns.Add("Date");
            dt.Columns.Add("Time");
            dt.Columns.Add("Body");
            dt.Columns.Add("FailIdx");
            dt.Columns.Add("RealCnt");
            dt.Columns.Add("FaultCode");
            dt.Columns.Add("Status");
            dt.Columns.Add("Remark");
            DataRow row;

            int i = 0;
            DateTime dt_now = DateTime.Now;
            int val;
            row = dt.NewRow();
            // Date and time come from the moment of export, not from any test record.
            row["Date"] = dt_now.ToString("yyyy/MM/dd");
            row["Time"] = dt_now.ToString("HH:mm:ss");
            row["Body"] = "FT8215";
            val = m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt;
            row["FailIdx"] = val;
            val = m_wFailRealCnt;
            row["RealCnt"] = val;
            row["FaultCode"] = m_byOldFaultVal;
            // Any nonzero fault code marks the row FAIL; zero shows "/".
            if (m_byOldFaultVal != 0)
                row["Status"] = "FAIL";
            else
                row["Status"] = "/";
            row["Remark"] = m_strFailRemark;

            string s = m_byOldFaultVal + "_" + m_strFailRemark;
            OutputDebugString(s);

            dt.Rows.Add(row);

            // The using block disposes the helper as soon as the table has been written.
            using (ExcelHelper excelHelper = new ExcelHelper(strFileName))
            {
                bool istitle = true;
                excelHelper.DataTableToExcel(dt, 0, 1, "Sheet1", true, istitle);
            }
        }
    }
}
