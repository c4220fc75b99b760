/*
 * Builds the binary image that the window writes to disk, and stores the window's motor settings
 * as the user edits them. The Generate handler runs these steps in order: it checks the hex ID
 * fields, then packs 50 register bytes from sPreReg into the 1024-entry bit array m_byWEfuseBitArr
 * starting at entry 128. The bits sit in 22-entry groups of 16 data bits and 6 parity bits. A CRC
 * and the parity bits follow, then a 256-byte info block is appended and the file is written. The
 * slider and combo handlers write into m_sMotorParamCfg and refresh their labels, and a window
 * hook re-enumerates devices through DllDebuggerAPI when device-change messages arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ListViewItem = System.Windows.Controls.ListViewItem;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using System.CodeDom;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using IxbeZo;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.Util;
using static IxbeZo.DllDebuggerAPI;

/// <summary>
/// MainWindow.xaml 的交互逻辑
/// </summary>
/// 
namespace IxbeZo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns 1 if any step throws, which covers a bad slave ID, a bad UID1 text or an
        /// exception from InitParamBeforeDebug. Otherwise it returns InitParamBeforeDebug's code,
        /// so 0 means the Generate handler may go on.
        /// </summary>
        private int CreateDebugOrDwnFile(Byte byDebugMode)
        {
            int iRet = 0;

            try
            {
                // The result is held while the two hex fields are parsed, so the text fields are
                // validated and stored even when initialization reported an error.
                iRet = InitParamBeforeDebug();

                string strSlvID = this.textBox_SlvID.Text;

                // Convert.ToByte with base 16 throws on empty or non-hex text and on values above
                // FF; such a text fails the build with 1. These parses run before the iRet check.
                byte bt = Convert.ToByte(strSlvID, 16);
                // The parsed ID goes into the user status config, where later encoding of
                // m_sMotorParamCfg can pick it up.
                this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = bt;

                byte bySlaveId = this.m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;

                byte byUvloDis = this.m_sMotorParamCfg.m_sProtectCfg.byUvloDis;

                string strUID1 = this.textBox_UID1.Text;

                bt = Convert.ToByte(strUID1, 16);

                this.m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = bt;
            }
            catch (Exception)
            {
                // Any nonzero value makes the Generate handler show its failure message and stop
                // before any register bits are packed.
                return 1;
            }

            int i32BufLen = 0;
            int iRetCode = 0;
            i32BufLen = 32;

            if (iRet != 0)
            {
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Fills the 6 parity entries of each 22-entry group of the bit array. Every entry holds a
        /// single bit (0 or 1), so XOR-ing entries and masking with 1 gives a parity bit.
        /// </summary>
        private ushort calcECC(Byte[] dwBuf, ushort i32Len)
        {
            // Groups start at entry 128, so the entries below 128 never get parity bits.
            Byte wPreRegCnt = 16 * 8;

            // With the caller's length of 748, i runs 128, 150, … 854, giving 748 / 22 = 34
            // groups. Each group's data bits are i..i+15 and its parity bits are i+16..i+21. The
            // last write lands on entry 875.
            for (int i = wPreRegCnt; i < i32Len + wPreRegCnt; i += 22)
            {
                // Each parity bit is the XOR of eight of the group's sixteen data bits. A
                // different subset is used for each of the six positions.
                dwBuf[16 + i] = (Byte)((dwBuf[i + 1] ^ dwBuf[i + 2] ^ dwBuf[i + 3] ^ dwBuf[i + 5] ^ dwBuf[i + 8] ^ dwBuf[i + 9] ^ dwBuf[i + 11] ^ dwBuf[i + 14]) & 1);

                dwBuf[17 + i] = (Byte)((dwBuf[+i] ^ dwBuf[i + 1] ^ dwBuf[i + 2] ^ dwBuf[i + 4] ^ dwBuf[i + 6] ^ dwBuf[i + 8] ^ dwBuf[i + 10] ^ dwBuf[i + 12]) & 1);

                // Parity bits 18 and 19 are inverted before masking, so an all-zero group gets 1
                // at these two positions rather than 0.
                dwBuf[18 + i] = (Byte)(~(dwBuf[i] ^ dwBuf[i + 3] ^ dwBuf[i + 4] ^ dwBuf[i + 7] ^ dwBuf[i + 9] ^ dwBuf[i + 10] ^ dwBuf[i + 13] ^ dwBuf[i + 15]) & 1);

                // The operands here are data bits 0, 1, 5, 6, 7, 11, 12 and 13. The list names bit
                // 0 last.
                dwBuf[19 + i] = (Byte)(~(dwBuf[i + 1] ^ dwBuf[i + 5] ^ dwBuf[i + 6] ^ dwBuf[i + 7] ^ dwBuf[i + 11] ^ dwBuf[i + 12] ^ dwBuf[i + 13] ^dwBuf[i]) & 1);

                dwBuf[20 + i] = (Byte)((dwBuf[i + 2] ^ dwBuf[i + 3] ^ dwBuf[i + 4] ^ dwBuf[i + 5] ^ dwBuf[i + 6] ^ dwBuf[i + 7] ^ dwBuf[i + 14] ^ dwBuf[i + 15]) & 1);

                dwBuf[21 + i] = (Byte)((dwBuf[i+8] ^ dwBuf[i + 9] ^ dwBuf[i + 10] ^ dwBuf[i + 11] ^ dwBuf[i + 12] ^ dwBuf[i + 13] ^ dwBuf[i + 14] ^ dwBuf[i + 15]) & 1);
            }




            return 0;
        }

        /// <summary>
        /// Spreads register bytes into the bit array starting at entry 128. It leaves a 6-entry gap
        /// after every two bytes, so that each pair of bytes fills the 16 data positions of one
        /// 22-entry group checked by calcECC.
        /// </summary>
        private int ConvertRegByte2MtpBitBuf(Byte byByteNum, DllDebuggerAPI.S_PreReg psPreReg)
        {
            int i, j;
            int iWEfuseIndex;
            Byte COM_ID = 32 * 4;
            Byte wPreRegBase = 2;

            for (i = 0; i < byByteNum; i++)
            {
                // Worked offsets: i = 0 gives 0, i = 1 gives 8, i = 2 gives 22, i = 3 gives 30 and
                // i = 4 gives 44. So with 50 bytes the last byte starts at 49·8 + 6·24 = 536, and
                // the highest entry written is 128 + 536 + 7 = 671.
                iWEfuseIndex = i * 8 + 6 * (i / 2);

                for (j = 0; j < 8; j++)
                    m_byWEfuseBitArr[COM_ID + iWEfuseIndex + j] = (Byte)((psPreReg.adwRegVal[wPreRegBase + i] >> j) & 1);
            }
            return 0;
        }
        private void btn_Generate_Click(object sender, RoutedEventArgs e)
        {
            // A new 1024-entry array is needed on every run. AddDisplayInfoForOffline replaces the
            // array it is given with a longer one, so reusing the old array would start from 1280
            // entries.
            m_byWEfuseBitArr = new Byte[1024];
            // Entry 128 is where register data, parity and CRC bits begin. It is also where the
            // I2C address is read back from.
            Byte WBITNUM_FUSECFG0 = 128;
            // iSel is fixed at 7, so both iSel checks below take their branch.
            int iSel = 7;
            DateTime time = System.DateTime.Now;
            // The timestamp has one-second resolution and makes up the variable part of the file
            // name.
            string strSelEfuseFile = String.Format("{0:yyyyMMdd_HHmmss}", time);
            string strEfuseFile = strSelEfuseFile;

            //add create file
            int i;
            Byte byNum;
            ushort wCrc16 = 0;
            ushort wInitVal = CRC_SEED;
            string strCrc16;
            Byte byMode;
            int iRet = 0;
            Byte byPreBit0;
            bool bIsFromGen;
            string strFile;

            if (iSel == 7)
            {
                if (false == this.m_isInCommand)
                {
                    // When the window is not running a command, the image goes to the
                    // UserConfigFile folder under the program directory.
                    strEfuseFile = AppDomain.CurrentDomain.BaseDirectory + @"\UserConfigFile\" + "FT8133_" + strSelEfuseFile + ".bin";
                }
                else
                {
                    string strCurPathTemp = AppDomain.CurrentDomain.BaseDirectory + @"\GenerateBIN";
                    // The first pass creates GenerateBIN and appends the prefix. The second pass
                    // creates the folder with that prefix name inside GenerateBIN and appends the
                    // prefix again. The file therefore lands in that subfolder, named after the
                    // prefix plus the timestamp.
                    for (int m = 0; m < 2; m++)
                    {
                        if (!Directory.Exists(strCurPathTemp))
                        {
                            Directory.CreateDirectory(strCurPathTemp);
                        }
                        strCurPathTemp += "\\FT8133";
                    }
                    strEfuseFile = strCurPathTemp + "_" + strSelEfuseFile + ".bin";
                }
            }
                // The chosen path is kept in m_strWriteBinFile for the write step below and shown
                // in the code-file box.
                m_strWriteBinFile = strEfuseFile;
                textBox_CodeFile.Text = m_strWriteBinFile;


            Array.Clear(m_byWEfuseBitArr, 0, m_byWEfuseBitArr.Length);
            byMode = 0;

            //add general file
            iRet = CreateDebugOrDwnFile(byMode);

            if (iRet != 0)
            {
                MessageBox.Show("create bin file failed..");
                return;
            }

            // The whole byte array is zeroed, so the 16 bytes after the 50 copied ones enter the
            // 66-byte CRC as zeros.
            for (i = 0; i < m_byEfuseArr.Length; i++)
                m_byEfuseArr[i] = 0;
            byNum = 50;

            if (iSel == 7)
            {
                // The cast keeps only the low byte of each register value, as
                // ConvertRegByte2MtpBitBuf does.
                for (i = 0; i < byNum; i++)
                    m_byEfuseArr[i] = (Byte)sPreReg.adwRegVal[2 + i];
            }

            wCrc16 = 0;
            // This CRC, over the 66 register bytes, is the one stored in the image.
            wCrc16 = crc16(m_byEfuseArr, 0, 66, wInitVal);
            ConvertRegByte2MtpBitBuf(byNum, sPreReg);

            // Target entries are 128 + 752 − 26 = 854 through 869, least significant bit first.
            // Entry 854 is the start of the 34th group, so the CRC takes that group's data
            // positions and calcECC then adds parity to it.
            for (i = 0; i < 16; i++)
                m_byWEfuseBitArr[WBITNUM_FUSECFG0 + 752 - 26 + i] = (Byte)((wCrc16 >> i) & 1);

            // 748 = 34 groups × 22 entries. This covers the 25 register groups as well as the CRC
            // group.
            ushort i32Len = 748;
            calcECC(m_byWEfuseBitArr, i32Len);
            ushort wTmp = 0;
            // A second CRC, taken over the finished bit array from entry 128, replaces wCrc16. It
            // is only shown in the label and is not written into the bit array.
            wTmp = crc16(m_byWEfuseBitArr, WBITNUM_FUSECFG0, 748, wInitVal);
            wCrc16 = wTmp;

            strCrc16 = String.Format("0x{0:X4}", wCrc16);
            ushort wLen = 0;
            string strTmp = textBox_CodeFile.Text;
            wLen = (ushort)strTmp.Length;
            // The code-file box was set to the output path above, so the label shows this CRC
            // whenever that path is non-empty.
            if (wLen > 0)
                label_SrcCrc.Content = strCrc16;

            //write bin file

            AddDisplayInfoForOffline(ref m_byWEfuseBitArr);
            bIsFromGen = true;
            strFile = this.m_strWriteBinFile;
            // A nonzero result ends the handler, so the download timer is not started for a file
            // that failed to write.
            iRet = WriteEfuse2Bin(bIsFromGen, m_byWEfuseBitArr, strFile);
            if (iRet != 0)
            {
                return;
            }

            byNum = WBITNUM_FUSECFG0;
            // Entries 129 to 135 are bits 1 to 7 of the first register byte, and bit 0 is left
            // out. After the shift below, a first byte of 0xA4 displays as 0x52.
            byPreBit0 = (byte)((m_byWEfuseBitArr[byNum + 7] << 7) + (m_byWEfuseBitArr[byNum + 6] << 6) + (m_byWEfuseBitArr[byNum + 5] << 5) +
                        (m_byWEfuseBitArr[byNum + 4] << 4) + (m_byWEfuseBitArr[byNum + 3] << 3) + (m_byWEfuseBitArr[byNum + 2] << 2) +
                        (m_byWEfuseBitArr[byNum + 1] << 1));
            strTmp = String.Format("0x{0:X2}", byPreBit0 >> 1);
            label_Bin_I2CAddr.Content = strTmp;

            if (checkBox_SimulateComm.IsChecked == true)
            {
                //以下为记录日志
                sPreReg.byRegisterNum = 57;
                // Simulated communication logs 57 registers, so the log goes beyond the 50 bytes
                // packed here.
                LogWriteDataToTxt();
            }

            // The timer is started and the source mode is set only after a successful write.
            Downloadtimer.Start();
            m_byWriteBufSrcMode = 1;
        }

        /// <summary>
        /// Appends a 256-byte block to the buffer. The block holds fixed identification bytes, a
        /// timestamp, random filler, a marker and a CRC, and every byte is nibble-swapped at the
        /// end.
        /// </summary>
        private void AddDisplayInfoForOffline(ref Byte[] buffer)
        {
            Byte[] Plcbuffer = new Byte[buffer.Length + 256];

            //1.HWcode 32byte
            Byte[] hwCode = new Byte[256];
            // The original entries keep their positions, and the new block begins at
            // buffer.Length.
            Array.Copy(buffer, Plcbuffer, buffer.Length);

            hwCode[0] = (byte)'F';
            hwCode[1] = (byte)'T';
            hwCode[2] = (byte)'L';
            hwCode[3] = (byte)'X';
            hwCode[4] = (byte)'8';
            hwCode[5] = (byte)'1';
            hwCode[6] = (byte)'3';
            hwCode[7] = (byte)'3';
            string strHwNo = "FT8133";
            hwCode[8] = (byte)'1';
            hwCode[9] = (byte)'1';
            hwCode[10] = (byte)'0';
            hwCode[11] = 0;
            // The six characters of strHwNo fill bytes 12 to 17, and bytes 18 to 29 are zeroed.
            for (int i = 0; i < strHwNo.Length; i++)
            {
                hwCode[12 + i] = (byte)strHwNo.ToCharArray()[i];
            }
           for (int i = 12 + strHwNo.Length; i < 30; i++)
            {
                hwCode[i] = 0;
            }
            
            // Bytes 30 and 31 copy the last two entries of the incoming buffer. For the 1024-entry
            // bit array these are entries 1022 and 1023.
            hwCode[30] = buffer[buffer.Length - 2];
            hwCode[31] = buffer[buffer.Length - 1];

            //2.PRODUCT_TIME_INF BEGIN 32byte
            var strUTC = System.DateTime.Now.ToString("u").Replace(" ", "").Replace("-", "").Replace(":", "");
            strUTC = Regex.Replace(strUTC, "[a-z]", "", RegexOptions.IgnoreCase);
            var utcArray = strUTC.ToCharArray();
            for (int i = 0; i < strUTC.Length; i++)
            {
                hwCode[32 + i] = (byte)utcArray[i];
            }

            // Bytes 46 to 249 get one random byte each. Each byte comes from a new Random seeded
            // with the first four bytes of a fresh GUID.
            for (int i = 32 + strUTC.Length; i < 250; i++)
            {
                var guid2 = Guid.NewGuid().ToByteArray();
                var iSeed2 = BitConverter.ToInt32(guid2, 0);
                var rnd2 = new Random(iSeed2);
                var value = rnd2.Next(0x00, 0x100);
                hwCode[i] = (byte)value;//随意生成一个字节，用于唯一性标识
            }
            //PRODUCT_TIME_INF END

            //3.MAG_BASIC_INF BEGIN 4byte
            hwCode[250] = (byte)'d';
            hwCode[251] = (byte)'T';
            hwCode[252] = (byte)'T';
            hwCode[253] = (byte)'K';

            //4.DATA_CRC BEGIN 2byte
            ushort wCrc16 = 0;
            // The CRC covers bytes 0 to 253 before the swap below and is stored low byte first in
            // bytes 254 and 255.
            wCrc16 = crc16(hwCode, 0, 254, CRC_SEED);
            hwCode[254] = (byte)(wCrc16 & 0xff);
            hwCode[255] = (byte)((wCrc16 & 0xff00) >> 8);            // DATA_CRC END 2 byte

            byte byBits = 4;
            int trimBits = 8;
            // Each byte b becomes (b·257) >> 4, truncated to a byte, which swaps its two nibbles.
            // For example, 0x3A becomes 0x3A3A, shifts to 0x3A3 and is stored as 0xA3. The CRC
            // bytes are swapped too.
            for (int i = 0; i < 256; i++)
            {
                ushort wVal = hwCode[i];
                wVal += (ushort)(wVal << trimBits);
                hwCode[i] = (byte)(wVal >> (trimBits - (byBits % trimBits)));
            }
            Array.Copy(hwCode, 0, Plcbuffer, buffer.Length, hwCode.Length);
            // Because buffer is passed by ref, the caller's variable now refers to the longer
            // array.
            buffer = Plcbuffer;
        }

        private void textBox_FailedCnt_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void textBox_PassedCnt_LostFocus(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// The slider value goes into the display text and the WOutMax_FOC dictionary entry. This
        /// handler does not write it into m_sMotorParamCfg.
        /// </summary>
        public void slider_WOutMax_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_WOutMax.Value;

            HandleWOutMaxDisplay(i32Val);

            UpdateWOutMaxDict((Byte)i32Val);
        }

        /// <summary>
        /// Acts only in SENSOR mode. The first call adds WOutMax_FOC from the stored config value
        /// rather than from value. Later calls replace the entry with value only while
        /// radioBtn_HallSvMdDis is checked.
        /// </summary>
        private void UpdateWOutMaxDict(Byte value)
        {
            if (m_i16SensorMode == (int)E_SensorMode.SENSOR)
            {
                if (m_nPreviousValueDict.Keys.Contains("WOutMax_FOC"))
                {
                    bool? bStatus = radioBtn_HallSvMdDis.IsChecked;
                    if (bStatus ?? false)
                        m_nPreviousValueDict["WOutMax_FOC"] = value;

                }
                else
                {
                    m_nPreviousValueDict.Add("WOutMax_FOC", m_sMotorParamCfg.m_sRunCfg.byWoutMax);
                }
            }
        }

        private int HandleWOutMaxDisplay(ushort wWOutMaxVal)
        {
            // Maps 0 to 126 onto 0 to 100: a value of 63 shows 50.000 and 126 shows 100.000.
            double dScale = 100.0 / 126.0;
            double wWOutMaxRealDispVal = dScale * wWOutMaxVal;

            textBlock_WOutMax.Text = string.Format("{0:F3}", wWOutMaxRealDispVal);


            return 0;
        }

        private int HandleAlignDutyDisplay(Byte byAlignDuty)
        {
            float fAlignDutyDpVal;

            // Steps of 1.5 starting from 1.5: a value of 0 shows 1.5 and 63 shows 96.
            fAlignDutyDpVal = (float)(1.5 * (byAlignDuty + 1));
            textBlock_AlignDuty.Text = fAlignDutyDpVal.ToString();

            return 0;
        }
        private int HandleAlignTimeDisplay(Byte byAlignTime)
        {
            float fAlignTimeDpVal;

            // Steps of 0.1 starting from 0.1: a value of 9 shows 1.
            fAlignTimeDpVal = (float)(0.1 * (byAlignTime + 1));
            textBlock_AlignTime.Text = fAlignTimeDpVal.ToString();

            return 0;
        }

        private void slider_YMaxSel_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_YMaxSel.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel = (Byte)i32Val;

            // Each step lowers the shown percentage by 1.5: a value of 10 shows 85%.
            textBlock_YMaxSel.Text = (100.0 - 1.5 * m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel).ToString() + "%";

            HandleCtrlModeCurveShow();
        }

        private void slider_XON0_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_XON0.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = (Byte)i32Val;

            // Full scale 32 displays as 25.000, and the curve is redrawn through
            // HandleTxtBlkCurveDisplay.
            HandleTxtBlkCurveDisplay(textBlock_XON0, i32Val, 25, 32);
        }

        private void slider_XON_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_XON.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = (Byte)i32Val;

            // Full scale 64 displays as 50.000.
            HandleTxtBlkCurveDisplay(textBlock_XON, i32Val, 50, 64);
        }

        private void slider_YON_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_YON.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON = (Byte)i32Val;

            // The three Y points and YON use 100/127, so 127 displays as 100.000.
            HandleTxtBlkCurveDisplay(textBlock_YON, i32Val, 100, 127);
        }

        private void slider_Y25_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_Y25.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byY_25 = (Byte)i32Val;
            HandleTxtBlkCurveDisplay(textBlock_Y25, i32Val, 100, 127);
        }

        private void slider_Y50_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_Y50.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byY_50 = (Byte)i32Val;

            HandleTxtBlkCurveDisplay(textBlock_Y50, i32Val, 100, 127);
        }

        private void slider_Y75_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ushort i32Val = (ushort)slider_Y75.Value;

            m_sMotorParamCfg.m_sTargetSpdCurve.byY_75 = (Byte)i32Val;
            HandleTxtBlkCurveDisplay(textBlock_Y75, i32Val, 100, 127);
        }

        /// <summary>
        /// Shows wWOutMaxVal × wFactor1 / wFactor2 to three decimals, for example 64 × 50 / 64 =
        /// 50.000, and then redraws the control-mode curve. Every curve slider's redraw goes
        /// through here.
        /// </summary>
        private int HandleTxtBlkCurveDisplay(TextBlock txbBlk, ushort wWOutMaxVal, ushort wFactor1, ushort wFactor2)
        {
            float fFactor = (float)wFactor2;
            float fScale = (float)wFactor1 / fFactor;
            float fWOutMaxDispVal = fScale * wWOutMaxVal;

            //transform scale according to ui display
            txbBlk.Text = string.Format("{0:F3}", fWOutMaxDispVal);

            HandleCtrlModeCurveShow();

            return 0;
        }

        public void comboBox_FanDaBeiShu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An index of -1 means nothing is selected, and this guard keeps it from being stored
            // as 255.
            if (comboBox_FanDaBeiShu.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = (byte)comboBox_FanDaBeiShu.SelectedIndex;
        }

        private void comboBox_SMPMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Byte bySmpMode = 0;
            string strCtrlModeSet;
            string strCtrlMode;

            if (comboBox_SMPMode.SelectedValue == null)
                return;

            strCtrlModeSet = this.comboBox_SMPMode.SelectedValue.ToString();
            // In SENSOR and SENSORLESS modes the selected text is matched against resources
            // Cfg_FocSmpMode0 to Cfg_FocSmpMode3. If no resource matches, bySmpMode stays 0.
            if ((m_i16SensorMode == (int)E_SensorMode.SENSOR) || (m_i16SensorMode == (int)E_SensorMode.SENSORLESS))
            {
                for (int i = 0; i < 4; i++)
                {
                    strCtrlMode = (string)this.FindResource("Cfg_FocSmpMode" + i.ToString());
                    if (strCtrlModeSet == strCtrlMode)
                    {
                        bySmpMode = (Byte)i;
                        break;
                    }
                }
                // radioBtn_OcpMod2 is offered only for modes 2 and 3.
                if ((bySmpMode == 0) || (bySmpMode == 1))
                    radioBtn_OcpMod2.Visibility = Visibility.Hidden;
                else
                    radioBtn_OcpMod2.Visibility = Visibility.Visible;
            }
            else
            {
                bySmpMode = (Byte)comboBox_SMPMode.SelectedIndex;
            }

            // Selection 2 is stored as 3, and any other selection is stored as its own index.
            if(bySmpMode == 2)
                this.m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = (byte)(bySmpMode + 1);
            else
                this.m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = bySmpMode;

            // Mode 0 forces radioBtn_AmpFs0 and disables the AmpFs choices. Any other mode enables
            // them.
            if (bySmpMode == 0)
            {
                this.radioBtn_AmpFs0.IsChecked = true;
                EnableAmpFs(false);
            }
            else
            {
                EnableAmpFs(true);
            }
        }

        public void comboBox_Seg7En_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = (byte)comboBox_Seg7En.SelectedIndex;
        }

        public void slider_BaseFreq_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            string strSpdValue = txtBlock_BaseFreq.Text;
            this.m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = (ushort)this.slider_BaseFreq.Value;
            // The lock minimum speed text is recomputed from the new base frequency only while its
            // box cannot be edited.
            if (!textBox_LockMinSpeed.IsEnabled)
                this.ShowLockMinSpeedValue();

            DisplayReverseBrakeSpeedText();

            byte byFreqBaseLevel = this.GetFreqBaseLevel();
            // The static speed label depends on the base frequency level, so it is refreshed with
            // the current static speed slider value.
            UpdateStatisSpeedTextBlock(byFreqBaseLevel, (byte)slider_StaticSpeed.Value);
        }

        public void comboBox_ContrlMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strCtrlModeSet;
            string strCtrlMode;

            if (comboBox_ContrlMode.SelectedValue == null)
                return;

            strCtrlModeSet = this.comboBox_ContrlMode.SelectedValue.ToString();
            // In SENSOR mode with radioBtn_HallSvMdEn checked, the selected text is matched
            // against Cfg_RunControlMode0 to Cfg_RunControlMode3. If nothing matches,
            // byControlMode keeps its previous value.
            if ((m_i16SensorMode == (int)E_SensorMode.SENSOR) && (radioBtn_HallSvMdEn.IsChecked == true))
            {
                for (int i = 0; i < 4; i++)
                {
                    strCtrlMode = (string)this.FindResource("Cfg_RunControlMode" + i.ToString());
                    if (strCtrlModeSet == strCtrlMode)
                    {
                        this.m_sMotorParamCfg.m_sStartCfg.byControlMode = (byte)i;
                        break;
                    }
                }
            }
            else
            {
                this.m_sMotorParamCfg.m_sStartCfg.byControlMode = (byte)this.comboBox_ContrlMode.SelectedIndex;
            }
            // Power loop removes the first speed-control entry. That leaves comboBox_SpdCtrlMD
            // with fewer than 4 items, which switches its handler to matching by text.
            if(this.m_sMotorParamCfg.m_sStartCfg.byControlMode == Power_LOOP)
            {
                this.comboBox_SpdCtrlMD.Items.Remove((string)this.FindResource("Cfg_OtherSpdCtrlMD0"));
                SetSpdCtrlModeSelectedIndex(this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
            }
            HandleSpdCtrlShow(this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);

            Byte byCtrlMode = this.m_sMotorParamCfg.m_sStartCfg.byControlMode;
            HandleCurveCfgSpeedDisplay(byCtrlMode);
        }

        public void comboBox_RPDAlign_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strAlignIPDEn;
            string strAligneIPD;

            if (comboBox_RPDAlign.SelectedValue == null)
                return;

            // In SENSOR and SENSORLESS modes the text is matched against five resources,
            // Cfg_AlignIPDEn0 to Cfg_AlignIPDEn4. In any other mode the index is stored directly.
            if ((m_i16SensorMode == (int)E_SensorMode.SENSOR) || (m_i16SensorMode == (int)E_SensorMode.SENSORLESS))
            {
                strAlignIPDEn = comboBox_RPDAlign.SelectedValue.ToString();
                for (int i = 0; i < 5; i++)
                {
                    strAligneIPD = (string)this.FindResource("Cfg_AlignIPDEn" + i.ToString());
                    if (strAlignIPDEn == strAligneIPD)
                    {
                        this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = (byte)i;
                        break;
                    }
                }
            }
            else
            {
                this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = (byte)this.comboBox_RPDAlign.SelectedIndex;
            }
            HandleAlignDisplay(this.m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);
        }

        public void  comboBox_FaultRestoreTimes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FaultRestoreTimes.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = (byte)comboBox_FaultRestoreTimes.SelectedIndex;
        }

        public void comboBox_SpdCtrlMD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string strIsSelSpeedMode;
            string strIsSpeedMode;
            byte bySpdCtrlMd;
            
            if (comboBox_SpdCtrlMD.SelectedIndex < 0)
                return;

            // With an item removed, indexes no longer equal mode numbers, so the text is matched
            // against Cfg_OtherSpdCtrlMD0 to Cfg_OtherSpdCtrlMD3. If nothing matches, the previous
            // mode is kept.
            if (comboBox_SpdCtrlMD.Items.Count != 4)
            {
                if (comboBox_SpdCtrlMD.SelectedValue == null)
                    return;

                strIsSelSpeedMode = this.comboBox_SpdCtrlMD.SelectedValue.ToString();
                for (int i = 0; i < 4; i++)
                {
                    strIsSpeedMode = (string)this.FindResource("Cfg_OtherSpdCtrlMD" + i.ToString());
                    if (strIsSelSpeedMode == strIsSpeedMode)
                    {
                        this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)i;
                        break;
                    }
                }
            }
            else
            {
                this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = (byte)this.comboBox_SpdCtrlMD.SelectedIndex;
            }

            bySpdCtrlMd = this.m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            HandleSpdCtrlShow(bySpdCtrlMd);
        }

        private void comboBox_StartClk_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_StartClk.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sOhterCfg.byStartClk = (byte)comboBox_StartClk.SelectedIndex;
        }

        private void comboBox_RsdBrakeEn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_RsdBrakeEn.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn = (byte)comboBox_RsdBrakeEn.SelectedIndex;
        }
        public void comboBox_FgDiv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FgDiv.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sOhterCfg.byFgDiv = (byte)comboBox_FgDiv.SelectedIndex;
        }

        public void comboBox_FgMul_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FgMul.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sOhterCfg.byFgMul = (byte)comboBox_FgMul.SelectedIndex;
        }

        public void comboBox_FgRdMd_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FgRdMd.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = (byte)comboBox_FgRdMd.SelectedIndex;
        }



        private void comboBox_FocDebug12_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FocDebug12.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = (byte)comboBox_FocDebug12.SelectedIndex;
        }

        private void comboBox_FocDebug34_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox_FocDebug34.SelectedIndex < 0)
                return;

            this.m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = (byte)comboBox_FocDebug34.SelectedIndex;
        }

        /// <summary>
        /// Sets the hysteresis radio captions and the two input labels from the speed-control mode
        /// and the stored control mode.
        /// </summary>
        private int HandleSpdCtrlShow(byte bySpdCtrlMd)
        {
            string strPwmDesc = "";
            string strSpdDesc = "";
            byte byCtrlMode = this.m_sMotorParamCfg.m_sStartCfg.byControlMode;

            if ((bySpdCtrlMd == 0) || (bySpdCtrlMd == 1))
            {
                this.radioButton_PwmOnOffhys0.Content = "0.8%";
                this.radioButton_PwmOnOffhys1.Content = "1.6%";
                strPwmDesc = "PWM:";
            }
            else if (bySpdCtrlMd == 3)
            {
                this.radioButton_PwmOnOffhys0.Content = "8 Hz";
                this.radioButton_PwmOnOffhys1.Content = "20 Hz";
                strPwmDesc = "CLOCK:";
            }
            else
            {
                // Only this branch (mode 2 or any value other than 0, 1 and 3) enables the motor
                // direction buttons. The other branches leave them unchanged.
                radioBtn_MotorDirDis.IsEnabled = true;
                radioBtn_MotorDirEn.IsEnabled = true;
                this.radioButton_PwmOnOffhys0.Content = "0.8%";
                this.radioButton_PwmOnOffhys1.Content = "1.6%";
                strPwmDesc = "PWM:";
            }

            // A control mode outside the four loop constants leaves strSpdDesc empty, which clears
            // labelRPM.
            switch (byCtrlMode)
            {
                case Voltage_LOOP:
                    strSpdDesc = "OutDuty:";
                    break;
                case Current_LOOP:
                    strSpdDesc = "CUR:";
                    break;
                case Speed_LOOP:
                    strSpdDesc = "RPM:";
                    break;
                case Power_LOOP:
                    strSpdDesc = "POWER:";
                    break;
            }
            labelPWM.Content = strPwmDesc;
            labelRPM.Content = strSpdDesc;

            return 0;
        }

        private void radioBtn_SPIDebugDis_Checked(object sender, RoutedEventArgs e)
        {
            bool? bStatus = false;

            if (bStatus == true)
                HandleSpiDebug(1);
        }

        private void radioBtn_SPIDebugEn_Checked(object sender, RoutedEventArgs e)
        {

            bool? bStatus = false;

            if (bStatus == true)
                HandleSpiDebug(0);

        }

        private int HandleSpiDebug(Byte bySpiDebug)
        {
           return 0;
        }

        /// <summary>
        /// Passes the error-text ini path, the config path and pfnStatusCallback to the downloader
        /// DLL. It returns false if that call fails or throws. _strCurPath is updated only on
        /// success.
        /// </summary>
        public bool InitUserConfig(string strConfigFile)
        {
            try
            {
                string sErrFilePath, sFilePath;
                sErrFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\conf\FT8133Debugger.ini";
                // The log workbook path is set before the DLL call, so it changes even when
                // initialization fails.
                m_strFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\log\FT8133OnoffTest.xls";
                sFilePath = AppDomain.CurrentDomain.BaseDirectory + strConfigFile;
                bool ret = DllDebuggerAPI.DLL_GPL32DownloaderInitialize(sErrFilePath, sFilePath, pfnStatusCallback);

                if (false == ret)
                    return false;
                _strCurPath = strConfigFile;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show("load dll failed.");
            }

            return false;
        }

        /// <summary>
        /// An HwndSource exists once the window handle is created, which is why the message hook is
        /// added in this event.
        /// </summary>
        private void win_SourceInitialized(object sender, EventArgs e)
        {
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero without setting handled, so every message still reaches the default
        /// processing.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // Any device-change code other than arrival and removal-complete still leads to a
                // fresh enumeration below.
                if (WM_DEVICE_CHANGE == msg)
                {
                    int num = (int)wParam;
                    OutputDebugString(num.ToString());

                    // i32Flag is 1 after an arrival with a removable drive present and 2 after a
                    // removal. It stays set while EnumDevice runs and is reset to 0 afterwards.
                    i32Flag = 0;
                    switch (num)
                    {
                        case DBT_DEVICEARRIVAL:    //连接USB
                            DriveInfo[] dirs = DriveInfo.GetDrives();
                            foreach (DriveInfo dir in dirs)
                            {
                                if (dir.DriveType == DriveType.Removable)
                                {
                                    i32Flag = 1;
                                    break;
                                }
                            }
                            break;
                        case DBT_DEVICEREMOVECOMPLETE:    //断开USB
                            i32Flag = 2;
                            break;
                        default:
                            break;
                    }

                    bool ret = DllDebuggerAPI.DLL_GPL32DownloaderEnumerateDevices();
                    // If enumeration fails, the method returns here and i32Flag keeps the value
                    // set by the switch.
                    if (false == ret)
                        return IntPtr.Zero;
                    int i32DeviceCnt = DllDebuggerAPI.DLL_GPL32DownloaderGetDeviceCount();
                    // The device count decides the final flag: a connected device gives 1 and none
                    // gives 2, whatever the message was.
                    if (i32DeviceCnt > 0)
                        i32Flag = 1;
                    else
                        i32Flag = 2;

                    // This 40 ms pause runs on the UI thread before EnumDevice reads the device
                    // list.
                    Thread.Sleep(40);
                    EnumDevice();
                    i32Flag = 0;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return IntPtr.Zero;
        }
    }
}
