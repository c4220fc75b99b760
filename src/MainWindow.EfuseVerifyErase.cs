/*
 * Reads back and erases a device's fuse memory through the DllDebuggerAPI pass-through calls,
 * loads 1024-byte bin images, and checks a read-back by comparing CRC-16 values. Opening a file
 * fills m_byREfuseBitArr, shows its CRC in label_SrcCrc and sets m_byWriteBufSrcMode to 2. A later
 * verify copies device bytes into m_byAdminREfuseBitArr through HandleVerifyFlow and stores their
 * CRC in m_wTgtSrcVal. CompreCrcVal then compares that value against the text in label_SrcCrc.
 * Both CRCs cover the same 748 bytes starting at offset 128 with seed CRC_SEED, so the two values
 * are comparable.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;


namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        /***********************************************************************
     * 函数名称： btn_Verify_Click  读按键响应函数
     * 函数功能： 
     ***********************************************************************/
        private void btn_Verify_Click(object sender, RoutedEventArgs e)
        {
            int i = 0, nRet = 0;
            DllDebuggerAPI.S_PreReg sDataWr;
            byte byPortType, byProType;
            bool bRet;

            // A disabled btn_ReadID is taken to mean no device is connected, so nothing is sent to
            // the hardware.
            if (btn_ReadID.IsEnabled == false)
            {
                MessageBox.Show("please connect device...", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //初始化寄存器
            sDataWr = new DllDebuggerAPI.S_PreReg();
            // Every pass-through request below reuses these 384-entry arrays, so no single read
            // may return more than 383 values: index 0 carries the request and the data comes back
            // from index 1.
            sDataWr.adwRegAdd = new uint[384];
            sDataWr.adwRegVal = new uint[384];

            // Sets the option type, then sends command 0x07 with one zeroed register. Neither
            // result is checked. btn_Erase_Click sends the same preamble.
            byPortType = 2;
            byProType = 0x31;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byProType, byPortType);
            sDataWr.byRegisterNum = 1;
            sDataWr.adwRegAdd[0] = 0x00;
            sDataWr.adwRegVal[0] = 0x00;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x07, ref sDataWr);

            string strPath = textBox_CodeFile.Text;                   //READ PATH

            // The empty-path check comes after the preamble command, so that command has already
            // gone to the device when this returns.
            if (strPath.Length == 0)
            {
                MessageBox.Show("code file is empty, please generate or open first.");
                return;
            }

            nRet = 0;
            OutputDebugString("38");

            // Suspends the read thread and stops the motor flow before the fuse reads. A nonzero
            // stop result ends the handler with no message.
            SurspendReadThread();

            nRet = StopMotorFlow();
            if (nRet != 0)
            {
                return;
            }



            ClearWriteEfuseStatus();

            // m_wDownloadFlag stays 0 until the CRC comparison below sets it to 1 (match) or 2
            // (mismatch).
            m_wDownloadFlag = 0;   //写操作标记复位

            // Thread.Sleep runs on the UI thread, so the window does not respond for these 50 ms.
            System.Threading.Thread.Sleep(50);

            //set statusbar item 
            statusBar1.Items.Clear();
            // The status bar is rebuilt as seven items. Later code reaches the time text by index
            // 3 and the progress bar by index 6, so the order of these Add calls must stay as it
            // is.
            TextBlock tb = new TextBlock();
            tb.Text = "Device:";
            tb.Width = 50;
            tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            statusBar1.Items.Add(tb); //0
            TextBlock tb1 = new TextBlock();
            tb1.Text = "reading efuse...";
            tb1.Width = 80;
            tb1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            tb1.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            statusBar1.Items.Add(tb1);  //1
            TextBlock tb2 = new TextBlock();
            tb2.Text = "Elaps Time:";
            tb2.Width = 80;
            statusBar1.Items.Add(tb2); //2
            TextBlock tb3 = new TextBlock();
            tb3.Text = "00:00:00";
            tb3.Width = 80;
            statusBar1.Items.Add(tb3); //3

            //net light
            Ellipse ellipse = new Ellipse();
            ellipse.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            ellipse.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            ellipse.Width = 12;
            ellipse.Height = 12;
            // The light copies the brush currently used by flagEllipse, and the message text
            // copies lblMessage, so both reflect the state at the moment of the click.
            ellipse.Fill = flagEllipse.Background;
            statusBar1.Items.Add(ellipse); //4
            TextBlock tbMesage = new TextBlock();
            tbMesage.Text = lblMessage.Content.ToString();
            tbMesage.Width = 80;
            statusBar1.Items.Add(tbMesage); //5
            ProgressBar pb = new ProgressBar();
            pb.Width = 480;
            pb.Height = 20;
            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            // The bar animates from 0 to 20 over one second.
            DoubleAnimation doubleanimation = new System.Windows.Media.Animation.DoubleAnimation(20, duration);
            pb.BeginAnimation(ProgressBar.ValueProperty, doubleanimation);
            ToolTip toolTip7 = new ToolTip();
            toolTip7.Content = "reading: 20%";
            pb.ToolTip = toolTip7;
            statusBar1.Items.Add(pb); //6
            // Elapsed-time measurement starts here. On success, dtEndTime minus this value is
            // shown in item 3.
            dtBeginTime = System.DateTime.Now;

            // Item 6 is the bar just added. Starting a new animation on the same property replaces
            // the first one, so the bar moves on toward 40.
            ProgressBar pbDownload = (ProgressBar)statusBar1.Items.GetItemAt(6);
            Duration duration2 = new Duration(TimeSpan.FromSeconds(1));
            DoubleAnimation doubleanimation2 = new System.Windows.Media.Animation.DoubleAnimation(40, duration2);
            pbDownload.BeginAnimation(ProgressBar.ValueProperty, doubleanimation2);
            ToolTip toolTip8 = new ToolTip();
            toolTip8.Content = "reading efs:60%";
            pbDownload.ToolTip = toolTip8;
            statusBar1.Items.Refresh();


            // The count comes from the shared sPreReg field, and that count decides how many
            // entries of the local sDataWr arrays are cleared: here the first 50.
            sPreReg.byRegisterNum = 50;
            for (i = 0; i < sPreReg.byRegisterNum; i++)
            {
                sDataWr.adwRegAdd[i] = 0x00;
                sDataWr.adwRegVal[i] = 0x00;
            }


            byPortType = 2;
            byProType = 0x01;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byProType, byPortType);
            sDataWr.byRegisterNum = 1;
            // Reads register 0x00F4 through command 0x00 and keeps the low byte of the first
            // returned value.
            sDataWr.adwRegAdd[0] = 0x00F4;
            sDataWr.adwRegVal[0] = 0x00;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            byte byAddr;
            byAddr = (byte)sDataWr.adwRegVal[0];
            byPortType = 0x05;
            byProType = 0x05;
            // Option type 5/5 selects the mode used for the 110-byte region read below. If it
            // fails, the handler returns before any fuse read.
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byPortType, byProType);
            if (!bRet)     //如果设置端口类型失败，则返回2
            {
                nRet = 2;
                return;
            }






            //读取折叠区
            System.UInt16 bflash_add, bflash_len, afold_flash_add;
            // 0x6E is 110, the length of the region read from address 0.
            bflash_add = 0x006E;    //110

            bflash_len = 0x0000;    //0
            afold_flash_add = 0x0380;  //896

            sDataWr.adwRegAdd[0] = 0x0000;
            // The request puts the start address in adwRegAdd[0] and the byte count in
            // adwRegVal[0]. The bytes come back in adwRegVal[1] to adwRegVal[110], and each value
            // is truncated to a byte.
            sDataWr.adwRegVal[0] = bflash_add;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            if (nRet != 0)
            {
                MessageBox.Show("read bflash Fail...");
                return;
            }

            // Only modes 1 and 2 copy anything. Each byte is stored at offset i and at 896 + i, so
            // indexes 0..109 and 896..1005 of the chosen source buffer hold the same 110 device
            // bytes. Any other mode leaves both buffers unchanged.
            if (m_byWriteBufSrcMode == 1)
            {
                for (i = 0; i < bflash_add; i++)
                {
                    m_byWEfuseBitArr[0 + i] = (byte)sDataWr.adwRegVal[1 + i];
                    m_byWEfuseBitArr[afold_flash_add + i] = (byte)sDataWr.adwRegVal[1 + i];
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (i = 0; i < bflash_add; i++)
                {
                    m_byREfuseBitArr[0 + i] = (byte)sDataWr.adwRegVal[1 + i];
                    m_byREfuseBitArr[afold_flash_add + i] = (byte)sDataWr.adwRegVal[1 + i];
                }
            }



            // HandleVerifyFlow returns 0 when all four reads succeed and leaves the read-back CRC
            // in m_wTgtSrcVal. A nonzero value is the failing pass-through result.
            nRet = HandleVerifyFlow();

            if (nRet != 0)
            {
                MessageBox.Show("read efuse fail");
            }
            else
            {
                // Besides comparing, CompreCrcVal writes the read-back CRC into label_TargetCrc
                // whether or not it matches.
                nRet = CompreCrcVal(m_wTgtSrcVal);
                if (nRet != 0)
                {
                    m_wDownloadFlag = 2;   //写 EFUSE 失败
                }
                else
                { 
                    m_wDownloadFlag = 1;   //写 EFUSE 成功
                    System.Threading.Thread.Sleep(10);     //延时10ms 用于平滑显示进度条

                    dtEndTime = System.DateTime.Now;
                    TimeSpan ts = dtEndTime.Subtract(dtBeginTime);
                    string strTmp = ts.ToString();
                    // TimeSpan.ToString gives hh:mm:ss followed by a fraction. For example,
                    // 1.2345678 s gives "00:00:01.2345678", and the first 11 characters are
                    // "00:00:01.23".
                    string str4 = strTmp.Substring(0, 11);
                    TextBlock tt = (TextBlock)statusBar1.Items.GetItemAt(3);
                    tt.Text = str4;
                    statusBar1.Items.Refresh();


                    // Index 6 is the same progress bar created above. Animating it to 100 marks
                    // the verify as complete.
                    ProgressBar pbErase = (ProgressBar)statusBar1.Items.GetItemAt(6);
                    Duration duration3 = new Duration(TimeSpan.FromSeconds(1));
                    DoubleAnimation doubleanimation3 = new System.Windows.Media.Animation.DoubleAnimation(100, duration3);
                    pbErase.BeginAnimation(ProgressBar.ValueProperty, doubleanimation3);
                    ToolTip toolTip9 = new ToolTip();
                    toolTip9.Content = "100%, read efuse completely";
                    pbErase.ToolTip = toolTip9;


                    statusBar1.Items.Refresh();  //刷新statebar状态
                    System.Threading.Thread.Sleep(100);     //延时100ms 用于平滑显示进度条
                }
            }
        }


        /***********************************************************************
         * 函数名称： HandleVerifyFlow  数据读取逻辑处理
         * 函数功能： 读取 EFUSE 数据后需 CRC 后与源数据比对，看是否和源数据一致
         * 入口参数：
         * 出口参数：0 : 读取成功
                    非 0 : 读取 EFUSE 数据发生错误
         ***********************************************************************/
        public int HandleVerifyFlow()
        {
            // Rebuilds the device image in m_byAdminREfuseBitArr with four reads. The first two
            // read 110 bytes at address 0 and 110 bytes at 896. The last two split the 748-byte
            // region at 128 into two halves of 374 bytes each. The CRC of that 748-byte region is
            // stored in m_wTgtSrcVal. The first failing read shows a message and returns its
            // nonzero code.
            int nRet = 0;
            UInt16 wModAddrFrame, wModLenFrame, wInitShiftCrc;
            UInt16 wModAddrFE;

            UInt16 bflash_add, bflash_len, afold_flash_add;
            UInt16 wFlashModAddLen, wFlashByModLen;

            byte byPortType, byProType;
            bool bRet;


            UInt16 crc_ret;

            DllDebuggerAPI.S_PreReg sDataWr;

            // Resetting to 0 first means an early return leaves 0, not the CRC from a previous
            // run.
            m_wTgtSrcVal = 0;  //校验初始值置为 0


            sDataWr = new DllDebuggerAPI.S_PreReg();
            sDataWr.adwRegAdd = new uint[384];
            sDataWr.adwRegVal = new uint[384];
            // Each entry up to this count is cleared. The reads below then overwrite only as many
            // entries as each one returns.
            sDataWr.byRegisterNum = 68;

            for (int i = 0; i < sDataWr.byRegisterNum; i++)
            {
                sDataWr.adwRegAdd[i] = 0x00;
                sDataWr.adwRegVal[i] = 0x00;
            }

            // The whole 1024-byte image is zeroed, so bytes that no read covers (110..127 and
            // 876..895, plus 1006 onward) stay 0 in the image.
            for (int i = 0; i < 1024; i++)
            {
                m_byAdminREfuseBitArr[i] = 0x00;
            }



            wModAddrFrame = 0x00;        //帧头部分
            // CRC_SEED is used below as the initial CRC value, the same seed DoOpenOperation uses.
            wModLenFrame = CRC_SEED;
            wInitShiftCrc = 0x0080;

            wModAddrFE = 0x2EC;     //748

            bflash_add = 0x006E;    //110
            bflash_len = 0x0000;    //0
            afold_flash_add = 0x0380;  //896





            byPortType = 5;
            byProType = 0x05;
            // 110 is used as the byte count for both the front read and the read at 896.
            bflash_len = bflash_add;  //后续读这段数据用

            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byPortType, byProType);

            sDataWr.adwRegAdd[0] = 0x0000;
            sDataWr.adwRegVal[0] = bflash_len;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            if (nRet != 0)
            {
                MessageBox.Show("read abflash Fail...");
                return nRet;
            }
            // The first 110 returned values go to image offsets 0..109, at the same positions they
            // have on the device.
            for (int i = 0; i < bflash_len; i++)
            {
                m_byAdminREfuseBitArr[0 + i] = (byte)sDataWr.adwRegVal[1 + i];
            }



            // Same count, now starting at 0x380 (896). The result fills image offsets 896..1005.
            sDataWr.adwRegAdd[0] = afold_flash_add;
            sDataWr.adwRegVal[0] = bflash_len;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            if (nRet != 0)
            {
                MessageBox.Show("read bkflash Fail...");
                return nRet;
            }
            else
            {
                if (m_byWriteBufSrcMode == 1)
                {
                    for (int j = 0; j < bflash_len; j++)
                    {
                        if (m_byWEfuseBitArr[0 + j] != sDataWr.adwRegVal[1 + j])
                        {
                            string t = "rbkgloc:" + j + "gsrc:" + m_byWEfuseBitArr[0 + j] + "gtgt:" + sDataWr.adwRegVal[1 + j];
                        }

                    }
                }

                else if (m_byWriteBufSrcMode == 2)
                {
                    for (int j = 0; j < bflash_len; j++)
                    {
                        if (m_byREfuseBitArr[0 + j] != sDataWr.adwRegVal[1 + j])
                        {
                            string t = "rbkoloc:" + j + "osrc:" + m_byREfuseBitArr[0 + j] + "otgt:" + sDataWr.adwRegVal[1 + j];
                        }

                    }
                }



                for (int i = 0; i < bflash_len; i++)
                {
                    m_byAdminREfuseBitArr[afold_flash_add + i] = (byte)sDataWr.adwRegVal[1 + i];
                }

            }




            // Option type 6 is set before the reads that cover the CRC region.
            byPortType = 6;
            byProType = 0x05;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byPortType, byProType);
            sDataWr.adwRegAdd[0] = 0x0080;
            // 0x176 is 374, half of the 748-byte region, so each half fits in the 383 data entries
            // the arrays allow.
            wFlashModAddLen = 0x0176;

            sDataWr.adwRegVal[0] = wFlashModAddLen;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            if (nRet != 0)
            {
                MessageBox.Show("read flash Fail...");
                return nRet;
            }
            for (int i = 0; i < wFlashModAddLen; i++)
            {
                // Values land at image offsets 128..501.
                m_byAdminREfuseBitArr[0x80 + i] = (byte)sDataWr.adwRegVal[1 + i];
            }





            if (m_byWriteBufSrcMode == 1)
            {
                for (int j = 0; j < wFlashModAddLen; j++)
                {
                    if (m_byWEfuseBitArr[0x80 + j] != sDataWr.adwRegVal[1 + j])
                    {
                        string t = "rcgloc:" + j + "gsrc:" + m_byWEfuseBitArr[0x80 + j] + "gtgt:" + sDataWr.adwRegVal[1 + j];
                    }
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int j = 0; j < wFlashModAddLen; j++)
                {
                    if (m_byREfuseBitArr[0x80 + j] != sDataWr.adwRegVal[1 + j])
                    {
                        string t = "roloc:" + j + "osrc:" + m_byREfuseBitArr[0x80 + j] + "otgt:" + sDataWr.adwRegVal[1 + j];
                    }
                }
            }






            // The second half starts at 0x80 + 0x176 = 0x1F6 (502).
            sDataWr.adwRegAdd[0] = 0x80 + 0x176;
            // 748 - 374 = 374 bytes remain. They fill image offsets 502..875, so the region
            // 128..875 is complete.
            wFlashByModLen = (System.UInt16)(wModAddrFE - wFlashModAddLen);

            sDataWr.adwRegVal[0] = wFlashByModLen;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x00, ref sDataWr);
            if (nRet != 0)
            {
                MessageBox.Show("read flash Fail...");
                return nRet;
            }

            for (int i = 0; i < wFlashByModLen; i++)
            {
                m_byAdminREfuseBitArr[0x80 + 0x176 + i] = (byte)sDataWr.adwRegVal[1 + i];
            }



            if (m_byWriteBufSrcMode == 1)
            {
                for (int j = 0; j < wFlashByModLen; j++)
                {
                    if (m_byWEfuseBitArr[0x80 + 0x176 + j] != sDataWr.adwRegVal[1 + j])
                    {
                        string t = "rcgloc:" + j + "gsrc:" + m_byWEfuseBitArr[0x80 + j] + "gtgt:" + sDataWr.adwRegVal[1 + j];
                    }
                }
            }
            else if (m_byWriteBufSrcMode == 2)
            {
                for (int j = 0; j < wFlashByModLen; j++)
                {
                    if (m_byREfuseBitArr[0x80 + 0x176 + j] != sDataWr.adwRegVal[1 + j])
                    {
                        string t = "roloc:" + j + "osrc:" + m_byREfuseBitArr[0x80 + j] + "otgt:" + sDataWr.adwRegVal[1 + j];
                    }
                }
            }






            // These arguments (start 128, length 748, seed CRC_SEED) match DoOpenOperation's, so a
            // correct read-back gives the same value as label_SrcCrc.
            crc_ret = crc16(m_byAdminREfuseBitArr, 0x80, wModAddrFE, wModLenFrame);
            m_wTgtSrcVal = crc_ret;



            return nRet;
        }
        /***********************************************************************
         * 函数名称： btn_Erase_Click  擦除按键响应函数
         * 函数功能：
         ***********************************************************************/
        private void btn_Erase_Click(object sender, RoutedEventArgs e)
        {
            DllDebuggerAPI.S_PreReg sDataWr;
            byte byPortType, byProType;
            bool bRet;
            int nRet;

            // Same connection check as btn_Verify_Click.
            if (btn_ReadID.IsEnabled == false)
            {
                MessageBox.Show("Please connect device.", "Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //初始化寄存器
            sDataWr = new DllDebuggerAPI.S_PreReg();
            sDataWr.adwRegAdd = new uint[384];
            sDataWr.adwRegVal = new uint[384];

            byPortType = 2;
            byProType = 0x31;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byProType, byPortType);
            sDataWr.byRegisterNum = 1;
            sDataWr.adwRegAdd[0] = 0x00;
            sDataWr.adwRegVal[0] = 0x00;
            // The same 0x07 preamble command as in verify is sent before erasing, and its result
            // is not checked.
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x07, ref sDataWr);


            // Resets the verify light and the target CRC label before erasing, so results from an
            // earlier verify are not left on screen.
            ClearWriteEfuseStatus();   //清除上次操作记录

            dtBeginTime = System.DateTime.Now;
            // ChipErase returns 0 on success. Both outcomes rebuild the status bar through
            // UpdateStatusBar: success shows green at 100 percent, failure shows red at 50
            // percent.
            if (ChipErase() == 0)  //擦除成功
            {
                BrushConverter bc = new BrushConverter();
                Brush brush = (Brush)bc.ConvertFromString("#73be1d");
                ellipse_Verify.Background = brush;
                ellipse_Verify.BorderBrush = brush;
                label_VerifyStatus.Content = "PASS";

                StatusBarInfo info = new StatusBarInfo();
                info.DeviceStatus = "Erase";
                // The elapsed time is the full TimeSpan text, not cut down as in btn_Verify_Click.
                info.Time = System.DateTime.Now.Subtract(dtBeginTime).ToString();
                info.StatusLight = Brushes.Green;
                info.MotorStatus = "Success";
                info.Progress = 100.0;
                UpdateStatusBar(info);
            }
            else
            {
                ellipse_Verify.Background = Brushes.Red;
                ellipse_Verify.BorderBrush = Brushes.Red;
                label_VerifyStatus.Content = "FAIL";


                StatusBarInfo info = new StatusBarInfo();
                info.DeviceStatus = "Erase";
                info.Time = System.DateTime.Now.Subtract(dtBeginTime).ToString();
                info.StatusLight = Brushes.Red;
                info.MotorStatus = "Fail";
                info.Progress = 50.0;
                UpdateStatusBar(info);
            }

        }



        /// <summary>
        /// Returns 1 when the motor flow cannot be stopped, 2 when the erase command fails (after a
        /// message box), and 0 otherwise. The read thread is suspended before either check.
        /// </summary>
        int ChipErase()
        {
            bool bRet = false;
            int nRet = 0;
            byte byPortType, byProType;
            UInt16 cfg_6_add;    //cfg6配置对管理员对来说是借用
            DllDebuggerAPI.S_PreReg CBEreg;


            CBEreg = new DllDebuggerAPI.S_PreReg();
            SurspendReadThread();
            nRet = StopMotorFlow();
            if (nRet != 0)
            {
                return 1;
            }



            // The arrays are created after the motor stop check, so an early return does no device
            // work.
            CBEreg.adwRegAdd = new uint[384];
            CBEreg.adwRegVal = new uint[384];


            cfg_6_add = 0x02EC;    //748
            byPortType = 0x28;
            byProType = 0x05;
            bRet = DllDebuggerAPI.DLL_GPLB32SetOptType(byPortType, byProType);
            // Command 0x01 is sent with start 0x80 and count 748. This is the same span that
            // HandleVerifyFlow reads and checksums.
            CBEreg.adwRegAdd[0] = 0x80;
            CBEreg.adwRegVal[0] = cfg_6_add;
            nRet = DllDebuggerAPI.DLL_FT8215CmdPassThrough(0x01, ref CBEreg);



            if (nRet != 0)
            {
                MessageBox.Show("chip erase flash Fail...");
                return 2;
            }

            return 0;
        }



        /// <summary>
        /// Replaces the whole status bar with five items: device text, time, light, motor status
        /// and an animated progress bar. This layout differs from the seven-item one built in
        /// btn_Verify_Click, so that handler rebuilds its own layout before it uses item indexes.
        /// </summary>
        private void UpdateStatusBar(StatusBarInfo info)
        {
            statusBar1.Items.Clear();

            TextBlock textBlockDeviceStatus = new TextBlock();
            textBlockDeviceStatus.Text = "Device: " + info.DeviceStatus;
            statusBar1.Items.Add(textBlockDeviceStatus);

            TextBlock textBlockTime = new TextBlock();
            textBlockTime.Text = "Elaps Time: " + info.Time;
            textBlockTime.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(textBlockTime);

            Ellipse ellipseLight = new Ellipse();
            ellipseLight.Width = 12;
            ellipseLight.Height = 12;
            ellipseLight.Fill = info.StatusLight;
            ellipseLight.Margin = new Thickness(20, 0, 0, 0);
            statusBar1.Items.Add(ellipseLight);

            TextBlock textBlockMotorStatus = new TextBlock();
            textBlockMotorStatus.Text = info.MotorStatus;
            statusBar1.Items.Add(textBlockMotorStatus);

            Duration duration = new Duration(TimeSpan.FromSeconds(1));
            // The bar animates from 0 to info.Progress over one second. The tooltip shows the same
            // percentage as text.
            DoubleAnimation doubleAnimation = new DoubleAnimation(info.Progress, duration);
            ToolTip toolTip = new ToolTip { Content = info.DeviceStatus + ": " + info.Progress + "%" };
            ProgressBar progressBar = new ProgressBar { Width = 480, Height = 20, ToolTip = toolTip };
            progressBar.Margin = new Thickness(20, 0, 0, 0);
            progressBar.BeginAnimation(ProgressBar.ValueProperty, doubleAnimation);

            statusBar1.Items.Add(progressBar);

            statusBar1.Items.Refresh();
        }




        /***********************************************************************
         * 函数名称： LogEfuse2Bin  将 efuse 数据写入到指定的文件中
         * 函数功能： 将 m_byAdminREfuseBitArr 写入文件并记录读取日志
         * 入口参数： strUserFilePath  文件路径
         * 出口参数： 1 : 文件写入发生异常
         ************************************************************************/
        public int LogEfuse2Bin(string strUserFilePath)
        {
            int nRet = 0;
            UInt16 wTemp = 0;

            wTemp = m_wTgtSrcVal;
            // The file receives the read-back image m_byAdminREfuseBitArr, not the source buffer.
            // LogReadEfueToTxt runs even when the write fails, and the method returns the write
            // result (0 or 1).
            nRet = WriteEfuse2Bin(true, m_byAdminREfuseBitArr, strUserFilePath);
            LogReadEfueToTxt();
            return nRet;
        }




        /***********************************************************************
         * 函数名称： ClearWriteEfuseStatus  清除验证状态及校验参数值
         * 函数功能：
         * 入口参数：
         * 出口参数：永远返回 0
         ***********************************************************************/
        int ClearWriteEfuseStatus()
        {
            // The border is set to the #b2b5b7 brush and the fill to light gray. The empty status
            // label and "0x0000" target text mark that no verify result is present.
            BrushConverter bc = new BrushConverter();
            Brush brush = (Brush)bc.ConvertFromString("#b2b5b7");
            ellipse_Verify.Background = Brushes.LightGray;
            ellipse_Verify.BorderBrush = brush;
            label_VerifyStatus.Content = "";
            UInt16 wCrcVal = 0;
            string srt = string.Format("0x{0:X4}", wCrcVal);
            label_TargetCrc.Content = srt;


            //清值完成
            return 0;
        }

        /***********************************************************************
         * 函数名称： CompreCrcVal  源 CRC 值和 efuse 设定后反读生成的 CRC 值比较
         * 函数功能： 比较入参和 label_SrcCrc.Content 中是否一致
         * 入口参数： wCrcVal  读取非 EFUSE 中的目标 CRC 值
         * 出口参数： 0 : 源数据和目标数据一致   1 : 源数据和目标数据不一致
         **********************************************************************/
        int CompreCrcVal(UInt16 wCrcVal)
        {
            int nRet = 0;
            // The source CRC is parsed from the label text in base 16. Convert.ToUInt16 with base
            // 16 accepts the "0x" prefix that DoOpenOperation writes, so "0x1A2B" parses to
            // 0x1A2B.
            string strTmp = label_SrcCrc.Content.ToString();
            UInt16 wCrcSrcVal = Convert.ToUInt16(strTmp, 16);
            if (wCrcSrcVal == wCrcVal)
            {
                nRet = 0;
            }
            else
            {
                nRet = 1;
            }
            // The target label is written in the same "0x" plus four hex digits format as
            // label_SrcCrc.
            string srt = string.Format("0x{0:X4}", wCrcVal);
            label_TargetCrc.Content = srt;
            return nRet;
        }



        /***********************************************************************
         * 函数名称： btn_Open_Click  打开 bin 文件按键响应函数
         ***********************************************************************/
        private void btn_Open_Click(object sender, RoutedEventArgs e)
        {
            int nRet = 0;
            OpenFileDialog fileDialog = new OpenFileDialog();
            // The dialog starts in a UserConfigFile folder under the application's base directory.
            fileDialog.InitialDirectory = System.AppDomain.CurrentDomain.BaseDirectory + @"\UserConfigFile";//初始路径
            fileDialog.Filter = "Bin files(*.Bin,*.bin)|*.Bin;*bin|All files (*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() == true)
            {
                // All loading, validation and label updates happen in DoOpenOperation.
                DoOpenOperation(fileDialog.FileName);
            }
        }




        /***********************************************************************
         * 函数名称： DoOpenOperation    读入指定路径的 bin 文件
         * 函数功能： 将文件内容读入到数组 m_byREfuseBitArr[1024] 中 同时计算出
         *            源校验值 wCrcSrcVal
         ***********************************************************************/
        private int DoOpenOperation(string strTmp)
        {
            // Reads the file into m_byREfuseBitArr. On success it shows the path, computes the
            // source CRC and an I2C address from the loaded bytes, and makes this buffer the
            // verify source. A wrong length stops Downloadtimer and reports it. The method returns
            // 0 in every case.
            UInt16 wCrcSrcVal = 0;
            int nRet = 0, sum = 0;
            string strFileName = strTmp;



            // A result of 1 means the file could not be read. WriteEfuse2Bin has already shown
            // that message, so none of the branches below runs.
            nRet = WriteEfuse2Bin(false, m_byREfuseBitArr, strFileName);   //将文件读出存入到数组 m_byREfuseBitArr[1024] 中
            if (nRet == 0)
            {
                //按下读取菜单函数按键后 显示LOAD数据文件路径
                textBox_CodeFile.Text = strFileName;
                textBox_CodeFile.ToolTip = strFileName;
                m_strWriteBinFile = strFileName;

                byte cfg_flg_state = 7;


                // cfg_flg_state is set to 7 just above, so this branch always runs.
                if (cfg_flg_state == 7)   //是否有管理员配置区启动标志
                {
                    byte cfgl = 128;
                    UInt16 sLen = 0x2EC;      //748
                    UInt16 wShift1 = CRC_SEED;
                    // Start 128, length 748 and seed CRC_SEED, the same as HandleVerifyFlow.
                    wCrcSrcVal = crc16(m_byREfuseBitArr, cfgl, sLen, wShift1);
                    byte byCfg_loc = cfgl;
                    // Byte 128 + n is shifted left by n for n = 1..7, and byte 128 itself is not
                    // used. If each byte holds 0 or 1, the bytes become bits 1..7 of byAddr1. For
                    // example, 1,0,1,0,0,0,0 at 129..135 gives 2 + 8 = 10.
                    byte byAddr1 = (byte)((m_byREfuseBitArr[byCfg_loc + 7] << 7) + (m_byREfuseBitArr[byCfg_loc + 6] << 6)
                                            + (m_byREfuseBitArr[byCfg_loc + 5] << 5) + (m_byREfuseBitArr[byCfg_loc + 4] << 4)
                                            + (m_byREfuseBitArr[byCfg_loc + 3] << 3) + (m_byREfuseBitArr[byCfg_loc + 2] << 2)
                                            + (m_byREfuseBitArr[byCfg_loc + 1] << 1));
                    // Shifting right by one drops the always-zero bit 0 and leaves a 7-bit
                    // address. In the example, 10 >> 1 = 5 is shown as "0x05".
                    string str9 = string.Format("0x{0:X2}", byAddr1 >> 1);
                    label_Bin_I2CAddr.Content = str9;
                }


                string str3 = string.Format("0x{0:X4}", wCrcSrcVal);
                label_SrcCrc.Content = str3;
                // Mode 2 makes btn_Verify_Click and HandleVerifyFlow use m_byREfuseBitArr as the
                // source buffer.
                m_byWriteBufSrcMode = 2;  //将 m_byREfuseBitArr 置为校验源数据
                Downloadtimer.Start();

            }
            else if (nRet == 2)
            {
                Downloadtimer.Stop();
                MessageBox.Show("invalid file length.");
            }
            return 0;
        }


        private void textBox_FailedCnt_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void textBox_PassedCnt_KeyDown(object sender, KeyEventArgs e)
        {
        }






        private void checkBox_EnableWritingMode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable. A null (indeterminate) state leaves the controls as they are.
            bool? bIsChecked = checkBox_EnableWritingMode.IsChecked;
            if (bIsChecked != null)
            {
                bool bTmp = (bool)bIsChecked;
                EnableWritingControls(bTmp);
            }
        }

        /// <summary>
        /// Enables or disables the three action buttons and the three count boxes together. Always
        /// returns 0.
        /// </summary>
        private int EnableWritingControls(bool bChecked)
        {
            btn_WriteEfuse.IsEnabled = bChecked;
            btn_Erase.IsEnabled = bChecked;
            btn_Verify.IsEnabled = bChecked;
            textBox_TotalCnt.IsEnabled = bChecked;
            textBox_PassedCnt.IsEnabled = bChecked;
            textBox_FailedCnt.IsEnabled = bChecked;
            return 0;
        }


        /***********************************************************************
         * 函数名称： crc16  16 位 CRC 计算函数
         * 函数功能： 使用了极性码为 0x1021
         * 入口参数： buf          需 CRC 数据区域
         *            wStartAddr   起始存储地址
         *            length       长度值 WORD 型
         *            u16shift     校验值从那个值开始进行 初始化校验值
         * 出口参数： CRC 校验后的校验值
         ***********************************************************************/
        UInt16 crc16(byte[] buf, UInt16 wStartAddr, UInt16 length, UInt16 u16shift)
        {
            // Bitwise MSB-first CRC-16 using POLY16, with the CRC register starting at u16shift.
            // With length 0 the loop does not run and the seed is returned unchanged.
            UInt16 val = u16shift;             //val = u16shift   初始化校验值
            UInt16 a = 0x0000, b;
            // j walks buf from wStartAddr, so wStartAddr + length must not exceed the buffer size.
            // For 128 + 748 = 876 that holds for a 1024-byte buffer.
            int i, j = wStartAddr;
            for (i = 0; i < length * 8; i++)
            {
                // Every eighth bit, the next byte is loaded into the high half of a. Its bits are
                // then consumed from the top down as a shifts left.
                if (i % 8 == 0) a = (UInt16)(buf[j++] << 8);
                // b holds the register's top bit XORed with the current data bit. When that bit is
                // set, the polynomial is applied after the shift.
                b = (UInt16)(val ^ a);
                // The compound shift on a UInt16 is cast back to 16 bits, which drops the bit
                // shifted out.
                val <<= 1;
                a <<= 1;
                if ((b & 0x8000) != 0) val ^= POLY16;    //极性码为 0X1021 16位CRC校验
            }
            return val;
        }



        /***********************************************************************
         * 函数名称： WriteEfuse2Bin  读取或写入（看 bWriteFlag）
         * 函数功能： 将指定内存中的数据写入到指定的文件中有和将指定文件中的内
         *            容读取到内存区域中
         * 入口参数： bWriteFlag  = Ture   内存数据写入到 bin 文件
         *          bWriteFlag  = False  bin 文件数据读取到内存
         *          pbyDataBuf   数据缓冲器   内存中的数据 （写入时处理）
         *                                    读取存入内存 （读取时处理）
         *          strFilePath  操作的文件路径
         * 出口参数：0 : 成功  1 : 文件操作发生错误  2 : 文件长度无效
         ***********************************************************************/
        private int WriteEfuse2Bin(bool bWriteFlag, byte[] pbyDataBuf, string strFilePath)
        {
            // bWriteFlag true writes the whole buffer to the file. False fills the buffer from a
            // file that must be exactly 1024 bytes long. Returns 0 on success, 1 on an exception
            // or a null buffer (with a message box), and 2 on a wrong length.
            int nRet = 0;
            string strSave = strFilePath;
            if (bWriteFlag == true)
            {
                try
                {
                    // Create truncates an existing file, so no tail of a longer one is left.
                    using FileStream fs = new FileStream(strSave, FileMode.Create);
                    BinaryWriter bw = new BinaryWriter(fs);
                    if (pbyDataBuf == null)
                    {
                        MessageBox.Show("write buffer invalid.");
                        return 1;
                    }
                    // All of pbyDataBuf is written, so the file length equals the array length.
                    bw.Write(pbyDataBuf);
                    bw.Close();
                    fs.Close();
                    nRet = 0;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    nRet = 1;
                }
            }
            else
            {
                try
                {
                    using FileStream fs = new FileStream(strSave, FileMode.Open);
                    BinaryReader br = new BinaryReader(fs);
                    byte[] buffer;
                    // Only a 1024-byte file is accepted. Any other length returns 2 and leaves the
                    // buffer unchanged.
                    if (fs.Length == 1024)
                    {
                        // buffer refers to the caller's array, so the read fills pbyDataBuf
                        // directly. That array must hold at least 1024 bytes.
                        buffer = pbyDataBuf;
                        br.Read(buffer, 0, (int)fs.Length);
                        nRet = 0;
                    }
                    else
                    {
                        nRet = 2;
                    }
                    br.Close();
                    fs.Close();
                }
                catch (Exception e)
                {
                    // Exceptions such as a missing file or denied access are shown to the user and
                    // returned as 1.
                    MessageBox.Show(e.Message);
                    nRet = 1;  //读取文件错误
                }
            }
            return nRet;
        }
    }
}
