/*
 * Copies the motor parameters held in the window's structured configuration into the flat fields
 * of the common configuration setting object. A single method walks the configuration group by
 * group: hardware, FOC tuning, alignment, start, run, wind handling, other, protection, extension,
 * target speed curve, user status, special registers and on/off test. It assigns each value to a
 * setting field and turns two byte identifiers into hex strings along the way. Both the setting
 * object and the structured configuration must exist, otherwise nothing is written. After the
 * copy, the same update is passed on to a second dialog object.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace IxbeZo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Performs every assignment below in source order and returns true, so the result tells a
        /// caller whether the setting object was refreshed. Where a setting field is assigned more
        /// than once, the later line decides the value it keeps.
        /// </summary>
        private bool UpdateUIDataToUserCfg()
        {
            // This check runs before any assignment, so a false result means the setting object
            // was left exactly as it was and no partial copy took place.
            if ((commonConfigSetting == null) || (m_sMotorParamCfg == null))
                return false;

            // The first three values come from fields of the window itself, not from
            // m_sMotorParamCfg. They are copied independently of the motor parameter groups that
            // follow.
            commonConfigSetting.m_strSwName = m_strSwName; 
            commonConfigSetting.m_i16SensorMode = m_i16SensorMode;
            commonConfigSetting.m_byCircuitType = m_byCircuitType;

            //电机基本参数更新配置 
            commonConfigSetting.m_byPolePairs = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu;
            commonConfigSetting.m_fRS = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu;
            commonConfigSetting.m_fLQ = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan;
            commonConfigSetting.m_fKe = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi;
            commonConfigSetting.m_fHwRSHunt = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu;
            commonConfigSetting.m_byHwAmpGain = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            commonConfigSetting.m_fRV = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV;
            commonConfigSetting.m_byVdcAdj = m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj;

            //FOC性能参数配置
            commonConfigSetting.m_bySMPMode = m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;
            commonConfigSetting.m_byStaTsam0En = m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En;
            commonConfigSetting.m_byPllSmoEn = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            commonConfigSetting.m_byStaPllEn = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            commonConfigSetting.m_bySeg7En = m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            commonConfigSetting.m_bySta7SegEn = m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn;
            commonConfigSetting.m_byAtanEn = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
            commonConfigSetting.m_byStaSin = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            commonConfigSetting.m_wFreqBase = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            commonConfigSetting.m_bySampleTime = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime;
            commonConfigSetting.m_bySpdBw = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw;
            commonConfigSetting.m_byEbwMode = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode;
            commonConfigSetting.m_fLeadAngleSet = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet;
            commonConfigSetting.m_byEkNum = m_sMotorParamCfg.m_sFocParamCfg.byEkNum;
            commonConfigSetting.m_wEbw = m_sMotorParamCfg.m_sFocParamCfg.wEbw;
            commonConfigSetting.m_fAtoBw = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw;

            // m_byTSMIN here and m_byTSMin, filled later from the special register group, are
            // distinct members that differ only in letter case. C# treats them as separate fields,
            // so mixing them up while editing would move a value to the wrong place.
            commonConfigSetting.m_byTSMIN = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN;
            commonConfigSetting.m_fDTSEL = m_sMotorParamCfg.m_sFocParamCfg.fDTSEL;
            commonConfigSetting.m_byKSILDE = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE;

            //单电阻电流检测电阻设置
            commonConfigSetting.m_byRpdAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn;
            commonConfigSetting.m_byAlignTime = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            commonConfigSetting.m_byAlignDuty = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            commonConfigSetting.m_byRPD10 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            commonConfigSetting.m_byRPD11 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            // The source byRPD123_2 feeds the target m_byRPD12; the pairing exists only through
            // this explicit assignment.
            commonConfigSetting.m_byRPD12 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2;

            commonConfigSetting.m_byRPD20 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            // The reverse-alignment enable from the alignment group lands in m_byRPDRvsAlignEn.
            // That is a different field from m_byRvsAlignEn, which is filled later from the
            // special register group, so neither overwrites the other.
            commonConfigSetting.m_byRPDRvsAlignEn = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            commonConfigSetting.m_byRPD21 = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21;

            //启动参数配置
            commonConfigSetting.m_byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            commonConfigSetting.m_fStartCurrent = m_sMotorParamCfg.m_sStartCfg.fStartCurrent;
            // The source names end in x (byFocEfreqAccx, fFocEfreqMinx) while the targets do not;
            // each value is matched by this assignment, not by name.
            commonConfigSetting.m_byFocEfreqAcc = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx;
            commonConfigSetting.m_fFocEfreqMin = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx;
            commonConfigSetting.m_byFocEfreqHold = m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            commonConfigSetting.m_byCloSpeed = m_sMotorParamCfg.m_sStartCfg.byCloSpeed;
            // The start group's duty goes to m_byStartDuty30. The on/off test group's byStartDuty
            // is copied near the end into m_byStartOnOffDuty, so the two start duty values never
            // share a target.
            commonConfigSetting.m_byStartDuty30 = m_sMotorParamCfg.m_sStartCfg.byStartDuty;

            //正常运行控制参数配置
            commonConfigSetting.m_byStaIncTime = m_sMotorParamCfg.m_sRunCfg.byStaIncTime;
            commonConfigSetting.m_byStbInc = m_sMotorParamCfg.m_sRunCfg.byStbInc;
            commonConfigSetting.m_byStaInc = m_sMotorParamCfg.m_sRunCfg.byStaInc;
            commonConfigSetting.m_fDqKp = m_sMotorParamCfg.m_sRunCfg.fDqKp;
            commonConfigSetting.m_fDqKi = m_sMotorParamCfg.m_sRunCfg.fDqKi;
            commonConfigSetting.m_fWKp = m_sMotorParamCfg.m_sRunCfg.fWKp;
            commonConfigSetting.m_fWKi = m_sMotorParamCfg.m_sRunCfg.fWKi;
            commonConfigSetting.m_byWoutMax = m_sMotorParamCfg.m_sRunCfg.byWoutMax;
            commonConfigSetting.m_byPwmOnoffhys = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
            commonConfigSetting.m_byPwmOnoffhysClk = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;

            //续风制动参数配置
            commonConfigSetting.m_byRsdEn = m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn;
            commonConfigSetting.m_byRsdMode = m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode;
            commonConfigSetting.m_dStaticSpeed = m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed;
            commonConfigSetting.m_byRevBrakeSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            commonConfigSetting.m_byForwardStaSpeed = m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;
            commonConfigSetting.m_byRSD230 = m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            commonConfigSetting.m_byRSD231 = m_sMotorParamCfg.m_sWindHandleCfg.byRSD231;
            commonConfigSetting.m_byRsdHallFilter = m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter;

            // The speed-control, PWM and FG fields are read from m_sOhterCfg and copied with the
            // same one-to-one assignments as the named groups.
            commonConfigSetting.m_bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;
            commonConfigSetting.m_byPwmOffDis = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            commonConfigSetting.m_byPwmRevEn = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            commonConfigSetting.m_byQuickSta = m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
            commonConfigSetting.m_byCurveEnSpd = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            commonConfigSetting.m_byFgMul = m_sMotorParamCfg.m_sOhterCfg.byFgMul;
            commonConfigSetting.m_byFgRdMd = m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;
            commonConfigSetting.m_byFgDiv = m_sMotorParamCfg.m_sOhterCfg.byFgDiv;
            commonConfigSetting.m_byFgIdleSet = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            commonConfigSetting.m_byFgSet = m_sMotorParamCfg.m_sOhterCfg.byFgSet;
            commonConfigSetting.m_byFgRd = m_sMotorParamCfg.m_sOhterCfg.byFgRd;
            commonConfigSetting.m_byStartClk = m_sMotorParamCfg.m_sOhterCfg.byStartClk;

            //保护参数配置
            commonConfigSetting.m_byFaultRecovTimes = m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;
            commonConfigSetting.m_byLock0 = m_sMotorParamCfg.m_sProtectCfg.byLock0; 
            commonConfigSetting.m_byLock1 = m_sMotorParamCfg.m_sProtectCfg.byLock1;
            commonConfigSetting.m_byLock2 = m_sMotorParamCfg.m_sProtectCfg.byLock2;
            commonConfigSetting.m_byLossPhaseEn = m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            commonConfigSetting.m_wLockMinSpeed = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed;
            commonConfigSetting.m_wLocMaxSpeed = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed;
            commonConfigSetting.m_byLockEmfThd = m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd;
            commonConfigSetting.m_fLockEmf = m_sMotorParamCfg.m_sProtectCfg.fLockEmf;
            commonConfigSetting.m_fLpNorhCurrent = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent;
            // m_byUvloDis is written here from the protection group and again from the special
            // register group further down. Because the later assignment replaces this one, the
            // protection group's byUvloDis is not what the setting object holds when the method
            // returns.
            commonConfigSetting.m_byUvloDis = m_sMotorParamCfg.m_sProtectCfg.byUvloDis;

            //扩展参数配置
            commonConfigSetting.m_bySpeedVSet = m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;
            commonConfigSetting.m_byVRefSel = m_sMotorParamCfg.m_sExtendCfg.byVRefSel;
            commonConfigSetting.m_byFgTimeSel = m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
            commonConfigSetting.m_wLimitSpeed = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed;

            //区功曲线参数
            commonConfigSetting.m_byXON0 = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0;
            commonConfigSetting.m_byX_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON;
            commonConfigSetting.m_byPreCtrlMode = m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode;
            commonConfigSetting.m_dwMinSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed;
            commonConfigSetting.m_dwMaxSpeed = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed;
            commonConfigSetting.m_fMinCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent;
            commonConfigSetting.m_fMaxCurrent = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent;
            commonConfigSetting.m_fMinPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower;
            commonConfigSetting.m_fMaxPower = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower;

            // The remaining curve fields, including the Y points named for 25, 50 and 75, are
            // copied alongside the minimum and maximum speed, current and power limits above.
            commonConfigSetting.m_byYMaxSel = m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel;
            commonConfigSetting.m_byPwmX98En = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            commonConfigSetting.m_byY_ON = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON;
            commonConfigSetting.m_byY_25 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25;
            commonConfigSetting.m_byY_50 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50;
            commonConfigSetting.m_byY_75 = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75;

            //FUVW功能参数配置
            Byte byValue = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            // The slave ID byte is stored as text. The format 0x{0:X2} writes two uppercase hex
            // digits, so 10 becomes "0x0A" and 255 becomes "0xFF". Since the value is a byte, the
            // result is always four characters long.
            String strReg = String.Format("0x{0:X2}", byValue);
            commonConfigSetting.m_strSlaveId = strReg;

            // UID1 is formatted the same way, reusing byValue and strReg; a byte of 171, for
            // example, becomes "0xAB".
            byValue = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            strReg = String.Format("0x{0:X2}", byValue);
            commonConfigSetting.m_strUID1 = strReg;

            // Unlike the two identifiers above, the remaining user status fields stay numeric and
            // are assigned without formatting.
            commonConfigSetting.m_bySpdCtrl = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl;
            commonConfigSetting.m_bySpiDebug = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug;
            commonConfigSetting.m_byDbgMd = m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd;
            commonConfigSetting.m_byMotorDir = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            commonConfigSetting.m_byPwmEn = m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            commonConfigSetting.m_byFDS0 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;
            commonConfigSetting.m_byFDS1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;

            //特殊寄存器参数配置
            commonConfigSetting.m_byOcpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel;
            commonConfigSetting.m_byIsdDirRev = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev;
            commonConfigSetting.m_byOvpSel = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel;
            commonConfigSetting.m_byDzSet = m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet;
            commonConfigSetting.m_byDpmDis = m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis;
            // This replaces the m_byUvloDis value taken from the protection group earlier, so the
            // special register group's byUvloDis is the one kept. Moving this line above the
            // protection group would reverse which source wins.
            commonConfigSetting.m_byUvloDis = m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis;
            commonConfigSetting.m_byOvpDis = m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis;
            commonConfigSetting.m_byOcpDis = m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis;
            commonConfigSetting.m_byTsdDis = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis;
            commonConfigSetting.m_byFocDis = m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis;
            commonConfigSetting.m_byBootMod = m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod;

            // m_byIsdBrakeEn is assigned twice in a row. The special register value written here
            // is immediately replaced by the wind-handling group's byIsdBrakeEn on the next line,
            // so only the latter reaches the setting object.
            commonConfigSetting.m_byIsdBrakeEn = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdBrakeEn;
            commonConfigSetting.m_byIsdBrakeEn = m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn;
            commonConfigSetting.m_byIdleBrakeEn = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;

            commonConfigSetting.m_byTSMin = m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin;
            commonConfigSetting.m_byRvsAlignEn = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn;
            commonConfigSetting.m_byRvsCutSel = m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel;
            commonConfigSetting.m_byNewSingle = m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle;

            commonConfigSetting.m_byDigTst = m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst;
            commonConfigSetting.m_byDigMoniCt = m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt;
            commonConfigSetting.m_byTestMode = m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode;

            commonConfigSetting.m_byIrefDis = m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis;
            // The special register byTsdSel is stored under m_byS5TsdSel; the target name carries
            // a prefix the source lacks.
            commonConfigSetting.m_byS5TsdSel = m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel;
            commonConfigSetting.m_byHallOvMd = m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd;
            commonConfigSetting.m_byHallLttEn = m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn;

            commonConfigSetting.m_byStallTstQMax = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstQMax;
            commonConfigSetting.m_byStallTstInc = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstInc;
            commonConfigSetting.m_byStallTstEn = m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn;

            commonConfigSetting.m_byDrvDisMod = m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod;
            commonConfigSetting.m_byCmp0CkSel = m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel;

            commonConfigSetting.m_byFlocLdVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLdVoltKp;
            commonConfigSetting.m_byFlocLqVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLqVoltKp;
            commonConfigSetting.m_byFocFluxVoltKp = m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp;

            commonConfigSetting.m_byRestaEn = m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn;
            commonConfigSetting.m_byIsdFwMd = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd;
            commonConfigSetting.m_byLaMd = m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd;
            commonConfigSetting.m_byNewFunc = m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc;

            // The on/off test group is copied last. Its start and stop duties and durations go to
            // fields kept separate from the start group's m_byStartDuty30, and wTotalSetCnt is
            // stored as m_wTotalCnt.
            commonConfigSetting.m_byStartOnOffDuty = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            commonConfigSetting.m_byStartDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            commonConfigSetting.m_byStopDuty = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            commonConfigSetting.m_byStopDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            commonConfigSetting.m_wTotalCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;

            // The nested dialog object's own update runs only after every field above is copied,
            // and only when the null check passed. Any value it returns is discarded, so this
            // method reports true whenever that call returns normally.
            m_clsDlgItemSet45.UpdateUIDataToUserCfg();

            return true;
        }
    }
}
