/*
 * Keeps three groups of motor settings (Hall, Hall lead-angle/MFP and S5) in step between
 * MainWindow's m_sMotorParamCfg, the MainWindow controls and the commonConfigSetting object.
 * Init2DefaultConfig fills the groups with fixed values, HandleParamDisplay pushes them into radio
 * buttons, sliders, text boxes and combo boxes, and UpdateUIDataToUserCfg copies them field by
 * field into the config object. No method here reads a control back into the parameters.
 * ClearUIContent and HandleParamDisplay work as a pair around the hall-mode combo box, and
 * HALL_LOCK_SEL links the lock slider's multiplier to its 3-bit code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// Hall, Hall lead-angle/MFP and S5 settings of MainWindow: their defaults, their display and
    /// their copy into the config file object. MainWindow is looked up on each call, because
    /// m_sMotorParamCfg does not exist yet when this object is built.
    /// </summary>
    public class C_DlgItemSetting45
    {
        // Multipliers of slider_HallLockSel; the index is the 3-bit code written to the efuse.
        private static readonly double[] HALL_LOCK_SEL = { 0.125, 0.25, 0.5, 1, 2, 4, 8, 16 };

        /// <summary>
        /// Casts Application.Current.MainWindow on every access, so a MainWindow must be the
        /// application's main window whenever any method here runs; another window type makes the
        /// cast throw.
        /// </summary>
        private MainWindow mainWindow
        {
            get { return (MainWindow)Application.Current.MainWindow; }
        }

        #region Defaults
        public void Init2DefaultConfig()
        {
            // m_sHallParamCfg, m_sHallLAMfpCfg and m_sOtherParamS5Cfg get their defaults here;
            // m_sStartCfg, which HandleParamDisplay also shows, is not set by this method.
            ParamStructureDef paramCfg = mainWindow.m_sMotorParamCfg;

            // 霍尔参数: hall off (sensorless), all options disabled
            paramCfg.m_sHallParamCfg.byHallMd = 0;
            // Every Hall byte flag is zeroed, so on the next display each two-button Hall group
            // checks its first (Dis or 0) button.
            paramCfg.m_sHallParamCfg.byHallSwiMd = 0;
            paramCfg.m_sHallParamCfg.byHallFgMd = 0;
            paramCfg.m_sHallParamCfg.byHallCorMd = 0;
            paramCfg.m_sHallParamCfg.byHallForMd = 0;
            paramCfg.m_sHallParamCfg.byHallStaMd = 0;
            paramCfg.m_sHallParamCfg.byHallStaOp = 0;
            paramCfg.m_sHallParamCfg.byHallCalMd = 0;
            paramCfg.m_sHallParamCfg.byHallComMd = 0;
            paramCfg.m_sHallParamCfg.byHallSvMd = 0;
            paramCfg.m_sHallParamCfg.byHallPllEn = 0;
            paramCfg.m_sHallParamCfg.byHallLimSel = 0;
            paramCfg.m_sHallParamCfg.byHallLockExt = 0;
            paramCfg.m_sHallParamCfg.byHallLockSwi = 0;
            paramCfg.m_sHallParamCfg.byHallRsv1 = 0;
            paramCfg.m_sHallParamCfg.byHall0RevEn = 0;
            paramCfg.m_sHallParamCfg.byHall1RevEn = 0;
            paramCfg.m_sHallParamCfg.byHall2RevEn = 0;
            paramCfg.m_sHallParamCfg.byHaDu = 0;
            paramCfg.m_sHallParamCfg.byHaTi = 0;
            paramCfg.m_sHallParamCfg.byHallAlignSpeed = 0;
            // HALL_LOCK_SEL[3] is 1, so GetHallLockSelIdx(1) returns 3, the code in the trailing
            // comment.
            paramCfg.m_sHallParamCfg.fHallLockSel = 1;              // code 3

            // 超前角: zero while SVPWM is off
            paramCfg.m_sHallLAMfpCfg.byHallLA0 = 0;
            // All nine lead-angle bytes start at 0, so the nine slider_HallLa sliders show 0 after
            // HandleParamDisplay.
            paramCfg.m_sHallLAMfpCfg.byHallLA125 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA250 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA375 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA500 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA625 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA750 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA875 = 0;
            paramCfg.m_sHallLAMfpCfg.byHallLA999 = 0;
            paramCfg.m_sHallLAMfpCfg.byCarrierSel = 2;              // 16kHz, as wFreqBase 0x640
            paramCfg.m_sHallLAMfpCfg.byHallPu = 0;
            paramCfg.m_sHallLAMfpCfg.byMfpEn = 0;
            paramCfg.m_sHallLAMfpCfg.byOuvpThr = 0;
            paramCfg.m_sHallLAMfpCfg.byRdsPu = 0;
            // fMfpEk3 is the only float in this group; HandleParamDisplay shows it through
            // ToString, so it appears as "2.5", or as "2,5" under a culture with a comma decimal
            // separator.
            paramCfg.m_sHallLAMfpCfg.fMfpEk3 = 2.5f;

            // S5其他参数
            paramCfg.m_sOtherParamS5Cfg.byAmpFs = 0;
            paramCfg.m_sOtherParamS5Cfg.byAmpSingle = 0;
            paramCfg.m_sOtherParamS5Cfg.byCmp0Hys = 0;
            paramCfg.m_sOtherParamS5Cfg.byCmp0ModSel = 12;          // UVW
            // byDirEn0 is the only S5 enable byte that defaults to 1, so radioBtn_DirEn01 is
            // checked while radioBtn_DirEn10 is checked for byDirEn1.
            paramCfg.m_sOtherParamS5Cfg.byDirEn0 = 1;
            paramCfg.m_sOtherParamS5Cfg.byDirEn1 = 0;
            paramCfg.m_sOtherParamS5Cfg.byDirInv = 0;
            paramCfg.m_sOtherParamS5Cfg.byEtcEn = 0;
            paramCfg.m_sOtherParamS5Cfg.byITripEn = 0;
            paramCfg.m_sOtherParamS5Cfg.byITripRe = 0;
            paramCfg.m_sOtherParamS5Cfg.byIdleTime = 0;
            paramCfg.m_sOtherParamS5Cfg.byIsdFltSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byIsdMd2Time = 0;
            paramCfg.m_sOtherParamS5Cfg.byLimitITrip = 0;
            paramCfg.m_sOtherParamS5Cfg.byLimitSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byMcOffSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byOcpDa = 0;
            paramCfg.m_sOtherParamS5Cfg.byOcpDis = 0;
            paramCfg.m_sOtherParamS5Cfg.byOcpMod = 0;
            paramCfg.m_sOtherParamS5Cfg.byOcpSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byOvpThr = 31;              // highest over-voltage threshold
            paramCfg.m_sOtherParamS5Cfg.byPwrAmpSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byPwrFltSel = 0;
            paramCfg.m_sOtherParamS5Cfg.bySlpDis = 0;
            paramCfg.m_sOtherParamS5Cfg.byTheCompSel = 0;
            paramCfg.m_sOtherParamS5Cfg.byUvpThr = 0;
            paramCfg.m_sOtherParamS5Cfg.wSpdBlk0 = 0;
            paramCfg.m_sOtherParamS5Cfg.wSpdBlk1 = 0;
            paramCfg.m_sOtherParamS5Cfg.wSpdBlk2 = 0;
            paramCfg.m_sOtherParamS5Cfg.wSpdBlkWid = 0;
        }
        #endregion

        #region Display
        /// <summary>
        /// Empties the lists that HandleParamDisplay refills.
        /// </summary>
        public void ClearUIContent()
        {
            // Only the hall-mode list is emptied. Its item count then drops to 0, which makes the
            // next HandleParamDisplay rebuild the five entries. Radio buttons, sliders and text
            // boxes keep their state until HandleParamDisplay overwrites them.
            mainWindow.comboBox_HallMode.Items.Clear();
        }

        /// <summary>
        /// Parameters to controls. Options that the Hall handlers force (PLL, SVPWM, hall mode) are set
        /// after the ones they override.
        /// </summary>
        public void HandleParamDisplay()
        {
            // Reads the main window once and reuses it, instead of casting on each of the many
            // control accesses below.
            MainWindow mw = mainWindow;
            ParamStructureDef paramCfg = mw.m_sMotorParamCfg;

            //HallLAMfp
            mw.slider_HallLa0.Value = paramCfg.m_sHallLAMfpCfg.byHallLA0;
            mw.slider_HallLa125.Value = paramCfg.m_sHallLAMfpCfg.byHallLA125;
            mw.slider_HallLa250.Value = paramCfg.m_sHallLAMfpCfg.byHallLA250;
            mw.slider_HallLa375.Value = paramCfg.m_sHallLAMfpCfg.byHallLA375;
            mw.slider_HallLa500.Value = paramCfg.m_sHallLAMfpCfg.byHallLA500;
            mw.slider_HallLa625.Value = paramCfg.m_sHallLAMfpCfg.byHallLA625;
            mw.slider_HallLa750.Value = paramCfg.m_sHallLAMfpCfg.byHallLA750;
            mw.slider_HallLa875.Value = paramCfg.m_sHallLAMfpCfg.byHallLA875;
            mw.slider_HallLa999.Value = paramCfg.m_sHallLAMfpCfg.byHallLA999;
            // CarrierSel has four buttons. The default byCarrierSel 2 checks radioBtn_CarrierSel2,
            // and any value of 3 or more checks radioBtn_CarrierSel3 through the clamp in
            // CheckRadioByIdx.
            CheckRadioByIdx(paramCfg.m_sHallLAMfpCfg.byCarrierSel, mw.radioBtn_CarrierSel0, mw.radioBtn_CarrierSel1, mw.radioBtn_CarrierSel2, mw.radioBtn_CarrierSel3);
            CheckRadioByIdx(paramCfg.m_sHallLAMfpCfg.byHallPu, mw.radioBtn_HallPu0, mw.radioBtn_HallPu1);
            CheckRadioByIdx(paramCfg.m_sHallLAMfpCfg.byOuvpThr, mw.radioBtn_OuvpThr0, mw.radioBtn_OuvpThr1);
            CheckRadioByIdx(paramCfg.m_sHallLAMfpCfg.byRdsPu, mw.radioBtn_RdsPu0, mw.radioBtn_RdsPu1);
            mw.textBox_MfpEk3.Text = paramCfg.m_sHallLAMfpCfg.fMfpEk3.ToString();
            CheckRadioByIdx(paramCfg.m_sHallLAMfpCfg.byMfpEn, mw.radioBtn_MfpDis, mw.radioBtn_MfpEn);

            //Start
            mw.textBox_StartCurrent.Text = paramCfg.m_sStartCfg.fStartCurrent.ToString();
            mw.textBox_StartDuty30.Text = paramCfg.m_sStartCfg.byStartDuty.ToString();

            //Hall
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallComMd, mw.radioBtn_HallComMd0, mw.radioBtn_HallComMd1, mw.radioBtn_HallComMd2, mw.radioBtn_HallComMd3);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallPllEn, mw.radioBtn_HallPllDis, mw.radioBtn_HallPllEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHall0RevEn, mw.radioBtn_Hall0RevDis, mw.radioBtn_Hall0RevEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHall1RevEn, mw.radioBtn_Hall1RevDis, mw.radioBtn_Hall1RevEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHall2RevEn, mw.radioBtn_Hall2RevDis, mw.radioBtn_Hall2RevEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallForMd, mw.radioBtn_HallForMdDis, mw.radioBtn_HallForMDEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallStaMd, mw.radioBtn_HallStaMdDis, mw.radioBtn_HallStaMdEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallCorMd, mw.radioBtn_HallCorMdDis, mw.radioBtn_HallCorMdEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallLockSwi, mw.radioBtn_HallLockSwiDis, mw.radioBtn_HallLockSwiEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallStaOp, mw.radioBtn_HallStaOpDis, mw.radioBtn_HallStaOpEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallCalMd, mw.radioBtn_HallCalMdDis, mw.radioBtn_HallCallMdEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallLockExt, mw.radioBtn_HallLockExtDis, mw.radioBtn_HallLockExtEn);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallLimSel, mw.radioBtn_HallLimSel0, mw.radioBtn_HallLimSel1);
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallRsv1, mw.radioBtn_HallRsv1_0, mw.radioBtn_HallRsv1_1);
            // Read first: the new range can move the slider, and its handler stores that value.
            float fHallLockSel = paramCfg.m_sHallParamCfg.fHallLockSel;
            // The slider's ticks become the eight multipliers from 0.125 to 16, so the slider
            // carries a multiplier and not the 3-bit code; GetHallLockSelIdx turns it back into
            // the code.
            mw.InitSliderTicks(mw.slider_HallLockSel, new DoubleCollection(HALL_LOCK_SEL));
            // Puts back the value saved before the range change, so the stored multiplier, for
            // example the default 1, is what the slider shows.
            mw.slider_HallLockSel.Value = fHallLockSel;
            mw.slider_HallSwiMd.Value = paramCfg.m_sHallParamCfg.byHallSwiMd;
            // The label is built from the stored byte, not from the slider, so both show the same
            // mode right after display; byHallSwiMd 3 gives "Mode 3".
            mw.textBlock_HallSwiMd.Text = GetHallSwiStrByIdx(paramCfg.m_sHallParamCfg.byHallSwiMd);
            mw.textBox_HaDu.Text = paramCfg.m_sHallParamCfg.byHaDu.ToString();
            mw.textBox_HaTi.Text = paramCfg.m_sHallParamCfg.byHaTi.ToString();
            mw.textBox_HallAlignSpeed.Text = paramCfg.m_sHallParamCfg.byHallAlignSpeed.ToString();
            // Index and stored code are the same number, so the items of comboBox_HallFgMd must be
            // ordered by code.
            mw.comboBox_HallFgMd.SelectedIndex = paramCfg.m_sHallParamCfg.byHallFgMd;
            CheckRadioByIdx(paramCfg.m_sHallParamCfg.byHallSvMd, mw.radioBtn_HallSvMdDis, mw.radioBtn_HallSvMdEn);

            // The items are the stored codes 0, 1, 3, 5 and 7 in this order.
            if (mw.comboBox_HallMode.Items.Count != 5)
            {
                mw.comboBox_HallMode.Items.Clear();
                mw.comboBox_HallMode.Items.Add((string)mw.FindResource("Cfg_HallMode0"));
                mw.comboBox_HallMode.Items.Add((string)mw.FindResource("Cfg_HallMode1"));
                mw.comboBox_HallMode.Items.Add((string)mw.FindResource("Cfg_HallMode3"));
                mw.comboBox_HallMode.Items.Add((string)mw.FindResource("Cfg_HallMode5"));
                mw.comboBox_HallMode.Items.Add((string)mw.FindResource("Cfg_HallMode7"));
            }
            // byHallMd is converted because the list skips codes 2, 4 and 6.
            byte byHallMd = paramCfg.m_sHallParamCfg.byHallMd;
            // Codes 0 and 1 map to themselves, larger codes to (code + 1) / 2 in integer division:
            // 3 gives 2, 5 gives 3, 7 gives 4. An even code such as 4 gives 5 / 2 = 2, the index
            // of code 3.
            mw.comboBox_HallMode.SelectedIndex = (byHallMd > 1) ? (byHallMd + 1) / 2 : byHallMd;

            //S5
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byITripEn, mw.radioBtn_ITripEn0, mw.radioBtn_ITripEn1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byITripRe, mw.radioBtn_IripRe0, mw.radioBtn_IripRe1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byIsdFltSel, mw.radioBtn_IsdFltSel0, mw.radioBtn_IsdFltSel1, mw.radioBtn_IsdFltSel2, mw.radioBtn_IsdFltSel3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byOcpDis, mw.radioBtn_OcpDis0, mw.radioBtn_OcpDis1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byOcpSel, mw.radioBtn_OcpSel0, mw.radioBtn_OcpSel1, mw.radioBtn_OcpSel2, mw.radioBtn_OcpSel3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byOcpMod, mw.radioBtn_OcpMod0, mw.radioBtn_OcpMod1, mw.radioBtn_OcpMod2);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byEtcEn, mw.radioBtn_EtcEn0, mw.radioBtn_EtcEn1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.bySlpDis, mw.radioBtn_SlpDis0, mw.radioBtn_SlpDis1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byMcOffSel, mw.radioBtn_McOffSel0, mw.radioBtn_McOffSel1, mw.radioBtn_McOffSel2, mw.radioBtn_McOffSel3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byIdleTime, mw.radioBtn_IdleTime0, mw.radioBtn_IdleTime1, mw.radioBtn_IdleTime2, mw.radioBtn_IdleTime3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byPwrFltSel, mw.radioBtn_PwrFltSel0, mw.radioBtn_PwrFltSel1, mw.radioBtn_PwrFltSel2, mw.radioBtn_PwrFltSel3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byCmp0Hys, mw.radioBtn_Cmp0Phy0, mw.radioBtn_Cmp0Phy1, mw.radioBtn_Cmp0Phy2, mw.radioBtn_Cmp0Phy3);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byAmpSingle, mw.radioBtn_AmpSingle0, mw.radioBtn_AmpSingle1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byAmpFs, mw.radioBtn_AmpFs0, mw.radioBtn_AmpFs1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byDirInv, mw.radioBtn_DirInv0, mw.radioBtn_DirInv1);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byDirEn0, mw.radioBtn_DirEn00, mw.radioBtn_DirEn01);
            CheckRadioByIdx(paramCfg.m_sOtherParamS5Cfg.byDirEn1, mw.radioBtn_DirEn10, mw.radioBtn_DirEn11);
            // The S5 bytes go into the sliders as raw values; a slider's value is coerced into its
            // Minimum and Maximum, so a byte outside that range shows at the nearest end.
            mw.slider_IsdMd2Time.Value = paramCfg.m_sOtherParamS5Cfg.byIsdMd2Time;
            mw.slider_LimitITrip.Value = paramCfg.m_sOtherParamS5Cfg.byLimitITrip;
            mw.slider_UvpThr.Value = paramCfg.m_sOtherParamS5Cfg.byUvpThr;
            mw.slider_OvpThr.Value = paramCfg.m_sOtherParamS5Cfg.byOvpThr;
            mw.slider_TheCompSel.Value = paramCfg.m_sOtherParamS5Cfg.byTheCompSel;
            mw.slider_LimitSel.Value = paramCfg.m_sOtherParamS5Cfg.byLimitSel;
            // Each of the five text boxes here is filled before its Show method on MainWindow is
            // called, so that call comes after the new value is in the box.
            mw.textBox_OcpDa.Text = paramCfg.m_sOtherParamS5Cfg.byOcpDa.ToString();
            mw.ShowOcpDaVoltage();
            mw.textBox_SpdBlk0.Text = paramCfg.m_sOtherParamS5Cfg.wSpdBlk0.ToString();
            mw.ShowSpdBlk0Speed();
            mw.textBox_SpdBlk1.Text = paramCfg.m_sOtherParamS5Cfg.wSpdBlk1.ToString();
            mw.ShowSpdBlk1Speed();
            mw.textBox_SpdBlk2.Text = paramCfg.m_sOtherParamS5Cfg.wSpdBlk2.ToString();
            mw.ShowSpdBlk2Speed();
            mw.textBox_SpdBlkWid.Text = paramCfg.m_sOtherParamS5Cfg.wSpdBlkWid.ToString();
            mw.ShowSpdBlkWidSpeed();
            // The index is the stored code itself; the default byCmp0ModSel 12 selects the
            // thirteenth item, so the list needs at least 13 entries to show it.
            mw.comboBox_CmpModeSel.SelectedIndex = paramCfg.m_sOtherParamS5Cfg.byCmp0ModSel;
        }

        /// <summary>
        /// Checks button byIdx of the group; a larger value checks the last one.
        /// </summary>
        private static void CheckRadioByIdx(byte byIdx, params RadioButton[] radioBtns)
        {
            // byIdx is clamped to the last button: byIdx 7 with two buttons checks index 1. Every
            // call in this class passes at least two buttons.
            radioBtns[Math.Min(byIdx, radioBtns.Length - 1)].IsChecked = true;
        }
        #endregion

        #region Config file
        /// <summary>
        /// Copies the three groups from m_sMotorParamCfg into commonConfigSetting.
        /// </summary>
        public void UpdateUIDataToUserCfg()
        {
            // The copy runs one way only, from the parameter groups to the config object;
            // m_sStartCfg is not copied here.
            ParamStructureDef paramCfg = mainWindow.m_sMotorParamCfg;
            FileScriptParser userCfg = mainWindow.commonConfigSetting;

            userCfg.m_byHallMd = paramCfg.m_sHallParamCfg.byHallMd;
            userCfg.m_byHallSwiMd = paramCfg.m_sHallParamCfg.byHallSwiMd;
            userCfg.m_byHallFgMd = paramCfg.m_sHallParamCfg.byHallFgMd;
            userCfg.m_byHallCorMd = paramCfg.m_sHallParamCfg.byHallCorMd;
            userCfg.m_byHallForMd = paramCfg.m_sHallParamCfg.byHallForMd;
            userCfg.m_byHallStaMd = paramCfg.m_sHallParamCfg.byHallStaMd;
            userCfg.m_byHallStaOp = paramCfg.m_sHallParamCfg.byHallStaOp;
            userCfg.m_byHallCalMd = paramCfg.m_sHallParamCfg.byHallCalMd;
            userCfg.m_byHallComMd = paramCfg.m_sHallParamCfg.byHallComMd;
            userCfg.m_byHallSvMd = paramCfg.m_sHallParamCfg.byHallSvMd;
            userCfg.m_byHallPllEn = paramCfg.m_sHallParamCfg.byHallPllEn;
            userCfg.m_byHallLimSel = paramCfg.m_sHallParamCfg.byHallLimSel;
            userCfg.m_byHallLockExt = paramCfg.m_sHallParamCfg.byHallLockExt;
            userCfg.m_byHallLockSwi = paramCfg.m_sHallParamCfg.byHallLockSwi;
            userCfg.m_byHallRsv1 = paramCfg.m_sHallParamCfg.byHallRsv1;
            userCfg.m_byHall0RevEn = paramCfg.m_sHallParamCfg.byHall0RevEn;
            userCfg.m_byHall1RevEn = paramCfg.m_sHallParamCfg.byHall1RevEn;
            userCfg.m_byHall2RevEn = paramCfg.m_sHallParamCfg.byHall2RevEn;
            userCfg.m_byHaDu = paramCfg.m_sHallParamCfg.byHaDu;
            userCfg.m_byHaTi = paramCfg.m_sHallParamCfg.byHaTi;
            userCfg.m_byHallAlignSpeed = paramCfg.m_sHallParamCfg.byHallAlignSpeed;
            // The multiplier is stored as it is, for example 1, and not as its 3-bit code.
            userCfg.m_fHallLockSel = paramCfg.m_sHallParamCfg.fHallLockSel;

            userCfg.m_byHallLA0 = paramCfg.m_sHallLAMfpCfg.byHallLA0;
            userCfg.m_byHallLA125 = paramCfg.m_sHallLAMfpCfg.byHallLA125;
            userCfg.m_byHallLA250 = paramCfg.m_sHallLAMfpCfg.byHallLA250;
            userCfg.m_byHallLA375 = paramCfg.m_sHallLAMfpCfg.byHallLA375;
            userCfg.m_byHallLA500 = paramCfg.m_sHallLAMfpCfg.byHallLA500;
            userCfg.m_byHallLA625 = paramCfg.m_sHallLAMfpCfg.byHallLA625;
            userCfg.m_byHallLA750 = paramCfg.m_sHallLAMfpCfg.byHallLA750;
            userCfg.m_byHallLA875 = paramCfg.m_sHallLAMfpCfg.byHallLA875;
            userCfg.m_byHallLA999 = paramCfg.m_sHallLAMfpCfg.byHallLA999;
            userCfg.m_byCarrierSel = paramCfg.m_sHallLAMfpCfg.byCarrierSel;
            userCfg.m_byHallPu = paramCfg.m_sHallLAMfpCfg.byHallPu;
            userCfg.m_byMfpEn = paramCfg.m_sHallLAMfpCfg.byMfpEn;
            userCfg.m_byOuvpThr = paramCfg.m_sHallLAMfpCfg.byOuvpThr;
            userCfg.m_byRdsPu = paramCfg.m_sHallLAMfpCfg.byRdsPu;
            userCfg.m_fMfpEk3 = paramCfg.m_sHallLAMfpCfg.fMfpEk3;

            userCfg.m_byAmpFs = paramCfg.m_sOtherParamS5Cfg.byAmpFs;
            userCfg.m_byAmpSingle = paramCfg.m_sOtherParamS5Cfg.byAmpSingle;
            userCfg.m_byCmp0Hys = paramCfg.m_sOtherParamS5Cfg.byCmp0Hys;
            userCfg.m_byCmp0ModSel = paramCfg.m_sOtherParamS5Cfg.byCmp0ModSel;
            userCfg.m_byDirEn0 = paramCfg.m_sOtherParamS5Cfg.byDirEn0;
            userCfg.m_byDirEn1 = paramCfg.m_sOtherParamS5Cfg.byDirEn1;
            userCfg.m_byDirInv = paramCfg.m_sOtherParamS5Cfg.byDirInv;
            userCfg.m_byEtcEn = paramCfg.m_sOtherParamS5Cfg.byEtcEn;
            userCfg.m_byITripEn = paramCfg.m_sOtherParamS5Cfg.byITripEn;
            userCfg.m_byITripRe = paramCfg.m_sOtherParamS5Cfg.byITripRe;
            userCfg.m_byIdleTime = paramCfg.m_sOtherParamS5Cfg.byIdleTime;
            userCfg.m_byIsdFltSel = paramCfg.m_sOtherParamS5Cfg.byIsdFltSel;
            userCfg.m_byIsdMd2Time = paramCfg.m_sOtherParamS5Cfg.byIsdMd2Time;
            userCfg.m_byLimitITrip = paramCfg.m_sOtherParamS5Cfg.byLimitITrip;
            userCfg.m_byLimitSel = paramCfg.m_sOtherParamS5Cfg.byLimitSel;
            userCfg.m_byMcOffSel = paramCfg.m_sOtherParamS5Cfg.byMcOffSel;
            userCfg.m_byOcpDa = paramCfg.m_sOtherParamS5Cfg.byOcpDa;
            // byOcpDis and byOcpSel go into the fields with the S5 prefix, m_byS5OcpDis and
            // m_byS5OcpSel, while every other S5 field keeps its name without the prefix.
            userCfg.m_byS5OcpDis = paramCfg.m_sOtherParamS5Cfg.byOcpDis;
            userCfg.m_byOcpMod = paramCfg.m_sOtherParamS5Cfg.byOcpMod;
            userCfg.m_byS5OcpSel = paramCfg.m_sOtherParamS5Cfg.byOcpSel;
            userCfg.m_byOvpThr = paramCfg.m_sOtherParamS5Cfg.byOvpThr;
            userCfg.m_byPwrAmpSel = paramCfg.m_sOtherParamS5Cfg.byPwrAmpSel;
            userCfg.m_byPwrFltSel = paramCfg.m_sOtherParamS5Cfg.byPwrFltSel;
            userCfg.m_bySlpDis = paramCfg.m_sOtherParamS5Cfg.bySlpDis;
            userCfg.m_byTheCompSel = paramCfg.m_sOtherParamS5Cfg.byTheCompSel;
            userCfg.m_byUvpThr = paramCfg.m_sOtherParamS5Cfg.byUvpThr;
            userCfg.m_wSpdBlk0 = paramCfg.m_sOtherParamS5Cfg.wSpdBlk0;
            userCfg.m_wSpdBlk1 = paramCfg.m_sOtherParamS5Cfg.wSpdBlk1;
            userCfg.m_wSpdBlk2 = paramCfg.m_sOtherParamS5Cfg.wSpdBlk2;
            userCfg.m_wSpdBlkWid = paramCfg.m_sOtherParamS5Cfg.wSpdBlkWid;
        }
        #endregion

        #region Lookups
        /// <summary>
        /// 3-bit code of a slider_HallLockSel multiplier: the index of the nearest tick.
        /// </summary>
        public byte GetHallLockSelIdx(float fHallLockSel)
        {
            // Starts with index 0 as the best candidate, so the loop compares from index 1.
            byte byIdx = 0;
            for (byte i = 1; i < HALL_LOCK_SEL.Length; i++)
            {
                // The strict comparison keeps the lower index on a tie: 3 is 1 away from both 2
                // and 4 and gives index 4, the value 2. Values below 0.125 give 0, values above 16
                // give 7, and NaN fails every comparison and gives 0.
                if (Math.Abs(HALL_LOCK_SEL[i] - fHallLockSel) < Math.Abs(HALL_LOCK_SEL[byIdx] - fHallLockSel))
                    byIdx = i;
            }
            return byIdx;
        }

        /// <summary>
        /// Label of a hall switch mode 0-7 for textBlock_HallSwiMd.
        /// </summary>
        public string GetHallSwiStrByIdx(byte byIdx)
        {
            // byIdx is not range-checked, so a value outside 0-7 still yields a label, such as
            // "Mode 9".
            return string.Format("Mode {0}", byIdx);
        }
        #endregion
    }
}
