/*
 * Keeps a configuration's values in public fields of value-type groups built from bytes, unsigned
 * 16- or 32-bit integers, floats, doubles and a few strings. No type here declares a method or
 * constructor, so nothing checks a range or keeps two fields in step. A new object starts with
 * every number at zero and the three display strings null. Because the groups are structs held in
 * fields, obj.m_sRunCfg.fDqKp = 1.5f writes into the stored group, while a group copied into a
 * local and edited there leaves the object unchanged.
 */
using System;

namespace IxbeZo
{
    /// <summary>
    /// All motor parameters of one configuration, grouped as the pages of the window show them.
    /// </summary>
    public class ParamStructureDef
    {
        #region Sub-structure types
        /// <summary>
        /// Each byte field holds 0 to 255; storing an int needs a cast, which in an unchecked
        /// context keeps only the low byte, so 300 becomes 44.
        /// </summary>
        public struct S_MotorParamHwCfg
        {
            public byte byJiDuiShu;             //极对数
            public byte byFanDaBeiShu;          //放大倍数
            public byte byVdcAdj;
            public float fDianZu;               //电阻
            public float fDianGan;              //电感
            public float fFanDianDongShi;       //反电动势
            public float fCaiYangDDianZu;       //采样电阻
            /// <summary>
            /// S_SpecialRegCfg has its own fRV; the two are separate storage and nothing here
            /// copies one into the other.
            /// </summary>
            public float fRV;
        }

        /// <summary>
        /// Two UInt16 fields (0 to 65535), three floats and fourteen bytes; a value held as int or
        /// double must be cast to the field's width before it is stored here.
        /// </summary>
        public struct S_FocParamCfg
        {
            public UInt16 wFreqBase;
            public UInt16 wEbw;
            public float fLeadAngleSet;
            public float fAtoBw;
            public float fDTSEL;
            public byte bySMPMode;
            public byte byStaTsam0En;
            public byte byPllSmoEn;
            public byte byStaPllEn;
            public byte bySeg7En;
            public byte bySta7SegEn;
            public byte byAtanEn;
            public byte byStaSin;
            public byte bySampleTime;
            public byte bySpdBw;
            public byte byEbwMode;
            public byte byEkNum;
            /// <summary>
            /// S_SpecialRegCfg holds a separate byTSMin, spelled with a lower-case 'in', so a
            /// search for one spelling misses the other.
            /// </summary>
            public byte byTSMIN;
            public byte byKSILDE;
        }

        public struct S_IpdAlignCfg
        {
            public byte byRpdAlignEn;
            public byte byAlignTime;
            public byte byAlignDuty;
            public byte byRPD10;
            public byte byRPD11;
            public byte byRPD12;
            public byte byRPD123_2;
            public byte byRPD20;
            /// <summary>
            /// Another byRvsAlignEn sits in S_SpecialRegCfg, stored independently of this one.
            /// </summary>
            public byte byRvsAlignEn;
            public byte byRPD21;
        }

        public struct S_StartCfg
        {
            public byte byControlMode;
            public byte byFocEfreqAccx;
            public byte byFocEfreqHold;
            public byte byCloSpeed;
            /// <summary>
            /// S_OnOffTestCfg has a byStartDuty of its own; setting either leaves the other
            /// unchanged.
            /// </summary>
            public byte byStartDuty;
            public float fStartCurrent;
            public float fFocEfreqMinx;
        }

        public struct S_RunCfg
        {
            public byte byStaIncTime;
            public byte byStbInc;
            public byte byStaInc;
            public byte byWoutMax;
            public byte byPwmOnoffhys;
            public byte byPwmOnoffhysClk;
            public float fDqKp;
            public float fDqKi;
            public float fWKp;
            public float fWKi;
        }

        public struct S_WindHandleCfg
        {
            public byte byRsdEn;
            public byte byRsdMode;
            public byte byRevBrakeSpeed;
            public byte byForwardStaSpeed;
            public byte byRSD230;
            public byte byRSD231;
            public byte byRsdHallFilter;
            public byte byIsdBrakeEn;
            /// <summary>
            /// The only double in this group; every other field is a byte.
            /// </summary>
            public double dStaticSpeed;
        }

        /// <summary>
        /// All twelve fields are bytes, so each setting here is limited to 0 to 255.
        /// </summary>
        public struct S_OtherCfg
        {
            public byte bySpdCtrlMd;
            public byte byPwmOffDis;
            public byte byPwmRevEn;
            public byte byQuickSta;
            public byte byCurveEnSpd;
            public byte byFgMul;
            public byte byFgRdMd;
            public byte byFgDiv;
            public byte byFgIdleSet;
            public byte byFgSet;
            public byte byFgRd;
            public byte byStartClk;
        }

        public struct S_ProtectCfg
        {
            public byte byFaultRecovTimes;
            public byte byLock0;
            public byte byLock1;
            public byte byLock2;
            public byte byLossPhaseEn;
            public byte byLockEmfThd;
            public byte byUvloDis;
            /// <summary>
            /// Both speed limits are UInt16, 0 to 65535, and the class does not keep wLockMinSpeed
            /// at or below wLocMaxSpeed.
            /// </summary>
            public UInt16 wLockMinSpeed;
            public UInt16 wLocMaxSpeed;
            public float fLockEmf;
            public float fLpNorhCurrent;
        }

        public struct S_ExtendCfg
        {
            public byte bySpeedVSet;
            public byte byVRefSel;
            public byte byFgTimeSel;
            public byte byAddr_94;
            public UInt16 wLimitSpeed;
        }

        public struct S_TargetSpdCurve
        {
            public byte byXON0;
            public byte byX_ON;
            public byte byPreCtrlMode;
            public byte byYMaxSel;
            public byte byPwmX98En;
            public byte byY_ON;
            public byte byY_25;
            public byte byY_50;
            public byte byY_75;
            /// <summary>
            /// dwMinSpeed and dwMaxSpeed are UInt32, so they reach 4294967295, far beyond the
            /// UInt16 speed fields of S_ProtectCfg and S_ExtendCfg; none of the min/max pairs in
            /// this group is checked against its partner.
            /// </summary>
            public UInt32 dwMinSpeed;
            public UInt32 dwMaxSpeed;
            public float fMinCurrent;
            public float fMaxCurrent;
            public float fMinPower;
            public float fMaxPower;
        }

        public struct S_UserStatusInfoCfg
        {
            public byte bySlaveId;
            public byte UID1;
            public byte bySpdCtrl;
            public byte bySpiDebug;
            public byte byDbgMd;
            public byte byMotorDir;
            public byte byPwmEn;
            public byte byFDS0;
            public byte byFDS1;
        }

        /// <summary>
        /// Several names here repeat fields of other groups, namely byUvloDis, byIsdBrakeEn,
        /// byRvsAlignEn, byOcpSel, byOcpDis and fRV; each copy is its own storage, so code that
        /// reads one does not see a write to another.
        /// </summary>
        public struct S_SpecialRegCfg
        {
            public byte byOcpSel;
            public byte byIsdDirRev;
            public byte byOvpSel;
            public byte byTsdSel;
            public byte byDzSet;
            public byte byDpmDis;
            public byte byUvloDis;
            public byte byOvpDis;
            public byte byOcpDis;
            public byte byTsdDis;
            public byte byFocDis;
            public byte byBootMod;
            public byte byIsdBrakeEn;
            public byte byIdleBrakeEn;
            public byte byTSMin;
            public byte byRvsAlignEn;
            public byte byRvsCutSel;
            public byte byNewSingle;
            public byte byDigTst;
            public byte byDigMoniCt;
            public byte byTestMode;
            public byte byIrefDis;
            public byte byHallOvMd;
            public byte byHallLttEn;
            public byte byStallTstQMax;
            public byte byStallTstInc;
            public byte byStallTstEn;
            public byte byDrvDisMod;
            public byte byCmp0CkSel;
            public byte byFlocLdVoltKp;
            public byte byFlocLqVoltKp;
            public byte byFocFluxVoltKp;
            public byte byRestaEn;
            public byte byIsdFwMd;
            public byte byLaMd;
            public byte byNewFunc;
            public float fRV;
        }

        public struct S_OnOffTestCfg
        {
            public byte byOnOffTestEn;
            public byte byStartDuty;
            public byte byStartDuration;
            public byte byStopDuty;
            public byte byStopDuration;
            public byte byDirSwitch;
            /// <summary>
            /// The four counters are UInt16, so an unchecked increment of 65535 wraps to 0; the
            /// class does not keep wExecutedCnt equal to wPassCnt plus wFailCnt or below
            /// wTotalSetCnt.
            /// </summary>
            public UInt16 wTotalSetCnt;
            public UInt16 wExecutedCnt;
            public UInt16 wFailCnt;
            public UInt16 wPassCnt;
            public double dTgtSpeed;
            public double dMinDetectTime;
            public double dMaxDetectTime;
        }

        /// <summary>
        /// The only reference-type fields among the held groups: in a new object all three are
        /// null, so a reader has to handle null before calling string methods on them.
        /// </summary>
        public struct S_ShowBaseCfg
        {
            public string strHW_Board_Curr_Base;
            public string strHW_Board_Vol_Base2;
            public string strMotor_Power_Base;
        }

        public struct S_HallParamCfg
        {
            /// <summary>
            /// UC_2Hall_sensor_2Res_FOC_AS reads a byHallMd through m_sHallParamCfg. It selects its
            /// second hall-mode entry for 7 and its first for any other value, the zero of a new
            /// object included.
            /// </summary>
            public byte byHallMd;
            public byte byHallSwiMd;
            public byte byHallFgMd;
            public byte byHallCorMd;
            public byte byHallForMd;
            public byte byHallStaMd;
            public byte byHallStaOp;
            public byte byHallCalMd;
            public byte byHallComMd;
            public byte byHallSvMd;
            public byte byHallPllEn;
            public byte byHallLimSel;
            public byte byHallLockExt;
            public byte byHallLockSwi;
            public byte byHallRsv1;
            public byte byHall0RevEn;
            public byte byHall1RevEn;
            public byte byHall2RevEn;
            public byte byHaDu;
            public byte byHaTi;
            public byte byHallAlignSpeed;
            public float fHallLockSel;
        }

        public struct S_HallLAMfpCfg
        {
            public byte byHallLA0;
            public byte byHallLA125;
            public byte byHallLA250;
            public byte byHallLA375;
            public byte byHallLA500;
            public byte byHallLA625;
            public byte byHallLA750;
            public byte byHallLA875;
            public byte byHallLA999;
            public byte byCarrierSel;
            public byte byHallPu;
            public byte byMfpEn;
            public byte byOuvpThr;
            public byte byRdsPu;
            public float fMfpEk3;
        }

        public struct S_OtherParamS5Cfg
        {
            public byte byAmpFs;
            public byte byAmpSingle;
            public byte byCmp0Hys;
            public byte byCmp0ModSel;
            public byte byDirEn0;
            public byte byDirEn1;
            public byte byDirInv;
            public byte byEtcEn;
            public byte byITripEn;
            public byte byITripRe;
            public byte byIdleTime;
            public byte byIsdFltSel;
            public byte byIsdMd2Time;
            public byte byLimitITrip;
            public byte byLimitSel;
            public byte byMcOffSel;
            public byte byOcpDa;
            public byte byOcpDis;
            public byte byOcpMod;
            public byte byOcpSel;
            public byte byOvpThr;
            public byte byPwrAmpSel;
            public byte byPwrFltSel;
            public byte bySlpDis;
            public byte byTheCompSel;
            public byte byUvpThr;
            /// <summary>
            /// The four speed-block values are UInt16, 0 to 65535; the class neither orders
            /// wSpdBlk0 to wSpdBlk2 nor relates them to wSpdBlkWid.
            /// </summary>
            public UInt16 wSpdBlk0;
            public UInt16 wSpdBlk1;
            public UInt16 wSpdBlk2;
            public UInt16 wSpdBlkWid;
        }

        /// <summary>One on/off test cycle.</summary>
        public struct S_OnOffTestRecordCfg
        {
            /// <summary>
            /// A default record has both times at DateTime.MinValue; dTimeInterval is stored rather
            /// than computed from them, so it holds only what was last written.
            /// </summary>
            public DateTime dtBeginTime;
            public DateTime dtEndTime;
            public double dCurSpeed;
            public double dTimeInterval;
            /// <summary>
            /// strStatus and byPassStatus are written separately; nothing in the type keeps the
            /// text and the flag in agreement.
            /// </summary>
            public string strStatus;            //"PASS" / "FAIL"
            public byte byPassStatus;           //1 = pass
        }
        #endregion

        #region Sub-structures
        /// <summary>
        /// Assigning a group from one object to another copies its members, after which the two
        /// change independently; the strings of S_ShowBaseCfg are shared as references.
        /// </summary>
        public S_MotorParamHwCfg m_sMotorParamHwCfg;
        public S_FocParamCfg m_sFocParamCfg;
        public S_IpdAlignCfg m_sIpdAlignCfg;
        public S_StartCfg m_sStartCfg;
        public S_RunCfg m_sRunCfg;
        public S_WindHandleCfg m_sWindHandleCfg;
        /// <summary>
        /// Code reaches this group only by the name m_sOhterCfg, and S_SpecialRegCfg only as
        /// m_eSpecialRegCfg, so searches must use these exact spellings.
        /// </summary>
        public S_OtherCfg m_sOhterCfg;
        public S_ProtectCfg m_sProtectCfg;
        public S_ExtendCfg m_sExtendCfg;
        public S_TargetSpdCurve m_sTargetSpdCurve;
        public S_UserStatusInfoCfg m_sUserStatusInfoCfg;
        public S_SpecialRegCfg m_eSpecialRegCfg;
        public S_OnOffTestCfg m_sOnOffTestCfg;
        public S_ShowBaseCfg m_sShowBASECfg;
        public S_HallParamCfg m_sHallParamCfg;
        public S_HallLAMfpCfg m_sHallLAMfpCfg;
        public S_OtherParamS5Cfg m_sOtherParamS5Cfg;
        #endregion
    }
}
