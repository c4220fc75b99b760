/*
 * Moves motor parameters between three places: a .pfd file read into commonConfigSetting, the
 * window's m_sMotorParamCfg structure, and the window's controls. OpenSpecifyConfig loads the
 * file, checks that it suits this window, then copies each field into its group of
 * m_sMotorParamCfg. ConverUIToParam goes the other way from the controls, parsing text and turning
 * radio groups into indices with GetRadioCheckedIdx. The display helpers enable and dim controls
 * according to the align and control modes, and record those modes in m_byPreRpdAlignSel,
 * m_byPreCtrlMode and the curve group. Parse errors are not caught here. They stop a copy midway,
 * with the earlier fields already stored, and reach the caller.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Open config
        /// <summary>
        /// Reads a .pfd into commonConfigSetting and copies it into the existing m_sMotorParamCfg.
        /// Returns 0 on success, 3 when the file is no config of this program, and 1 when its sensor
        /// mode or circuit type differs from this window's (the parameters are then unchanged).
        /// </summary>
        public int OpenSpecifyConfig(string strFilePath)
        {
            // LoadConfig returns only 0 or 3, and any nonzero result is passed on as 3. On success
            // commonConfigSetting already holds the file's values, even when the check below then
            // returns 1.
            if (0 != commonConfigSetting.LoadConfig(strFilePath, m_strSwName))
                return 3;

            // Both values come from the file's identity fields. A file for another sensor mode or
            // circuit type is refused before any group of m_sMotorParamCfg is touched.
            if ((commonConfigSetting.m_i16SensorMode != m_i16SensorMode) || (commonConfigSetting.m_byCircuitType != m_byCircuitType))
                return 1;

            //电机基本参数
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = commonConfigSetting.m_byPolePairs;
            // Each assignment copies one file field into one structure field. Where the names
            // differ, as m_fRS into fDianZu here, this pairing is the only link between them;
            // ConverUIToParam fills fDianZu from textBox_DianZu.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = commonConfigSetting.m_fRS;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = commonConfigSetting.m_fLQ;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = commonConfigSetting.m_fKe;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = commonConfigSetting.m_fHwRSHunt;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = commonConfigSetting.m_byHwAmpGain;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = commonConfigSetting.m_fRV;
            // The pole pair count and amplifier gain loaded above are not read back from any
            // control in ConverUIToParam, so they keep the file's values.
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = commonConfigSetting.m_byVdcAdj;

            //FOC性能参数
            m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = commonConfigSetting.m_bySMPMode;
            m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En = commonConfigSetting.m_byStaTsam0En;
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = commonConfigSetting.m_byPllSmoEn;
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = commonConfigSetting.m_byStaPllEn;
            m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = commonConfigSetting.m_bySeg7En;
            m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn = commonConfigSetting.m_bySta7SegEn;
            m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = commonConfigSetting.m_byAtanEn;
            m_sMotorParamCfg.m_sFocParamCfg.byStaSin = commonConfigSetting.m_byStaSin;
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = commonConfigSetting.m_wFreqBase;
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = commonConfigSetting.m_bySampleTime;
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = commonConfigSetting.m_bySpdBw;
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = commonConfigSetting.m_byEbwMode;
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = commonConfigSetting.m_fLeadAngleSet;
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = commonConfigSetting.m_byEkNum;
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = commonConfigSetting.m_wEbw;
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = commonConfigSetting.m_fAtoBw;
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = commonConfigSetting.m_byTSMIN;
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = commonConfigSetting.m_fDTSEL;
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = commonConfigSetting.m_byKSILDE;

            //定位参数
            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = commonConfigSetting.m_byRpdAlignEn;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = commonConfigSetting.m_byAlignTime;
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = commonConfigSetting.m_byAlignDuty;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = commonConfigSetting.m_byRPD10;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = commonConfigSetting.m_byRPD11;
            // The file's m_byRPD12 goes into byRPD123_2, the same field ConverUIToParam fills from
            // textBlock_RPD12.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2 = commonConfigSetting.m_byRPD12;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = commonConfigSetting.m_byRPD20;
            // The align group's byRvsAlignEn comes from m_byRPDRvsAlignEn, not from
            // m_byRvsAlignEn, which feeds the special register group further down.
            // HandleAlignDisplay reads this align-group flag.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = commonConfigSetting.m_byRPDRvsAlignEn;
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = commonConfigSetting.m_byRPD21;

            //启动参数
            m_sMotorParamCfg.m_sStartCfg.byControlMode = commonConfigSetting.m_byControlMode;
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = commonConfigSetting.m_fStartCurrent;
            // The start group's field names end in x (byFocEfreqAccx, fFocEfreqMinx), while the
            // file fields do not.
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = commonConfigSetting.m_byFocEfreqAcc;
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = commonConfigSetting.m_fFocEfreqMin;
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = commonConfigSetting.m_byFocEfreqHold;
            m_sMotorParamCfg.m_sStartCfg.byCloSpeed = commonConfigSetting.m_byCloSpeed;
            // This byStartDuty takes m_byStartDuty30. The on/off test group's byStartDuty takes
            // m_byStartOnOffDuty; the two groups share only the field name.
            m_sMotorParamCfg.m_sStartCfg.byStartDuty = commonConfigSetting.m_byStartDuty30;

            //运行参数
            m_sMotorParamCfg.m_sRunCfg.byStaIncTime = commonConfigSetting.m_byStaIncTime;
            m_sMotorParamCfg.m_sRunCfg.byStbInc = commonConfigSetting.m_byStbInc;
            m_sMotorParamCfg.m_sRunCfg.byStaInc = commonConfigSetting.m_byStaInc;
            m_sMotorParamCfg.m_sRunCfg.fDqKp = commonConfigSetting.m_fDqKp;
            m_sMotorParamCfg.m_sRunCfg.fDqKi = commonConfigSetting.m_fDqKi;
            m_sMotorParamCfg.m_sRunCfg.fWKp = commonConfigSetting.m_fWKp;
            m_sMotorParamCfg.m_sRunCfg.fWKi = commonConfigSetting.m_fWKi;
            m_sMotorParamCfg.m_sRunCfg.byWoutMax = commonConfigSetting.m_byWoutMax;
            // Both hysteresis fields are loaded, but ConverUIToParam writes back only the one that
            // bySpdCtrlMd selects.
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = commonConfigSetting.m_byPwmOnoffhys;
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = commonConfigSetting.m_byPwmOnoffhysClk;

            //顺逆风参数
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn = commonConfigSetting.m_byRsdEn;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = commonConfigSetting.m_byRsdMode;
            // dStaticSpeed is the only double among the file fields; ConverUIToParam parses it
            // back with double.Parse.
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = commonConfigSetting.m_dStaticSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = commonConfigSetting.m_byRevBrakeSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = commonConfigSetting.m_byForwardStaSpeed;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = commonConfigSetting.m_byRSD230;
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD231 = commonConfigSetting.m_byRSD231;
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter = commonConfigSetting.m_byRsdHallFilter;
            // One file field feeds the brake flag of both groups.
            m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn = commonConfigSetting.m_byIsdBrakeEn;

            // bySpdCtrlMd, loaded here, decides in ConverUIToParam which hysteresis field the
            // radio pair updates. ConverUIToParam never reads it from a control.
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = commonConfigSetting.m_bySpdCtrlMd;
            m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = commonConfigSetting.m_byPwmOffDis;
            m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = commonConfigSetting.m_byPwmRevEn;
            m_sMotorParamCfg.m_sOhterCfg.byQuickSta = commonConfigSetting.m_byQuickSta;
            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = commonConfigSetting.m_byCurveEnSpd;
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = commonConfigSetting.m_byFgMul;
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = commonConfigSetting.m_byFgRdMd;
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = commonConfigSetting.m_byFgDiv;
            m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = commonConfigSetting.m_byFgIdleSet;
            m_sMotorParamCfg.m_sOhterCfg.byFgSet = commonConfigSetting.m_byFgSet;
            m_sMotorParamCfg.m_sOhterCfg.byFgRd = commonConfigSetting.m_byFgRd;
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = commonConfigSetting.m_byStartClk;

            //保护参数
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = commonConfigSetting.m_byFaultRecovTimes;
            m_sMotorParamCfg.m_sProtectCfg.byLock0 = commonConfigSetting.m_byLock0;
            m_sMotorParamCfg.m_sProtectCfg.byLock1 = commonConfigSetting.m_byLock1;
            m_sMotorParamCfg.m_sProtectCfg.byLock2 = commonConfigSetting.m_byLock2;
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = commonConfigSetting.m_byLossPhaseEn;
            // The lock speeds are UInt16 in both the file and the structure. ConverUIToParam
            // parses the text boxes as uint and narrows the result.
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = commonConfigSetting.m_wLockMinSpeed;
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = commonConfigSetting.m_wLocMaxSpeed;
            m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd = commonConfigSetting.m_byLockEmfThd;
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = commonConfigSetting.m_fLockEmf;
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = commonConfigSetting.m_fLpNorhCurrent;
            // One file field feeds the under-voltage flag of both groups.
            m_sMotorParamCfg.m_sProtectCfg.byUvloDis = commonConfigSetting.m_byUvloDis;

            //扩展参数
            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = commonConfigSetting.m_bySpeedVSet;
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = commonConfigSetting.m_byVRefSel;
            m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = commonConfigSetting.m_byFgTimeSel;
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = commonConfigSetting.m_wLimitSpeed;

            //曲线参数
            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = commonConfigSetting.m_byXON0;
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = commonConfigSetting.m_byX_ON;
            // byPreCtrlMode is the mode HandleCurveCfgSpeedDisplay stores. It decides whether the
            // curve limits are shown as currents, powers or speeds.
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = commonConfigSetting.m_byPreCtrlMode;
            // All six curve limits are loaded, but HandleCurveCfgSpeedDisplay shows only the pair
            // that matches the control mode.
            m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed = commonConfigSetting.m_dwMinSpeed;
            m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed = commonConfigSetting.m_dwMaxSpeed;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = commonConfigSetting.m_fMinCurrent;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = commonConfigSetting.m_fMaxCurrent;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = commonConfigSetting.m_fMinPower;
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = commonConfigSetting.m_fMaxPower;
            m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel = commonConfigSetting.m_byYMaxSel;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = commonConfigSetting.m_byPwmX98En;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON = commonConfigSetting.m_byY_ON;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_25 = commonConfigSetting.m_byY_25;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_50 = commonConfigSetting.m_byY_50;
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_75 = commonConfigSetting.m_byY_75;

            //状态查询信息, the IDs are "0xNN" text
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = Convert.ToByte(commonConfigSetting.m_strSlaveId, 16);
            // Base 16 accepts both "0x1A" and "1A" and gives 26 for each. Text that is not hex, or
            // is above FF, throws here, and every group above has already been overwritten by
            // then.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = Convert.ToByte(commonConfigSetting.m_strUID1, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = commonConfigSetting.m_bySpdCtrl;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug = commonConfigSetting.m_bySpiDebug;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = commonConfigSetting.m_byDbgMd;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = commonConfigSetting.m_byMotorDir;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = commonConfigSetting.m_byPwmEn;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = commonConfigSetting.m_byFDS0;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = commonConfigSetting.m_byFDS1;

            //特殊寄存器
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel = commonConfigSetting.m_byOcpSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev = commonConfigSetting.m_byIsdDirRev;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = commonConfigSetting.m_byOvpSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet = commonConfigSetting.m_byDzSet;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = commonConfigSetting.m_byDpmDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = commonConfigSetting.m_byUvloDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis = commonConfigSetting.m_byOvpDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis = commonConfigSetting.m_byOcpDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis = commonConfigSetting.m_byTsdDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = commonConfigSetting.m_byFocDis;
            m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = commonConfigSetting.m_byBootMod;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdBrakeEn = commonConfigSetting.m_byIsdBrakeEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = commonConfigSetting.m_byIdleBrakeEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin = commonConfigSetting.m_byTSMin;
            // This byRvsAlignEn is the register copy taken from m_byRvsAlignEn, distinct from the
            // align group's flag set above.
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn = commonConfigSetting.m_byRvsAlignEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel = commonConfigSetting.m_byRvsCutSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle = commonConfigSetting.m_byNewSingle;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst = commonConfigSetting.m_byDigTst;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt = commonConfigSetting.m_byDigMoniCt;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode = commonConfigSetting.m_byTestMode;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis = commonConfigSetting.m_byIrefDis;
            // The register's byTsdSel comes from the file's m_byS5TsdSel.
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel = commonConfigSetting.m_byS5TsdSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd = commonConfigSetting.m_byHallOvMd;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn = commonConfigSetting.m_byHallLttEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstQMax = commonConfigSetting.m_byStallTstQMax;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstInc = commonConfigSetting.m_byStallTstInc;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn = commonConfigSetting.m_byStallTstEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod = commonConfigSetting.m_byDrvDisMod;
            m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel = commonConfigSetting.m_byCmp0CkSel;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLdVoltKp = commonConfigSetting.m_byFlocLdVoltKp;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLqVoltKp = commonConfigSetting.m_byFlocLqVoltKp;
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp = commonConfigSetting.m_byFocFluxVoltKp;
            m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn = commonConfigSetting.m_byRestaEn;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd = commonConfigSetting.m_byIsdFwMd;
            m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd = commonConfigSetting.m_byLaMd;
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc = commonConfigSetting.m_byNewFunc;

            //启停测试参数
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = commonConfigSetting.m_byStartOnOffDuty;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = commonConfigSetting.m_byStartDurationTime;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = commonConfigSetting.m_byStopDuty;
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = commonConfigSetting.m_byStopDurationTime;
            // In the window the count is parsed from textBox_TotalOnOffCnt in base 10, which
            // limits it to 65535.
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = commonConfigSetting.m_wTotalCnt;

            //霍尔参数
            m_sMotorParamCfg.m_sHallParamCfg.byHallMd = commonConfigSetting.m_byHallMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallSwiMd = commonConfigSetting.m_byHallSwiMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallFgMd = commonConfigSetting.m_byHallFgMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallCorMd = commonConfigSetting.m_byHallCorMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = commonConfigSetting.m_byHallForMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = commonConfigSetting.m_byHallStaMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = commonConfigSetting.m_byHallStaOp;
            m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = commonConfigSetting.m_byHallCalMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = commonConfigSetting.m_byHallComMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = commonConfigSetting.m_byHallSvMd;
            m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = commonConfigSetting.m_byHallPllEn;
            m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = commonConfigSetting.m_byHallLimSel;
            m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = commonConfigSetting.m_byHallLockExt;
            m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = commonConfigSetting.m_byHallLockSwi;
            m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = commonConfigSetting.m_byHallRsv1;
            m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = commonConfigSetting.m_byHall0RevEn;
            m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = commonConfigSetting.m_byHall1RevEn;
            m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = commonConfigSetting.m_byHall2RevEn;
            m_sMotorParamCfg.m_sHallParamCfg.byHaDu = commonConfigSetting.m_byHaDu;
            m_sMotorParamCfg.m_sHallParamCfg.byHaTi = commonConfigSetting.m_byHaTi;
            m_sMotorParamCfg.m_sHallParamCfg.byHallAlignSpeed = commonConfigSetting.m_byHallAlignSpeed;
            m_sMotorParamCfg.m_sHallParamCfg.fHallLockSel = commonConfigSetting.m_fHallLockSel;

            //霍尔超前角与MFP参数
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA0 = commonConfigSetting.m_byHallLA0;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA125 = commonConfigSetting.m_byHallLA125;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA250 = commonConfigSetting.m_byHallLA250;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA375 = commonConfigSetting.m_byHallLA375;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA500 = commonConfigSetting.m_byHallLA500;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA625 = commonConfigSetting.m_byHallLA625;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA750 = commonConfigSetting.m_byHallLA750;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA875 = commonConfigSetting.m_byHallLA875;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallLA999 = commonConfigSetting.m_byHallLA999;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = commonConfigSetting.m_byCarrierSel;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = commonConfigSetting.m_byHallPu;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = commonConfigSetting.m_byMfpEn;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = commonConfigSetting.m_byOuvpThr;
            m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = commonConfigSetting.m_byRdsPu;
            // No control in ConverUIToParam writes fMfpEk3, so it keeps the value loaded here.
            m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = commonConfigSetting.m_fMfpEk3;

            //S5其他参数
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = commonConfigSetting.m_byAmpFs;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = commonConfigSetting.m_byAmpSingle;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = commonConfigSetting.m_byCmp0Hys;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel = commonConfigSetting.m_byCmp0ModSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = commonConfigSetting.m_byDirEn0;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1 = commonConfigSetting.m_byDirEn1;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = commonConfigSetting.m_byDirInv;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = commonConfigSetting.m_byEtcEn;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = commonConfigSetting.m_byITripEn;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = commonConfigSetting.m_byITripRe;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = commonConfigSetting.m_byIdleTime;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = commonConfigSetting.m_byIsdFltSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdMd2Time = commonConfigSetting.m_byIsdMd2Time;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitITrip = commonConfigSetting.m_byLimitITrip;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byLimitSel = commonConfigSetting.m_byLimitSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = commonConfigSetting.m_byMcOffSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = commonConfigSetting.m_byOcpDa;
            // The S5 group's byOcpDis and byOcpSel take m_byS5OcpDis and m_byS5OcpSel, not the
            // register fields used above.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = commonConfigSetting.m_byS5OcpDis;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = commonConfigSetting.m_byOcpMod;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = commonConfigSetting.m_byS5OcpSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOvpThr = commonConfigSetting.m_byOvpThr;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrAmpSel = commonConfigSetting.m_byPwrAmpSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = commonConfigSetting.m_byPwrFltSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.bySlpDis = commonConfigSetting.m_bySlpDis;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byTheCompSel = commonConfigSetting.m_byTheCompSel;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byUvpThr = commonConfigSetting.m_byUvpThr;
            // ConverUIToParam has no control for the speed-block words, so they keep the values
            // loaded here.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk0 = commonConfigSetting.m_wSpdBlk0;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk1 = commonConfigSetting.m_wSpdBlk1;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlk2 = commonConfigSetting.m_wSpdBlk2;
            m_sMotorParamCfg.m_sOtherParamS5Cfg.wSpdBlkWid = commonConfigSetting.m_wSpdBlkWid;

            // Only m_sMotorParamCfg has changed; no control is refreshed by this method.
            return 0;
        }
        #endregion

        #region UI to parameters
        /// <summary>
        /// Stores the controls whose handlers keep no value into m_sMotorParamCfg, with the mapping
        /// HandleParamDisplay uses the other way. With m_blIsSave2HallUC set, the page of the current
        /// sensor mode is first copied back into this window.
        /// </summary>
        private void ConverUIToParam()
        {
            // The copy from the sensor mode's user control runs first. Where such a page and this
            // window's controls write the same field, the value parsed below from this window's
            // controls is the one that remains.
            if (m_blIsSave2HallUC)
            {
                if (m_i16SensorMode == (int)E_SensorMode.HALLIC)
                {
                    // Each cool-fan page copies its values into this window only when it is not
                    // null.
                    if (m_uc2HallICCoolFan_s1 != null)
                        m_uc2HallICCoolFan_s1.uc2hallIcCoolFans1ToMainWin();
                    if (m_uc2HallICCoolFan_s2 != null)
                        m_uc2HallICCoolFan_s2.uc2hallIcCoolFans2ToMainWin();
                }
                else if ((m_i16SensorMode == (int)E_SensorMode.SaoDiBao) && (m_SensorlessUC != null))
                {
                    // Only the SaoDiBao mode copies from the sensorless page; other sensor modes
                    // copy nothing from any page.
                    m_SensorlessUC.SaoDiBaoToMainWindow();
                }
            }

            //hw.cfg
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = float.Parse(textBox_DianZu.Text);
            // float.Parse uses the current culture, so the decimal separator must match it. Empty
            // or invalid text throws FormatException, and because fields are stored as the method
            // goes, those before the failing control keep their new values.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = float.Parse(textBox_DianGan.Text);
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = float.Parse(textBox_FanDianDongShi.Text);
            // Only these four hardware values are read from text boxes; the other hardware fields
            // keep what the structure already holds.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = float.Parse(textBox_CaiYandDianZu.Text);

            //foc.cfg
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = GetRadioCheckedIdx(radioButton_PllSmo_Dis, radioButton_PllSmo_En);
            // Each pair passes its disabled button first, so disabled is stored as 0 and enabled
            // as 1. With neither button checked, 0 is stored as well.
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = GetRadioCheckedIdx(radioButton_StaPll_Dis, radioButton_StaPll_En);
            m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = GetRadioCheckedIdx(radioButton_Atan_Dis, radioButton_Atan_En);
            m_sMotorParamCfg.m_sFocParamCfg.byStaSin = GetRadioCheckedIdx(radioButton_StaSin_Dis, radioButton_StaSin_En);
            // These values come from text blocks, not text boxes. byte.Parse throws
            // OverflowException above 255 and FormatException on text such as "1.5".
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = byte.Parse(txtBlock_SampleTime.Text);
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = byte.Parse(txtBlock_SpdBw.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = byte.Parse(txtBlock_EBwMode.Text);
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = float.Parse(txtBlock_LeadAngle.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = byte.Parse(txtBlock_EKNum.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = byte.Parse(txtBlock_TSMIN.Text);
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = float.Parse(txtBlock_DTSEL.Text);
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = byte.Parse(txtBlock_KSILDE.Text);
            // UInt16.Parse accepts 0 to 65535; anything outside that range throws.
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = UInt16.Parse(textBox_EBw.Text);
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = float.Parse(textBox_AtoBw.Text);

            //IpdAlign
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = GetRadioCheckedIdx(radioBtn_RPD10_6us, radioBtn_RPD10_4us);
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = GetRadioCheckedIdx(radioBtn_RPD11_2us, radioBtn_RPD11_4us);
            // RPD12 is stored in byRPD123_2, the same pairing used when loading a file.
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2 = byte.Parse(textBlock_RPD12.Text);
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = GetRadioCheckedIdx(radioBtn_RPD20_6us, radioBtn_RPD20_4us);
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = byte.Parse(textBlock_RPD21.Text);

            //startcfg
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = byte.Parse(textBlock_EFreQAcc.Text);
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = float.Parse(textBlock_EFreQMin.Text);
            // Codes follow the argument order, not the labels: 1x gives 0, 2x gives 1, 4x gives 2,
            // and 0x, passed last, gives 3.
            m_sMotorParamCfg.m_sStartCfg.byCloSpeed = GetRadioCheckedIdx(radioButton_CloSpeed_1x, radioButton_CloSpeed_2x, radioButton_CloSpeed_4x, radioButton_CloSpeed_0x);
            // 1x, 2x, 4x and 8x give 0 to 3.
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = GetRadioCheckedIdx(radioButton_EFreQHold_1x, radioButton_EFreQHold_2x, radioButton_EFreQHold_4x, radioButton_EFreQHold_8x);
            // fStartCurrent and byStartDuty come from text boxes, while the acceleration and
            // minimum frequency above come from text blocks; all must hold valid numbers at this
            // point.
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = float.Parse(textBox_StartCurrent.Text);
            m_sMotorParamCfg.m_sStartCfg.byStartDuty = byte.Parse(textBox_StartDuty30.Text);

            //runcfg
            m_sMotorParamCfg.m_sRunCfg.byStaIncTime = GetRadioCheckedIdx(radioButton_StaIncTime_1s, radioButton_StaIncTime_2s, radioButton_StaIncTime_4s, radioButton_StaIncTime_6s);
            m_sMotorParamCfg.m_sRunCfg.byStbInc = byte.Parse(textBlock_StbInc.Text);
            m_sMotorParamCfg.m_sRunCfg.byStaInc = byte.Parse(textBlock_StaInc.Text);
            m_sMotorParamCfg.m_sRunCfg.fDqKp = float.Parse(textBox_DQKp.Text);
            m_sMotorParamCfg.m_sRunCfg.fDqKi = float.Parse(textBox_DQKi.Text);
            m_sMotorParamCfg.m_sRunCfg.fWKp = float.Parse(textBox_WKp.Text);
            m_sMotorParamCfg.m_sRunCfg.fWKi = float.Parse(textBox_WKi.Text);
            // The hysteresis pair belongs to the clock variant in speed-control mode 3.
            byte byData = GetRadioCheckedIdx(radioButton_PwmOnOffhys0, radioButton_PwmOnOffhys1);
            // No control in this method sets bySpdCtrlMd, so the value already in the structure
            // decides. The hysteresis field that is not chosen keeps its previous value.
            if (m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd == 3)
                m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = byData;
            else
                m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = byData;
            m_sMotorParamCfg.m_sRunCfg.byWoutMax = byte.Parse(textBox_WOutMax.Text);

            //windcfg
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = double.Parse(textBlock_StaticSpeed.Text);
            // 1x, 2x, 4x and 8x give 0 to 3.
            m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = GetRadioCheckedIdx(radioBtn_ForwardStaSpeed_1x, radioBtn_ForwardStaSpeed_2x, radioBtn_ForwardStaSpeed_4x, radioBtn_ForwardStaSpeed_8x);
            // The low threshold gives 0 and the high threshold gives 1.
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = GetRadioCheckedIdx(radioBtn_ThresholdL, radioBtn_ThresholdH);

            //protectcfg
            m_sMotorParamCfg.m_sProtectCfg.byLock0 = GetRadioCheckedIdx(radioBtn_Lock0Dis, radioBtn_Lock0En);
            m_sMotorParamCfg.m_sProtectCfg.byLock1 = GetRadioCheckedIdx(radioBtn_Lock1Dis, radioBtn_Lock1En);
            m_sMotorParamCfg.m_sProtectCfg.byLock2 = GetRadioCheckedIdx(radioBtn_Lock2Dis, radioBtn_Lock2En);
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = GetRadioCheckedIdx(radioBtn_LossPhaseDis, radioBtn_LossPhaseEn);
            // Parsed as the validators do; a computed hall lock speed may exceed UInt16.
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = (UInt16)uint.Parse(textBox_LockMinSpeed.Text);
            // In the default unchecked context the cast keeps the low 16 bits, so text 70000 is
            // stored as 4464. Negative text, or text above 4294967295, throws in uint.Parse.
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = (UInt16)uint.Parse(textBox_LockMaxSpeed.Text);
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = float.Parse(textBox_LPNorhCur.Text);
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = float.Parse(TextBox_LockEmf.Text);

            //othercfg
            m_sMotorParamCfg.m_sOhterCfg.byQuickSta = GetRadioCheckedIdx(radioBtn_QuickStaDis, radioBtn_QuickStaEn);
            m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = GetRadioCheckedIdx(radioBtn_FgIdleSetDis, radioBtn_FgIdleSetEn);

            //ExtendCfg
            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = (byte)comboBox_SpeedVSet.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, and the byte cast above turns that
            // into 255. wLimitSpeed is narrowed like the lock speeds, so 70000 becomes 4464.
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = (UInt16)uint.Parse(textBox_LimitSpeed.Text);
            // radioBtn_04s through radioBtn_16s give 0 to 3.
            m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = GetRadioCheckedIdx(radioBtn_04s, radioBtn_08s, radioBtn_12s, radioBtn_16s);

            //usercfg
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = byte.Parse(textBox_SpdCtrl.Text);
            // dbgmd0 to dbgmd3 give 0 to 3.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = GetRadioCheckedIdx(radioBtn_dbgmd0, radioBtn_dbgmd1, radioBtn_dbgmd2, radioBtn_dbgmd3);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = GetRadioCheckedIdx(radioBtn_MotorDirDis, radioBtn_MotorDirEn);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = GetRadioCheckedIdx(radioBtn_PwmDis, radioBtn_PwmEn);
            // Base 16 parsing accepts an optional 0x prefix, so "0x1A" and "1A" both give 26.
            // Values above FF throw OverflowException.
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = Convert.ToByte(textBox_SlvID.Text, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = Convert.ToByte(textBox_UID1.Text, 16);

            //onofftest
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = Convert.ToByte(textBox_StartDuty.Text, 10);
            // Base 10 limits the duties and durations to 0 to 255; text outside that range throws.
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = Convert.ToByte(textBox_StopDuty.Text, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = Convert.ToByte(textBox_StartDurationTime.Text, 10);
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = Convert.ToByte(textBox_StopDurationTime.Text, 10);
            // Convert.ToUInt16 in base 10 limits the count to 65535.
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = Convert.ToUInt16(textBox_TotalOnOffCnt.Text, 10);

            //hall, shown by m_clsDlgItemSet45
            m_sMotorParamCfg.m_sHallParamCfg.byHallComMd = GetRadioCheckedIdx(radioBtn_HallComMd0, radioBtn_HallComMd1, radioBtn_HallComMd2, radioBtn_HallComMd3);
            // The reversal and mode pairs pass the Dis button first, so disabled is 0 and enabled
            // is 1.
            m_sMotorParamCfg.m_sHallParamCfg.byHall0RevEn = GetRadioCheckedIdx(radioBtn_Hall0RevDis, radioBtn_Hall0RevEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHall1RevEn = GetRadioCheckedIdx(radioBtn_Hall1RevDis, radioBtn_Hall1RevEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHall2RevEn = GetRadioCheckedIdx(radioBtn_Hall2RevDis, radioBtn_Hall2RevEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallForMd = GetRadioCheckedIdx(radioBtn_HallForMdDis, radioBtn_HallForMDEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallStaMd = GetRadioCheckedIdx(radioBtn_HallStaMdDis, radioBtn_HallStaMdEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallPllEn = GetRadioCheckedIdx(radioBtn_HallPllDis, radioBtn_HallPllEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallLockSwi = GetRadioCheckedIdx(radioBtn_HallLockSwiDis, radioBtn_HallLockSwiEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallStaOp = GetRadioCheckedIdx(radioBtn_HallStaOpDis, radioBtn_HallStaOpEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallCalMd = GetRadioCheckedIdx(radioBtn_HallCalMdDis, radioBtn_HallCallMdEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallSvMd = GetRadioCheckedIdx(radioBtn_HallSvMdDis, radioBtn_HallSvMdEn);
            m_sMotorParamCfg.m_sHallParamCfg.byHallLockExt = GetRadioCheckedIdx(radioBtn_HallLockExtDis, radioBtn_HallLockExtEn);
            // LimSel and Rsv1 store the index of their _0 or _1 button.
            m_sMotorParamCfg.m_sHallParamCfg.byHallLimSel = GetRadioCheckedIdx(radioBtn_HallLimSel0, radioBtn_HallLimSel1);
            m_sMotorParamCfg.m_sHallParamCfg.byHallRsv1 = GetRadioCheckedIdx(radioBtn_HallRsv1_0, radioBtn_HallRsv1_1);

            // CarrierSel0 to CarrierSel3 give 0 to 3.
            m_sMotorParamCfg.m_sHallLAMfpCfg.byCarrierSel = GetRadioCheckedIdx(radioBtn_CarrierSel0, radioBtn_CarrierSel1, radioBtn_CarrierSel2, radioBtn_CarrierSel3);
            m_sMotorParamCfg.m_sHallLAMfpCfg.byHallPu = GetRadioCheckedIdx(radioBtn_HallPu0, radioBtn_HallPu1);
            m_sMotorParamCfg.m_sHallLAMfpCfg.byMfpEn = GetRadioCheckedIdx(radioBtn_MfpDis, radioBtn_MfpEn);
            m_sMotorParamCfg.m_sHallLAMfpCfg.byOuvpThr = GetRadioCheckedIdx(radioBtn_OuvpThr0, radioBtn_OuvpThr1);
            m_sMotorParamCfg.m_sHallLAMfpCfg.byRdsPu = GetRadioCheckedIdx(radioBtn_RdsPu0, radioBtn_RdsPu1);

            //S5
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpFs = GetRadioCheckedIdx(radioBtn_AmpFs0, radioBtn_AmpFs1);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byAmpSingle = GetRadioCheckedIdx(radioBtn_AmpSingle0, radioBtn_AmpSingle1);
            // Each four-button group stores 0 to 3 in argument order.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0Hys = GetRadioCheckedIdx(radioBtn_Cmp0Phy0, radioBtn_Cmp0Phy1, radioBtn_Cmp0Phy2, radioBtn_Cmp0Phy3);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn0 = GetRadioCheckedIdx(radioBtn_DirEn00, radioBtn_DirEn01);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirEn1 = GetRadioCheckedIdx(radioBtn_DirEn10, radioBtn_DirEn11);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv = GetRadioCheckedIdx(radioBtn_DirInv0, radioBtn_DirInv1);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byEtcEn = GetRadioCheckedIdx(radioBtn_EtcEn0, radioBtn_EtcEn1);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripEn = GetRadioCheckedIdx(radioBtn_ITripEn0, radioBtn_ITripEn1);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byITripRe = GetRadioCheckedIdx(radioBtn_IripRe0, radioBtn_IripRe1);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIdleTime = GetRadioCheckedIdx(radioBtn_IdleTime0, radioBtn_IdleTime1, radioBtn_IdleTime2, radioBtn_IdleTime3);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byIsdFltSel = GetRadioCheckedIdx(radioBtn_IsdFltSel0, radioBtn_IsdFltSel1, radioBtn_IsdFltSel2, radioBtn_IsdFltSel3);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byMcOffSel = GetRadioCheckedIdx(radioBtn_McOffSel0, radioBtn_McOffSel1, radioBtn_McOffSel2, radioBtn_McOffSel3);
            // OcpDis0 gives 0 and OcpDis1 gives 1.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis = GetRadioCheckedIdx(radioBtn_OcpDis0, radioBtn_OcpDis1);
            // OcpMod has three buttons, so it stores 0 to 2. With none checked it stores 0, the
            // same as when OcpMod0 is checked.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpMod = GetRadioCheckedIdx(radioBtn_OcpMod0, radioBtn_OcpMod1, radioBtn_OcpMod2);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpSel = GetRadioCheckedIdx(radioBtn_OcpSel0, radioBtn_OcpSel1, radioBtn_OcpSel2, radioBtn_OcpSel3);
            m_sMotorParamCfg.m_sOtherParamS5Cfg.byPwrFltSel = GetRadioCheckedIdx(radioBtn_PwrFltSel0, radioBtn_PwrFltSel1, radioBtn_PwrFltSel2, radioBtn_PwrFltSel3);
            // Only the S5 fields that have a control here are written. byOcpDa, byLimitSel,
            // byUvpThr and the other S5 fields keep the values they already hold.
            m_sMotorParamCfg.m_sOtherParamS5Cfg.bySlpDis = GetRadioCheckedIdx(radioBtn_SlpDis0, radioBtn_SlpDis1);
        }

        /// <summary>
        /// Index of the checked button of a group, 0 when none is checked.
        /// </summary>
        private byte GetRadioCheckedIdx(params RadioButton[] radioBtns)
        {
            // Returns at the first checked button in argument order. The index fits a byte for the
            // groups of up to four buttons used here.
            for (int i = 0; i < radioBtns.Length; i++)
            {
                // IsChecked is a nullable bool, so an indeterminate null counts as unchecked.
                if (radioBtns[i].IsChecked == true)
                    return (byte)i;
            }
            // No checked button also gives 0, which cannot be told apart from the first button
            // being checked.
            return 0;
        }
        #endregion

        #region Display helpers
        /// <summary>
        /// Sets the ticks of the DoubleCollection resource strKey on the slider.
        /// </summary>
        private void InitSliderTicks(Slider slider, string strKey)
        {
            // FindResource throws when strKey is not found, and the cast throws when the resource
            // is not a DoubleCollection.
            InitSliderTicks(slider, (DoubleCollection)this.FindResource(strKey));
        }

        /// <summary>
        /// The slider snaps to these ticks, and its range runs from the lowest to the highest. The
        /// value may be coerced here, so the caller sets the value afterwards.
        /// </summary>
        public void InitSliderTicks(Slider slider, DoubleCollection ticks)
        {
            slider.Ticks = ticks;
            // Min and Max throw on an empty collection. With ticks {2, 4, 8} the range becomes 2
            // to 8, and a value of 0 is coerced up to 2, which is why the value is set only
            // afterwards.
            slider.Minimum = ticks.Min();
            slider.Maximum = ticks.Max();
            // The thumb then moves only between tick positions.
            slider.IsSnapToTickEnabled = true;
        }

        /// <summary>
        /// IPD modes 2 and 3 use RPD10/11/12, mode 4 RPD12 and RPD21, the other modes the pre-align
        /// duty and time. The reverse-align group RPD20/21 is also open while byRvsAlignEn is set.
        /// The last nonzero mode is kept for CalculateParam.
        /// </summary>
        private void HandleAlignDisplay(byte byRpdAlignEn)
        {
            // Modes 2 and 3 are treated alike here.
            bool bIpd = (byRpdAlignEn == 2) || (byRpdAlignEn == 3);
            // The reverse-align flag is read from the structure, so it must be stored before this
            // call for the RPD20/21 group to match.
            bool bRpd2 = (byRpdAlignEn == 4) || (m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn != 0);

            // Worked cases: mode 2 opens RPD10, RPD11 and RPD12 and closes duty and time. Mode 4
            // opens RPD12 and RPD20/21 and closes RPD10/11, duty and time. Modes 0, 1 and 5 open
            // only duty and time, plus RPD20/21 when byRvsAlignEn is nonzero.
            EnableCtrls(bIpd, radioBtn_RPD10_6us, radioBtn_RPD10_4us, radioBtn_RPD11_2us, radioBtn_RPD11_4us);
            EnableCtrls(bIpd || (byRpdAlignEn == 4), slider_RPD12, textBlock_RPD12);
            EnableCtrls(bRpd2, radioBtn_RPD20_6us, radioBtn_RPD20_4us, slider_RPD21, textBlock_RPD21);
            EnableCtrls(!bIpd && (byRpdAlignEn != 4), slider_AlignDuty, textBlock_AlignDuty, slider_AlignTime, textBlock_AlignTime);

            if (byRpdAlignEn != 0)
                m_byPreRpdAlignSel = byRpdAlignEn;
        }

        /// <summary>
        /// Shows the curve limits of the control mode: 1 current, 2 speed, 3 power. Mode 0 (duty)
        /// has no limits and disables them. The mode is kept as the previous control mode.
        /// </summary>
        private void HandleCurveCfgSpeedDisplay(byte byControlMode)
        {
            // Refreshes the bases; in mode 2 this also sets the speed tooltips.
            CacluCurrenAndSpeedBase();

            // The bases are refreshed first because the mode 1 tooltips below read
            // m_fMotorCurrentBase; with a base of 3 they read 0.0-1.500 and 0.0-3.000.
            if (byControlMode == 1)
            {
                label_MinSpeed.Content = "Min Current(A):";
                label_MaxSpeed.Content = "Max Current(A):";
                // The format "0.000" shows three decimals, so 1.5 appears as "1.500".
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent.ToString("0.000");
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent.ToString("0.000");
                textBox_MinSpeed.ToolTip = string.Format("range:0.0-{0:F3} float", m_fMotorCurrentBase / 2);
                textBox_MaxSpeed.ToolTip = string.Format("range:0.0-{0:F3} float", m_fMotorCurrentBase);
            }
            else if (byControlMode == 3)
            {
                label_MinSpeed.Content = "Min Power(W):";
                label_MaxSpeed.Content = "Max Power(W):";
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower.ToString("0.000");
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower.ToString("0.000");
                // The power ranges are fixed text and are not derived from any base.
                textBox_MinSpeed.ToolTip = "range:0.0-100 float";
                textBox_MaxSpeed.ToolTip = "range:0.0-300 float";
            }
            else
            {
                // This branch covers modes 0 and 2 and any other value. Speeds are whole numbers,
                // so no format is applied, and this branch sets no tooltip.
                label_MinSpeed.Content = "Min Speed(rpm):";
                label_MaxSpeed.Content = "Max Speed(rpm):";
                textBox_MinSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed.ToString();
                textBox_MaxSpeed.Text = m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed.ToString();
            }
            // In mode 0 the speed values stay visible but are dimmed and disabled.
            EnableCtrls(byControlMode != 0, label_MinSpeed, label_MaxSpeed, textBox_MinSpeed, textBox_MaxSpeed);

            // The mode is stored both in the window and in the curve group, so the structure and
            // the window agree on it.
            m_byPreCtrlMode = byControlMode;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = byControlMode;
        }

        /// <summary>
        /// Enables the controls, or disables and dims them.
        /// </summary>
        private void EnableCtrls(bool isEnabled, params UIElement[] ctrls)
        {
            // With no controls passed, nothing changes.
            foreach (UIElement ctrl in ctrls)
            {
                ctrl.IsEnabled = isEnabled;
                // Dimming uses Opacity alone, so disabled controls still take their layout space.
                ctrl.Opacity = isEnabled ? CTRL_EN_OPACITY : CTRL_DIS_OPACITY;
            }
        }
        #endregion
    }
}
