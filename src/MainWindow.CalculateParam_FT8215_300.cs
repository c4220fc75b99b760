/*
 * Packs the motor configuration held in m_sMotorParamCfg, plus the slave ID typed into
 * textBox_SlvID and the state of two hall radio buttons, into the byte array m_byEfuseArr. It
 * starts from hardware scale factors: the ADC reference voltage, the current base from shunt and
 * amplifier gain, the voltage base, and the speed base from base frequency and pole count. From
 * these it turns gains, bandwidths and limits into fixed-point words through GetQFamatVal and
 * GetIValue, then squeezes many of them into short codes made of a range prefix and a few mantissa
 * bits. Each result is split across fixed bit positions in bytes 0, 1 and 2 to 56. The layout of
 * several bytes changes with the hall selection, the hall SV mode, the MFP enable and the control
 * mode. As side effects it updates a few m_f members, the slave ID and power selection in the
 * config, and three text blocks.
 */
using System;
using System.Windows;
namespace IxbeZo
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilds the packed bytes on each call by overwriting fixed indices, so m_byEfuseArr
        /// must hold at least 57 entries. Bytes base+28 to base+31 are written only for the four
        /// handled control modes and otherwise keep their earlier contents. Every path that doesn't
        /// throw returns true. Errors from Convert.ToByte, or division by a zero pole count,
        /// surface as exceptions.
        /// </summary>
        private bool CalculateParam()
        {
            // Local copies of config fields. A few of them, such as the 7-segment flags and the
            // SMP mode, are rewritten further down before packing, and those rewrites never reach
            // the config.
            byte bySeg7En = m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            byte bySta7SegEn = m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn;
            byte byStaPllEn = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            byte byStaTsam0En = m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En;
            byte byPllSmoEn = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            byte bySMPMode = m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;

            byte byRpdAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;

            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;

            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

            byte byFaultRecovTimes = m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            byte byLossPhaseEn = m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            byte byLock0 = m_sMotorParamCfg.m_sProtectCfg.byLock0;
            byte byLock1 = m_sMotorParamCfg.m_sProtectCfg.byLock1;
            byte byLock2 = m_sMotorParamCfg.m_sProtectCfg.byLock2;

            byte byRsdEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn;



            byte byOcpSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel;
            byte bySlpDis = m_sMotorParamCfg.m_sOtherParamS5Cfg.bySlpDis;
            byte byOvpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel;
            byte byTsdSel = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel;
            byte byDzSet = m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet;
            byte byDpmDis = m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis;
            byte byOvpDis = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis;
            byte byOcpDis = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis;
            byte byTsdDis = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis;
            byte byFocDis = m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis;
            byte byBootMod = m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod;
            byte byUvloDis = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            byte byNewFunc = m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc;
            byte byLaMd = m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd;
            byte byIsdFwMd = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd;

            byte byRestaEn = m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn;
            byte byIdleBrakeEn = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;
            byte byIsdBrakeEn = m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn;
            byte byTSMIN = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN;

            // Turns the 2-bit carrier selector into a PWM frequency in Hz: 0 gives 25000, 1 gives
            // 42000, 2 gives 16000 and anything else gives 20000. The raw selector itself is
            // packed separately into byte base+2.
            ushort wCarrierFreq = m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;
            if (wCarrierFreq == 0) wCarrierFreq = 25000;
            else if (wCarrierFreq == 1) wCarrierFreq = 42000;
            else if (wCarrierFreq == 2) wCarrierFreq = 16000;
            else wCarrierFreq = 20000;

            byte byRvsAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            byte byRvsCutSel = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel;
            byte byNewSingle = m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle;
            byte byDigTst = m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst;
            float fHW_RV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            byte byCurveEnSpd = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            byte byFgMul = m_sMotorParamCfg.m_sOhterCfg.byFgMul;
            byte byFgDiv = m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
            byte byFgIdleSet = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            byte byFgSet = m_sMotorParamCfg.m_sOhterCfg.byFgSet;
            byte byFgRd = m_sMotorParamCfg.m_sOhterCfg.byFgRd;
            byte byADC_REF = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;
            // Voltage base is the ADC reference times fRV divided by 1.732, an approximation of
            // √3. The current base is the reference divided by amplifier gain and shunt
            // resistance. For example, a 5 V reference, a gain of 8 and a 0.1 Ω shunt give 6.25.
            float fAdcRefVoltage = GetAdcRefVoltage(byADC_REF);
            float fMdcVdcBase = (float)(fAdcRefVoltage * fHW_RV / 1.732);

            byte byDaBei = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            float fAmpGain = GetAmpGain(byDaBei);

            float fCaiYangDDianZu = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;
            float fCalCurBase = fAdcRefVoltage / fAmpGain / fCaiYangDDianZu;

            // Keeps the shunt, gain and reference in members so the values outlast this call.
            m_fHW_RSHUNT = fCaiYangDDianZu;
            m_fHW_AMPGAIN = fAmpGain;
            m_fHW_ADC_REF = fAdcRefVoltage;

            // Byte 0 puts OvpSel in bits 7-6, DpmDis in bit 3 and TsdDis in bit 0. Byte 1 puts
            // FocDis in bit 6 and BootMod in bit 5. Fields packed without a mask rely on the
            // config holding them within their width, because a larger value would add into
            // neighbouring bits.
            m_byEfuseArr[0] = (byte)((byOvpSel << 6) + (byDpmDis << 3) + (byTsdDis & 0x01));
            m_byEfuseArr[1] = (byte)((byFocDis << 6) + (byBootMod << 5));

            // All later bytes are addressed as offsets from index 2.
            byte byBaseIndex = 2;

            string strSelAlignId = textBox_SlvID.Text;
            // Parses the text box as hexadecimal. Text that isn't hex throws FormatException, and
            // a value above 0xFF throws OverflowException, before any byte from index 2 onward is
            // written.
            byte bySlvId = System.Convert.ToByte(strSelAlignId, 16);

            // The parsed ID is stored in the config so it is kept with the other settings.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = bySlvId;
            bySlvId = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;

            // Only the low 3 bits of the slave ID are packed, at bits 3-1. For example, ID 0x0D
            // gives 5, which shifts to 0x0A.
            m_byEfuseArr[byBaseIndex] = (byte)((byRestaEn << 7) + (byIsdFwMd << 6) + (byLaMd << 5) + ((bySlvId & 0x07) << 1) + (byUvloDis & 0x01));

            byte bySta7SegSel = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            byte byAtanEn = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
            byte bySpeedVSet = m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
            byte byIrefDis = m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis;
            // Byte base+1 puts DaBei in bits 3-2 and SpeedVSet in bits 5-4. The amplifier gain
            // derived from DaBei above only goes into the current base.
            m_byEfuseArr[byBaseIndex + 1] = (byte)((bySta7SegSel << 7) + (byAtanEn << 6) + ((bySpeedVSet & 0x03) << 4) + ((byDaBei & 0x03) << 2) + (bySlpDis << 1) + byIrefDis);

            byte byCarrierSel = m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel;
            byte byRsdMode = m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;
            // Byte base+2 holds the raw carrier selector, restart mode, control mode and speed
            // control mode, with 2 bits each.
            m_byEfuseArr[byBaseIndex + 2] = (byte)((byCarrierSel << 6) + ((byRsdMode & 0x03) << 4) + ((byControlMode & 0x03) << 2) + (bySpdCtrlMd & 0x03));

            // The single-shunt setting takes priority over the configured SMP mode.
            if (byNewSingle == 1) bySMPMode = 2;

            // The configured 2-bit value is split into two separate flags: bit 1 becomes the start
            // 7-segment flag and bit 0 becomes the run flag. A value outside 0-3 leaves both flags
            // as they were read from the config.
            switch (bySeg7En)
            {
                case 0:
                    bySta7SegEn = 0;
                    bySeg7En = 0;
                    break;
                case 1:
                    bySta7SegEn = 0;
                    bySeg7En = 1;
                    break;
                case 2:
                    bySta7SegEn = 1;
                    bySeg7En = 0;
                    break;
                case 3:
                    bySta7SegEn = 1;
                    bySeg7En = 1;
                    break;
            }
            m_byEfuseArr[byBaseIndex + 3] = (byte)((bySta7SegEn << 7) + (byStaPllEn << 6) + (byIsdBrakeEn << 5) + (byIdleBrakeEn << 4) + (bySeg7En << 3) + (byPllSmoEn << 2) + (bySMPMode & 0x03));

            float fLeadAngleSet = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet;
            // The lead angle index is a 3-bit code split across two bytes. Bits 1-0 go to bits 7-6
            // here, and bit 2 goes to bit 0 of byte base+5. For example, index 5 sets bit 6 here
            // and bit 0 there.
            byte byLeadAngle = GetLeadAnglebyValue(fLeadAngleSet);
            m_byEfuseArr[byBaseIndex + 4] = (byte)(((byLeadAngle & 0x03) << 6) + ((byFaultRecovTimes & 0x03) << 4) + (byLossPhaseEn << 3) + (byLock2 << 2) + (byLock1 << 1) + byLock0);

            byte byFgRdMd = m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;
            byte byFgIdleSel = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            m_byEfuseArr[byBaseIndex + 5] = (byte)(((byFgDiv & 0x03) << 6) + ((byFgMul & 0x03) << 4) + (byFgIdleSel << 3) + (byFgRdMd << 1) + ((byLeadAngle & 0x07) >> 2));


            byte byPwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            byte byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            byte byQuickSta = m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
            byte byStaIncTime = m_sMotorParamCfg.m_sRunCfg.byStaIncTime;
            byte byFgTimeSel = m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
            // StaIncTime is shifted into bits 3-2 without a mask, so it is expected to fit in 2
            // bits.
            m_byEfuseArr[byBaseIndex + 6] = (byte)((byCurveEnSpd << 7) + (byPwmRevEn << 6) + (byPwmOffDis << 5) + (byQuickSta << 4) + (byStaIncTime << 2) + (byFgTimeSel & 0x03));

            byte byWindStaSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;
            byte byBreakSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            // Byte base+7 uses only the low 2 bits of the forward start speed. The reverse start
            // speed comes from the IsdMd2Time field.
            byte byStaticSpeed = GetStaticSpeed(m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);

            byte byRevStaSpeed = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time;
            m_byEfuseArr[byBaseIndex + 7] = (byte)(((byWindStaSpeed & 0x03) << 6) + ((byRevStaSpeed & 0x07) << 3) + (byStaticSpeed & 0x07));

            byte byStaCurSel = 0;
            byte byFocEfreqSet;
            uint dwQFormatVal;
            uint dwIValue;
            // For the hall modes, the start current is taken from the start duty scaled onto 0-31.
            // Math.Round rounds ties to even, so a duty of 25 gives 15.5, which rounds to 16, and
            // a duty of 50 gives 31. Values past 50 wrap through the 0x1F mask: a duty of 100
            // gives 62, which masks to 30.
            if ((radioBtn_HallStaOpEn.IsChecked == true) || (radioBtn_HallSvMdEn.IsChecked == true))
            {
                byte byStartDuty = m_sMotorParamCfg.m_sStartCfg.byStartDuty;
                double d2 = Math.Round((byStartDuty / 50.0) * 31.0, 0);
                short s1 = Convert.ToInt16(d2);
                byStaCurSel = (byte)(s1 & 0x1f);
            }
            else
            {
                float fStartCurrent = m_sMotorParamCfg.m_sStartCfg.fStartCurrent;
                float fStartCurRatio = fStartCurrent * fCaiYangDDianZu * fAmpGain / (fAdcRefVoltage / 2.0f);
                dwQFormatVal = GetQFamatVal(fStartCurRatio, 15);
                dwIValue = GetIValue(fStartCurrent, 15);
                byStaCurSel = (byte)((dwIValue >> 9) & 0x1f);
            }
            if (byStaCurSel > 31)
            {
                byStaCurSel = 31;
            }

            byte bySvPreAlignDuty = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            byte bySvPreAlignT = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            byte byRPD10 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            byte byRPD11 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            byte byRPD12 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD12;
            byte byRPD20 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            byte byRPD21 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;

            // Picks the RPD align selection from the config when it is nonzero. Otherwise it falls
            // back to the stored member m_byPreRpdAlignSel, or 0.
            byte byPreRpdAlignSel = 0;
            if ((m_byPreRpdAlignSel == 0) && (byRpdAlignEn == 0)) byPreRpdAlignSel = 0;
            else if ((m_byPreRpdAlignSel != 0) && (byRpdAlignEn == 0)) byPreRpdAlignSel = m_byPreRpdAlignSel;
            else byPreRpdAlignSel = byRpdAlignEn;

            // The start current code is split across bytes. Its low 4 bits go to the high nibble
            // of base+8, and bit 4 goes to bit 0 of base+9.
            m_byEfuseArr[byBaseIndex + 8] = (byte)(((byStaCurSel & 0x0f) << 4) + (byBreakSpeed & 0x0f));

            byte byFocEfreqAccx = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx;
            byte byStbInc = m_sMotorParamCfg.m_sRunCfg.byStbInc;
            byte byStaInc = m_sMotorParamCfg.m_sRunCfg.byStaInc;



            // FocEfreqAccx is also split. Bit 0 lands in bit 7 of base+9, and bits 4-1 fill the
            // low nibble of base+10.
            m_byEfuseArr[byBaseIndex + 9] = (byte)(((byFocEfreqAccx & 0x01) << 7) + ((byStbInc & 0x07) << 4) + ((byStaInc & 0x07) << 1) + ((byStaCurSel & 0x10) >> 4));


            float fFocEfreqMinSet = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx;
            byte byFocEfreqMin = GetFocEFreqMinVal(fFocEfreqMinSet);
            m_byEfuseArr[byBaseIndex + 10] = (byte)(((byFocEfreqMin & 0x0f) << 4) + ((byFocEfreqAccx & 0x1e) >> 1));

            ushort wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            byte byFreqBaseIdx = (byte)GetFreqBaseIdx(wFreqBase);
            byte byCloSpeed = m_sMotorParamCfg.m_sStartCfg.byCloSpeed;

            byFocEfreqSet = m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            m_byEfuseArr[byBaseIndex + 11] = (byte)(((byFreqBaseIdx & 0x0f) << 4) + ((byCloSpeed & 0x03) << 2) + (byFocEfreqSet & 0x03));

            byte byJiDu = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            // The division runs in integer arithmetic before conversion to float, so the result is
            // truncated. A pole count of 0 throws DivideByZeroException. For example, 400 and 4
            // give 6000, while 400 and 7 give 3428. The truncated value becomes m_fMotorSpeedBase,
            // which scales the lock speeds below.
            float fSpeedBase = 60 * wFreqBase / byJiDu;
            m_fMotorSpeedBase = fSpeedBase;

            // The lock minimum speed is taken as a fraction of the speed base, turned into Q15,
            // and reduced to bits 14-9, then capped at 15. For example, a Q value of 0x0CCC gives
            // 6.
            float fLocMinSpeed = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed / m_fMotorSpeedBase;
            dwQFormatVal = GetQFamatVal(fLocMinSpeed, 15);
            byte byLocMinSpeed = (byte)((dwQFormatVal >> (4 + 5)) & 0x3f);
            if (byLocMinSpeed > 15)
            {
                byLocMinSpeed = 15;
            }


            float fLocMaxSpeed = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed / m_fMotorSpeedBase;
            dwQFormatVal = GetQFamatVal(fLocMaxSpeed, 15);
            // The lock maximum speed uses bits 14-8 as a 7-bit code. In the sensorless layout,
            // bits 5-2 go into the high nibble of base+12, bit 6 goes into bit 3 of base+13, and
            // bits 1-0 go into bits 2-1 of base+13.
            byte byLocMaxSpeed = (byte)((dwQFormatVal >> (4 + 4)) & 0x7f);
            if (byLocMaxSpeed > 127)
            {
                byLocMaxSpeed = 127;
            }

            byte byHallSel = m_sMotorParamCfg.m_sHallParamCfg.byHallMd;
            // When the hall selection is 0, bytes base+12 to base+14, base+37 and base+38 use the
            // sensorless layout. When it is nonzero, they carry hall settings instead.
            byHallSel &= 0x07;
            byte by7D = m_sMotorParamCfg.m_sExtendCfg.byAddr_94;

            byte byHallFgMd = m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd;
            byte byHallForMd = m_sMotorParamCfg.m_sHallParamCfg.byHallForMd;
            byte byHallStaMd = m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd;
            byte byHallCorMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd;
            byte byHallLockSel = m_clsDlgItemSet45.GetHallLockSelIdx(m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel);
            if (byHallSel == 0)
                m_byEfuseArr[byBaseIndex + 12] = (byte)(((byLocMaxSpeed >> 2 & 0x0f) << 4) + (byLocMinSpeed & 0x0f));
            else
            {
                m_byEfuseArr[byBaseIndex + 12] = (byte)(((byHallFgMd & 0x03) << 6) + ((byHallForMd & 0x01) << 5) + ((byHallStaMd & 0x01) << 4) + ((byHallCorMd & 0x01) << 3) + (byHallLockSel & 0x07));
            }

            float fLpNorhCurrent = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent;
            dwIValue = GetIValue(fLpNorhCurrent, 15);
            byte byLpNorhCurrentQ = 0;
            // Compresses the current into a 4-bit code with a range flag. At 0x2000 or above the
            // code is 15. From 0x400 up it is 8 plus bits 12-10. Below that it is bits 9-7. For
            // example, 0x0C00 gives 11 and 0x0300 gives 6.
            if (dwIValue >= 0x2000)
            {
                byLpNorhCurrentQ = 15;
            }
            else if (dwIValue >= 0x0400)
            {
                byLpNorhCurrentQ = (byte)(0x08 + ((dwIValue >> 10) & 0x07));
            }
            else
            {
                byLpNorhCurrentQ = (byte)((dwIValue >> 7) & 0x07);
            }

            uint op2Val = dwIValue;

            byte byLockEmfThd = m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd;
            float fLockEmf = m_sMotorParamCfg.m_sProtectCfg.fLockEmf;

            // The lock EMF code is split. The bits above bit 1 go to the low end of base+13,
            // unmasked, and bits 1-0 go to the low 2 bits of base+14.
            byte byLockEmfThd97 = GetLockEmfVal(fLockEmf);
            byte byHallOvMd = m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd;
            byte byHallPu = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu;
            byte byHallPllEn = m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn;
            byte byHallLockSwi = m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi;
            if (byHallSel == 0)
                m_byEfuseArr[byBaseIndex + 13] = (byte)((byLpNorhCurrentQ << 4) + (((byLocMaxSpeed >> 6) & 0x01) << 3) + ((byLocMaxSpeed & 0x03) << 1) + (byLockEmfThd97 >> 2));
            else
                m_byEfuseArr[byBaseIndex + 13] = (byte)((byLpNorhCurrentQ << 4) + ((byHallOvMd & 0x01) << 3) + ((byHallPu & 0x01) << 2) + ((byHallPllEn & 0x01) << 1) + (byHallLockSwi & 0x01));

            byte bySpdBw = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw;
            byte byEbwMode = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode;
            byte byEkNum = m_sMotorParamCfg.m_sFocParamCfg.byEkNum;
            byte byHallLockExt = m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt;
            byte byHallLttEn = m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn;
            if (byHallSel == 0)
                m_byEfuseArr[byBaseIndex + 14] = (byte)((bySpdBw << 6) + (byEbwMode << 4) + (byEkNum << 2) + (byLockEmfThd97 & 0x03));
            else
                m_byEfuseArr[byBaseIndex + 14] = (byte)((bySpdBw << 6) + (byEbwMode << 4) + (byEkNum << 2) + (((byHallLockExt) & 0x01) << 1) + (((byHallLttEn) & 0x01)));

            byte byMfpEn = m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn;
            byte byHallSvMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;

            uint dwAtoGainQ = 0;
            float fDianGan = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan;
            float fDianZu = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu;
            // PWM period in seconds. For example, 20000 Hz gives 50 µs.
            float fPwmPeriod = (float)(1.0 / wCarrierFreq);


            // Without MFP, the A gain is L / (L + R·T) in Q15. With MFP, it is 0.024·(L/T) times
            // the current-to-voltage base ratio, in Q13.
            if (byMfpEn == 0)
            {
                float fAtoGain = (float)((float)fDianGan / (float)((float)fDianGan + (float)(fDianZu * fPwmPeriod)));
                dwAtoGainQ = GetQFamatVal(fAtoGain, 15);
            }
            else
            {

                float fAtoGain = (float)(0.024 * ((float)fDianGan / fPwmPeriod) * (fCalCurBase / fMdcVdcBase));
                dwAtoGainQ = GetQFamatVal(fAtoGain, 13);

            }

            // Each of the three gain words is clamped to 0x10..0x7FFF so that it fits the 15 bits
            // spread over the bytes below. For example, a computed 0x9000 becomes 0x7FFF.
            if (dwAtoGainQ < 0x0010)
            {
                dwAtoGainQ = 0x0010;
            }
            else if (dwAtoGainQ > 0x7fff)
            {
                dwAtoGainQ = 0x7fff;
            }

            uint dwBtoGainQ = 0;

            // Without MFP, the B gain is T / (L + R·T) scaled by the voltage base over the current
            // base, in Q13. With MFP, it is R times the current base over the voltage base, in
            // Q11.
            if (byMfpEn == 0)
            {
                float fBtoGain = (float)((float)fPwmPeriod / ((float)fDianGan + (float)fDianZu * fPwmPeriod)) * (float)(fMdcVdcBase / fCalCurBase);
                dwBtoGainQ = GetQFamatVal(fBtoGain, 13);

            }
            else
            {
                float fBtoGain = (float)(fDianZu * fCalCurBase / fMdcVdcBase);
                dwBtoGainQ = GetQFamatVal(fBtoGain, 11);
            }

            if (dwBtoGainQ < 0x0010)
            {
                dwBtoGainQ = 0x0010;
            }
            else if (dwBtoGainQ > 0x7fff)
            {
                dwBtoGainQ = 0x7fff;
            }

            float fBaseEmf = 0;
            float fFanDianDongShi = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi;
            // Base EMF is the speed base times the back-EMF constant divided by 1000. The L gain
            // below uses it.
            fBaseEmf = (float)(fSpeedBase * fFanDianDongShi / 1000.0);

            uint dwLtoGainQ = 0;

            if (byMfpEn == 0)
            {
                // T / (L + R·T) · fBaseEmf / Ibase in Q15. With MFP it is fMfpEk3 in Q8.
                float fLtoGain = (float)((float)fPwmPeriod / ((float)fDianGan + (float)fDianZu * fPwmPeriod)) * (float)(fBaseEmf / fCalCurBase);
                dwLtoGainQ = GetQFamatVal(fLtoGain, 15);
            }
            else
            {
                float fmfpEk3 = m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3;
                float fLtoGain = fmfpEk3;
                dwLtoGainQ = GetQFamatVal(fLtoGain, 8);
            }

            if (dwLtoGainQ < 0x0010)
            {
                dwLtoGainQ = 0x0010;
            }
            else if (dwLtoGainQ > 0x7fff)
            {
                dwLtoGainQ = 0x7fff;
            }

            byte bySampleTime = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime;

            byte byPwmOnoffhys = 0;
            // Speed control mode 3 takes the clock variant of the PWM on/off hysteresis.
            if (bySpdCtrlMd == 3)
            {
                byPwmOnoffhys = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
            }
            else
            {
                byPwmOnoffhys = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
            }
            byte byRdsPu = 0;

            byRdsPu = m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu;
            byte byGainA = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0;
            byte byGainB = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125;
            byte byGainC = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250;
            byte byGainD = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375;

            // In hall SV mode, bytes base+15 to base+17 hold the lead-angle table entries LA0 to
            // LA375 as nibbles, and bits 7-5 of base+15 stay zero. Otherwise they hold gain
            // slices: A bits 10-8, then A bits 14-11 with B bits 9-6, then B bits 14-10 with L
            // bits 8-6.
            if (byHallSvMd == 1)
            {
                m_byEfuseArr[byBaseIndex + 15] = (byte)((byPwmOnoffhys << 4) + ((bySampleTime & 0x07) << 1) + byRdsPu);
                m_byEfuseArr[byBaseIndex + 16] = (byte)(((byGainB & 0x0f) << 4) + (byGainA & 0x0f));
                m_byEfuseArr[byBaseIndex + 17] = (byte)(((byGainD & 0x0f) << 4) + (byGainC & 0x0f));

            }
            else
            {
                if (byMfpEn == 0)
                {
                    m_byEfuseArr[byBaseIndex + 15] = (byte)((((dwAtoGainQ >> 8) & 0x07) << 5) + (byPwmOnoffhys << 4) + ((bySampleTime & 0x07) << 1) + byRdsPu);
                    m_byEfuseArr[byBaseIndex + 16] = (byte)(((dwBtoGainQ >> 6) & 0x0f) << 4 | ((dwAtoGainQ >> 11) & 0x0f));
                    m_byEfuseArr[byBaseIndex + 17] = (byte)(((dwLtoGainQ >> 6) & 0x07) << 5 | ((dwBtoGainQ >> 10) & 0x1f));
                }
                else
                {
                    m_byEfuseArr[byBaseIndex + 15] = (byte)((((dwAtoGainQ >> 8) & 0x07) << 5) + (byPwmOnoffhys << 4) + ((bySampleTime & 0x07) << 1) + byRdsPu);
                    m_byEfuseArr[byBaseIndex + 16] = (byte)(((dwBtoGainQ >> 6) & 0x0f) << 4 | ((dwAtoGainQ >> 11) & 0x0f));
                    m_byEfuseArr[byBaseIndex + 17] = (byte)(((dwLtoGainQ >> 6) & 0x07) << 5 | ((dwBtoGainQ >> 10) & 0x1f));
                }

            }

            // Compresses the current Kp, in Q12, to 5 bits. Values up to 0x40 give 0. Below 0x400
            // the code is bits 9-6. Exactly 0x400 gives 0x10. Below 0x4000 it is 0x10 plus bits
            // 13-10. Anything larger gives 0x1F. For example, 0x0800 gives 0x12.
            float fKpValue = m_sMotorParamCfg.m_sRunCfg.fDqKp;
            uint dqKpQ = GetQFamatVal(fKpValue, 12);
            byte byDqKpH = 0;
            if (dqKpQ <= 0x0040)
            {
                byDqKpH = 0;
            }
            else if (dqKpQ < 0x0400)
            {
                byDqKpH = (byte)((dqKpQ >> 6) & 0x0f);
            }
            else if (dqKpQ == 0x0400)
            {
                byDqKpH = 0x10;
            }
            else if (dqKpQ < 0x4000)
            {
                byDqKpH = (byte)(0x10 + ((dqKpQ >> 10) & 0x0f));
            }
            else
            {
                byDqKpH = 0x1f;
            }

            // Compresses the current Ki, in Q15, to 5 bits using a 2-bit range prefix and a 3-bit
            // mantissa. The ranges split at 0x10, 0x80, 0x400 and 0x2000, and the shift is 1, 4, 7
            // or 10 bits. For example, 0x0300 gives 0x10 plus 6, which is 0x16.
            float fKiValue = m_sMotorParamCfg.m_sRunCfg.fDqKi;
            uint dqKiQ = GetQFamatVal(fKiValue, 15);
            byte byDqKiH = 0;
            if (dqKiQ <= 0x0001)
            {
                byDqKiH = 0;
            }
            else if (dqKiQ < 0x0010)
            {
                byDqKiH = (byte)((dqKiQ >> 1) & 0x07);
            }
            else if (dqKiQ < 0x0080)
            {
                byDqKiH = (byte)(0x08 + ((dqKiQ >> 4) & 0x07));
            }
            else if (dqKiQ < 0x0400)
            {
                byDqKiH = (byte)(0x10 + ((dqKiQ >> 7) & 0x07));
            }
            else if (dqKiQ < 0x2000)
            {
                byDqKiH = (byte)(0x18 + ((dqKiQ >> 10) & 0x07));
            }
            else
            {
                byDqKiH = 0x1f;
            }

            byte byHallLimSel = m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel;
            byte byHallRsv1 = m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1;
            byte byHallLA500 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500;
            // Byte base+18 takes Kp code bits 1-0 in its top two bits. The low 6 bits carry either
            // hall settings or L gain bits 14-9.
            if (byHallSvMd == 1)
            {
                m_byEfuseArr[byBaseIndex + 18] = (byte)(((byDqKpH & 0x03) << 6) + (byHallRsv1 << 5) + (byHallLimSel << 4) + (byHallLA500 & 0x0f));

            }
            else
            {
                m_byEfuseArr[byBaseIndex + 18] = (byte)(((byDqKpH & 0x03) << 6) + ((dwLtoGainQ >> 9) & 0x3f));

            }
            // Byte base+19 holds the Ki code in bits 7-3 and Kp code bits 4-2 in bits 2-0.
            m_byEfuseArr[byBaseIndex + 19] = (byte)((byDqKiH & 0x1f) << 3 | (byDqKpH >> 2) & 0x07);

            // The speed loop Kp and Ki use the same two compression schemes as the current loop
            // gains above.
            float fWKpValue = m_sMotorParamCfg.m_sRunCfg.fWKp;
            uint wKpQ = GetQFamatVal(fWKpValue, 12);
            byte byWKpH = 0;
            if (wKpQ <= 0x0040)
            {
                byWKpH = 0;
            }
            else if (wKpQ < 0x0400)
            {
                byWKpH = (byte)((wKpQ >> 6) & 0x0f);
            }
            else if (wKpQ == 0x0400)
            {
                byWKpH = 0x10;
            }
            else if (wKpQ < 0x4000)
            {
                byWKpH = (byte)(0x10 + ((wKpQ >> 10) & 0x0f));
            }
            else
            {
                byWKpH = 0x1f;
            }

            float fWKi = m_sMotorParamCfg.m_sRunCfg.fWKi;
            uint wKiQ = GetQFamatVal(fWKi, 15);

            byte wKiH = 0;
            if (wKiQ <= 0x0001)
            {
                wKiH = 0;
            }
            else if (wKiQ < 0x0010)
            {
                wKiH = (byte)((wKiQ >> 1) & 0x07);
            }
            else if (wKiQ < 0x0080)
            {
                wKiH = (byte)(0x08 + ((wKiQ >> 4) & 0x07));
            }
            else if (wKiQ < 0x0400)
            {
                wKiH = (byte)(0x10 + ((wKiQ >> 7) & 0x07));
            }
            else if (wKiQ < 0x2000)
            {
                wKiH = (byte)(0x18 + ((wKiQ >> 10) & 0x07));
            }
            else
            {
                wKiH = 0x1f;
            }

            // The speed Ki code is split. Bits 2-0 go to the top of base+20, and bits 4-3 go to
            // the bottom of base+21 below the 6-bit WoutMax.
            m_byEfuseArr[byBaseIndex + 20] = (byte)((wKiH & 0x07) << 5 | (byWKpH & 0x1f));
            byte byWoutMax = m_sMotorParamCfg.m_sRunCfg.byWoutMax;
            m_byEfuseArr[byBaseIndex + 21] = (byte)((byWoutMax & 0x3f) << 2 | ((wKiH >> 3) & 0x03));

            uint wLimitSpeed = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed;

            // The limit speed is clamped just below the speed base so that 256 times the ratio
            // stays under 256 and fits a byte. For example, 3000 against 6000 gives 128.
            if (wLimitSpeed >= (uint)fSpeedBase)
                wLimitSpeed = (uint)(fSpeedBase - 1);

            byte byLimitSpeed = (byte)((float)256.0 * (float)((float)wLimitSpeed / (float)fSpeedBase));
            m_byEfuseArr[byBaseIndex + 22] = byLimitSpeed;
            float fAtoBw = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw;
            // Scales the ATO bandwidth by a fixed factor over the base frequency. The result is
            // encoded as a 2-bit range prefix plus a 6-bit mantissa: below 0x40 raw, below 0x200
            // shifted by 3, below 0x1000 by 6, below 0x8000 by 9, and 0xFF above that. A zero
            // result is raised to 1. For example, 0x150 gives 0x40 + 0x2A = 0x6A.
            uint wAtobw = (uint)((43751.073828125 * fAtoBw) / wFreqBase);
            byte byAtoBw = 0;
            if (wAtobw < 0x0001)
            {
                byAtoBw = 0x01;
            }
            else if (wAtobw < (0x0080 >> 1))
            {
                byAtoBw = (byte)((wAtobw & 0x3f));
            }
            else if (wAtobw < (0x1000 >> 3))
            {
                byAtoBw = (byte)(0x40 + ((wAtobw >> 3) & 0x3f));
            }
            else if (wAtobw < 0x1000)
            {
                byAtoBw = (byte)(0x80 + ((wAtobw >> 6) & 0x3f));
            }
            else if (wAtobw < 0x8000)
            {
                byAtoBw = (byte)(0xc0 + ((wAtobw >> 9) & 0x3f));
            }
            else
            {
                byAtoBw = 0xff;
            }

            // The second bandwidth is cst_2PI times the squared ATO bandwidth times the PWM period
            // over the base frequency, in Q15. It is packed with the same prefix encoding.
            float fMyBw = (float)(cst_2PI * fAtoBw * fAtoBw * fPwmPeriod / wFreqBase);
            uint wMybw = GetQFamatVal(fMyBw, 15);
            byte byMybw = 0;
            if (wMybw < (0x0001 << 0))
            {
                byMybw = 0x01;
            }
            else if (wMybw < (0x0080 >> 1))
            {
                byMybw = (byte)((wMybw & 0x3f));
            }
            else if (wMybw < (0x1000 >> 3))
            {
                byMybw = (byte)(0x40 + ((wMybw >> 3) & 0x3f));
            }
            else if (wMybw < 0x1000)
            {
                byMybw = (byte)(0x80 + ((wMybw >> 6) & 0x3f));
            }
            else if (wMybw < 0x8000)
            {
                byMybw = (byte)(0xc0 + ((wMybw >> 9) & 0x3f));
            }
            else
            {
                byMybw = 0xff;
            }

            m_byEfuseArr[byBaseIndex + 23] = byAtoBw;
            m_byEfuseArr[byBaseIndex + 24] = byMybw;

            ushort byEBW = m_sMotorParamCfg.m_sFocParamCfg.wEbw;


            // Two gains are derived from the EBW setting, the inductance, the resistance and the
            // current-to-voltage base ratio, both in Q11. They use the same prefix encoding and
            // fill bytes base+25 and base+26 in the layout that has neither hall SV nor MFP.
            float fEbwBtoGain = (float)((10.68141450881958 * byEBW * fDianGan - fDianZu) * fCalCurBase / fMdcVdcBase);
            uint dwEbwBtoGainQ = GetQFamatVal(fEbwBtoGain, 11);

            float fEbwAtoGain = (float)(cst_2PI * byEBW * cst_2PI * byEBW * fDianGan * fPwmPeriod * fCalCurBase / fMdcVdcBase);
            uint dwEbwAtoGainQ = GetQFamatVal(fEbwAtoGain, 11);

            byte byLocMinQ15Gain = 0;
            byte byLocMaxQ15Gain = 0;
            if (dwEbwBtoGainQ < 0x0001)
            {
                byLocMinQ15Gain = 0x01;
            }
            else if (dwEbwBtoGainQ < (0x0080 >> 1))
            {
                byLocMinQ15Gain = (byte)((dwEbwBtoGainQ & 0x3f));
            }
            else if (dwEbwBtoGainQ < (0x1000 >> 3))
            {
                byLocMinQ15Gain = (byte)(0x40 + ((dwEbwBtoGainQ >> 3) & 0x3f));
            }
            else if (dwEbwBtoGainQ < 0x1000)
            {
                byLocMinQ15Gain = (byte)(0x80 + ((dwEbwBtoGainQ >> 6) & 0x3f));
            }
            else if (dwEbwBtoGainQ < 0x8000)
            {
                byLocMinQ15Gain = (byte)(0xc0 + ((dwEbwBtoGainQ >> 9) & 0x3f));
            }
            else
            {
                byLocMinQ15Gain = 0xff;
            }

            if (dwEbwAtoGainQ < 0x0001)
            {
                byLocMaxQ15Gain = 0x01;
            }
            else if (dwEbwAtoGainQ < (0x0080 >> 1))
            {
                byLocMaxQ15Gain = (byte)((dwEbwAtoGainQ & 0x3f));
            }
            else if (dwEbwAtoGainQ < (0x1000 >> 3))
            {
                byLocMaxQ15Gain = (byte)(0x40 + ((dwEbwAtoGainQ >> 3) & 0x3f));
            }
            else if (dwEbwAtoGainQ < 0x1000)
            {
                byLocMaxQ15Gain = (byte)(0x80 + ((dwEbwAtoGainQ >> 6) & 0x3f));
            }
            else if (dwEbwAtoGainQ < 0x8000)
            {
                byLocMaxQ15Gain = (byte)(0xc0 + ((dwEbwAtoGainQ >> 9) & 0x3f));
            }
            else
            {
                byLocMaxQ15Gain = 0xff;
            }

            byte byHallLA625 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625;
            byte byHallLA750 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750;
            byte byHallLA875 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875;
            byte byHallLA999 = m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999;
            // In the MFP layout, byte base+25 carries A gain bits 7-0. Byte base+26 carries L gain
            // bits 2-1 in bits 7-6 and B gain bits 5-0 in its low bits.
            if (byHallSvMd == 1)
            {
                m_byEfuseArr[byBaseIndex + 25] = (byte)(((byHallLA750 & 0x0f) << 4) + (byHallLA625 & 0x0f));
                m_byEfuseArr[byBaseIndex + 26] = (byte)(((byHallLA999 & 0x0f) << 4) + (byHallLA875 & 0x0f));

            }
            else
            {
                if (byMfpEn == 0)
                {
                    m_byEfuseArr[byBaseIndex + 25] = byLocMinQ15Gain;
                    m_byEfuseArr[byBaseIndex + 26] = byLocMaxQ15Gain;
                }
                else
                {
                    m_byEfuseArr[byBaseIndex + 25] = (byte)(dwAtoGainQ & 0xff);
                    m_byEfuseArr[byBaseIndex + 26] = (byte)(((dwLtoGainQ >> 1) & 0x03) << 6 | (dwBtoGainQ & 0x3f));
                }

            }


            byte byX_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
            byte byXON0 = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
            uint dwMinSPEED = m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed;
            uint dwMaxSPEED = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed;
            float fMinCURR = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            uint dwMinCURR = GetIValue(fMinCURR, 17);
            float fMaxCURR = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            uint dwMaxCURR = GetIValue(fMaxCURR, 17);
            float fMinPOWER = 0;
            float fMaxPOWER = 0;
            float fBoardVol = 0;
            ushort byPowerCoeff = 0;
            ushort byPowerCoeffNum = 0;
            float fPowerCoeff = 0;
            float dwPowerSetVol = 0;

            // In power loop mode, the board power scale is twice the current base times the ADC
            // reference times fRV. Dividing it by the maximum power gives a ushort ratio, which
            // GetPowerExponent turns into the divisor for the power coefficient. The power limits
            // below are expressed against that coefficient.
            if (byControlMode == Power_LOOP)
            {
                fMinPOWER = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
                fMaxPOWER = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;

                dwPowerSetVol = (float)(fAdcRefVoltage * fHW_RV);
                fBoardVol = fCalCurBase * 2.0f * dwPowerSetVol;

                byPowerCoeff = (ushort)(fBoardVol / fMaxPOWER);

                byPowerCoeffNum = GetPowerExponent(byPowerCoeff);
                fPowerCoeff = (float)(fBoardVol / byPowerCoeffNum);
            }
            // The three bases are shown as text. Outside power loop mode, the voltage and power
            // entries show 0.
            m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Curr_Base = fCalCurBase.ToString();
            m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Vol_Base2 = dwPowerSetVol.ToString();
            m_sMotorParamCfg.m_sShowBASECfg.strMotor_Power_Base = fPowerCoeff.ToString();
            this.textblock_BoardCurrBase.Text = m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Curr_Base;
            this.textblock_BoardVolBase2.Text = m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Vol_Base2;
            this.textblock_MotorPowerBase.Text = m_sMotorParamCfg.m_sShowBASECfg.strMotor_Power_Base;

            byte byYMaxSel = m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel;
            byte byPwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            byte byy_on = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;
            byte byy_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            byte byy_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            byte byy_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;

            // Byte base+27 takes X_ON bits 1-0 and YMaxSel bits 2-0. X_ON bits 5-2 go into the low
            // nibble of base+28, and YMaxSel bits 4-3 go into base+49.
            m_byEfuseArr[byBaseIndex + 27] = (byte)(((byX_ON & 0x03) << 6) + ((byYMaxSel & 0x07) << 3) + (byPwmX98En << 2) + (byRvsAlignEn << 1) + byRvsCutSel);
            ushort qLimhigh = 0;
            ushort qLimlow = 0;
            // In voltage loop mode, bytes base+28 to base+31 carry the four Y curve points in a
            // staggered layout. Y_ON is split 4 and 3 bits, Y_25 is split 5 and 2, Y_50 is split 6
            // and 1, and Y_75 takes the top 7 bits of base+31.
            if (byControlMode == Voltage_LOOP)
            {
                m_byEfuseArr[byBaseIndex + 28] = (byte)(((byy_on & 0x0F) << 4) + ((byX_ON >> 2) & 0x0F));
                m_byEfuseArr[byBaseIndex + 29] = (byte)(((byy_25 & 0x1F) << 3) + ((byy_on >> 4) & 0x07));
                m_byEfuseArr[byBaseIndex + 30] = (byte)(((byy_50 & 0x3F) << 2) + ((byy_25 >> 5) & 0x03));
                m_byEfuseArr[byBaseIndex + 31] = (byte)(((byy_75 & 0x7F) << 1) + ((byy_50 >> 6) & 0x01));


            }
            else if ((byControlMode == Speed_LOOP) || (byControlMode == Power_LOOP))
            {
                if (byControlMode == Speed_LOOP)
                {
                    // The high limit is 4095 times the ratio of maximum speed to the speed base,
                    // capped at 12 bits. The low limit is capped at 11 bits. For example, 6000
                    // against a 6000 base gives 4095, and 1200 gives 819.
                    qLimhigh = (ushort)((4095) * (float)((float)dwMaxSPEED / (float)fSpeedBase));
                    if (qLimhigh > 4095)
                    {
                        qLimhigh = 4095;
                    }
                    qLimlow = (ushort)((4095) * (float)(dwMinSPEED / (float)fSpeedBase));
                    if (qLimlow > 2047)
                    {
                        qLimlow = 2047;
                    }
                }
                else
                {
                    qLimhigh = (ushort)((4095) * (float)(fMaxPOWER / fPowerCoeff));
                    if (qLimhigh > 4095)
                    {
                        qLimhigh = 4095;
                    }
                    qLimlow = (ushort)((4095) * (float)(fMinPOWER / fPowerCoeff));
                    if (qLimlow > 2047)
                    {
                        qLimlow = 2047;
                    }


                }
                byte byStartClk = m_sMotorParamCfg.m_sOhterCfg.byStartClk;
                // In speed control mode 3, byte base+28 carries the start clock and a fixed QCal
                // of 10 instead of the XON0 and X_ON bits.
                byte byQCal = 10;
                if (bySpdCtrlMd == 3)
                {
                    m_byEfuseArr[byBaseIndex + 28] = (byte)((byStartClk & 0x03) << 6 | (byQCal & 0x3f));
                }
                else
                {
                    m_byEfuseArr[byBaseIndex + 28] = (byte)(((byXON0 & 0x0F) << 4) + ((byX_ON >> 2) & 0x0F));
                }

                // The low limit is split: bits 6-0 go to bits 7-1 of base+29, and bits 10-7 go to
                // the low nibble of base+30. The high limit is also split: bits 3-0 go to the high
                // nibble of base+30, and bits 11-4 fill base+31. XON0 bit 4 takes bit 0 of
                // base+29.
                m_byEfuseArr[byBaseIndex + 29] = (byte)(((qLimlow & 0x7f) << 1) | ((byXON0 >> 4) & 0x01));
                m_byEfuseArr[byBaseIndex + 30] = (byte)(((qLimhigh & 0xf) << 4) | ((qLimlow >> 7) & 0x0f));
                m_byEfuseArr[byBaseIndex + 31] = (byte)((qLimhigh >> 4) & 0xff);
            }
            else if (byControlMode == Current_LOOP)
            {
                // In current loop mode, the Q17 current limits are mapped onto the same 12-bit and
                // 11-bit limits and packed like the speed limits.
                qLimhigh = (ushort)((4095) * (float)(dwMaxCURR / (double)32767));
                if (qLimhigh > 4095)
                {
                    qLimhigh = 4095;
                }
                qLimlow = (ushort)((4095) * (float)(dwMinCURR / (double)32767));
                if (qLimlow > 2047)
                {
                    qLimlow = 2047;
                }

                m_byEfuseArr[byBaseIndex + 28] = (byte)(((byXON0 & 0x0F) << 4) + ((byX_ON >> 2) & 0x0F));
                m_byEfuseArr[byBaseIndex + 29] = (byte)(((qLimlow & 0x7f) << 1) | ((byXON0 >> 4) & 0x01));
                m_byEfuseArr[byBaseIndex + 30] = (byte)(((qLimhigh & 0xf) << 4) | ((qLimlow >> 7) & 0x0f));
                m_byEfuseArr[byBaseIndex + 31] = (byte)((qLimhigh >> 4) & 0xff);
            }


            byte byMcOffSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel;
            byte byVdcAdj = m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj;
            byte byOvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr;
            m_byEfuseArr[byBaseIndex + 32] = (byte)((byMcOffSel & 0x03) << 6 | (byVdcAdj & 0x01) << 5 | (byOvpThr & 0x1f));

            byte idleTime = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime;
            byte byDtSel = GetDtSelByValue(m_sMotorParamCfg.m_sFocParamCfg.fDTSEL);
            //加入drv功率选择
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel = m_byPowerSel;
            byte byPwrAmpSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel;
            // Byte base+33 holds the idle time in 2 bits, the dead-time index in 3 bits and the
            // drive power selection in 3 bits. The power selection was first copied from
            // m_byPowerSel into the config.
            m_byEfuseArr[byBaseIndex + 33] = (byte)((byte)((idleTime & 0x03) << 6) | (byte)((byDtSel & 0x07) << 3) | (byPwrAmpSel & 0x07));


            byte byITripEn = m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn;
            byte byLimitITrip = m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip;
            // Byte base+34 records the MFP enable again, in bit 6.
            m_byEfuseArr[byBaseIndex + 34] = (byte)((byITripEn << 7) + ((byMfpEn & 0x01) << 6) + (byLimitITrip & 0x3f));

            byte byIsdFltSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel;
            byte byITripRe = m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe;
            byte bySsATO = m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            // TSMIN fills the high nibble without a mask. The low nibble holds the ISD filter, the
            // trip retry flag and bit 0 of the RSD230 setting.
            m_byEfuseArr[byBaseIndex + 35] = (byte)((byTSMIN << 4) + ((byIsdFltSel & 0x03) << 2) + ((byITripRe & 0x01) << 1) + (bySsATO & 0x01));

            byte byKSILDE = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE;
            byte byUvpThr = m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr;
            // With MFP, the top 3 bits carry L gain bits 5-3 in place of KSILDE.
            if (byMfpEn == 0)
                m_byEfuseArr[byBaseIndex + 36] = (byte)(byKSILDE << 5 | byUvpThr & 0x1f);
            else
                m_byEfuseArr[byBaseIndex + 36] = (byte)(((dwLtoGainQ >> 3) & 0x07) << 5 | (byUvpThr & 0x1f));

            byte byPwrFltSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel;
            // Sensorless layout. The top two bits of base+37 depend on the RPD align mode: modes 2
            // and 3 take RPD10 and RPD11, mode 4 takes the 2-bit RPD21, and any other mode takes
            // align time bits 1-0. The mode sits in bits 5-3, and the hall selection, which is 0
            // here, sits in bits 2-0.
            if ((byHallSel & 0x07) == 0)
            {
                if ((byRpdAlignEn == 0x02) || (byRpdAlignEn == 0x03))
                {

                    byte RPD10 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
                    byte RPD11 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
                    m_byEfuseArr[byBaseIndex + 37] = (byte)((RPD10 & 0x01) << 7 | (RPD11 & 0x01) << 6 | (byRpdAlignEn & 0x07) << 3 | byHallSel & 0x07);
                }
                else if (byRpdAlignEn == 0x04)
                {
                    byte RPD21 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;

                    m_byEfuseArr[byBaseIndex + 37] = (byte)((RPD21 & 0x03) << 6 | (byRpdAlignEn & 0x07) << 3 | byHallSel & 0x07);
                }
                else
                {
                    m_byEfuseArr[byBaseIndex + 37] = (byte)((bySvPreAlignT & 0x03) << 6 | (byRpdAlignEn & 0x07) << 3 | byHallSel & 0x07);
                }

                // For RPD modes 2 to 4, byte base+38 holds RPD123_2 in 6 bits. Otherwise it holds
                // the 4-bit align duty and align time bits 3-2.
                if ((byRpdAlignEn == 0x02) || (byRpdAlignEn == 0x03) || (byRpdAlignEn == 0x04))
                {
                    byte byRPD123_2 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2;
                    m_byEfuseArr[byBaseIndex + 38] = (byte)((byPwrFltSel << 6) | (byRPD123_2 & 0x3F));

                }
                else
                {
                    m_byEfuseArr[byBaseIndex + 38] = (byte)((byPwrFltSel << 6) | ((bySvPreAlignDuty & 0x0f) << 2) | ((bySvPreAlignT & 0x0c) >> 2));

                }
            }
            else
            {
                // Hall layout. Byte base+37 holds the commutation mode, the three per-sensor
                // reversal flags and the hall selection. Bit 0 of byte base+38 takes byHallSvMd.
                byte byHallComMd = m_sMotorParamCfg.m_sHallParamCfg.byHallComMd;
                byte byHall2RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn;
                byte byHall1RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn;
                byte byHall0RevEn = m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn;
                m_byEfuseArr[byBaseIndex + 37] = (byte)((byHallComMd & 0x03) << 6 | (byHall2RevEn & 0x01) << 5 | (byHall1RevEn & 0x01) << 4 | (byHall0RevEn & 0x01) << 3 | byHallSel & 0x07);
                byte byHallStaOp = m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp;
                byte byHallSwiMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd;
                byte byHallCalMd = m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd;
                byte byHallLimMd = m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd;
                m_byEfuseArr[byBaseIndex + 38] = (byte)(byPwrFltSel << 6 | (byHallStaOp & 0x01) << 5 | (byHallSwiMd & 0x07) << 2 | (byHallCalMd & 0x01) << 1 | (byHallLimMd & 0x01));
            }
            byte byFlocLdVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLdVoltKp;
            byte byFlocLqVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLqVoltKp;
            byte byFocFluxVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp;
            byte byDrvDisMod = m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod;
            // In hall SV mode, bytes base+39 and base+40 hold the hall align duty, time and speed.
            // Otherwise they hold the voltage Kp values: LqVoltKp bits 2-0 at the top of base+39
            // and bits 4-3 at the bottom of base+40, LdVoltKp in 5 bits and the flux Kp in bits
            // 6-2. DrvDisMod takes bit 7 of base+40 in both cases.
            if (byHallSvMd == 1)
            {
                byte byHaDu = m_sMotorParamCfg.m_sHallParamCfg.byHaDu;
                byte byHaTi = m_sMotorParamCfg.m_sHallParamCfg.byHaTi;
                byte byHallAlignSpeed = m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed;
                m_byEfuseArr[byBaseIndex + 39] = (byte)(((byHaTi & 0x07) << 5) + (byHaDu & 0x1f));
                m_byEfuseArr[byBaseIndex + 40] = (byte)(((byDrvDisMod & 0x01) << 7) + ((byHallAlignSpeed & 0x1f) << 2) + ((byHaTi >> 3) & 0x03));
            }
            else
            {
                byte byLqVoltkp = byFlocLqVoltKp;
                byte byLdVoltkp = byFlocLdVoltKp;
                m_byEfuseArr[byBaseIndex + 39] = (byte)((byLqVoltkp & 0x07) << 5 | (byLdVoltkp & 0x1f));

                byte byFluxVolt = byFocFluxVoltKp;
                m_byEfuseArr[byBaseIndex + 40] = (byte)(((byDrvDisMod & 0x01) << 7) + ((byFluxVolt & 0x1f) << 2) + ((byLqVoltkp >> 3) & 0x03));

            }


            // The byte casts keep only the low 8 bits of each speed block value and of the block
            // width.
            m_byEfuseArr[byBaseIndex + 41] = (byte)(m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0);
            m_byEfuseArr[byBaseIndex + 42] = (byte)(m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1);
            m_byEfuseArr[byBaseIndex + 43] = (byte)(m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2);
            byte byTheCompSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel;
            byte byBandWid = (byte)m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid;
            m_byEfuseArr[byBaseIndex + 44] = (byte)(((byTheCompSel & 0x0f) << 4) + (byBandWid & 0x0f));

            // One config field holds both comparator modes: bits 1-0 for comparator 0 and bits 3-2
            // for comparator 1.
            byte byCmp0ModSel = (byte)(m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel & 0x03);
            byte byCmp1ModSel = (byte)((m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel & 0x0c) >> 2);
            byte byCmpHys = m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys;
            byte byCmp0CkSel = m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel;


            m_byEfuseArr[byBaseIndex + 45] = (byte)((byCmp0ModSel << 6) + (byCmp1ModSel << 4) + ((byCmpHys & 0x03) << 2) + (byCmp0CkSel & 0x03));
            // OcpDa is copied as a whole byte.
            m_byEfuseArr[byBaseIndex + 46] = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;

            byte byAmpSingle = m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle;
            byte bySinAmpFs = m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs;
            byte byOcpMod = m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod;
            m_byEfuseArr[byBaseIndex + 47] = (byte)(((byAmpSingle & 0x01) << 7) + ((bySinAmpFs & 0x01) << 6) + ((byOvpDis & 0x01) << 5) + ((byOcpDis & 0x01) << 4) + ((byOcpSel & 0x03) << 2) + (byOcpMod & 0x03));

            byte byEtcEn = m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn;
            byte byOuvpThr = m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr;
            byte byStallTstQMax = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstQMax;
            byte byStallTstInc = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstInc;
            byte byStallTstEn = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn;
            byte byDirInv = m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv;
            byte byDirEn1 = m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1;
            byte byDirEn0 = m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0;
            m_byEfuseArr[byBaseIndex + 48] = (byte)((byEtcEn << 7) + ((byOuvpThr & 0x01) << 6) + ((byStallTstQMax & 0x01) << 5) + ((byStallTstInc & 0x01) << 4) + ((byStallTstEn & 0x01) << 3) + ((byDirInv & 0x01) << 2) + ((byDirEn1 & 0x01) << 1) + (byDirEn0 & 0x01));

            byte byLimitSel = m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel;
            byTsdSel = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel;
            m_byEfuseArr[byBaseIndex + 49] = (byte)((((byYMaxSel >> 3) & 0x03) << 6) + ((byLimitSel & 0x03) << 4) + (byTsdSel & 0x0f));

            // CompParamS5Md is fixed at 0 and FdsEn at 1, so bit 2 of base+50 is clear and bit 0
            // is set on every call. Bit 5 is left zero.
            byte byCompParamS5Md = 0;
            byte byMotorDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            byte byUsrPwmEn = m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            byte byTestMode = m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode;
            byte byDbgMd = m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd;
            byte byFdsEn = 1;
            m_byEfuseArr[byBaseIndex + 50] = (byte)(((byDbgMd & 0x03) << 6) + ((byUsrPwmEn & 0x01) << 4) + ((byTestMode & 0x01) << 3) + ((byCompParamS5Md & 0x01) << 2) + ((byMotorDir & 0x01) << 1) + (byFdsEn & 0x01));

            byte byFds0 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;
            byte byFds1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;
            // The two FDS values each contribute 4 bits.
            byte byFSD = (byte)(((byFds1 & 0x0f) << 4) + (byFds0 & 0x0f));
            m_byEfuseArr[byBaseIndex + 51] = byFSD;


            // Turns the speed command percentage into a 12-bit value, scaled by 40.96 and
            // truncated, capped at 4095. The shift left by 4 places it in the top 12 bits of a
            // big-endian pair. For example, 50 gives 2048, which becomes 0x8000, packed as 0x80
            // and 0x00. A value of 100 caps to 4095, which becomes 0xFFF0.
            float fSpdCtr = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            float fDivide = (float)4096 / 100;
            ushort byTargetSpdCoefValue = (ushort)(fDivide * fSpdCtr);
            if (byTargetSpdCoefValue > 4095)
            {
                byTargetSpdCoefValue = 4095;
            }
            byTargetSpdCoefValue = (ushort)(byTargetSpdCoefValue << 4);
            m_byEfuseArr[byBaseIndex + 52] = (byte)((byTargetSpdCoefValue >> 8) & 0xff);
            m_byEfuseArr[byBaseIndex + 53] = (byte)(byTargetSpdCoefValue & 0xff);

            byte byDigMoniCt = m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt;
            // The last byte holds the monitor count in bits 7-6 and the 5-bit DigTst in bits 4-0.
            // Bit 5 is left zero.
            m_byEfuseArr[byBaseIndex + 54] = (byte)((byDigMoniCt & 0x03) << 6 | (byDigTst & 0x1f));

            return true;
        }
    }
}
