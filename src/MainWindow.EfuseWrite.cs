/*
 * Validates four numeric text boxes when they lose focus, sets supply-related fields and threshold
 * labels from two radio buttons, toggles the on/off test flag, and runs a device block write with
 * verification through DllDebuggerAPI. Each device step calls DLL_GPLB32SetOptType to pick an
 * operation, then DLL_FT8215CmdPassThrough with an S_PreReg. For block transfers, slot 0 of that
 * S_PreReg holds an address and a length, and the later slots carry the data. btn_WriteEfuse_Click
 * builds the status bar, writes from m_byWEfuseBitArr or m_byREfuseBitArr depending on
 * m_byWriteBufSrcMode, and leaves its result in m_wDownloadFlag, which Downloadtimer_Tick polls to
 * show PASS or FAIL. Bit2Byte and Byte2Bit convert between byte values and arrays holding one
 * entry per bit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;
using System.IO.Ports;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 电动参数点击事件
        /// <summary>
        /// Checks the text only when the box loses focus. Text that float.Parse rejects, or a value
        /// outside 0 to 1, shows a message and refills the box: from fDianGan when
        /// m_byIsLoadDefault is 1, otherwise from the TextBox_DianGan window resource. A value that
        /// passes stays only in the text box; this handler does not store it anywhere.
        /// </summary>
        public void textBox_DianGan_LostFocus(object sender, RoutedEventArgs e)
        {
            string str = textBox_DianGan.Text;
            int iErrExit = 0;
            try
            {
                // float.Parse uses the current culture, so the accepted decimal separator depends
                // on the machine's settings; an empty box throws and lands in the catch below.
                float number = float.Parse(str);
                if (number < 0 || number > 1.0)
                {
                    MessageBox.Show("invalid value, please input float data between 0.00000 and 1.00000.");
                    iErrExit = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.00000 and 1.00000.");
                iErrExit = 1;
            }
            // iErrExit joins the two failure paths (out of range and unparsable), so the restore
            // logic appears only once.
            if (iErrExit != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_DianGan.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString();
                }
                else
                {
                    textBox_DianGan.Text = this.FindResource("TextBox_DianGan").ToString();
                }
            }
        }


        /// <summary>
        /// Same pattern as textBox_DianGan_LostFocus, with the range widened to 0 through 100 and
        /// the fallback taken from fFanDianDongShi or the TextBox_FanDianDongShi resource.
        /// </summary>
        public void textBox_FanDianDongShi_LostFocus(object sender, RoutedEventArgs e)
        {
            string str = textBox_FanDianDongShi.Text;
            int iErrExit = 0;

            try
            {
                float number = float.Parse(str);
                if (number < 0 || number > 100.0)
                {
                    MessageBox.Show("invalid value, please input float data between 0.0000 and 100.0000.");
                    iErrExit = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.0000 and 100.0000.");
                iErrExit = 1;
            }
            if (iErrExit != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_FanDianDongShi.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString();
                }
                else
                {
                    textBox_FanDianDongShi.Text = this.FindResource("TextBox_FanDianDongShi").ToString();
                }
            }
        }

        /// <summary>
        /// Same pattern, but the lower bound is 0.001 rather than 0, so an input of exactly 0 is
        /// rejected; the restore value is fCaiYangDDianZu or the TextBox_CaiYandDianZu resource.
        /// </summary>
        public void textBox_CaiYandDianZu_LostFocus(object sender, RoutedEventArgs e)
        {
            string str = textBox_CaiYandDianZu.Text;
            int iErrExit = 0;

            try
            {
                float number = float.Parse(str);
                if (number < 0.001 || number > 2.0)
                {
                    MessageBox.Show("invalid value, please input float data between 0.001 and 2.000.");
                    iErrExit = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 0.001 and 2.000.");
                iErrExit = 1;
            }
            if (iErrExit != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_CaiYandDianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString();
                }
                else
                {
                    textBox_CaiYandDianZu.Text = this.FindResource("TextBox_CaiYandDianZu").ToString();
                }
            }
        }

        /// <summary>
        /// Accepts values from 1 through 200 inclusive; failures are handled the same way as in the
        /// other three boxes.
        /// </summary>
        private void textBox_RV_LostFocus(object sender, RoutedEventArgs e)
        {
            string str = textBox_RV.Text;
            int iErrExit = 0;

            try
            {
                // The restored text comes from the float fRV, which the VdcAdj buttons set to 12
                // or 6.5.
                float number = float.Parse(str);
                if (number < 1 || number > 200)
                {
                    MessageBox.Show("invalid value, please input float data between 1.0 and 200.0.");
                    iErrExit = 1;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("invalid value, please input float data between 1.0 and 200.0.");
                iErrExit = 1;
            }
            if (iErrExit != 0)
            {
                if (m_byIsLoadDefault == 1)
                {
                    textBox_RV.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString();
                }
                else
                {
                    textBox_RV.Text = this.FindResource("TextBox_RV").ToString();
                }
            }

        }

        /// <summary>
        /// Selects byVdcAdj 0 with fRV 12, then relabels the two threshold radio buttons as fixed
        /// fractions of fRV: 0.078125 × 12 = 0.9375 and 0.15625 × 12 = 1.875, each printed with
        /// three decimals and a trailing " V".
        /// </summary>
        private void radioButton_VdcAdj12_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = 12;
            // The second label is twice the first, because 0.15625 is 2 × 0.078125.
            radioBtn_OuvpThr0.Content = (0.078125 * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
            radioBtn_OuvpThr1.Content = (0.15625 * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
            // The OVP and UVP texts are refreshed only after byVdcAdj and fRV have been updated.
            ShowOvpThrText();
            ShowUvpThrText();
        }

        /// <summary>
        /// Counterpart of radioButton_VdcAdj12_Checked with byVdcAdj 1 and fRV 6.5, giving 0.078125
        /// × 6.5 = 0.5078125 (shown as 0.508 V) and 0.15625 × 6.5 = 1.015625 (shown as 1.016 V).
        /// </summary>
        private void radioButton_VdcAdj65_Checked(object sender, RoutedEventArgs e)
        {
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 1;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = 6.5f;
            radioBtn_OuvpThr0.Content = (0.078125 * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
            radioBtn_OuvpThr1.Content = (0.15625 * m_sMotorParamCfg.m_sMotorParamHwCfg.fRV).ToString("0.000 V");
            ShowOvpThrText();
            ShowUvpThrText();
        }
        #endregion
        
        #region 输出功能点击函数
        /// <summary>
        /// IsChecked is a nullable bool and only true enables the test, so an indeterminate (null)
        /// state counts as unchecked. The byte flag in m_sOnOffTestCfg is written before
        /// InitOnOffConfig receives the matching bool.
        /// </summary>
        private void checkBox_EnNewOnOffTest_Click(object sender, RoutedEventArgs e)
        {
            bool ckEnable;
            if (checkBox_EnNewOnOffTest.IsChecked == true)
            {
                ckEnable = true;
                this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 1;
            }
            else
            {
                ckEnable = false;
                this.m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0;
            }
            InitOnOffConfig(ckEnable);
        }

        #endregion

        # region Downloadtimer定时函数
        /// <summary>
        /// Polls m_wDownloadFlag, which btn_WriteEfuse_Click sets to 0 when a write starts, 1 when
        /// the CRC comparison passes and 2 when it fails. Value 0 leaves the indicator untouched.
        /// The flag is not cleared here, so each tick reapplies the same PASS or FAIL look until
        /// the next write resets it.
        /// </summary>
        private void Downloadtimer_Tick(object sender, EventArgs e)
        {

            if (m_wDownloadFlag == 1)
            {
                OutputDebugString("1");
                Color clr1;
                Brush brush1;
                BrushConverter bc;
                //绿色
                clr1 = Color.FromRgb(0x00, 0xff, 0x00);
                // The brush finally applied is the one parsed from the hex string #73be1d, not the
                // pure green built from clr1.
                brush1 = new SolidColorBrush(clr1);
                bc = new BrushConverter();
                brush1 = (Brush)bc.ConvertFromString("#73be1d");
                ellipse_Verify.Background = brush1;
                ellipse_Verify.BorderBrush = ellipse_Verify.Background = brush1;
                label_VerifyStatus.Content = "PASS";

                // btn_Verify is enabled on both result paths, pass and fail.
                btn_Verify.IsEnabled = true;
            }
            else if (m_wDownloadFlag == 2)
            {
                OutputDebugString("2");
                //红色
                ellipse_Verify.Background = Brushes.Red;
                ellipse_Verify.BorderBrush = Brushes.Red;
                label_VerifyStatus.Content = "FAIL";

                btn_Verify.IsEnabled = true;
            }
        }

        #endregion
        
        #region 写入efuse点击函数
        /// <summary>
        /// Runs the whole device write synchronously in the click handler: it checks the connection
        /// and the code file, pauses the read thread, stops the flow, then reads, erases and
        /// rewrites one 128-byte block and writes two 374-byte blocks. Afterwards it verifies and
        /// updates the counters and m_wDownloadFlag. Every failure return after SurspendReadThread
        /// calls RestoreReadThread first.
        /// </summary>
        private void btn_WriteEfuse_Click(object sender, RoutedEventArgs e)
        {
            // A disabled btn_ReadID is taken to mean no device is connected; this return comes
            // before the read thread is paused, so nothing needs restoring.
            if (btn_ReadID.IsEnabled == false)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                return;
            }

            // This local shadows the sPreReg field, and unqualified sPreReg below refers to it.
            // Its 384 slots hold slot 0 plus up to 374 data values.
            DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg();
            sPreReg.adwRegAdd = new uint[384];
            sPreReg.adwRegVal = new uint[384];
            byte byOptType = 2; //super password
            byte byOptCode = 0x31;
            // In this method command 0 is used for the reads, 1 for the erase and the writes, and
            // 7 only for the step just below.
            bool bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);

            sPreReg.byRegisterNum = 0x1;//write 1 reg
            //write cpu_warm_rst
            sPreReg.adwRegAdd[0] = 0x0;
            sPreReg.adwRegVal[0] = 0x0;
            // This pass-through is sent before the code-file check, so it reaches the device even
            // when the method then returns because the path is empty.
            int iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(7, ref sPreReg);

            string strBinFilePath = textBox_CodeFile.Text;
            // Only an empty path is rejected; nothing in this method opens or reads the file.
            if (strBinFilePath.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

            // 0x80 (128) becomes the start address and array offset of the first 374-byte block.
            ushort wBinFileSize = 0x80;

            iErrorCode = 0;
            // The read thread is paused before StopMotorFlow; a nonzero result from StopMotorFlow
            // resumes it and abandons the write.
            SurspendReadThread();
            iErrorCode = StopMotorFlow();
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                return;
            }
            ClearWriteEfuseStatus();
            // Resetting the flag to 0 stops Downloadtimer_Tick from reapplying the previous PASS
            // or FAIL until this run sets 1 or 2.
            m_wDownloadFlag = 0;
            //====================创建状态栏内容===========================
            statusBar1.Items.Clear();

            // Items are added in a fixed order: 0 Device:, 1 downloading..., 2 Elaps Time:, 3 time
            // text, 4 ellipse, 5 message, 6 progress bar. The later GetItemAt(3) and GetItemAt(6)
            // casts depend on this order, so inserting an earlier item breaks them.
            TextBlock textBlockCmdcode = new TextBlock();
            textBlockCmdcode.Text = "Device:";
            textBlockCmdcode.Width = 50;
            textBlockCmdcode.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            statusBar1.Items.Add(textBlockCmdcode);


            TextBlock textBlockLen = new TextBlock();
            textBlockLen.Text = "downloading...";
            textBlockLen.Width = 80;
            textBlockLen.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            textBlockLen.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            statusBar1.Items.Add(textBlockLen);

            TextBlock textBlockCrc = new TextBlock();
            textBlockCrc.Text = "Elaps Time:";
            textBlockCrc.Width = 80;
            statusBar1.Items.Add(textBlockCrc);

            TextBlock label4 = new TextBlock();
            label4.Text = "00:00:00";
            label4.Width = 80;

            statusBar1.Items.Add(label4);

            Ellipse ellipse3 = new Ellipse();
            ellipse3.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ellipse3.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ellipse3.Width = 12;
            ellipse3.Height = 12;
            // The ellipse and the text after it copy flagEllipse's brush and lblMessage's text at
            // this moment, so later changes to those controls do not reach the status bar.
            ellipse3.Fill = this.flagEllipse.Background;
            statusBar1.Items.Add(ellipse3);

            TextBlock label5 = new TextBlock();
            label5.Text = lblMessage.Content.ToString();
            label5.Width = 80;
            statusBar1.Items.Add(label5);

            // Progress moves in animated steps to 20, 60, 80 and 100, each taking one second. The
            // 100 step runs only when the CRC comparison passes, so a failed run stops at 80.
            ProgressBar pb = new ProgressBar();
            pb.Width = 480;
            pb.Height = 20;
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation = new DoubleAnimation(20, duration);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);

            ToolTip tooltip = new ToolTip();
            tooltip.Content = "write efs: 20%";
            pb.ToolTip = tooltip;
            statusBar1.Items.Add(pb);
            // dtBeginTime is the start point for the elapsed time written into item 3 after the
            // block writes.
            dtBeginTime = DateTime.Now;

            //write 
            int nRet = 0;
            int j;
            byte byRegAddrNum;
            //write reg has module and enable security write; first priority
            byRegAddrNum = 34;//write 34 reg
            // The count 34 goes to the field this.sPreReg, while the loop clears the first 34
            // address and value slots of the local sPreReg, which the later steps use.
            this.sPreReg.byRegisterNum = byRegAddrNum;
            for (j = 0; j < this.sPreReg.byRegisterNum; j++)
            {
                sPreReg.adwRegAdd[j] = 0;
                sPreReg.adwRegVal[j] = 0;
            }
            //开始自定义ProgressBar进度条
            ProgressBar progressbar = (ProgressBar)statusBar1.Items.GetItemAt(6);

            // progressbar is item 6, the ProgressBar added above.
            Duration duration1 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation1 = new DoubleAnimation(60, duration1);
            progressbar.BeginAnimation(ProgressBar.ValueProperty, doubleanimation1);

            ToolTip progressbartip = new ToolTip();
            progressbartip.Content = "writing efs:60%";
            progressbar.ToolTip = progressbartip;
            statusBar1.Items.Refresh();


            // open write enable
            byOptType = 2; //super password
            byOptCode = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);

            // byRegisterNum stays 1 for every later call in this method; the block transfers give
            // their size in adwRegVal[0] instead.
            sPreReg.byRegisterNum = 0x1;
            sPreReg.adwRegAdd[0] = 0xF4;
            sPreReg.adwRegVal[0] = 0x0;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            byte byFuncStatus = (byte)sPreReg.adwRegVal[0];

            byOptType = 5; //reg opt enable
            byOptCode = 0x05;//write only
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            // A false return here sets iErrorCode to 2, resumes the read thread and leaves without
            // a message box.
            if (!bRet)
            {
                iErrorCode = 2;//set bin file error;
                RestoreReadThread();
                return;
            }
            //read bflash
            ushort wBflshtAdd = 0x0380;
            // For the block read, adwRegAdd[0] holds the device address (wBflshtData, 0) and
            // adwRegVal[0] the length (0x80 = 128). The returned bytes arrive in adwRegVal[1]
            // through adwRegVal[128].
            ushort wBflshtData = 0x0;
            ushort wBflshtLen = 0x80;

            sPreReg.adwRegAdd[0] = wBflshtData;
            sPreReg.adwRegVal[0] = wBflshtLen;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("read bflash Fail...");
                return;
            }
            // m_byWriteBufSrcMode picks the array: 1 for m_byWEfuseBitArr, 2 for m_byREfuseBitArr.
            // Any other value skips this copy and every later block fill, so the data slots keep
            // whatever they last held.
            if (m_byWriteBufSrcMode == 1)
            {
                for (int k = 0; k < wBflshtLen; k++)
                {
                    // Each byte read is stored twice, at k and at k + 0x380 (896), so for k = 5 it
                    // lands in elements 5 and 901; the array must hold at least 1024 elements.
                    m_byWEfuseBitArr[k] = (byte)sPreReg.adwRegVal[k + 1];
                    m_byWEfuseBitArr[k + wBflshtAdd] = (byte)sPreReg.adwRegVal[k + 1];
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int k = 0; k < wBflshtLen; k++)
                {
                    m_byREfuseBitArr[k] = (byte)sPreReg.adwRegVal[k + 1];
                    m_byREfuseBitArr[k + wBflshtAdd] = (byte)sPreReg.adwRegVal[k + 1];
                }
            }

            //check bit5 is one or not
            byOptType = 2; //super password
            // Reads register 0xF4. If bit 5 (0x20) is set, it writes the register back with only
            // that bit cleared (0xDF & status), so a status of 0x25 becomes 0x05. The same check
            // follows the erase.
            byOptCode = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            sPreReg.byRegisterNum = 0x1;
            sPreReg.adwRegAdd[0] = 0xF4;
            sPreReg.adwRegVal[0] = 0x0;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            byFuncStatus = (byte)sPreReg.adwRegVal[0];
            if ((byFuncStatus & 0x20) == 0x20)
            {
                byOptType = 2; //super password
                byOptCode = 0x01;
                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
                sPreReg.byRegisterNum = 0x1;
                sPreReg.adwRegAdd[0] = 0xF4;
                sPreReg.adwRegVal[0] = (byte)((0xFF - 0x20) & byFuncStatus);
                iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            }

            //erase bflash
            byOptType = 5; //reg opt disable
            // The erase uses the same slot-0 layout as the read: address 0, length 128.
            byOptCode = 0x28;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);

            sPreReg.adwRegAdd[0] = wBflshtData;
            sPreReg.adwRegVal[0] = wBflshtLen;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("chip erase flash Fail...");
                return;
            }

            //check bit5 is one or not
            byOptType = 2; //super password
            byOptCode = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            sPreReg.byRegisterNum = 0x1;
            sPreReg.adwRegAdd[0] = 0xF4;
            sPreReg.adwRegVal[0] = 0x0;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            byFuncStatus = (byte)sPreReg.adwRegVal[0];
            if ((byFuncStatus & 0x20) == 0x20)
            {
                byOptType = 2; //super password
                byOptCode = 0x01;
                bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
                sPreReg.byRegisterNum = 0x1;
                sPreReg.adwRegAdd[0] = 0xF4;
                sPreReg.adwRegVal[0] = (byte)((0xFF - 0x20) & byFuncStatus);
                iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            }

            byOptType = 5; //reg opt disable
            // This write sends 128 bytes to address 0x380 and takes them from array elements 0 to
            // 127. In modes 1 and 2 the read step just filled those elements from address 0, so
            // what lands at 0x380 is the block read from address 0.
            byOptCode = 0x85;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            sPreReg.adwRegAdd[0] = wBflshtAdd;
            sPreReg.adwRegVal[0] = wBflshtLen;
            if (m_byWriteBufSrcMode == 1)
            {
                for (int k = 0; k < wBflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byWEfuseBitArr[k ];
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int k = 0; k < wBflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byREfuseBitArr[k];
                }
            }
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("write bkflash Fail...");
                return;
            }

            
            //read func status
            byOptType = 2; //super password
            byOptCode = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            sPreReg.byRegisterNum = 0x1;
            sPreReg.adwRegAdd[0] = 0xF4;
            sPreReg.adwRegVal[0] = 0x0;
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0, ref sPreReg);
            byFuncStatus = (byte)sPreReg.adwRegVal[0];
            
            //write cflash0
            ushort wSflshtAdd = wBinFileSize;
            // 0x176 is 374 bytes. With data starting at slot 1, the highest slot used is 374,
            // inside the 384-slot arrays. The first block sends array elements 128 to 501 to
            // address 128.
            ushort wSflshtLen = 0x176;
            byOptType = 5; //reg opt disable
            byOptCode = 0x85;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byOptCode, byOptType);
            sPreReg.adwRegAdd[0] = wSflshtAdd;
            sPreReg.adwRegVal[0] = wSflshtLen;
            if (m_byWriteBufSrcMode == 1)
            {
                for (int k = 0; k < wSflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byWEfuseBitArr[k + wSflshtAdd ];
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int k = 0; k < wSflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byREfuseBitArr[k + wSflshtAdd];
                }
            }
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("write cflash1 Fail...");
                return;
            }

            //write cflash1
            wSflshtAdd = (ushort)(wSflshtAdd + wSflshtLen);
            // The second block starts where the first ended: 128 + 374 = 502, so it sends elements
            // 502 to 875 to address 502. Elements 876 to 895, between this block and the 0x380
            // copy, are not sent.
            sPreReg.adwRegAdd[0] = wSflshtAdd;
            sPreReg.adwRegVal[0] = wSflshtLen;
            if (m_byWriteBufSrcMode == 1)
            {
                for (int k = 0; k < wSflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byWEfuseBitArr[k + wSflshtAdd ];
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int k = 0; k < wSflshtLen; k++)
                {
                    sPreReg.adwRegVal[k + 1] = m_byREfuseBitArr[k + wSflshtAdd];
                }
            }
            iErrorCode = DllDebuggerAPI.DLL_FT8215CmdPassThrough(1, ref sPreReg);
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("write cflash1 Fail...");
                return;
            }
            // Blocks the calling thread for 10 ms after the last block write, before the optional
            // log and the verify step.
            Thread.Sleep(10);
            // When checkBox_SimulateComm is checked, Bit2Byte packs the array just written into
            // sPreRReg slots 0 to 39, and LogWriteEfuseToTxt runs afterwards.
            if (checkBox_SimulateComm.IsChecked == true)
            {
                //get read efuse bit 0 - 463
                sPreRReg.byRegisterNum = 0x3A;//setting 2; diff not erase 6 reg; only dispaly debug reg
                if (m_byWriteBufSrcMode == 1)
                    Bit2Byte(sPreRReg.byRegisterNum, m_byWEfuseBitArr);
                else if (m_byWriteBufSrcMode == 2)
                    Bit2Byte(sPreRReg.byRegisterNum, m_byREfuseBitArr);
                LogWriteEfuseToTxt();
            }
            dtEndTime = DateTime.Now;
            TimeSpan tspan = dtEndTime.Subtract(dtBeginTime);
            string strTimeSpan = tspan.ToString();
            // TimeSpan.ToString gives hh:mm:ss followed by a seven-digit fraction, so an elapsed
            // 1.2345678 s prints 00:00:01.2345678 and the first 11 characters keep 00:00:01.23.
            string strShowTime = strTimeSpan.Substring(0, 11);

            // Item 3 is the 00:00:00 placeholder created above.
            TextBlock textBlock1 = (TextBlock)statusBar1.Items.GetItemAt(3);
            textBlock1.Text = strShowTime;
            statusBar1.Items.Refresh();
            //进度条
            ProgressBar progressbar1 = (ProgressBar)statusBar1.Items.GetItemAt(6);

            Duration duration2 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation2 = new DoubleAnimation(80, duration2);
            progressbar1.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);

            ToolTip progressbartip1 = new ToolTip();
            progressbartip1.Content = "downloading:80%";
            progressbar1.ToolTip = progressbartip1;
            //更新statubar 显示
            statusBar1.Items.Refresh();

            //verify write data
            iErrorCode = HandleVerifyFlow();
            // A verify failure exits before the counters and m_wDownloadFlag change, so the flag
            // stays 0 and Downloadtimer_Tick shows no result.
            if (iErrorCode != 0)
            {
                RestoreReadThread();
                MessageBox.Show("read efuse fail");
                return;
            }
            //verify crc
            iErrorCode = CompreCrcVal(m_wTgtSrcVal);
            // A nonzero result from CompreCrcVal counts a failure and sets the flag to 2. Zero
            // counts a pass, sets the flag to 1 and animates the bar to 100.
            if (iErrorCode != 0)
            {
                m_dwFailCnt++;
                textBox_FailedCnt.Text = m_dwFailCnt.ToString();
                m_wDownloadFlag = 2;
            }
            else
            {
                m_dwPassCnt++;
                m_wDownloadFlag = 1;
                textBox_PassedCnt.Text = m_dwPassCnt.ToString();

                ProgressBar progressbar2 = (ProgressBar)statusBar1.Items.GetItemAt(6);

                Duration duration3 = new Duration(TimeSpan.FromSeconds(1));
                DoubleAnimation doubleanimation3 = new DoubleAnimation(100, duration3);
                progressbar2.BeginAnimation(ProgressBar.ValueProperty, doubleanimation3);

                ToolTip progressbartip2 = new ToolTip();
                progressbartip2.Content = "downloading:100%";
                progressbar2.ToolTip = progressbartip2;
                //更新statubar 显示
                statusBar1.Items.Refresh();

            }

            //计算总数
            m_dwTotalCnt = m_dwPassCnt + m_dwFailCnt;
            // The total is recomputed from both counters each time, so 7 passes and 2 failures
            // give 9.
            textBox_TotalCnt.Text = m_dwTotalCnt.ToString();
        }
        #endregion

        #region Byte2Bit&&Bit2Byte
        /// <summary>
        /// Packs a buffer holding one entry per bit into bytes in sPreRReg. Slots 0 to 7 take eight
        /// bytes from the start of the buffer with addresses 0x80 to 0x87, and slots 8 to 39 take
        /// 32 bytes from offset 128 with addresses 0x88 to 0xA7. wByteNum is not read; both counts
        /// are fixed.
        /// </summary>
        private int Bit2Byte(ushort wByteNum,byte[] byDataBuf)
        {
            byte byShiftNum = 8;
            byte Byte2BitNum = 32;
            int j;
            int nTempBit = 0;
            int temp = 0;
            for (j = 0; j < byShiftNum; j++)
            {
                sPreRReg.adwRegVal[j] = 0;
                sPreRReg.adwRegAdd[j] = 0;
                // The source index skips 6 entries after every two bytes. For j = 0 to 7, j*8 +
                // 6*(j/2) gives 0, 8, 22, 30, 44, 52, 66, 74, so each pair of bytes spans 22
                // entries.
                nTempBit = j * 8 + 6 * (j / 2);
                for (temp = 0; temp < 8; temp++)
                {
                    // Output bit temp comes from entry nTempBit + temp, least significant bit
                    // first. For j = 2, entries 22 to 29 holding 1,0,1,0,0,0,0,0 give 0x05.
                    // Entries should be 0 or 1, because a larger value spreads into neighbouring
                    // bits or is cut off by the byte cast.
                    sPreRReg.adwRegVal[j] |= (byte)(byDataBuf[nTempBit + temp] << temp);
                }
                sPreRReg.adwRegAdd[j] = (byte)(0x80 + j);//first 8 byte fromer 0x80 read
            }

            for (j = 0; j < Byte2BitNum; j++)
            {
                sPreRReg.adwRegVal[j + byShiftNum] = 0;
                sPreRReg.adwRegAdd[j + byShiftNum] = 0;
                nTempBit = j * 8 + 6 * (j / 2);
                for (temp = 0; temp < 8; temp++)
                {
                    // For j = 31 the highest index read is 128 + 248 + 90 + 7 = 473, so the buffer
                    // needs at least 474 entries.
                    sPreRReg.adwRegVal[j + byShiftNum] |= (byte)(byDataBuf[128 + nTempBit + temp] << temp);
                }
                sPreRReg.adwRegAdd[j + byShiftNum] = (byte)(0x88 + j);
            }
            return 0;
        }
        /// <summary>
        /// Expands wBitNum bytes of byDataBuf into m_byAdminREfuseBitArr, eight entries per byte,
        /// least significant bit first, with no gaps. A byte 0x05 at index 2 fills entries 16 to 23
        /// with 1,0,1,0,0,0,0,0, so the target needs wBitNum * 8 elements.
        /// </summary>
        private int Byte2Bit(ushort wBitNum, byte[] byDataBuf)
        {
            int i;
            for (i = 0; i < wBitNum; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    m_byAdminREfuseBitArr[i * 8 + j] = (byte)(byDataBuf[i] >> j & 0x01);
                }
            }
            return 0;
        }
        #endregion
    }
}
