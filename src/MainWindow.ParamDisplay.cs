/*
 * Copies the motor parameter set held in m_sMotorParamCfg into the WPF controls of the main window
 * and of adWindow, section by section: hardware, FOC, alignment, start, run, wind handling,
 * protection, other, extended, speed curve, user status, on/off test, base display strings and
 * special registers. Each combo box is filled from localized resources only when its item count
 * differs from the expected count, so later calls keep the items and only reset the selection.
 * Byte flags pick radio buttons, and sliders get their ticks from InitSliderTicks before their
 * values are shown. Helpers such as HandleAlignDisplay, HandleCurveCfgSpeedDisplay and
 * CacluCurrenAndSpeedBase run after the fields they depend on have been written.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Media;
using System.IO.Ports;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Pushes the whole m_sMotorParamCfg structure into the UI in one pass and returns 0, the
        /// only value this method returns. Call it after the configuration has been loaded or
        /// changed. The order inside matters in a few places: slider values come before their
        /// display handlers, the curve fields come before HandleCtrlModeCurveShow, and the
        /// speed-base calculation comes before the speed tooltips.
        /// </summary>
        private int HandleParamDisplay()
        {
            // Receives the results of AddControlModeAllItems and AddSpdCtrlModeAllItems in turn.
            // When a helper returns true, this method leaves that combo box's selection alone.
            bool bLoadAllDropItem = false;
            //hw.cfg
            this.textBox_JiDuiShu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu.ToString();
            // Plain ToString() on a float uses the current culture's format, so the decimal
            // separator follows the system locale.
            this.textBox_DianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu.ToString();
            // "F07" prints fixed-point with seven decimals, for example 0.0012 becomes
            // "0.0012000". Small inductance and back-EMF values therefore do not fall into
            // exponent notation.
            this.textBox_DianGan.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan.ToString("F07");
            this.textBox_FanDianDongShi.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi.ToString("F07");
            this.textBox_CaiYandDianZu.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu.ToString();
            // Rebuilds the list only when it does not already hold exactly four entries. This
            // keeps repeated calls from appending duplicates. The same guard pattern is used for
            // every combo box below, each with its own expected count.
            if (this.comboBox_FanDaBeiShu.Items.Count != 4)
            {
                this.comboBox_FanDaBeiShu.Items.Clear();
                this.comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu1"));
                this.comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu2"));
                this.comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu3"));
                this.comboBox_FanDaBeiShu.Items.Add((string)this.FindResource("FanDaBeiShu4"));
            }
            // The stored byte is used directly as the list position. Values 0 to 3 select the four
            // resource strings added above, in that order.
            this.comboBox_FanDaBeiShu.SelectedIndex = m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu;
            this.textBox_RV.Text = m_sMotorParamCfg.m_sMotorParamHwCfg.fRV.ToString();
            // A zero byVdcAdj checks the 12 button and any nonzero value checks the 65 button.
            // Because the second branch is the catch-all, an unexpected value such as 7 shows as
            // 65.
            if (m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj == 0)
            {
                this.radioButton_VdcAdj12.IsChecked = true;
            }
            else
            {
                this.radioButton_VdcAdj65.IsChecked = true;
            }
            //foc.cfg
            if (this.comboBox_SMPMode.Items.Count != 4)
            {
                this.comboBox_SMPMode.Items.Clear();
                // The resources are added in the order Mode0, Mode1, Mode3, Mode2. As a result,
                // bySMPMode 2 selects the item text from "Cfg_FocSmpMode3" and bySMPMode 3 selects
                // the text from "Cfg_FocSmpMode2".
                this.comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode0"));
                this.comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode1"));
                this.comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode3"));
                this.comboBox_SMPMode.Items.Add((string)this.FindResource("Cfg_FocSmpMode2"));
            }
            this.comboBox_SMPMode.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.bySMPMode;
            // byData is a scratch byte reused for every two-way or four-way flag below. Each flag
            // is read into it immediately before the branch that tests it.
            byte byData = m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn;
            if (byData == 0)
            {
                this.radioButton_PllSmo_Dis.IsChecked = true;
            }
            else
            {
                this.radioButton_PllSmo_En.IsChecked = true;
            }
            // Same zero/nonzero rule as the PLL-SMO flag: 0 checks the disable button, and
            // anything else checks the enable button.
            byData = m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn;
            if (byData == 0)
            {
                this.radioButton_StaPll_Dis.IsChecked = true;
            }
            else
            {
                this.radioButton_StaPll_En.IsChecked = true;
            }
            if (this.comboBox_Seg7En.Items.Count != 4)
            {
                this.comboBox_Seg7En.Items.Clear();
                this.comboBox_Seg7En.Items.Add((string)this.FindResource("Cfg_FocSeg7En0"));
                this.comboBox_Seg7En.Items.Add((string)this.FindResource("Cfg_FocSeg7En1"));
                this.comboBox_Seg7En.Items.Add((string)this.FindResource("Cfg_FocSeg7En2"));
                this.comboBox_Seg7En.Items.Add((string)this.FindResource("Cfg_FocSeg7En3"));
            }
            // bySeg7En indexes the four Seg7En resource strings directly: 0 selects the En0 text
            // and 3 selects the En3 text.
            this.comboBox_Seg7En.SelectedIndex = m_sMotorParamCfg.m_sFocParamCfg.bySeg7En;
            byData = m_sMotorParamCfg.m_sFocParamCfg.byAtanEn;
            if (byData == 0)
            {
                this.radioButton_Atan_Dis.IsChecked = true;
            }
            else
            {
                this.radioButton_Atan_En.IsChecked = true;
            }
            byData = m_sMotorParamCfg.m_sFocParamCfg.byStaSin;
            if (byData == 0)
            {
                this.radioButton_StaSin_Dis.IsChecked = true;
            }
            else
            {
                this.radioButton_StaSin_En.IsChecked = true;
            }
            // Each block below passes a resource key to InitSliderTicks to set that slider's tick
            // marks, then writes the raw config value into the paired text block. No slider Value
            // is assigned in these blocks.
            string strTmp = "Cfg_FocFreqBase";
            UInt16 wData = m_sMotorParamCfg.m_sFocParamCfg.wFreqBase;
            InitSliderTicks(slider_BaseFreq, strTmp);
            // wFreqBase is read into a UInt16 local and printed as an integer, for example 500
            // shows as "500".
            this.txtBlock_BaseFreq.Text = wData.ToString();

            strTmp = "Cfg_FocSampleTime";
            InitSliderTicks(slider_SampleTime, strTmp);
            this.txtBlock_SampleTime.Text = m_sMotorParamCfg.m_sFocParamCfg.bySampleTime.ToString(); ;

            strTmp = "Cfg_FocSPDBw";
            InitSliderTicks(slider_SPDBw, strTmp);
            this.txtBlock_SpdBw.Text = m_sMotorParamCfg.m_sFocParamCfg.bySpdBw.ToString(); ;

            strTmp = "Cfg_FocEBwMode";
            InitSliderTicks(slider_EBWMode, strTmp);
            this.txtBlock_EBwMode.Text = m_sMotorParamCfg.m_sFocParamCfg.byEbwMode.ToString(); ;

            strTmp = "Cfg_FocLeadAngleSet";
            InitSliderTicks(slider_LeadAngle, strTmp);
            // fLeadAngleSet is a float, so it prints with culture-dependent decimals, unlike the
            // byte fields around it.
            this.txtBlock_LeadAngle.Text = m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet.ToString(); ;

            strTmp = "Cfg_FocEknum";
            InitSliderTicks(slider_EKNum, strTmp);
            this.txtBlock_EKNum.Text = m_sMotorParamCfg.m_sFocParamCfg.byEkNum.ToString(); ;

            // TSMIN has no tick initialization here, only its text. The same holds for KSILDE
            // further down.
            this.txtBlock_TSMIN.Text = m_sMotorParamCfg.m_sFocParamCfg.byTSMIN.ToString(); ;

            strTmp = "Cfg_FocDTSEL";
            InitSliderTicks(slider_DTSEL, strTmp);
            this.txtBlock_DTSEL.Text = m_sMotorParamCfg.m_sFocParamCfg.fDTSEL.ToString(); ;

            this.txtBlock_KSILDE.Text = m_sMotorParamCfg.m_sFocParamCfg.byKSILDE.ToString(); ;


            // The EBw and AtoBw values go to editable text boxes rather than slider text blocks.
            this.textBox_EBw.Text = m_sMotorParamCfg.m_sFocParamCfg.wEbw.ToString();
            this.textBox_AtoBw.Text = m_sMotorParamCfg.m_sFocParamCfg.fAtoBw.ToString();
            //IpdAlign
            if (this.comboBox_RPDAlign.Items.Count != 5)
            {
                this.comboBox_RPDAlign.Items.Clear();
                this.comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn0"));
                this.comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn1"));
                this.comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn2"));
                this.comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn3"));
                this.comboBox_RPDAlign.Items.Add((string)this.FindResource("Cfg_AlignIPDEn4"));
            }
            // The five-entry alignment list is selected through SetRPDAlignSelectedIndex instead
            // of a direct SelectedIndex assignment. The mapping from byRpdAlignEn to a list
            // position is therefore decided in that helper.
            SetRPDAlignSelectedIndex(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);



            //对位占空比
            byte byAlignDuty = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty;
            // The slider Value is set first, then HandleAlignDutyDisplay receives the same byte to
            // render the matching text. The alignment time below follows the same two steps.
            this.slider_AlignDuty.Value = byAlignDuty;
            HandleAlignDutyDisplay(byAlignDuty);

            byte byAlignTime = m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime;
            this.slider_AlignTime.Value = byAlignTime;
            HandleAlignTimeDisplay(byAlignTime);

            // A zero byRPD10 checks the 6us option and nonzero checks 4us. For byRPD11 the zero
            // case is 2us, so the meaning of zero differs per field.
            byData = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10;
            if (byData == 0)
            {
                radioBtn_RPD10_6us.IsChecked = true;
            }
            else
            {
                radioBtn_RPD10_4us.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11;
            if (byData == 0)
            {
                radioBtn_RPD11_2us.IsChecked = true;
            }
            else
            {
                radioBtn_RPD11_4us.IsChecked = true;
            }


            // The field byRPD123_2 fills the RPD12 text block as a plain integer string.
            this.textBlock_RPD12.Text = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD123_2.ToString();


            byData = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20;
            if (byData == 0)
            {
                radioBtn_RPD20_6us.IsChecked = true;
            }
            else
            {
                radioBtn_RPD20_4us.IsChecked = true;
            }
            // byRvsAlignEn zero checks RvsAlignEn0, and any other value checks RvsAlignEn1.
            byData = m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn;
            if (byData == 0)
            {
                radioBtn_RvsAlignEn0.IsChecked = true;
            }
            else
            {
                radioBtn_RvsAlignEn1.IsChecked = true;
            }

            this.textBlock_RPD21.Text = m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21.ToString();
            // HandleAlignDisplay runs after all alignment controls have been written, and receives
            // the same byRpdAlignEn that chose the combo box entry.
            HandleAlignDisplay(m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn);


            //startcfg
            bLoadAllDropItem = AddControlModeAllItems();
            // Only when AddControlModeAllItems returns false is the selection set from
            // byControlMode. When it returns true, the combo box keeps whatever selection it has.
            if (!bLoadAllDropItem)
            {
                SetControlModeSelectedIndex(m_sMotorParamCfg.m_sStartCfg.byControlMode);
            }

            strTmp = "Cfg_StartEfreqAcc";
            InitSliderTicks(slider_EFreQAcc, strTmp);
            // byFocEfreqAccx is a byte and fFocEfreqMinx below is a float, so the two texts may
            // differ in format even though their sliders are set up the same way.
            this.textBlock_EFreQAcc.Text = m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx.ToString(); ;

            strTmp = "Cfg_StartEfreqMin";
            InitSliderTicks(slider_EFreQMin, strTmp);
            this.textBlock_EFreQMin.Text = m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx.ToString(); ;


            // Four-way mapping: 0 checks 1x, 1 checks 2x and 2 checks 4x. The final else checks
            // 0x, so 3 and any larger value show as 0x rather than a higher multiple.
            byData = m_sMotorParamCfg.m_sStartCfg.byCloSpeed;
            if (byData == 0)
            {
                this.radioButton_CloSpeed_1x.IsChecked = true;
            }
            else if (byData == 1)
            {
                this.radioButton_CloSpeed_2x.IsChecked = true;
            }
            else if (byData == 2)
            {
                this.radioButton_CloSpeed_4x.IsChecked = true;
            }
            else
            {
                this.radioButton_CloSpeed_0x.IsChecked = true;
            }


            // Same chain as the close-speed choice, except the catch-all is 8x: byFocEfreqHold 3
            // or above checks the 8x button.
            byData = m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            if (byData == 0)
            {
                this.radioButton_EFreQHold_1x.IsChecked = true;
            }
            else if (byData == 1)
            {
                this.radioButton_EFreQHold_2x.IsChecked = true;
            }
            else if (byData == 2)
            {
                this.radioButton_EFreQHold_4x.IsChecked = true;
            }
            else
            {
                this.radioButton_EFreQHold_8x.IsChecked = true;
            }
            //runcfg
            byData = m_sMotorParamCfg.m_sRunCfg.byStaIncTime;
            // byStaIncTime 0 checks 1s, 1 checks 2s and 2 checks 4s. Any other value falls to 6s.
            if (byData == 0)
            {
                this.radioButton_StaIncTime_1s.IsChecked = true;
            }
            else if (byData == 1)
            {
                this.radioButton_StaIncTime_2s.IsChecked = true;
            }
            else if (byData == 2)
            {
                this.radioButton_StaIncTime_4s.IsChecked = true;
            }
            else
            {
                this.radioButton_StaIncTime_6s.IsChecked = true;
            }



            strTmp = "Cfg_RunStbInc";
            InitSliderTicks(slider_StbInc, strTmp);
            // byStbInc and byStaInc are printed as integers into text blocks next to their
            // tick-initialized sliders.
            this.textBlock_StbInc.Text = m_sMotorParamCfg.m_sRunCfg.byStbInc.ToString(); ;

            strTmp = "Cfg_RunStaInc";
            InitSliderTicks(slider_StaInc, strTmp);
            this.textBlock_StaInc.Text = m_sMotorParamCfg.m_sRunCfg.byStaInc.ToString(); ;

            // The current-loop (DQ) and speed-loop (W) gains are floats shown with
            // culture-dependent formatting in editable text boxes.
            this.textBox_DQKp.Text = m_sMotorParamCfg.m_sRunCfg.fDqKp.ToString();
            this.textBox_DQKi.Text = m_sMotorParamCfg.m_sRunCfg.fDqKi.ToString();
            this.textBox_WKp.Text = m_sMotorParamCfg.m_sRunCfg.fWKp.ToString();
            this.textBox_WKi.Text = m_sMotorParamCfg.m_sRunCfg.fWKi.ToString();

            // The speed control mode from the other-config section decides which PWM on/off
            // hysteresis field is displayed, so it is read before the run-config radio buttons.
            byte bySpdCtrlMd = m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd;

            // When bySpdCtrlMd is 3, byPwmOnoffhysClk drives the hysteresis buttons; every other
            // mode uses byPwmOnoffhys. Both fields share the same pair of radio buttons, so only
            // one of them is visible at a time.
            if (bySpdCtrlMd == 3)
            {
                byData = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk;
            }
            else
            {
                byData = m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys;
            }
            if (byData == 0)
            {
                this.radioButton_PwmOnOffhys0.IsChecked = true;
            }
            else
            {
                this.radioButton_PwmOnOffhys1.IsChecked = true;
            }
            strTmp = "Cfg_RunWoutMax";
            InitSliderTicks(slider_WOutMax, strTmp);
            this.textBox_WOutMax.Text = m_sMotorParamCfg.m_sRunCfg.byWoutMax.ToString();
            // byWoutMax is widened to UInt16 only to match the parameter type of
            // HandleWOutMaxDisplay. The value itself is unchanged, for example 200 stays 200.
            UInt16 wWoutMax = m_sMotorParamCfg.m_sRunCfg.byWoutMax;
            HandleWOutMaxDisplay(wWoutMax);

            //windcfg

            if (this.comboBox_RSDMode.Items.Count != 4)
            {
                this.comboBox_RSDMode.Items.Clear();
                this.comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode0"));
                this.comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode1"));
                this.comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode2"));
                this.comboBox_RSDMode.Items.Add((string)this.FindResource("Cfg_WindRSDMode3"));
            }
            // The RSD mode is selected through SetRSDModeSelectedIndex rather than by writing
            // byRsdMode straight into SelectedIndex.
            SetRSDModeSelectedIndex(m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode);

            strTmp = "Cfg_WindStaticSpeed";
            // Instead of a resource key, this slider gets an explicit tick set of eight whole
            // steps from 0 to 7 through the DoubleCollection overload of InitSliderTicks.
            DoubleCollection ticks = new DoubleCollection();
            ticks.Add(0);
            ticks.Add(1);
            ticks.Add(2);
            ticks.Add(3);
            ticks.Add(4);
            ticks.Add(5);
            ticks.Add(6);
            ticks.Add(7);
            InitSliderTicks(slider_StaticSpeed, ticks);
            this.textBlock_StaticSpeed.Text = m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed.ToString(); ;

            // The frequency base level from GetFreqBaseLevel is cast to byte, keeping only its low
            // 8 bits. It is then passed with dStaticSpeed so UpdateStatisSpeedSliderValue can
            // place the slider for that base.
            int iTmp = this.GetFreqBaseLevel();

            UpdateStatisSpeedSliderValue((byte)iTmp, m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed);

            // 0 checks 1x, 1 checks 2x and 2 checks 4x. Any other byForwardStaSpeed value checks
            // 8x.
            byData = m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed;
            if (byData == 0)
            {
                this.radioBtn_ForwardStaSpeed_1x.IsChecked = true;
            }
            else if (byData == 1)
            {
                this.radioBtn_ForwardStaSpeed_2x.IsChecked = true;
            }
            else if (byData == 2)
            {
                this.radioBtn_ForwardStaSpeed_4x.IsChecked = true;
            }
            else
            {
                this.radioBtn_ForwardStaSpeed_8x.IsChecked = true;
            }

            strTmp = "Cfg_WindRevBrakeSpeed";
            this.InitSliderTicks(this.slider_ReverseBrakeSpeed, strTmp);
            // The slider Value is assigned before DisplayReverseBrakeSpeedText is called, so the
            // text is produced after the brake speed is in place.
            this.slider_ReverseBrakeSpeed.Value = this.m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed;
            this.DisplayReverseBrakeSpeedText();


            // byRSD230 zero checks the low threshold button and nonzero checks the high one.
            byData = m_sMotorParamCfg.m_sWindHandleCfg.byRSD230;
            if (byData == 0)
            {
                this.radioBtn_ThresholdL.IsChecked = true;
            }
            else
            {
                this.radioBtn_ThresholdH.IsChecked = true;
            }

            if (this.comboBox_FaultRestoreTimes.Items.Count != 4)
            {
                this.comboBox_FaultRestoreTimes.Items.Clear();
                this.comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes0"));
                this.comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes1"));
                this.comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes2"));
                this.comboBox_FaultRestoreTimes.Items.Add((string)this.FindResource("Cfg_PtFaultRestoreTimes3"));
            }
            // byFaultRecovTimes indexes the four fault-restore resource strings directly.
            this.comboBox_FaultRestoreTimes.SelectedIndex = m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes;

            // Each of the three lock protections and the phase-loss check below uses the same
            // rule: 0 checks the Dis button and nonzero checks the En button.
            byData = m_sMotorParamCfg.m_sProtectCfg.byLock0;
            if (byData == 0)
            {
                this.radioBtn_Lock0Dis.IsChecked = true;
            }
            else
            {
                this.radioBtn_Lock0En.IsChecked = true;
            }
            byData = m_sMotorParamCfg.m_sProtectCfg.byLock1;
            if (byData == 0)
            {
                this.radioBtn_Lock1Dis.IsChecked = true;
            }
            else
            {
                this.radioBtn_Lock1En.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sProtectCfg.byLock2;
            if (byData == 0)
            {
                this.radioBtn_Lock2Dis.IsChecked = true;
            }
            else
            {
                this.radioBtn_Lock2En.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn;
            if (byData == 0)
            {
                this.radioBtn_LossPhaseDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_LossPhaseEn.IsChecked = true;
            }

            // The min and max lock speeds are 16-bit values shown as plain integers in editable
            // text boxes.
            this.textBox_LockMinSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed.ToString();
            this.textBox_LockMaxSpeed.Text = m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed.ToString(); ;

            this.textBox_LPNorhCur.Text = m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent.ToString();
            strTmp = "Cfg_PtLockEmf";
            InitSliderTicks(slider_LockEmf, strTmp);
            // fLockEmf is shown in a text box whose paired slider gets its ticks from the
            // "Cfg_PtLockEmf" key.
            this.TextBox_LockEmf.Text = m_sMotorParamCfg.m_sProtectCfg.fLockEmf.ToString();
            //othercfg

            bLoadAllDropItem = AddSpdCtrlModeAllItems();
            // Same rule as for the control mode: the speed-control selection is written only when
            // AddSpdCtrlModeAllItems returns false.
            if (!bLoadAllDropItem)
            {
                SetSpdCtrlModeSelectedIndex(m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd);
            }

            // The PWM-off, PWM-reverse, quick-start and curve-speed flags each map 0 to their Dis
            // button and any other value to their En button.
            byData = m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis;
            if (byData == 0)
            {
                this.radioBtn_PwmOffDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_PwmOffEn.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn;
            if (byData == 0)
            {
                this.radioBtn_PwmRevDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_PwmRevEn.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sOhterCfg.byQuickSta;
            if (byData == 0)
            {
                this.radioBtn_QuickStaDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_QuickStaEn.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd;
            if (byData == 0)
            {
                this.radioBtn_CurveSpdDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_CurveSpdEn.IsChecked = true;
            }

            if (this.comboBox_StartClk.Items.Count != 4)
            {
                this.comboBox_StartClk.Items.Clear();
                this.comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk0"));
                this.comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk1"));
                this.comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk2"));
                this.comboBox_StartClk.Items.Add((string)this.FindResource("Cfg_OtherStartClk3"));
            }
            // byStartClk indexes the four start-clock resource strings directly.
            this.comboBox_StartClk.SelectedIndex = m_sMotorParamCfg.m_sOhterCfg.byStartClk;




            // This list uses literal English strings instead of resources, with "Disable" at index
            // 0 and "Enable" at index 1. Its value comes from the wind-handling section
            // (byIsdBrakeEn).
            if (this.comboBox_RsdBrakeEn.Items.Count != 2)
            {
                this.comboBox_RsdBrakeEn.Items.Clear();
                this.comboBox_RsdBrakeEn.Items.Add("Disable");
                this.comboBox_RsdBrakeEn.Items.Add("Enable");
            }
            this.comboBox_RsdBrakeEn.SelectedIndex = this.m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn;

            if (this.comboBox_FgDiv.Items.Count != 4)
            {
                this.comboBox_FgDiv.Items.Clear();
                this.comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv0"));
                this.comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv1"));
                this.comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv2"));
                this.comboBox_FgDiv.Items.Add((string)this.FindResource("Cfg_OtherFGDiv3"));
            }
            // The FG divider, multiplier and read-mode selections each index their own four
            // resource strings directly by the stored byte.
            this.comboBox_FgDiv.SelectedIndex = m_sMotorParamCfg.m_sOhterCfg.byFgDiv;

            if (this.comboBox_FgMul.Items.Count != 4)
            {
                this.comboBox_FgMul.Items.Clear();
                this.comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul0"));
                this.comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul1"));
                this.comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul2"));
                this.comboBox_FgMul.Items.Add((string)this.FindResource("Cfg_OtherFGMul3"));
            }
            this.comboBox_FgMul.SelectedIndex = m_sMotorParamCfg.m_sOhterCfg.byFgMul;

            if (this.comboBox_FgRdMd.Items.Count != 4)
            {
                this.comboBox_FgRdMd.Items.Clear();
                this.comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd0"));
                this.comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd1"));
                this.comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd2"));
                this.comboBox_FgRdMd.Items.Add((string)this.FindResource("Cfg_OtherFgRdMd3"));
            }
            this.comboBox_FgRdMd.SelectedIndex = m_sMotorParamCfg.m_sOhterCfg.byFgRdMd;

            // byFgIdleSet zero checks the idle-set Dis button and nonzero checks En.
            byData = m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet;
            if (byData == 0)
            {
                this.radioBtn_FgIdleSetDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_FgIdleSetEn.IsChecked = true;
            }

            //ExtendCfg
            if (this.comboBox_SpeedVSet.Items.Count != 4)
            {
                this.comboBox_SpeedVSet.Items.Clear();
                this.comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet0"));
                this.comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet1"));
                this.comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet2"));
                this.comboBox_SpeedVSet.Items.Add((string)this.FindResource("Cfg_ExtendCfgSpeedVSet3"));
            }
            // bySpeedVSet indexes the four extended-config resource strings directly.
            this.comboBox_SpeedVSet.SelectedIndex = m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet;

            this.textBox_LimitSpeed.Text = m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed.ToString();



            // byFgTimeSel 0 checks 0.4s (04s), 1 checks 08s and 2 checks 12s. Any other value
            // checks 16s.
            byData = m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel;
            if (byData == 0)
            {
                this.radioBtn_04s.IsChecked = true;
            }
            else if (byData == 1)
            {
                this.radioBtn_08s.IsChecked = true;
            }
            else if (byData == 2)
            {
                this.radioBtn_12s.IsChecked = true;
            }
            else
            {
                this.radioBtn_16s.IsChecked = true;
            }

            //curveSpd
            byte byControlMode = m_sMotorParamCfg.m_sStartCfg.byControlMode;
            // m_byPreCtrlMode is refreshed from the curve section before
            // HandleCurveCfgSpeedDisplay runs with the start-config control mode. Anything that
            // reads that field during the call therefore sees the loaded value.
            m_byPreCtrlMode = m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode;
            HandleCurveCfgSpeedDisplay(byControlMode);

            strTmp = "Cfg_CurveCfgYMaxSel";

            InitSliderTicks(slider_YMaxSel, strTmp);
            this.slider_YMaxSel.Value = m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel;
            // The label shows 100 minus 1.5 per step of byYMaxSel as a percentage, computed in
            // double arithmetic. For example, step 10 gives "85%" and step 3 gives "95.5%".
            this.textBlock_YMaxSel.Text = (100 - 1.5 * m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel).ToString() + "%";

            // byPwmX98En zero checks the Dis button and nonzero checks En.
            byData = m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En;
            if (byData == 0)
            {
                this.radioBtn_PwmX98Dis.IsChecked = true;
            }
            else
            {
                this.radioBtn_PwmX98En.IsChecked = true;
            }

            // The curve points XON0, XON, YON and Y25/Y50/Y75 each get slider ticks from their own
            // resource key, and their raw bytes go into editable text boxes.
            strTmp = "Cfg_CurveCfgXON0";
            InitSliderTicks(slider_XON0, strTmp);
            this.textBox_XON0.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byXON0.ToString();

            strTmp = "Cfg_CurveCfgXON";
            InitSliderTicks(slider_XON, strTmp);
            this.textBox_XON.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON.ToString();

            strTmp = "Cfg_CurveCfgYON";
            InitSliderTicks(slider_YON, strTmp);
            this.textBox_YON.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON.ToString();

            strTmp = "Cfg_CurveCfgY25";
            InitSliderTicks(slider_Y25, strTmp);
            this.textBox_Y25.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_25.ToString();

            strTmp = "Cfg_CurveCfgY50";
            InitSliderTicks(slider_Y50, strTmp);
            this.textBox_Y50.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_50.ToString();

            strTmp = "Cfg_CurveCfgY75";
            InitSliderTicks(slider_Y75, strTmp);
            this.textBox_Y75.Text = m_sMotorParamCfg.m_sTargetSpdCurve.byY_75.ToString();


            // Runs after every curve field above has been written, so the curve view reflects the
            // values just loaded.
            HandleCtrlModeCurveShow();

            // The helper object is cleared before it repopulates its own controls, so fields from
            // a previous load are not left behind.
            m_clsDlgItemSet45.ClearUIContent();

            m_clsDlgItemSet45.HandleParamDisplay();


            //usercfg
            strTmp = "Cfg_UserCfgSpdCtrl";
            InitSliderTicks(slider_SpdCtrl, strTmp);
            this.textBox_SpdCtrl.Text = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl.ToString();
            // byDbgMd 0, 1 and 2 check dbgmd0, dbgmd1 and dbgmd2. Any other value checks dbgmd3.
            if (m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 0)
            {
                this.radioBtn_dbgmd0.IsChecked = true;
            }
            else if (m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 1)
            {
                this.radioBtn_dbgmd1.IsChecked = true;
            }
            else if (m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd == 2)
            {
                this.radioBtn_dbgmd2.IsChecked = true;
            }
            else
            {
                this.radioBtn_dbgmd3.IsChecked = true;
            }

            // byMotorDir and byPwmEn each map 0 to their Dis button and any other value to their
            // En button.
            byData = m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir;
            if (byData == 0)
            {
                this.radioBtn_MotorDirDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_MotorDirEn.IsChecked = true;
            }

            byData = m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn;
            if (byData == 0)
            {
                this.radioBtn_PwmDis.IsChecked = true;
            }
            else
            {
                this.radioBtn_PwmEn.IsChecked = true;
            }

            // The first debug selector expects six resource entries and the second expects five.
            // Each guard compares against its own count, and byFDS0 and byFDS1 index those lists
            // directly.
            if (this.comboBox_FocDebug12.Items.Count != 6)
            {
                this.comboBox_FocDebug12.Items.Clear();
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS000"));
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS001"));
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS010"));
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS011"));
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS0100"));
                this.comboBox_FocDebug12.Items.Add((string)this.FindResource("Cfg_UserCfgFDS0101"));
            }
            this.comboBox_FocDebug12.SelectedIndex = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0;

            if (this.comboBox_FocDebug34.Items.Count != 5)
            {
                this.comboBox_FocDebug34.Items.Clear();
                this.comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS100"));
                this.comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS101"));
                this.comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS110"));
                this.comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS111"));
                this.comboBox_FocDebug34.Items.Add((string)this.FindResource("Cfg_UserCfgFDS1100"));
            }
            this.comboBox_FocDebug34.SelectedIndex = m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1;



            byte slaveID = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            // The slave ID is formatted as two uppercase hex digits with a 0x prefix, for example
            // 10 shows as "0x0A" and 255 as "0xFF".
            string displaySlaveID = string.Format("0x{0:X2}", slaveID);
            this.textBox_SlvID.Text = displaySlaveID;

            byte chipID = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            string displayChipID = string.Format("0x{0:X2}", chipID);
            this.textBox_UID1.Text = displayChipID;
            // The same formatted UID1 string fills both the read-only chip ID box and the box used
            // to set a new chip ID.
            this.textBox_SetChipID.Text = displayChipID;

            // The on/off test durations and duties are bytes shown as plain integers.
            byte startTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty;
            this.textBox_StartDuty.Text = startTime.ToString();

            byte startDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration;
            this.textBox_StartDurationTime.Text = startDurationTime.ToString();

            byte stopTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty;
            this.textBox_StopDuty.Text = stopTime.ToString();
            byte stopDurationTime = m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration;
            this.textBox_StopDurationTime.Text = stopDurationTime.ToString();

            // Only the total count comes from the on/off test config.
            UInt16 totalCnt = m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt;
            this.textBox_TotalOnOffCnt.Text = totalCnt.ToString();

            // The done and fail counters are always shown as 0 here, regardless of the loaded
            // configuration.
            totalCnt = 0;
            this.textBox_DoneCnt.Text = totalCnt.ToString();

            totalCnt = 0;
            this.textBox_FailCnt.Text = totalCnt.ToString();

            // Runs before the speed tooltips below, which read m_fMotorSpeedBase.
            CacluCurrenAndSpeedBase();

            // The minimum speed range is half the speed base, truncated to an integer: a base of
            // 3000.0 gives "range:0-1500 integer", and 2999.8 gives 1499. The maximum range uses
            // the whole base, also truncated.
            this.textBox_MinSpeed.ToolTip = string.Format("range:0-{0:d} integer", (int)(m_fMotorSpeedBase / 2.0));
            this.textBox_MaxSpeed.ToolTip = string.Format("range:0-{0:d} integer", (int)m_fMotorSpeedBase);


            // These three base values are stored as strings and shown exactly as stored, with no
            // formatting.
            this.textblock_BoardCurrBase.Text = m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Curr_Base;
            this.textblock_BoardVolBase2.Text = m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Vol_Base2;
            this.textblock_MotorPowerBase.Text = m_sMotorParamCfg.m_sShowBASECfg.strMotor_Power_Base;

            if (this.comboBox_IdleBrakeEn.Items.Count != 2)
            {
                this.comboBox_IdleBrakeEn.Items.Clear();
                this.comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable0"));
                this.comboBox_IdleBrakeEn.Items.Add((string)this.FindResource("Cfg_UserEnable1"));
            }
            // byIdleBrakeEn indexes the two "Cfg_UserEnable" resource strings directly.
            this.comboBox_IdleBrakeEn.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn;
            // The restart-enable, ISD forward mode and LaMd lists belong to adWindow but are
            // filled with the same count guard. Their selections come from m_eSpecialRegCfg.
            if (this.adWindow.comboBox_restaEn.Items.Count != 2)
            {
                this.adWindow.comboBox_restaEn.Items.Clear();
                this.adWindow.comboBox_restaEn.Items.Add((string)this.FindResource("Cfg_UserRestaEn0"));
                this.adWindow.comboBox_restaEn.Items.Add((string)this.FindResource("Cfg_UserRestaEn1"));
            }
            this.adWindow.comboBox_restaEn.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn;
            if (this.adWindow.comboBox_IsdFwMd.Items.Count != 2)
            {
                this.adWindow.comboBox_IsdFwMd.Items.Clear();
                this.adWindow.comboBox_IsdFwMd.Items.Add((string)this.FindResource("Cfg_UserIsdFwMd0"));
                this.adWindow.comboBox_IsdFwMd.Items.Add((string)this.FindResource("Cfg_UserIsdFwMd1"));
            }
            this.adWindow.comboBox_IsdFwMd.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd;
            if (this.adWindow.comboBox_lamd.Items.Count != 2)
            {
                this.adWindow.comboBox_lamd.Items.Clear();
                this.adWindow.comboBox_lamd.Items.Add((string)this.FindResource("Cfg_UserLaMd0"));
                this.adWindow.comboBox_lamd.Items.Add((string)this.FindResource("Cfg_UserLaMd1"));
            }
            this.adWindow.comboBox_lamd.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd;

            if (this.adWindow.comboBox_newFunc.Items.Count != 2)
            {
                // Here the literal order is "Enable" at index 0 and "Disable" at index 1, the
                // reverse of the RsdBrakeEn list. A byNewFunc value of 0 therefore shows "Enable".
                this.adWindow.comboBox_newFunc.Items.Clear();
                this.adWindow.comboBox_newFunc.Items.Add("Enable");
                this.adWindow.comboBox_newFunc.Items.Add("Disable");
            }
            this.adWindow.comboBox_newFunc.SelectedIndex = m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc;

            return 0;
        }
    }
}
