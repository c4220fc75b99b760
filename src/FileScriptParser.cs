/*
 * Holds every saved setting as a public field and moves them to and from an XML file through
 * XmlSerializer, which writes one element per field, in declaration order. SaveConfig serializes
 * this instance. LoadConfig deserializes into a separate instance, checks its software name, and
 * only then copies every public field across by reflection, so a rejected file changes nothing.
 * The regions mirror the groups of the window's parameter structure, and OpenSpecifyConfig copies
 * these fields into it one by one. Each element name is the field name, so renaming a field stops
 * existing files from filling it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace IxbeZo
{
    /// <summary>
    /// The settings of a .pfd configuration file: one public field per saved value, written as
    /// XML by XmlSerializer (one element per field, named after it).
    /// </summary>
    public class FileScriptParser
    {
        #region File identity
        /// <summary>
        /// Compared with the name passed to LoadConfig; a file holding any other value is rejected
        /// with 3.
        /// </summary>
        public string m_strSwName;
        public string m_sAppVersion;
        /// <summary>
        /// Sensor mode and circuit type are not checked on load here; OpenSpecifyConfig compares
        /// them with the window's own values and refuses a mismatch.
        /// </summary>
        public Int16 m_i16SensorMode;
        public byte m_byCircuitType;
        public byte m_byLogEn;
        #endregion

        #region m_sMotorParamHwCfg
        public byte m_byPolePairs, m_byHwAmpGain, m_byVdcAdj;
        public float m_fRS, m_fLQ, m_fKe, m_fHwRSHunt, m_fRV;
        #endregion

        #region m_sFocParamCfg
        public byte m_bySMPMode, m_byStaTsam0En, m_byPllSmoEn, m_byStaPllEn, m_bySeg7En, m_bySta7SegEn, m_byAtanEn,
            m_byStaSin, m_bySampleTime, m_bySpdBw, m_byEbwMode, m_byEkNum, m_byTSMIN, m_byKSILDE;
        public UInt16 m_wFreqBase, m_wEbw;
        public float m_fLeadAngleSet, m_fAtoBw, m_fDTSEL;
        #endregion

        #region m_sIpdAlignCfg
        public byte m_byRpdAlignEn, m_byAlignTime, m_byAlignDuty, m_byRPD10, m_byRPD11, m_byRPD12, m_byRPD20,
            m_byRPDRvsAlignEn, m_byRPD21;
        #endregion

        #region m_sStartCfg
        public byte m_byControlMode, m_byFocEfreqAcc, m_byFocEfreqHold, m_byCloSpeed, m_byStartDuty30;
        public float m_fStartCurrent, m_fFocEfreqMin;
        #endregion

        #region m_sRunCfg
        public byte m_byStaIncTime, m_byStbInc, m_byStaInc, m_byWoutMax, m_byPwmOnoffhys, m_byPwmOnoffhysClk;
        public float m_fDqKp, m_fDqKi, m_fWKp, m_fWKi;
        #endregion

        #region m_sWindHandleCfg
        public byte m_byRsdEn, m_byRsdMode, m_byRevBrakeSpeed, m_byForwardStaSpeed, m_byRSD230, m_byRSD231,
            m_byRsdHallFilter;
        public double m_dStaticSpeed;
        #endregion

        #region m_sOhterCfg
        public byte m_bySpdCtrlMd, m_byPwmOffDis, m_byPwmRevEn, m_byQuickSta, m_byCurveEnSpd, m_byFgMul, m_byFgRdMd,
            m_byFgDiv, m_byFgIdleSet, m_byFgSet, m_byFgRd, m_byStartClk;
        #endregion

        #region m_sProtectCfg
        public byte m_byFaultRecovTimes, m_byLock0, m_byLock1, m_byLock2, m_byLossPhaseEn, m_byLockEmfThd,
            m_byUvloDis;
        public UInt16 m_wLockMinSpeed, m_wLocMaxSpeed;
        public float m_fLockEmf, m_fLpNorhCurrent;
        #endregion

        #region m_sExtendCfg
        public byte m_bySpeedVSet, m_byVRefSel, m_byFgTimeSel;
        public UInt16 m_wLimitSpeed;
        #endregion

        #region m_sTargetSpdCurve
        public byte m_byXON0, m_byX_ON, m_byPreCtrlMode, m_byYMaxSel, m_byPwmX98En, m_byY_ON, m_byY_25, m_byY_50,
            m_byY_75;
        public UInt32 m_dwMinSpeed, m_dwMaxSpeed;
        public float m_fMinCurrent, m_fMaxCurrent, m_fMinPower, m_fMaxPower;
        #endregion

        #region m_sUserStatusInfoCfg
        /// <summary>
        /// Kept as text. OpenSpecifyConfig parses them in base 16, which accepts the 0x prefix, so
        /// "0x1A" becomes 26.
        /// </summary>
        public string m_strSlaveId, m_strUID1;        //"0x{0:X2}"
        public byte m_bySpdCtrl, m_bySpiDebug, m_byDbgMd, m_byMotorDir, m_byPwmEn, m_byFDS0, m_byFDS1;
        #endregion

        #region m_eSpecialRegCfg
        /// <summary>
        /// These flags sit with the special registers, but OpenSpecifyConfig also copies
        /// m_byIsdBrakeEn and m_byUvloDis into the wind group and the protect group.
        /// </summary>
        public byte m_byOcpSel, m_byIsdDirRev, m_byOvpSel, m_byDzSet, m_byDpmDis, m_byOvpDis, m_byOcpDis, m_byTsdDis,
            m_byFocDis, m_byBootMod, m_byIsdBrakeEn, m_byIdleBrakeEn, m_byTSMin, m_byRvsAlignEn, m_byRvsCutSel,
            m_byNewSingle, m_byDigTst, m_byDigMoniCt, m_byTestMode, m_byIrefDis, m_byS5TsdSel, m_byHallOvMd,
            m_byHallLttEn, m_byStallTstQMax, m_byStallTstInc, m_byStallTstEn, m_byDrvDisMod, m_byCmp0CkSel,
            m_byFlocLdVoltKp, m_byFlocLqVoltKp, m_byFocFluxVoltKp, m_byRestaEn, m_byIsdFwMd, m_byLaMd, m_byNewFunc;
        #endregion

        #region m_sOnOffTestCfg
        public byte m_byStartOnOffDuty, m_byStartDurationTime, m_byStopDuty, m_byStopDurationTime;
        public UInt16 m_wTotalCnt;
        #endregion

        #region m_sHallParamCfg
        public byte m_byHallMd, m_byHallSwiMd, m_byHallFgMd, m_byHallCorMd, m_byHallForMd, m_byHallStaMd,
            m_byHallStaOp, m_byHallCalMd, m_byHallComMd, m_byHallSvMd, m_byHallPllEn, m_byHallLimSel, m_byHallLockExt,
            m_byHallLockSwi, m_byHallRsv1, m_byHall0RevEn, m_byHall1RevEn, m_byHall2RevEn, m_byHaDu, m_byHaTi,
            m_byHallAlignSpeed;
        public float m_fHallLockSel;
        #endregion

        #region m_sHallLAMfpCfg
        public byte m_byHallLA0, m_byHallLA125, m_byHallLA250, m_byHallLA375, m_byHallLA500, m_byHallLA625,
            m_byHallLA750, m_byHallLA875, m_byHallLA999, m_byCarrierSel, m_byHallPu, m_byMfpEn, m_byOuvpThr, m_byRdsPu;
        public float m_fMfpEk3;
        #endregion

        #region m_sOtherParamS5Cfg
        /// <summary>
        /// m_byS5OcpDis and m_byS5OcpSel are separate from m_byOcpDis and m_byOcpSel above. The S5
        /// pair feeds the S5 group, and the other pair feeds the special registers.
        /// </summary>
        public byte m_byAmpFs, m_byAmpSingle, m_byCmp0Hys, m_byCmp0ModSel, m_byDirEn0, m_byDirEn1, m_byDirInv,
            m_byEtcEn, m_byITripEn, m_byITripRe, m_byIdleTime, m_byIsdFltSel, m_byIsdMd2Time, m_byLimitITrip,
            m_byLimitSel, m_byMcOffSel, m_byOcpDa, m_byS5OcpDis, m_byOcpMod, m_byS5OcpSel, m_byOvpThr, m_byPwrAmpSel,
            m_byPwrFltSel, m_bySlpDis, m_byTheCompSel, m_byUvpThr;
        public UInt16 m_wSpdBlk0, m_wSpdBlk1, m_wSpdBlk2, m_wSpdBlkWid;
        #endregion

        #region Save / load
        /// <summary>Writes every field to strFilePath. 0 = ok, 1 = the file could not be written.</summary>
        public int SaveConfig(string strFilePath)
        {
            try
            {
                // FileMode.Create replaces an existing file or creates a new one.
                using (FileStream fs = new FileStream(strFilePath, FileMode.Create))
                {
                    // Only public fields reach the file, so a setting kept in any other member
                    // would not be saved.
                    new XmlSerializer(typeof(FileScriptParser)).Serialize(fs, this);
                }
                return 0;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A missing folder or an access error gives 1; a serialization error is not caught
                // and propagates to the caller.
                return 1;
            }
        }

        /// <summary>
        /// Reads strFilePath into this object. 0 = ok; 3 = missing, unreadable or not a config file
        /// of strSwName (this object is then left unchanged).
        /// </summary>
        public int LoadConfig(string strFilePath, string strSwName)
        {
            FileScriptParser fileCfg;
            try
            {
                // A missing file or folder throws an IOException subclass and so becomes 3.
                using (FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read))
                {
                    // Reading into a fresh instance keeps this one untouched when the XML is
                    // malformed. XmlSerializer reports that case as InvalidOperationException,
                    // which is also mapped to 3.
                    fileCfg = (FileScriptParser)new XmlSerializer(typeof(FileScriptParser)).Deserialize(fs);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidOperationException)
            {
                return 3;
            }
            // Rejects a well-formed file saved under another software name, still before anything
            // is copied.
            if (fileCfg.m_strSwName != strSwName)
                return 3;

            // GetFields() returns the public fields, so every setting is overwritten, m_strSwName
            // included. A field the file lacked takes the default from the deserialized instance,
            // not this object's earlier value.
            foreach (FieldInfo field in typeof(FileScriptParser).GetFields())
            {
                field.SetValue(this, field.GetValue(fileCfg));
            }
            return 0;
        }
        #endregion
    }
}
