/*
 * Drives a debugger link to a motor-control chip through DllDebuggerAPI and shows the results in
 * the window. Each hardware operation builds an S_PreReg request with 384-slot register address
 * and value arrays. It picks an operation type with DLL_GPLB32SetOptType, sends the request
 * through a pass-through call, and reads any replies back from the same arrays. Background status
 * polling is switched off and on around commands through the shared DllDebuggerAPI._sStatusPollEn
 * flag. Link state is kept in m_byCommunicationStatus and m_bySlaveId, which the scan and status
 * methods fill and later steps test. CompleteWork shows the outcome of a background worker run,
 * and the remaining helpers turn physical values into fixed-point or indexed register values.
 */
namespace IxbeZo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using NPOI.SS.UserModel;
    using System.Diagnostics; 
    using System.Windows.Media.Animation; 

    public partial class MainWindow : Window    {
        #region Worker Thread Definition
        /// <summary>
        /// Handles a background worker's completion and takes one of three branches: error,
        /// cancelled, or finished with an integer result. Every branch recolours flagEllipse. The
        /// cancelled and finished branches also rebuild statusBar1 from scratch and stop the
        /// indicator animation.
        /// </summary>
        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
            // Elapsed time is measured from the dtBeginTime field up to now, so dtBeginTime must
            // be set before the worker starts or the duration is meaningless.
            dtEndTime = DateTime.Now;
            TimeSpan dtTime = dtEndTime.Subtract(dtBeginTime);
            string timElaps = dtTime.ToString();
            // Keeps the first 11 characters of the TimeSpan text. For example, 00:01:23.4567890
            // becomes 00:01:23.45.
            string timeElaps = timElaps.Substring(0, 11);
            
            if (e.Error != null)
            {
                // The error branch only recolours the indicator and shows the exception message.
                // It leaves the status bar and storyboards as they are.
                lblMessage.Content = "ERROR";                
                flagEllipse.Background = System.Windows.Media.Brushes.Red;
                flagEllipse.BorderBrush = System.Windows.Media.Brushes.Red;

                String result = String.Format("An error occurred: {0}", e.Error.Message);
                MessageBox.Show(result);
            }
            else if (e.Cancelled)
                {
                // Cancellation is shown as a pause in a fixed blue parsed from a hex colour
                // string.
                lblMessage.Content = "PAUSE";
                System.Windows.Media.BrushConverter brushConverter = new System.Windows.Media.BrushConverter();
                System.Windows.Media.Brush brush = (System.Windows.Media.Brush)brushConverter.ConvertFromString("#FF0179ba");
                flagEllipse.Background = brush;
                flagEllipse.BorderBrush = brush;

                // Detaches the running storyboard from flagEllipse so the indicator stops
                // animating. Setting the field to null lets later completions skip this step.
                if (myStoryboard != null)
                {
                    myStoryboard.Remove(flagEllipse);
                    myStoryboard = null;
                }

                // Items are added in a fixed order: device label, state text, elapsed label,
                // elapsed value, coloured dot, message. Code that reads statusBar1.Items by
                // position depends on this order.
                statusBar1.Items.Clear();
                //statusbar
                TextBlock tblStatusLeft = new TextBlock();
                tblStatusLeft.Text = "Device:";
                tblStatusLeft.Width = 50;
                statusBar1.Items.Add(tblStatusLeft);

                TextBlock tblStatusCenter = new TextBlock();
                tblStatusCenter.Text = "Pause...";
                tblStatusCenter.Width = 70;
                statusBar1.Items.Add(tblStatusCenter);

                TextBlock timeBoxPre = new TextBlock();
                timeBoxPre.Text = "Elaps Time:";
                timeBoxPre.Width = 80;
                statusBar1.Items.Add(timeBoxPre);

                TextBlock timeBox = new TextBlock();
                timeBox.Text = timeElaps;
                timeBox.Width = 80;
                statusBar1.Items.Add(timeBox);

                Ellipse tblStatusRight = new Ellipse();
                tblStatusRight.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                tblStatusRight.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tblStatusRight.Width = 12;
                tblStatusRight.Height = 12;
                // The dot copies the indicator brush as it is now, so it must be created after the
                // brush above has been set.
                tblStatusRight.Fill = flagEllipse.Background;
                daFlagEllipse.AutoReverse = false; 
                statusBar1.Items.Add(tblStatusRight);

                TextBlock tblStatuMessage = new TextBlock();
                // Copies the label text, which was set to PAUSE a few lines earlier.
                tblStatuMessage.Text = lblMessage.Content.ToString();
                statusBar1.Items.Add(tblStatuMessage);
            }
            else
            {                
                // Finished branch: e.Result is unboxed as int, so the worker must return an int or
                // the cast throws. A result of 0 counts as pass and any other value as fail.
                int i32StaSwitch = 0;
                int i32TempSuccCnt = 0;                
                string statString = "";

                string result = String.Format("Result = {0}", e.Result);

                if (0 == (int)e.Result)
                {
                    daFlagEllipse.AutoReverse = false;
                    // Builds a pure green brush here, but the indicator is painted with the
                    // hex-string brush parsed below.
                    Color color = Color.FromRgb(0, 255, 0);
                    SolidColorBrush solidColorBrush = new SolidColorBrush(color);
                    System.Windows.Media.BrushConverter brushConverter = new System.Windows.Media.BrushConverter();
                    System.Windows.Media.Brush brush = (System.Windows.Media.Brush)brushConverter.ConvertFromString("#FF73be1d");
                    flagEllipse.Background = brush;
                    flagEllipse.BorderBrush = brush;                    
                    // Pass and fail tallies are running totals kept in fields across runs.
                    // m_dwOkFailFlag holds 0 after the latest pass and 1 after the latest fail.
                    m_i32SuccCnt++;
                    m_dwOkFailFlag = 0;
                }
                else
                {                    
                    // Any nonzero result paints the indicator solid red, the same as the error
                    // branch.
                    flagEllipse.Background = System.Windows.Media.Brushes.Red;
                    flagEllipse.BorderBrush = System.Windows.Media.Brushes.Red;
                    m_i32FailCnt++;
                    m_dwOkFailFlag = 1;
                }

                // Same status bar layout as the pause case, with the state text set to Stop.
                statusBar1.Items.Clear();

                TextBlock tblStatusLeft = new TextBlock();
                tblStatusLeft.Text = "Device:";
                tblStatusLeft.Width = 50;
                tblStatusLeft.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                statusBar1.Items.Add(tblStatusLeft);

                TextBlock tblStatusCenter = new TextBlock();
                tblStatusCenter.Text = "Stop...";
                tblStatusCenter.Width = 70;
                tblStatusCenter.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                tblStatusCenter.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                statusBar1.Items.Add(tblStatusCenter);

                TextBlock timeBoxPre = new TextBlock();
                timeBoxPre.Text = "Elaps Time:";
                timeBoxPre.Width = 80;
                statusBar1.Items.Add(timeBoxPre);

                TextBlock timeBox = new TextBlock();
                timeBox.Text = timeElaps;
                timeBox.Width = 80;
                statusBar1.Items.Add(timeBox);


                Ellipse tblStatusRight = new Ellipse();
                tblStatusRight.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                tblStatusRight.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                tblStatusRight.Width = 12;
                tblStatusRight.Height = 12;
                // Takes the green or red brush chosen above, so this has to come after the
                // pass/fail block.
                tblStatusRight.Fill = flagEllipse.Background;
                daFlagEllipse.AutoReverse = false; 
                statusBar1.Items.Add(tblStatusRight);

              
                TextBlock tblStatusMessage = new TextBlock();
                if (0 == (int)e.Result)
                {
                    tblStatusMessage.Text = lblMessage.Content.ToString();
                }
                else
                {
                    tblStatusMessage.Text = " ";
                }

                tblStatusMessage.Width = 80;
                tblStatusMessage.Text = lblMessage.Content.ToString();
                statusBar1.Items.Add(tblStatusMessage);

                // myStoryboard is checked for null, but myStaustStoryboard is used directly. This
                // branch therefore needs myStaustStoryboard to be set whenever the worker finishes
                // without error or cancellation.
                if (myStoryboard != null)
                {
                    myStoryboard.Remove(flagEllipse);
                    myStoryboard = null;
                }
                myStaustStoryboard.Remove(StatusLed);
                myStaustStoryboard = null;
            }
        }
        #endregion

        #region Debugger DLL Call method


        ////////////////////0x36高7为是写slave ID时，转化成Hex低7位正好是I2C地址
        private int WriteSlaveIdReg()
        {
            // Writes one register, 0x88, holding the slave ID from textBox_SlvID together with the
            // UVLO disable bit, and returns the DLL code unchanged.
            int i32RspVal = 0;
            // Only slot 0 of the 384-entry arrays is used, because byRegisterNum is 1.
            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            /// DebuggerIt Only one Regs
            sActionArgInput.byRegisterNum = 1;

            //0x36高7位是slaveid
            string strTextBoxI2CAddr = textBox_SlvID.Text;
            // Parses the text as hexadecimal, and a leading 0x is accepted. Text that is not hex,
            // or a value above 0xFF, throws.
            byte bySaveId = Convert.ToByte(strTextBoxI2CAddr, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = bySaveId;

            byte bySlaveId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            byte byUVLO = m_sMotorParamCfg.m_sProtectCfg.byUvloDis;
            // The slave ID goes into bits 1 to 7 and the UVLO flag into bit 0. For example, ID
            // 0x1A with UVLO 1 gives 0x34 + 1 = 0x35. IDs above 0x7F lose their top bit in the
            // byte cast.
            sActionArgInput.adwRegVal[0] = (byte)((bySlaveId << 1) + (byUVLO & 0x1));
            sActionArgInput.adwRegAdd[0] = 0x88;
            // Saves the written byte in m_byREfuseArr[38]. ShowChipIDInfo later takes the slave ID
            // from that slot.
            m_byREfuseArr[38] = (byte)sActionArgInput.adwRegVal[0];
            byte bySelect = 0x01;
            // Selector 1 routes the request through the GPLB32 pass-through, not the FT8215 one
            // used elsewhere in this file.
            i32RspVal = DllDebuggerAPI.DLL_GPLB32CmdPassThrough(bySelect, ref sActionArgInput);

            if (0 != i32RspVal)
                return i32RspVal;
            else
                return i32RspVal;
        }


        /// Set Dev Id When usb connect
        private int SetCurrentDevID()
        {
            // Sends the I2C address typed in textBox_SetI2CAddr to register 0x36, and 0x05 to
            // register 0x37, in one two-register write. StopMotorFlow calls this first.
            int i32RspVal = 0;
            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            sActionArgInput.byRegisterNum = 2;
            sActionArgInput.adwRegAdd[0] = 0x36;
            string strTextBoxI2CAddr = textBox_SetI2CAddr.Text;
            // The same hex parsing rules apply as for the slave ID: an optional 0x prefix, and an
            // exception for bad or too-large input.
            byte byi2cAdd = Convert.ToByte(strTextBoxI2CAddr, 16);
            sActionArgInput.adwRegVal[0] = byi2cAdd;
            sActionArgInput.adwRegAdd[1] = 0x37;
            sActionArgInput.adwRegVal[1] = 0x05;
            //send write part cmd to commApi
            byte bySel = 4;//select debug port
            byte byVal = 5;
            // If the operation type cannot be selected, the method returns 2 without sending
            // anything.
            bool rxNum = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byVal);
            if (!rxNum)
            {
                i32RspVal = 2;
                return i32RspVal;
            }
            // Command code 4 on the FT8215 pass-through is used here as a write. Any nonzero DLL
            // code is returned as it is.
            i32RspVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(4, ref sActionArgInput);
            if (0 != i32RspVal)
            {
                return i32RspVal;
            }
            return i32RspVal;
        }

        /// Get Comm Status
        /// <returns>function return err code</returns>
        private int GetCommStatusCmd()
        {
            // Queries the link and fills m_bySlaveId and m_byCommunicationStatus from the reply.
            // Returns 2 if the operation type cannot be set, otherwise the DLL code.
            int retVal = 0;
            // The status is cleared first, so every early return leaves it at 0. Callers must
            // check the return code before trusting the status.
            m_byCommunicationStatus = 0;

            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            sActionArgInput.byRegisterNum = 2;
            byte bySel = 4;//select debug port
            byte byVal = 5;
            bool rxNum = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byVal);
            if (!rxNum) { retVal = 2; return retVal; }
            // The request arguments go into the value slots, not the address slots. Command 3 then
            // overwrites slot 0 with the slave ID and slot 1 with the link status.
            sActionArgInput.adwRegVal[0] = 0x4;
            //Read 
            sActionArgInput.adwRegVal[1] = 0x1;
            //send write part cmd to commApi
            retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(3, ref sActionArgInput);
            if (0 != retVal)
            {
                return retVal;
            }
            byte SlaveID = (byte)sActionArgInput.adwRegVal[0];
            // 0x7F is kept whole. Any other reply keeps only its low three bits, so 0x2D becomes
            // 0x05.
            if (SlaveID == 0x7f)
                m_bySlaveId = SlaveID;
            else
                m_bySlaveId = (byte)(SlaveID & 0x07);
            m_byCommunicationStatus = (byte)sActionArgInput.adwRegVal[1];
            return retVal;
        }
        /// <summary>
        /// Wraps GetCommStatusCmd. When the link status is 0, it copies the reported slave ID into
        /// the configuration and into textBox_SetI2CAddr.
        /// </summary>
        private int GetCommStatus()
        {
            int retVal = 0;
            m_byCommunicationStatus = 0;
            retVal = GetCommStatusCmd();
            if (0 != retVal)
            {
                return retVal;
            }

            if (0 == m_byCommunicationStatus)
            {
                UInt32 SlaveAddr = m_bySlaveId;
                m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)(SlaveAddr & 0xff);

                // Shown as two uppercase hex digits with a prefix, for example 0x05.
                // SetCurrentDevID later parses this same text back.
                string strTextBoxI2CAddr = String.Format("0x{0:X2}", m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
                textBox_SetI2CAddr.Text = strTextBoxI2CAddr;
            }
            return retVal;
        }
        /// <summary>
        /// byVal is passed as the operation-type selector, not as a register value. The operation
        /// value is always 5, and the request sends 0x4 and 0 through command code 4.
        /// </summary>
        private int SetCommStatusCmd(byte byVal)
        {
            int retVal = 0;

            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.byRegisterNum = 2;
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            byte bySel = byVal;//select debug port   
            byte byTempVal = 5;
            bool bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byTempVal);
            if (!bResVal)
            {
                retVal = 2;
                return retVal;
            }
            sActionArgInput.adwRegVal[0] = 0x4;
            //Write 
            sActionArgInput.adwRegVal[1] = 0;
            //send write part cmd to commApi
            retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(4, ref sActionArgInput);
            if (0 != retVal)
            {
                return retVal;
            }
            return retVal;
        }
        /// <summary>
        /// Polls the link status at most twice and returns 0 on success. It returns 1 if the
        /// operation type cannot be set, 2 if the last DLL call failed, and 3 after showing a
        /// message when the status is 1.
        /// </summary>
        private int ScanI2CAddrDevID()
        {
            int retVal = 0;

            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.byRegisterNum = 2;
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            byte bySel = 4;//select debug port   
            byte byTempVal = 5;
            bool bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byTempVal);
            if (!bResVal)
            {
                retVal = 1;
                return retVal;
            }

            // Two attempts. Any attempt that does not end with a successful call and status 0 is
            // followed by a 1 s sleep, so this can block the calling thread for about two seconds.
            int intRetryTimeLimit = 2;
            for (int i = 0; i <= (intRetryTimeLimit - 1); i++)
            {
                sActionArgInput.adwRegVal[0] = 0x4;
                //Read 
                sActionArgInput.adwRegVal[1] = 0;
                //send write part cmd to commApi
                retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(3, ref sActionArgInput);
                if (0 == retVal)
                {
                    // The status is updated only when the DLL call succeeded, so a failed attempt
                    // keeps the value from an earlier success or earlier code.
                    m_byCommunicationStatus = (byte)sActionArgInput.adwRegVal[1];
                    if (m_byCommunicationStatus == 0)
                    {
                        break;
                    }
                }
                Thread.Sleep(1000);
            }

            // Only the final attempt's DLL code counts. A failure followed by a success still
            // returns 0.
            if (0 != retVal)
            {
                retVal = 2;
                return retVal;
            }

            // Status values other than 0 and 1 fall through and return 0.
            if (m_byCommunicationStatus == 1)
            {
                retVal = 3;
                MessageBox.Show("Communication fail, Are you sure to connect the target?");
                return retVal;
            }

            byte SlaveID = (byte)sActionArgInput.adwRegVal[0];
            return retVal;
        }

        /// <summary>
        /// Selects operation type 5 and sends command 4 with an empty one-register request. If that
        /// succeeds, it disables the debug buttons, switches to operation type 1, and sends command
        /// 7 for register 0.
        /// </summary>
        private void btn_WriteID_Click(object sender, RoutedEventArgs e)
        {
            int retVal = 0;

            DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
            sActionArgInput.byRegisterNum = 1;
            sActionArgInput.adwRegAdd = new uint[384];
            sActionArgInput.adwRegVal = new uint[384];
            //reset chip
            byte bySel = 5;//select debug port 
            byte byTempVal = 5;
            bool bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byTempVal);

            if (!bResVal)
            {
                retVal = 2;
                return;
            }
            // The status is set to 1 here only when the command-4 call fails. That choice decides
            // which branch runs below.
            m_byCommunicationStatus = 0;
            retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(4, ref sActionArgInput);
            if (0 != retVal)
            {
                m_byCommunicationStatus = 1;
            }
            byte byQueryCnt = 0;
            if (m_byCommunicationStatus == 1)
            {
                MessageBox.Show("Communication fail, Are you sure to connect the target?");
            }
            else
            {
                byQueryCnt = 0xff;
                // This handler does not turn the debug buttons back on. btn_ReadID_Click turns
                // them on again through m_bFindDev.
                EnableDebugButtons(false);

                bySel = 1;//select debug port 
                // The results of this operation-type call and of command 7 are not checked.
                bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byTempVal);
                //only one regs
                sActionArgInput.byRegisterNum = 1;
                sActionArgInput.adwRegAdd[0] = 0x00;
                sActionArgInput.adwRegVal[0] = 0x00;
                retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(7, ref sActionArgInput);
            }
        }

        /// <summary>
        /// Pairs with RestoreReadThread; callers place a suspend before a device command and a
        /// restore after it.
        /// </summary>
        private int SurspendReadThread()
        {

            // A flag value of 1 means background reading is on. m_wReadThreadSuspended records
            // that it was switched off here. It is never reset in this method, so every later
            // restore sets the flag back to 1.
            if (DllDebuggerAPI._sStatusPollEn == 1)
            {
                DllDebuggerAPI._sStatusPollEn = 0;
                m_wReadThreadSuspended = 1;
                // The 20 ms wait happens only when polling was actually on. A call while already
                // suspended returns at once.
                Thread.Sleep(20);
            }
            return 0;
        }
        /// <summary>
        /// Always returns 0.
        /// </summary>
        private int RestoreReadThread()
        {
            // Sets the flag back only if a suspend has happened at least once.
            if (m_wReadThreadSuspended != 0)
                DllDebuggerAPI._sStatusPollEn = 1;
            return 0;
        }

        /// <summary>
        /// Read and write the default  value 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_ReadID_Click(object sender, RoutedEventArgs e)
        {
            // The handler follows a fixed sequence and stops at the first failure. It suspends
            // polling, sends command 7, scans the link, and checks that register 0x01 reads 0x02.
            // It then reads register 0x88, writes 0x80 to register 0x00, shows the IDs, and
            // finally runs a stop operation.
            int retVal = 0;
            int totalAct = 0;
            int byTempVal = 0;
            DllDebuggerAPI.S_PreReg sActionArgInput;
            byte bySel, byVal;
            bool bResVal;
            ushort wTestCmdSlaveID;
            uint valUint;
            byte byTest;
            //Is device searched.
            // The enabled state of the read button is used to tell whether a device has been
            // found.
            if (!btn_ReadID.IsEnabled)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                return;
            }
            else
            {
                //surspend  Read Thread
                SurspendReadThread();
                // One request object is reused for every step, so each step reloads only the slots
                // it needs. Other slots keep values from earlier replies.
                sActionArgInput = new DllDebuggerAPI.S_PreReg();
                sActionArgInput.adwRegAdd = new uint[384];
                sActionArgInput.adwRegVal = new uint[384];
                bySel = 2;//select debug port 
                byVal = 49;
                // Arguments are passed here as (byVal, bySel), so the DLL receives 49 first and 2
                // second. This is the reverse of the order in the methods above.
                bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(byVal, bySel);
                //only one regs  Continuous reading, continuous address reading.
                sActionArgInput.byRegisterNum = 1;
                //audit first add, actually only read 1
                sActionArgInput.adwRegAdd[0] = 0x00;
                sActionArgInput.adwRegVal[0] = 0x0;
                // The result of command 7 is not checked; it is overwritten by the scan result two
                // lines below.
                totalAct = DllDebuggerAPI.DLL_FT8215CmdPassThrough(7, ref sActionArgInput);
                

                // Waits 80 ms after command 7 before scanning.
                Thread.Sleep(80);
                totalAct = ScanI2CAddrDevID();
                // Every exit path from here on calls RestoreReadThread before returning, so
                // polling is switched back on.
                if (0 != totalAct)
                {
                    RestoreReadThread();//resume  Read Thread
                    MessageBox.Show("usb communication fail.");
                    return;
                }
                // ScanI2CAddrDevID has already shown its message for status 1, so this exit is
                // silent.
                if (m_byCommunicationStatus == 1)
                {
                    RestoreReadThread();//resume  Read Thread
                    return;
                }

                //Read EF15_296
                //only one regs  Continuous reading, continuous address reading.
                sActionArgInput.byRegisterNum = 1;
                //audit first add, actually only read 1
                sActionArgInput.adwRegAdd[0] = 0x01;
                sActionArgInput.adwRegVal[0] = 0x0;
                byVal = 19;
                bySel = 19;
                bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(byVal, bySel);
                // Command code 0 reads register 0x01 into slot 0. Any value other than 0x02 ends
                // the handler without a message.
                totalAct = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sActionArgInput);
                if ((0 != totalAct) || ((byte)sActionArgInput.adwRegVal[0] != 0x02))
                {
                    RestoreReadThread();//resume  Read Thread
                    return;
                }
                // The checked value, always 0x02 at this point, becomes the chip ID passed to
                // ShowChipIDInfo.
                m_byREfuseArr[39] = (byte)sActionArgInput.adwRegVal[0];


                byVal = 19;
                bySel = 19;
                bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(byVal, bySel);
                if (!bResVal)
                {
                    RestoreReadThread();//resume  Read Thread
                    totalAct = 2;
                     return;
                }
                //Read EFcfg1_88
                sActionArgInput.byRegisterNum = 1;
                //audit first add, actually only read 1
                sActionArgInput.adwRegAdd[0] = 0x88;
                // Reads register 0x88, the same register WriteSlaveIdReg writes. Its low byte is
                // saved in byTest.
                totalAct = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sActionArgInput);
                if (0 != totalAct)
                {
                    MessageBox.Show("usb communication fail.");
                    RestoreReadThread();//resume  Read Thread
                    return;
                }
                byTest = (byte)sActionArgInput.adwRegVal[0];


                bySel = 5;//select debug port 
                byVal = 5;
                bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(byVal, bySel);
                if (!bResVal)
                {
                    RestoreReadThread();//resume  Read Thread
                    totalAct = 2;
                    return;
                }
                wTestCmdSlaveID = 0x80;
                //First entrance to i2 C
                // cmd_reg_flash write 128 to 00h 
                //This can be done by the i2C command broker operation.

                sActionArgInput.adwRegAdd[0] = 0x00;
                // Sends 0x80 for register 0x00 through command 0 after switching to operation type
                // 5.
                sActionArgInput.adwRegVal[0] = wTestCmdSlaveID;
                totalAct = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sActionArgInput);
                //gplb32 return Val is boolean
                if (0 != totalAct)
                {
                    RestoreReadThread();//resume  Read Thread
                    MessageBox.Show("read bflash Fail...");
                    return;
                }
 
                // Entry into I2C counts as failed only when slot 0 still reads 0x80 and slot 111
                // is not 0x01. Any other reply goes on.
                if (((byte)sActionArgInput.adwRegVal[0] == 0x80) && ((byte)sActionArgInput.adwRegVal[111] != 0x01))
                {
                    RestoreReadThread();//resume  Read Thread
                    MessageBox.Show("Failed to enter I2C!");
                    return;
                }

                //clear gui display
                valUint = 0x0;
                // Resets four combo boxes on adWindow to fixed positions before the fresh values
                // are shown.
                adWindow.comboBox_newFunc.SelectedIndex = 0;
                adWindow.comboBox_restaEn.SelectedIndex = 1;
                adWindow.comboBox_lamd.SelectedIndex = 1;
                adWindow.comboBox_IsdFwMd.SelectedIndex = 1;
                ///read spintop register.
                byTest = (byte)(byTest & 0x0E);
                m_byREfuseArr[38] = byTest;
                ShowChipIDInfo(m_byREfuseArr[38], m_byREfuseArr[39]);
                // Turns the debug buttons on or off according to m_bFindDev, which
                // btn_WriteID_Click may have left off.
                EnableDebugButtons(m_bFindDev);
                // Polling is restored before the stop, so status reads continue while the motor
                // winds down.
                RestoreReadThread();//resume  Read Thread
                byte byCtlMode = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                // bySpdCtrlMd is set to 2 only while ExecuteStopOperation runs and is restored
                // afterwards. In this file, mode 2 is the one that lets StopMotorFlow go on to
                // stop a running motor.
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = 2;
                m_eBtnOptType = MainWindow.E_BtnOptType.eBtn_OPT_STOP;
                ExecuteStopOperation();
                m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = byCtlMode;
            }


        }
        /// <summary>
        /// display button
        /// </summary>
        /// <param name="bParamEn"></param>
        /// <returns></returns>
        private int EnableDebugButtons(bool bParamEn)
        {
            // Only btnDebug and btnStartBw follow the flag, and the method always returns 0.
            bool bRetVal = bParamEn;
            btnDebug.IsEnabled = bRetVal;
            btnStartBw.IsEnabled = bRetVal;
            return 0;
        }

        /// <summary>
        /// Shows a slave ID and, when it is nonzero, a chip ID as two-digit hex text.
        /// </summary>
        private int ShowChipIDInfo(byte bySlaveId, byte byChipId)
        {
            int retVal = 0;
            // 00H -> bit3~ bit1
            byte bySlave = bySlaveId;
            // Drops bit 0, which holds the UVLO flag in the packed byte. For example, 0x04 gives
            // 0x02, and 0x35 gives 0x1A.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = (byte)((bySlave >> 1) & 0xFF);
            string strTextBoxI2CAddr = String.Format("0x{0:X2}", m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId);
            textBox_SetI2CAddr.Text = strTextBoxI2CAddr;
            // Both textboxes get the same text, so a later SetCurrentDevID or WriteSlaveIdReg
            // sends this ID unless the user edits it.
            textBox_SlvID.Text = strTextBoxI2CAddr;

            // A chip ID of 0 leaves textBox_SetChipID unchanged.
            if (0 != byChipId)
            {
                string strTextBoxChipID = String.Format("0x{0:X2}", byChipId);
                textBox_SetChipID.Text = strTextBoxChipID;
            }
            return retVal;
        }


        #region tabControl Change Event
        /// <summary>
        /// tabControl 中的页面索引发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //避免early evaluation
            if (e.Source.GetType() == typeof(TabControl))
            {
                //如果改变选中Tab,则改变当前选中栏
                int currentTabIndex = this.tabControl1.SelectedIndex;
                // SelectionChanged is a bubbling routed event, so selection changes in child
                // ComboBoxes or ListBoxes also arrive here. Only events raised by a TabControl
                // update the tab state.
                InitTabControl((byte)currentTabIndex);
            }
            else
            {
                // Marking other sources as handled stops them from bubbling further up the tree.
                e.Handled = true;
            }
        }
        private int InitTabControl(byte byTabIndex)
        {
            int retVal = 0;
            // Every call first resets all controls to the normal state, so leaving tab 6 undoes
            // what it hid or disabled.
            btnDebug.Visibility = Visibility.Visible;
            btnStartBw.Visibility = Visibility.Visible;
            textBox_SlvID.IsEnabled = true;
            textBox_UID1.IsEnabled = true;
            // btn_WriteID takes its enabled state from btn_ReadID, so it is available only when
            // reading is.
            btn_WriteID.IsEnabled = btn_ReadID.IsEnabled;
            m_byTabIndex = 0;
            // Tab index 6 hides the debug and start buttons, locks the ID fields, and records 5 in
            // m_byTabIndex. Every other tab records 0.
            if (byTabIndex == 6)
            {
                btnDebug.Visibility = Visibility.Hidden;
                btnStartBw.Visibility = Visibility.Hidden;
                textBox_SlvID.IsEnabled = false;
                textBox_UID1.IsEnabled = false;
                btn_WriteID.IsEnabled = false;
                m_byTabIndex = 5;
            }
            return retVal;
        }
        #endregion
        /// <summary>
        /// Stop operation
        /// </summary>
        /// <returns></returns>
        private int StopMotor()
        {
            // Does nothing and returns 0 when m_wRunningSpeed is already 0. Otherwise it writes 0
            // to registers 0x02 and 0x03, then waits until the speed reads zero.
            int retVal = 0;
            bool bResult = false;
            if (m_wRunningSpeed != 0)
            {
                DllDebuggerAPI.S_PreReg sActionArgInput = new DllDebuggerAPI.S_PreReg();
                sActionArgInput.adwRegAdd = new uint[384];
                sActionArgInput.adwRegVal = new uint[384];
                sActionArgInput.byRegisterNum = 2;
                //eeprom 0x02 = 0, Hall override eeprom FG mode, settings are not saved during operation.
                sActionArgInput.adwRegAdd[0] = 0x02;
                sActionArgInput.adwRegVal[0] = 0;
                sActionArgInput.adwRegAdd[1] = 0x03;
                //cmd reg 0x03 = 0, discontinued start
                sActionArgInput.adwRegVal[1] = 0;

                byte bySel = 1;
                byte byVal = 2;
                bResult = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byVal);
                // An operation-type failure returns 2 before polling is touched, so the read flag
                // stays as it was.
                if (!bResult) { retVal = 2; return retVal; }

                ///////////////////////pause thread
                SurspendReadThread();
                // Command code 1 sends both register writes in one request while polling is
                // suspended.
                retVal = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sActionArgInput);
                if (0 != retVal)
                {
                    RestoreReadThread();
                    return retVal;
                }
                RestoreReadThread();


                // This wait ends only when m_wRunningSpeed becomes 0. The read flag is restored
                // just above so that reading carries on while the motor slows down.
                while (m_wRunningSpeed != 0)
                {
                    // Checks every 20 ms. m_wRunningSpeed is not changed in this method, so the
                    // loop depends on it being updated while polling is on.
                    Thread.Sleep(20);

                    if (m_wRunningSpeed == 0)
                    {
                        SurspendReadThread();
                        // After the speed reaches zero, polling is switched off and the method
                        // waits a further 150 ms, then another 50 ms below.
                        Thread.Sleep(150);
                        break;
                    }

                }
                // The method returns with the read flag cleared whenever the motor was running.
                // The second suspend does nothing when the loop already cleared it.
                Thread.Sleep(50);
                SurspendReadThread();

            }
            return retVal;
        }

        /// <summary>
        /// Decides whether a running motor must be stopped before an operation. It returns 0 when
        /// the motor is already idle and nonzero on link failures. In speed-control mode 2 it may
        /// stop the motor and cancel the background worker.
        /// </summary>
        private int StopMotorFlow()
        {
            // Writes the address from textBox_SetI2CAddr to the device before any status query.
            int retVal = SetCurrentDevID();
            DllDebuggerAPI.S_ByteArrayDef sReadVal = new DllDebuggerAPI.S_ByteArrayDef();
            sReadVal.byStatusBuf = new byte[64];
            byte bySel = 4;
            byte byVal = 19;
            bool bResVal = DllDebuggerAPI.DLL_GPLB32SetOptType(bySel, byVal);
            /// 多查询几次
            uint byBuffSize = 64;
            // Uses the serial of the first entry in m_DevList. ElementAt throws if the list is
            // empty, so at least one device must be listed.
            string strUsbSn = m_DevList.ElementAt(0).m_strDevSN;

            int i32Idx = 0;

            // Up to three passes. Each pass reads a 64-byte status buffer and the link status,
            // combining both return codes with bitwise OR. Any nonzero code ends the method with a
            // message.
            for (i32Idx = 0; i32Idx < 3; i32Idx++)
            {
                retVal = DllDebuggerAPI.DLL_GPLB32DownloaderGetNandID(strUsbSn, byBuffSize, ref sReadVal, 1);
                retVal |= GetCommStatus();

                if (0 != retVal)
                {
                    MessageBox.Show("usb communication fail.", "SMF");
                    return retVal;
                }
                if (m_byCommunicationStatus == 1)
                {
                    // On the second pass with status 1, the link is rescanned. If it still reports
                    // 1, the method returns 0 right away. If the rescan clears it, the loop
                    // continues to the third pass.
                    if (i32Idx == 1)
                    {
                        retVal = ScanI2CAddrDevID();
                        if (0 != retVal)
                        {
                            MessageBox.Show("usb communication fail.", "SMF Scan");
                            return retVal;

                        }
                        if (m_byCommunicationStatus == 1)
                        {
                            return retVal;
                        }

                    }
                }
                else
                {
                    // Any status other than 1 stops the retries, and the last buffer read is used.
                    break;
                }


            }

            // Byte 0 of the last buffer read is the motor state. If all three passes reported
            // status 1, this byte comes from the third read.
            m_byMotorStatus = sReadVal.byStatusBuf[0];
            i32Idx = 0;//clear count

            // States 0, 7 and 8 are treated as already stopped, so no stop is needed.
            if ((m_byMotorStatus == 0) || (m_byMotorStatus == 7) || (m_byMotorStatus == 8))
            {
                return 0;
            }
            else
            {
                MessageBoxResult msgRslt;


                // Only for FG Mode or no long push uc_ctlmode==2
                byte bySpdCtlMode = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
                if (bySpdCtlMode != 2)
                {
                    msgRslt = MessageBox.Show("Please stop motor first and try again.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    // Returns retVal, which is 0 here because every nonzero code has already
                    // returned.
                    return retVal;
                }

                /// For ON/OFF test Mode True, Not show Stop operation
                if (m_eBtnOptType != MainWindow.E_BtnOptType.eBtn_OPT_ON_OFF_TEST)
                {
                    msgRslt = MessageBox.Show("Do you want to execute this operation? It will stop motor if you do", "Warning", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    if (msgRslt == MessageBoxResult.Cancel)
                    {
                        return retVal;
                    }
                }

                retVal = 0;
                retVal = StopMotor();
                if (0 != retVal)
                {
                    return retVal;
                }

                // After the motor stops, the background worker is cancelled. Its completion then
                // shows the pause state through CompleteWork.
                CancelBackWorker();
                Thread.Sleep(20);
            }

            return retVal;
        }




        /// <summary>
        /// Scales a value into fixed point by 2 to the power wFormatCnt and truncates toward zero.
        /// For example, 0.5 with 12 gives 0.5 × 4096 = 2048, and 0.3 with 8 gives 76.8, truncated
        /// to 76.
        /// </summary>
        private uint GetQFamatVal(double fVal, ushort wFormatCnt)
        {
            ///q0.15, q0.16 special process   
            uint dwVal = 0;
            switch (wFormatCnt)
            {
                case 8:
                    dwVal = (uint)(fVal * 0x100);
                    break;
                case 10:
                    dwVal = (uint)(fVal * 0x400);
                    break;
                case 11:
                    dwVal = (uint)(fVal * 0x800);
                    break;
                case 12:
                    dwVal = (uint)(fVal * 0x1000);
                    break;
                case 13:
                    dwVal = (uint)(fVal * 0x2000);
                    break;
                case 15:
                    dwVal = (uint)(fVal * 0x8000);
                    break;
                case 16:
                    // Format 16 ignores the input and always returns 0xFFFF. Format 17 multiplies
                    // by 0xFFFF.
                    dwVal = 0xFFFF;
                    break;
                case 17:
                    dwVal = (uint)(fVal * 0xFFFF);
                    break;
            }
            // Any format count not listed returns 0.
            return dwVal;
        }

        /// <summary>
        /// Maps a value to a step from the table below and records its index, 0 to 7, in
        /// m_byPowerSel. For example, 100 falls in the range up to 256, so it returns 64 with
        /// selector 3.
        /// </summary>
        private ushort GetPowerExponent(ushort wPowerTmp)
        {
            ushort wRetVal = 0;

            // Values up to 2 show an error message, return 0, and set selector 0.
            if (wPowerTmp <= 2)
            {
                m_byPowerSel = 0;
                MessageBox.Show("PowerExponent err");
            }
            else if (wPowerTmp <= 4)
            {
                wRetVal = 2;
                m_byPowerSel = 0;
            }
            else if (wPowerTmp <= 16)
            {
                wRetVal = 4;
                m_byPowerSel = 1;
            }
            else if (wPowerTmp <= 64)
            {
                wRetVal = 16;
                m_byPowerSel = 2;
            }
            else if (wPowerTmp <= 256)
            {
                wRetVal = 64;
                m_byPowerSel = 3;
            }
            else if (wPowerTmp <= 1024)
            {
                wRetVal = 256;
                m_byPowerSel = 4;
            }
            else if (wPowerTmp <= 4096)
            {
                wRetVal = 1024;
                m_byPowerSel = 5;
            }
            else if (wPowerTmp <= 16384)
            {
                wRetVal = 4096;
                m_byPowerSel = 6;
            }
            else
            {
                // Anything above 16384 is capped at 16384 with selector 7.
                wRetVal = 16384;
                m_byPowerSel = 7;
            }

            return wRetVal;
        }
        /// <summary>
        /// Converts a current to a register value. The current is multiplied by m_fHW_RSHUNT and
        /// m_fHW_AMPGAIN, divided by m_fHW_ADC_REF, and then put into fixed point. For example, 2 ×
        /// 0.05 × 8 / 5 = 0.16, which with format 12 gives 655.
        /// </summary>
        private uint GetIValue(float fCurr_Value, ushort wFormatCnt)
        {
            uint dwTemp = 0;
            float TempCurrThrd = (fCurr_Value) * m_fHW_RSHUNT * m_fHW_AMPGAIN / m_fHW_ADC_REF;
            dwTemp = GetQFamatVal(TempCurrThrd, wFormatCnt);
            return dwTemp;
        }
        /// <summary>
        /// Indexes 0 to 3 map to 4.5, 5, 3 and 4. Any other index falls back to 4.5, the same as
        /// index 0.
        /// </summary>
        private float GetAdcRefVoltage(byte byAdcIndex) //Q2
        {
            float fRetVal = 4.5f;
            switch (byAdcIndex)
            {
                case 0:
                    fRetVal = 4.5f;
                    break;
                case 1:
                    fRetVal = 5;
                    break;
                case 2:
                    fRetVal = 3;
                    break;
                case 3:
                    fRetVal = 4;
                    break;
                default:
                    break;
            }
            return fRetVal;
        }

        /// <summary>
        /// Indexes 0 to 3 map to gains 4, 8, 12 and 16. Any other index gives 2.
        /// </summary>
        private float GetAmpGain(byte byApmIndex) //Q21
        {
            float fRetVal = 2;
            switch (byApmIndex)
            {
                case 0:
                    fRetVal = 4;
                    break;
                case 1:
                    fRetVal = 8;
                    break;
                case 2:
                    fRetVal = 12;
                    break;
                case 3:
                    fRetVal = 16;
                    break;
                default:
                    break;
            }
            return fRetVal;
        }

        /// <summary>
        /// Maps 16 supported base frequencies to indexes 0 to 15. Any unlisted value returns 11,
        /// the same index as 1600.
        /// </summary>
        private ushort GetFreqBaseIdx(ushort wFreqBaseIdx)//Q24
        {
            ushort wRetIdx = 11;

            switch (wFreqBaseIdx)
            {
                case 100:
                    wRetIdx = 0;
                    break;
                case 160:
                    wRetIdx = 1;
                    break;
                case 200:
                    wRetIdx = 2;
                    break;
                case 250:
                    wRetIdx = 3;
                    break;
                case 320:
                    wRetIdx = 4;
                    break;
                case 400:
                    wRetIdx = 5;
                    break;
                case 500:
                    wRetIdx = 6;
                    break;
                case 640:
                    wRetIdx = 7;
                    break;
                case 800:
                    wRetIdx = 8;
                    break;
                case 1000:
                    wRetIdx = 9;
                    break;
                case 1280:
                    wRetIdx = 10;
                    break;
                case 1600:
                    wRetIdx = 11;
                    break;
                case 2000:
                    wRetIdx = 12;
                    break;
                case 2560:
                    wRetIdx = 13;
                    break;
                case 3200:
                    wRetIdx = 14;
                    break;
                case 4000:
                    wRetIdx = 15;
                    break;
                default:
                    break;
            }
            return wRetIdx;
        }


        /// <summary>
        /// Works out the voltage, current and speed bases from the stored configuration and saves
        /// them in fields. In speed-loop mode it also updates the speed textbox tooltips.
        /// </summary>
        private int CacluCurrenAndSpeedBase()
        {
            // Voltage , Speed  Current Base
            byte byVrefsel = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;

            float fRefVoltage = GetAdcRefVoltage(byVrefsel);
            float fRVVoltage = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;

            // Worked example: reference 5 and fRV 10 give 5 × 10 / 1.732, about 28.87.
            float fVoltatge_Base = (float)(fRefVoltage * fRVVoltage / 1.732);
            m_fMotorVoltageBase = fVoltatge_Base;


            byte bFandaBeiShu = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            float fGain = GetAmpGain(bFandaBeiShu);
            float fCaiyangDianzu = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;

            // Worked example: reference 5, gain 8 and resistor 0.05 give 5 / 8 / 0.05 = 12.5. A
            // resistor of 0 gives infinity rather than an exception.
            float fCurrent_Base = (float)(fRefVoltage / fGain / fCaiyangDianzu);
            m_fMotorCurrentBase = fCurrent_Base;

            ushort wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            byte byPollpairs = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;

            // This is integer arithmetic and is converted to float only afterwards, so fractions
            // are lost. 60 × 250 / 7 gives 2142, not 2142.86. A pole-pair count of 0 throws
            // DivideByZeroException.
            float fSpeedBase = (float)(60 * wFreqBase / byPollpairs);
            m_fMotorSpeedBase = fSpeedBase;

            byte byCtlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            if (byCtlMode == Speed_LOOP)
            {
                // The minimum speed range is half the speed base, and the maximum is the full
                // base. For example, a base of 15000 gives 0-7500 and 0-15000.
                textBox_MinSpeed.ToolTip = string.Format("range:0-{0:d} integer", (int)(m_fMotorSpeedBase / 2));
                textBox_MaxSpeed.ToolTip = string.Format("range:0-{0:d} integer", (int)m_fMotorSpeedBase);
            }
            return 0;
        }

        /// <summary>
        /// Maps a lead angle to a 3-bit selector by exact float comparison. Only the listed values
        /// match. For example, 5.64f gives 2, while 5.6f falls through to 7, the same as the
        /// largest setting.
        /// </summary>
        private byte GetLeadAnglebyValue(float fLeadAngle)
        {
            float leadAngle_ = fLeadAngle;
            byte bySelectRegVal = 0;

            if (leadAngle_ == 0f)
                bySelectRegVal = 0;
            else if (leadAngle_ == 2.82f)
                bySelectRegVal = 1;
            else if (leadAngle_ == 5.64f)
                bySelectRegVal = 2;
            else if (leadAngle_ == 8.47f)
                bySelectRegVal = 3;
            else if (leadAngle_ == 11.3f)
                bySelectRegVal = 4;
            else if (leadAngle_ == 14.1f)
                bySelectRegVal = 5;
            else if (leadAngle_ == 16.9f)
                bySelectRegVal = 6;
            else
                bySelectRegVal = 7;

            return bySelectRegVal;
        }

        /// <summary>
        /// The switch has only a default case, so the input byte is returned unchanged.
        /// </summary>
        private byte GetRevBrakeSpeed(byte byRevBrakeSpeed)
        {
            byte byRetVal = 0;

            switch (byRevBrakeSpeed)
            {
                default:
                    byRetVal = byRevBrakeSpeed;
                    break;
            }

            return byRetVal;

        }
        #endregion Debugger dll Call method
    }






}
