using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;


namespace IxbeZo {
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.MenuItem menuOpen;
        internal System.Windows.Controls.MenuItem menuAbout;
        internal System.Windows.Controls.Image SWIcon;
        internal System.Windows.Controls.Label SWTitle;
        internal System.Windows.Controls.Label SWTitle1;
        internal System.Windows.Controls.Button btn_WinMin;
        internal System.Windows.Controls.Button btn_WinMax;
        internal System.Windows.Controls.Button btn_WinClose;
        internal System.Windows.Controls.CheckBox checkBox_SimulateComm;
        internal System.Windows.Controls.TreeView treeView1;
        internal System.Windows.Controls.GroupBox groupBox1;
        internal System.Windows.Controls.TextBox textBox_SlvID;
        internal System.Windows.Controls.Label label44;
        internal System.Windows.Controls.TextBox textBox_UID1;
        internal System.Windows.Controls.Label label45;
        internal System.Windows.Controls.TextBox textBox_SetI2CAddr;
        internal System.Windows.Controls.TextBox textBox_SetChipID;
        internal System.Windows.Controls.Button btn_ReadID;
        internal System.Windows.Controls.Button btn_WriteID;
        internal System.Windows.Controls.Primitives.StatusBar statusBar1;
        internal System.Windows.Shapes.Ellipse StatusLed;
        internal System.Windows.Controls.TabControl tabControl1;
        internal System.Windows.Controls.TabItem tabItem_SensorBasic;
        internal System.Windows.Controls.GroupBox groupBox_TempParamCfg;
        internal System.Windows.Controls.Label label115;
        internal System.Windows.Controls.Label label_HallComMd;
        internal System.Windows.Controls.Label label117;
        internal System.Windows.Controls.Label label118;
        internal System.Windows.Controls.Label label119;
        internal System.Windows.Controls.Label label120;
        internal System.Windows.Controls.Label label121;
        internal System.Windows.Controls.Label label122;
        internal System.Windows.Controls.Label label123;
        internal System.Windows.Controls.Label label124;
        internal System.Windows.Controls.Label label125;
        internal System.Windows.Controls.Label label126;
        internal System.Windows.Controls.Label label127;
        internal System.Windows.Controls.Label label128;
        internal System.Windows.Controls.Label label129;
        internal System.Windows.Controls.Label label130;
        internal System.Windows.Controls.ComboBox comboBox_HallMode;
        internal System.Windows.Controls.RadioButton radioBtn_HallComMd0;
        internal System.Windows.Controls.RadioButton radioBtn_HallComMd1;
        internal System.Windows.Controls.RadioButton radioBtn_HallComMd3;
        internal System.Windows.Controls.RadioButton radioBtn_HallComMd2;
        internal System.Windows.Controls.RadioButton radioBtn_Hall0RevDis;
        internal System.Windows.Controls.RadioButton radioBtn_Hall0RevEn;
        internal System.Windows.Controls.RadioButton radioBtn_Hall1RevDis;
        internal System.Windows.Controls.RadioButton radioBtn_Hall1RevEn;
        internal System.Windows.Controls.RadioButton radioBtn_Hall2RevDis;
        internal System.Windows.Controls.RadioButton radioBtn_Hall2RevEn;
        internal System.Windows.Controls.ComboBox comboBox_HallFgMd;
        internal System.Windows.Controls.RadioButton radioBtn_HallForMdDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallForMDEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallStaMdDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallStaMdEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallCorMdDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallCorMdEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallPllDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallPllEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallLockSwiDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallLockSwiEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallStaOpDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallStaOpEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallCalMdDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallCallMdEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallSvMdDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallSvMdEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallLockExtEn;
        internal System.Windows.Controls.RadioButton radioBtn_HallLockExtDis;
        internal System.Windows.Controls.RadioButton radioBtn_HallPu0;
        internal System.Windows.Controls.RadioButton radioBtn_HallPu1;
        internal System.Windows.Controls.Slider slider_HallLockSel;
        internal System.Windows.Controls.TextBlock textBlock_HallLockSel;
        internal System.Windows.Controls.Slider slider_HallSwiMd;
        internal System.Windows.Controls.TextBlock textBlock_HallSwiMd;
        internal System.Windows.Controls.GroupBox groupBox_HallLeadAngle;
        internal System.Windows.Controls.Label label131;
        internal System.Windows.Controls.Slider slider_HallLa0;
        internal System.Windows.Controls.TextBlock textBlock_HallLa0;
        internal System.Windows.Controls.Label label132;
        internal System.Windows.Controls.Slider slider_HallLa125;
        internal System.Windows.Controls.TextBlock textBlock_HallLa125;
        internal System.Windows.Controls.Label label133;
        internal System.Windows.Controls.Slider slider_HallLa250;
        internal System.Windows.Controls.TextBlock textBlock_HallLa250;
        internal System.Windows.Controls.Label label134;
        internal System.Windows.Controls.Slider slider_HallLa375;
        internal System.Windows.Controls.TextBlock textBlock_HallLa375;
        internal System.Windows.Controls.Label label135;
        internal System.Windows.Controls.Slider slider_HallLa500;
        internal System.Windows.Controls.TextBlock textBlock_HallLa500;
        internal System.Windows.Controls.Label label136;
        internal System.Windows.Controls.Slider slider_HallLa625;
        internal System.Windows.Controls.TextBlock textBlock_HallLa625;
        internal System.Windows.Controls.Label label137;
        internal System.Windows.Controls.Slider slider_HallLa750;
        internal System.Windows.Controls.TextBlock textBlock_HallLa750;
        internal System.Windows.Controls.Label label138;
        internal System.Windows.Controls.Slider slider_HallLa875;
        internal System.Windows.Controls.TextBlock textBlock_HallLa875;
        internal System.Windows.Controls.Label label139;
        internal System.Windows.Controls.Slider slider_HallLa999;
        internal System.Windows.Controls.TextBlock textBlock_HallLa999;
        internal System.Windows.Controls.ContentControl contentCtrl_HallLaCurve;
        internal System.Windows.Controls.TextBlock textBlock_HallLaCurvePosition;
        internal System.Windows.Controls.RadioButton radioBtn_HallLimSel0;
        internal System.Windows.Controls.RadioButton radioBtn_HallLimSel1;
        internal System.Windows.Controls.RadioButton radioBtn_HallRsv1_0;
        internal System.Windows.Controls.RadioButton radioBtn_HallRsv1_1;
        internal System.Windows.Controls.TabItem tabItem_SensorlessBasic;
        internal System.Windows.Controls.GroupBox groupBox_mortorHwParam;
        internal System.Windows.Controls.Label label_JiDuiShu;
        internal System.Windows.Controls.Label label_DianZu;
        internal System.Windows.Controls.Label label_DianGan;
        internal System.Windows.Controls.Label label_FanDianDongShi;
        internal System.Windows.Controls.Label label_CaiYandDianZu;
        internal System.Windows.Controls.Label label_FanDaBeiShu;
        internal System.Windows.Controls.TextBox textBox_JiDuiShu;
        internal System.Windows.Controls.TextBox textBox_DianZu;
        internal System.Windows.Controls.TextBox textBox_DianGan;
        internal System.Windows.Controls.TextBox textBox_FanDianDongShi;
        internal System.Windows.Controls.TextBox textBox_CaiYandDianZu;
        internal System.Windows.Controls.ComboBox comboBox_FanDaBeiShu;
        internal System.Windows.Controls.TextBox textBox_RV;
        internal System.Windows.Controls.RadioButton radioButton_VdcAdj12;
        internal System.Windows.Controls.RadioButton radioButton_VdcAdj65;
        internal System.Windows.Controls.GroupBox groupBox_FOCParamerters;
        internal System.Windows.Controls.Label label2;
        internal System.Windows.Controls.Label label_PllSmo;
        internal System.Windows.Controls.Label label_AOEN;
        internal System.Windows.Controls.Label label_AOEK3;
        internal System.Windows.Controls.Label label_StaPll;
        internal System.Windows.Controls.Label label6;
        internal System.Windows.Controls.Label label_SinAtan;
        internal System.Windows.Controls.Label label9;
        internal System.Windows.Controls.Label label10;
        internal System.Windows.Controls.Label label11;
        internal System.Windows.Controls.Label label12;
        internal System.Windows.Controls.Label label_EBWMode;
        internal System.Windows.Controls.Label label14;
        internal System.Windows.Controls.Label label15;
        internal System.Windows.Controls.Label label_EBW;
        internal System.Windows.Controls.TextBlock txtBlock_BaseFreq;
        internal System.Windows.Controls.Label label_BaseFreq;
        internal System.Windows.Controls.TextBlock txtBlock_SampleTime;
        internal System.Windows.Controls.Label label_SampleTime;
        internal System.Windows.Controls.TextBlock txtBlock_SpdBw;
        internal System.Windows.Controls.TextBlock txtBlock_EBwMode;
        internal System.Windows.Controls.TextBlock txtBlock_LeadAngle;
        internal System.Windows.Controls.Label label_Angle;
        internal System.Windows.Controls.TextBlock txtBlock_EKNum;
        internal System.Windows.Controls.TextBlock txtBlock_TSMIN;
        internal System.Windows.Controls.TextBlock txtBlock_DTSEL;
        internal System.Windows.Controls.Label label_DTSEL;
        internal System.Windows.Controls.TextBlock txtBlock_KSILDE;
        internal System.Windows.Controls.ComboBox comboBox_SMPMode;
        internal System.Windows.Controls.RadioButton radioButton_PllSmo_Dis;
        internal System.Windows.Controls.RadioButton radioButton_PllSmo_En;
        internal System.Windows.Controls.RadioButton radioBtn_MfpDis;
        internal System.Windows.Controls.RadioButton radioBtn_MfpEn;
        internal System.Windows.Controls.TextBox textBox_MfpEk3;
        internal System.Windows.Controls.RadioButton radioButton_StaPll_Dis;
        internal System.Windows.Controls.RadioButton radioButton_StaPll_En;
        internal System.Windows.Controls.ComboBox comboBox_Seg7En;
        internal System.Windows.Controls.RadioButton radioButton_Atan_Dis;
        internal System.Windows.Controls.RadioButton radioButton_Atan_En;
        internal System.Windows.Controls.RadioButton radioButton_StaSin_Dis;
        internal System.Windows.Controls.RadioButton radioButton_StaSin_En;
        internal System.Windows.Controls.Slider slider_BaseFreq;
        internal System.Windows.Controls.Slider slider_SampleTime;
        internal System.Windows.Controls.Slider slider_SPDBw;
        internal System.Windows.Controls.Slider slider_EBWMode;
        internal System.Windows.Controls.Slider slider_LeadAngle;
        internal System.Windows.Controls.Slider slider_EKNum;
        internal System.Windows.Controls.Slider slider_TSMIN;
        internal System.Windows.Controls.Slider slider_DTSEL;
        internal System.Windows.Controls.Slider slider_KSILDE;
        internal System.Windows.Controls.TextBox textBox_EBw;
        internal System.Windows.Controls.TextBox textBox_AtoBw;
        internal System.Windows.Controls.GroupBox groupBox_StartConfig;
        internal System.Windows.Controls.Label label24;
        internal System.Windows.Controls.Label label25;
        internal System.Windows.Controls.Label label26;
        internal System.Windows.Controls.Label label27;
        internal System.Windows.Controls.Label label28;
        internal System.Windows.Controls.Label label29;
        internal System.Windows.Controls.Label label_StartDuty30;
        internal System.Windows.Controls.ComboBox comboBox_ContrlMode;
        internal System.Windows.Controls.TextBox textBox_StartCurrent;
        internal System.Windows.Controls.TextBox textBox_StartDuty30;
        internal System.Windows.Controls.Label label_StartDutyUnit;
        internal System.Windows.Controls.Slider slider_EFreQAcc;
        internal System.Windows.Controls.TextBlock textBlock_EFreQAcc;
        internal System.Windows.Controls.Slider slider_EFreQMin;
        internal System.Windows.Controls.TextBlock textBlock_EFreQMin;
        internal System.Windows.Controls.Label label32;
        internal System.Windows.Controls.RadioButton radioButton_CloSpeed_0x;
        internal System.Windows.Controls.RadioButton radioButton_CloSpeed_1x;
        internal System.Windows.Controls.RadioButton radioButton_CloSpeed_2x;
        internal System.Windows.Controls.RadioButton radioButton_CloSpeed_4x;
        internal System.Windows.Controls.RadioButton radioButton_EFreQHold_1x;
        internal System.Windows.Controls.RadioButton radioButton_EFreQHold_2x;
        internal System.Windows.Controls.RadioButton radioButton_EFreQHold_4x;
        internal System.Windows.Controls.RadioButton radioButton_EFreQHold_8x;
        internal System.Windows.Controls.GroupBox groupBox_RunConfig;
        internal System.Windows.Controls.Label label33;
        internal System.Windows.Controls.Label label34;
        internal System.Windows.Controls.Label label35;
        internal System.Windows.Controls.Label label36;
        internal System.Windows.Controls.Label label37;
        internal System.Windows.Controls.Label label38;
        internal System.Windows.Controls.Label label39;
        internal System.Windows.Controls.Label label40;
        internal System.Windows.Controls.TextBox textBox_DQKp;
        internal System.Windows.Controls.TextBox textBox_DQKi;
        internal System.Windows.Controls.TextBox textBox_WKp;
        internal System.Windows.Controls.TextBox textBox_WKi;
        internal System.Windows.Controls.Slider slider_WOutMax;
        internal System.Windows.Controls.RadioButton radioButton_StaIncTime_1s;
        internal System.Windows.Controls.RadioButton radioButton_StaIncTime_2s;
        internal System.Windows.Controls.RadioButton radioButton_StaIncTime_4s;
        internal System.Windows.Controls.RadioButton radioButton_StaIncTime_6s;
        internal System.Windows.Controls.Slider slider_StbInc;
        internal System.Windows.Controls.Slider slider_StaInc;
        internal System.Windows.Controls.TextBlock textBlock_StbInc;
        internal System.Windows.Controls.TextBlock textBlock_StaInc;
        internal System.Windows.Controls.RadioButton radioBtn_ITripEn0;
        internal System.Windows.Controls.RadioButton radioBtn_ITripEn1;
        internal System.Windows.Controls.TextBox textBox_WOutMax;
        internal System.Windows.Controls.Label label42;
        internal System.Windows.Controls.TextBlock textBlock_WOutMax;
        internal System.Windows.Controls.TabItem tabItem_Function;
        internal System.Windows.Controls.GroupBox groupBox_AligneCfg;
        internal System.Windows.Controls.Label label49;
        internal System.Windows.Controls.Label label52;
        internal System.Windows.Controls.Label label53;
        internal System.Windows.Controls.Label label54;
        internal System.Windows.Controls.Label label50;
        internal System.Windows.Controls.Label label51;
        internal System.Windows.Controls.Label label56;
        internal System.Windows.Controls.Label label55;
        internal System.Windows.Controls.ComboBox comboBox_RPDAlign;
        internal System.Windows.Controls.RadioButton radioBtn_RPD10_6us;
        internal System.Windows.Controls.RadioButton radioBtn_RPD10_4us;
        internal System.Windows.Controls.RadioButton radioBtn_RPD11_2us;
        internal System.Windows.Controls.RadioButton radioBtn_RPD11_4us;
        internal System.Windows.Controls.Slider slider_RPD12;
        internal System.Windows.Controls.TextBlock textBlock_RPD12;
        internal System.Windows.Controls.RadioButton radioBtn_RPD20_6us;
        internal System.Windows.Controls.RadioButton radioBtn_RPD20_4us;
        internal System.Windows.Controls.Slider slider_AlignDuty;
        internal System.Windows.Controls.TextBlock textBlock_AlignDuty;
        internal System.Windows.Controls.Slider slider_AlignTime;
        internal System.Windows.Controls.TextBlock textBlock_AlignTime;
        internal System.Windows.Controls.Slider slider_RPD21;
        internal System.Windows.Controls.TextBlock textBlock_RPD21;
        internal System.Windows.Controls.GroupBox groupBox_ShunniWindConfig;
        internal System.Windows.Controls.Label label80;
        internal System.Windows.Controls.ComboBox comboBox_RSDMode;
        internal System.Windows.Controls.Label label81;
        internal System.Windows.Controls.Label label82;
        internal System.Windows.Controls.Label label83;
        internal System.Windows.Controls.RadioButton radioBtn_IsdFltSel0;
        internal System.Windows.Controls.RadioButton radioBtn_IsdFltSel1;
        internal System.Windows.Controls.RadioButton radioBtn_IsdFltSel2;
        internal System.Windows.Controls.RadioButton radioBtn_IsdFltSel3;
        internal System.Windows.Controls.RadioButton radioBtn_RvsAlignEn0;
        internal System.Windows.Controls.RadioButton radioBtn_RvsAlignEn1;
        internal System.Windows.Controls.Slider slider_StaticSpeed;
        internal System.Windows.Controls.RadioButton radioBtn_ThresholdL;
        internal System.Windows.Controls.RadioButton radioBtn_ThresholdH;
        internal System.Windows.Controls.Slider slider_IsdMd2Time;
        internal System.Windows.Controls.TextBlock textBlock_IsdMd2Time;
        internal System.Windows.Controls.TextBlock textBlock_StaticSpeed;
        internal System.Windows.Controls.RadioButton radioBtn_ForwardStaSpeed_1x;
        internal System.Windows.Controls.RadioButton radioBtn_ForwardStaSpeed_2x;
        internal System.Windows.Controls.RadioButton radioBtn_ForwardStaSpeed_4x;
        internal System.Windows.Controls.RadioButton radioBtn_ForwardStaSpeed_8x;
        internal System.Windows.Controls.Slider slider_ReverseBrakeSpeed;
        internal System.Windows.Controls.TextBlock textBlock_ReverseBrakeSpeed;
        internal System.Windows.Controls.TextBox textBox_HaDu;
        internal System.Windows.Controls.TextBox textBox_HaTi;
        internal System.Windows.Controls.TextBox textBox_HallAlignSpeed;
        internal System.Windows.Controls.ComboBox comboBox_RsdBrakeEn;
        internal System.Windows.Controls.ComboBox comboBox_FgDiv;
        internal System.Windows.Controls.ComboBox comboBox_FgMul;
        internal System.Windows.Controls.ComboBox comboBox_FgRdMd;
        internal System.Windows.Controls.RadioButton radioBtn_FgIdleSetDis;
        internal System.Windows.Controls.RadioButton radioBtn_FgIdleSetEn;
        internal System.Windows.Controls.RadioButton radioBtn_RdsPu0;
        internal System.Windows.Controls.RadioButton radioBtn_RdsPu1;
        internal System.Windows.Controls.Label label_FGCloseDelaySet;
        internal System.Windows.Controls.RadioButton radioBtn_04s;
        internal System.Windows.Controls.RadioButton radioBtn_08s;
        internal System.Windows.Controls.RadioButton radioBtn_12s;
        internal System.Windows.Controls.RadioButton radioBtn_16s;
        internal System.Windows.Controls.ComboBox comboBox_SpdCtrlMD;
        internal System.Windows.Controls.ComboBox comboBox_StartClk;
        internal System.Windows.Controls.ComboBox comboBox_SpeedVSet;
        internal System.Windows.Controls.RadioButton radioButton_PwmOnOffhys0;
        internal System.Windows.Controls.RadioButton radioButton_PwmOnOffhys1;
        internal System.Windows.Controls.RadioButton radioBtn_IripRe0;
        internal System.Windows.Controls.RadioButton radioBtn_IripRe1;
        internal System.Windows.Controls.RadioButton radioBtn_QuickStaDis;
        internal System.Windows.Controls.RadioButton radioBtn_QuickStaEn;
        internal System.Windows.Controls.TabItem tabItem_Curve;
        internal System.Windows.Controls.GroupBox groupBox_ExtendCfg;
        internal System.Windows.Controls.Label label_LimitSpeed;
        internal System.Windows.Controls.TextBox textBox_LimitSpeed;
        internal System.Windows.Controls.Label label_PwmOffDis;
        internal System.Windows.Controls.RadioButton radioBtn_PwmOffDis;
        internal System.Windows.Controls.RadioButton radioBtn_PwmOffEn;
        internal System.Windows.Controls.Label label19;
        internal System.Windows.Controls.RadioButton radioBtn_PwmRevDis;
        internal System.Windows.Controls.RadioButton radioBtn_PwmRevEn;
        internal System.Windows.Controls.Label label20;
        internal System.Windows.Controls.RadioButton radioBtn_CurveSpdDis;
        internal System.Windows.Controls.RadioButton radioBtn_CurveSpdEn;
        internal System.Windows.Controls.GroupBox groupBox_CurveCfg;
        internal System.Windows.Controls.Label label_MinSpeed;
        internal System.Windows.Controls.Label label_MaxSpeed;
        internal System.Windows.Controls.Label label_YMaxSel;
        internal System.Windows.Controls.Label label_PwmX98;
        internal System.Windows.Controls.Label label_XON0;
        internal System.Windows.Controls.Label label_XON;
        internal System.Windows.Controls.Label label_YON;
        internal System.Windows.Controls.Label label_Y25;
        internal System.Windows.Controls.Label label_Y50;
        internal System.Windows.Controls.Label label_Y75;
        internal System.Windows.Controls.TextBox textBox_MinSpeed;
        internal System.Windows.Controls.TextBox textBox_MaxSpeed;
        internal System.Windows.Controls.Slider slider_YMaxSel;
        internal System.Windows.Controls.TextBox textBox_YMaxSel;
        internal System.Windows.Controls.TextBlock textBlock_YMaxSel;
        internal System.Windows.Controls.RadioButton radioBtn_PwmX98Dis;
        internal System.Windows.Controls.RadioButton radioBtn_PwmX98En;
        internal System.Windows.Controls.Slider slider_XON0;
        internal System.Windows.Controls.TextBox textBox_XON0;
        internal System.Windows.Controls.TextBlock textBlock_XON0;
        internal System.Windows.Controls.Label label_XON0_Percent;
        internal System.Windows.Controls.Slider slider_XON;
        internal System.Windows.Controls.TextBox textBox_XON;
        internal System.Windows.Controls.TextBlock textBlock_XON;
        internal System.Windows.Controls.Label label_XON_Percent;
        internal System.Windows.Controls.Slider slider_YON;
        internal System.Windows.Controls.TextBox textBox_YON;
        internal System.Windows.Controls.TextBlock textBlock_YON;
        internal System.Windows.Controls.Label label_YON_Percent;
        internal System.Windows.Controls.Slider slider_Y25;
        internal System.Windows.Controls.TextBox textBox_Y25;
        internal System.Windows.Controls.TextBlock textBlock_Y25;
        internal System.Windows.Controls.Label label_Y25_Percent;
        internal System.Windows.Controls.Slider slider_Y50;
        internal System.Windows.Controls.TextBox textBox_Y50;
        internal System.Windows.Controls.TextBlock textBlock_Y50;
        internal System.Windows.Controls.Label label_Y50_Percent;
        internal System.Windows.Controls.Slider slider_Y75;
        internal System.Windows.Controls.TextBox textBox_Y75;
        internal System.Windows.Controls.TextBlock textBlock_Y75;
        internal System.Windows.Controls.Label label_Y75_Percent;
        internal System.Windows.Controls.GroupBox groupBox_Curve;
        internal System.Windows.Controls.Grid gridCLCurve;
        internal System.Windows.Controls.Label labelPWM;
        internal System.Windows.Controls.Label labelRPM;
        internal System.Windows.Controls.TabItem tabItem_Protect;
        internal System.Windows.Controls.GroupBox groupBox_ProtectConfig;
        internal System.Windows.Controls.ComboBox comboBox_FaultRestoreTimes;
        internal System.Windows.Controls.RadioButton radioBtn_LossPhaseDis;
        internal System.Windows.Controls.RadioButton radioBtn_LossPhaseEn;
        internal System.Windows.Controls.RadioButton radioBtn_Lock0Dis;
        internal System.Windows.Controls.RadioButton radioBtn_Lock0En;
        internal System.Windows.Controls.RadioButton radioBtn_Lock1Dis;
        internal System.Windows.Controls.RadioButton radioBtn_Lock1En;
        internal System.Windows.Controls.RadioButton radioBtn_Lock2Dis;
        internal System.Windows.Controls.RadioButton radioBtn_Lock2En;
        internal System.Windows.Controls.Slider slider_LockEmf;
        internal System.Windows.Controls.TextBox TextBox_LockEmf;
        internal System.Windows.Controls.Slider slider_LimitITrip;
        internal System.Windows.Controls.TextBox textBox_LimitITrip;
        internal System.Windows.Controls.RadioButton radioBtn_OcpDis0;
        internal System.Windows.Controls.RadioButton radioBtn_OcpDis1;
        internal System.Windows.Controls.TextBox textBox_OcpDa;
        internal System.Windows.Controls.TextBlock textBlock_OcpDa_Voltage;
        internal System.Windows.Controls.RadioButton radioBtn_OcpSel0;
        internal System.Windows.Controls.RadioButton radioBtn_OcpSel1;
        internal System.Windows.Controls.RadioButton radioBtn_OcpSel2;
        internal System.Windows.Controls.RadioButton radioBtn_OcpSel3;
        internal System.Windows.Controls.RadioButton radioBtn_OuvpThr0;
        internal System.Windows.Controls.RadioButton radioBtn_OuvpThr1;
        internal System.Windows.Controls.Slider slider_UvpThr;
        internal System.Windows.Controls.TextBox textBox_UvpThr;
        internal System.Windows.Controls.Slider slider_OvpThr;
        internal System.Windows.Controls.TextBox textBox_OvpThr;
        internal System.Windows.Controls.RadioButton radioBtn_EtcEn0;
        internal System.Windows.Controls.RadioButton radioBtn_EtcEn1;
        internal System.Windows.Controls.RadioButton radioBtn_OcpMod0;
        internal System.Windows.Controls.RadioButton radioBtn_OcpMod1;
        internal System.Windows.Controls.RadioButton radioBtn_OcpMod2;
        internal System.Windows.Controls.TextBox textBox_LPNorhCur;
        internal System.Windows.Controls.TextBox textBox_LockMinSpeed;
        internal System.Windows.Controls.TextBox textBox_LockMaxSpeed;
        internal System.Windows.Controls.Label label_idlebrake_en;
        internal System.Windows.Controls.ComboBox comboBox_IdleBrakeEn;
        internal System.Windows.Controls.Button btn_advancedOptions;
        internal System.Windows.Controls.RadioButton radioBtn_CarrierSel0;
        internal System.Windows.Controls.RadioButton radioBtn_CarrierSel1;
        internal System.Windows.Controls.RadioButton radioBtn_CarrierSel2;
        internal System.Windows.Controls.RadioButton radioBtn_CarrierSel3;
        internal System.Windows.Controls.RadioButton radioBtn_SlpDis0;
        internal System.Windows.Controls.RadioButton radioBtn_SlpDis1;
        internal System.Windows.Controls.RadioButton radioBtn_McOffSel0;
        internal System.Windows.Controls.RadioButton radioBtn_McOffSel1;
        internal System.Windows.Controls.RadioButton radioBtn_McOffSel2;
        internal System.Windows.Controls.RadioButton radioBtn_McOffSel3;
        internal System.Windows.Controls.RadioButton radioBtn_IdleTime0;
        internal System.Windows.Controls.RadioButton radioBtn_IdleTime1;
        internal System.Windows.Controls.RadioButton radioBtn_IdleTime2;
        internal System.Windows.Controls.RadioButton radioBtn_IdleTime3;
        internal System.Windows.Controls.TextBox textBox_SpdBlk0;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk0_InSpeed;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk0_OutSpeed;
        internal System.Windows.Controls.TextBox textBox_SpdBlk1;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk1_InSpeed;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk1_OutSpeed;
        internal System.Windows.Controls.TextBox textBox_SpdBlk2;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk2_InSpeed;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlk2_OutSpeed;
        internal System.Windows.Controls.TextBox textBox_SpdBlkWid;
        internal System.Windows.Controls.TextBlock textBlock_SpdBlkWid_Speed;
        internal System.Windows.Controls.Slider slider_TheCompSel;
        internal System.Windows.Controls.TextBlock textBox_TheCompSel;
        internal System.Windows.Controls.RadioButton radioBtn_PwrFltSel0;
        internal System.Windows.Controls.RadioButton radioBtn_PwrFltSel1;
        internal System.Windows.Controls.RadioButton radioBtn_PwrFltSel2;
        internal System.Windows.Controls.RadioButton radioBtn_PwrFltSel3;
        internal System.Windows.Controls.ComboBox comboBox_CmpModeSel;
        internal System.Windows.Controls.RadioButton radioBtn_Cmp0Phy0;
        internal System.Windows.Controls.RadioButton radioBtn_Cmp0Phy1;
        internal System.Windows.Controls.RadioButton radioBtn_Cmp0Phy2;
        internal System.Windows.Controls.RadioButton radioBtn_Cmp0Phy3;
        internal System.Windows.Controls.RadioButton radioBtn_AmpSingle0;
        internal System.Windows.Controls.RadioButton radioBtn_AmpSingle1;
        internal System.Windows.Controls.RadioButton radioBtn_AmpFs0;
        internal System.Windows.Controls.RadioButton radioBtn_AmpFs1;
        internal System.Windows.Controls.RadioButton radioBtn_DirInv0;
        internal System.Windows.Controls.RadioButton radioBtn_DirInv1;
        internal System.Windows.Controls.RadioButton radioBtn_DirEn00;
        internal System.Windows.Controls.RadioButton radioBtn_DirEn01;
        internal System.Windows.Controls.RadioButton radioBtn_DirEn10;
        internal System.Windows.Controls.RadioButton radioBtn_DirEn11;
        internal System.Windows.Controls.Slider slider_LimitSel;
        internal System.Windows.Controls.TextBlock textBlock_LimitSel;
        internal System.Windows.Controls.TabItem tabItem_Display;
        internal System.Windows.Controls.GroupBox groupBox4;
        internal System.Windows.Controls.Label label87;
        internal System.Windows.Controls.Label label88;
        internal System.Windows.Controls.RadioButton radioBtn_dbgmd0;
        internal System.Windows.Controls.RadioButton radioBtn_dbgmd1;
        internal System.Windows.Controls.RadioButton radioBtn_dbgmd2;
        internal System.Windows.Controls.RadioButton radioBtn_dbgmd3;
        internal System.Windows.Controls.Label label89;
        internal System.Windows.Controls.Label label90;
        internal System.Windows.Controls.Label label91;
        internal System.Windows.Controls.Label label92;
        internal System.Windows.Controls.Label label93;
        internal System.Windows.Controls.Slider slider_SpdCtrl;
        internal System.Windows.Controls.TextBox textBox_SpdCtrl;
        internal System.Windows.Controls.Label label94;
        internal System.Windows.Controls.RadioButton radioBtn_MotorDirDis;
        internal System.Windows.Controls.RadioButton radioBtn_MotorDirEn;
        internal System.Windows.Controls.RadioButton radioBtn_PwmDis;
        internal System.Windows.Controls.RadioButton radioBtn_PwmEn;
        internal System.Windows.Controls.ComboBox comboBox_FocDebug12;
        internal System.Windows.Controls.ComboBox comboBox_FocDebug34;
        internal System.Windows.Controls.TextBox textBox_MotorStatus;
        internal System.Windows.Controls.Label lblMessage;
        internal System.Windows.Controls.Button flagEllipse;
        internal System.Windows.Controls.Label label_Speed;
        internal System.Windows.Controls.TextBox textBox_TargetSpeed;
        internal System.Windows.Controls.Label label_rpm;
        internal System.Windows.Controls.Label label_BoardCurrBase;
        internal System.Windows.Controls.TextBlock textblock_BoardCurrBase;
        internal System.Windows.Controls.Label label_BoardVolBase2;
        internal System.Windows.Controls.TextBlock textblock_BoardVolBase2;
        internal System.Windows.Controls.Label label_MotorPowerBase;
        internal System.Windows.Controls.TextBlock textblock_MotorPowerBase;
        internal System.Windows.Controls.GroupBox groupBox5;
        internal System.Windows.Controls.Label label30;
        internal System.Windows.Controls.TextBox textBox_FaultStatus;
        internal System.Windows.Controls.Button ellipse_DuZhan;
        internal System.Windows.Controls.Button ellipse_LossPhase;
        internal System.Windows.Controls.Button ellipse_OverVoltage;
        internal System.Windows.Controls.Button ellipse_UnderVoltage;
        internal System.Windows.Controls.Button ellipse_OverTemp;
        internal System.Windows.Controls.Button ellipse_OverCurrent;
        internal System.Windows.Controls.Button ellipse_IrefErr;
        internal System.Windows.Controls.Button ellipse_HallAbn;
        internal System.Windows.Controls.Label label_DuZhan;
        internal System.Windows.Controls.Label label_PhaseLoss;
        internal System.Windows.Controls.Label label_OVOL;
        internal System.Windows.Controls.Label label_UVOL;
        internal System.Windows.Controls.Label label_TSD;
        internal System.Windows.Controls.Label label_OCP;
        internal System.Windows.Controls.GroupBox groupBox7;
        internal System.Windows.Controls.Label label31;
        internal System.Windows.Controls.Label label_OMEGA;
        internal System.Windows.Controls.Label label_UDC;
        internal System.Windows.Controls.Label label_WOUT;
        internal System.Windows.Controls.Label label_UQ;
        internal System.Windows.Controls.Label label_UD;
        internal System.Windows.Controls.Label label_IA_MAX;
        internal System.Windows.Controls.Label label_IB_MAX;
        internal System.Windows.Controls.Label label_ITRIP;
        internal System.Windows.Controls.Label label_HallOmega;
        internal System.Windows.Controls.Label label_IPDPOSITION;
        internal System.Windows.Controls.TextBox textBox_THETA;
        internal System.Windows.Controls.TextBox textBox_OMEGA;
        internal System.Windows.Controls.TextBox textBox_UDC;
        internal System.Windows.Controls.TextBox textBox_WOUT;
        internal System.Windows.Controls.TextBox textBox_UQ;
        internal System.Windows.Controls.TextBox textBox_UD;
        internal System.Windows.Controls.TextBox textBox_IA_MAX;
        internal System.Windows.Controls.TextBox textBox_IB_MAX;
        internal System.Windows.Controls.TextBox textBox_ITRIP;
        internal System.Windows.Controls.TextBox textBox_HallOmega;
        internal System.Windows.Controls.TextBox textBox_IPDPOSITION;
        internal System.Windows.Controls.Label label_IA_AREF;
        internal System.Windows.Controls.Label label_IB_AREF;
        internal System.Windows.Controls.Label label_IC_AREF;
        internal System.Windows.Controls.Label label_EMF;
        internal System.Windows.Controls.Label label_PWM_REAL;
        internal System.Windows.Controls.Label label_IQFDB;
        internal System.Windows.Controls.Label label_tim_arr;
        internal System.Windows.Controls.Label label_IC_MAX;
        internal System.Windows.Controls.Label label_POWER;
        internal System.Windows.Controls.Label label_RSV;
        internal System.Windows.Controls.TextBox textBox_IA_AREF;
        internal System.Windows.Controls.TextBox textBox_IB_AREF;
        internal System.Windows.Controls.TextBox textBox_IC_AREF;
        internal System.Windows.Controls.TextBox textBox_EMF;
        internal System.Windows.Controls.TextBox textBox_PWM_REAL;
        internal System.Windows.Controls.TextBox textBox_IQFDB;
        internal System.Windows.Controls.TextBox textBox_tim_arr;
        internal System.Windows.Controls.TextBox textBox_IC_MAX;
        internal System.Windows.Controls.TextBox textBox_POWER;
        internal System.Windows.Controls.TextBox textBox_RSV;
        internal System.Windows.Controls.TextBox textBox_StatusReg_SpdCtrl;
        internal System.Windows.Controls.GroupBox groupBox2;
        internal System.Windows.Controls.Label label_OnOffEn;
        internal System.Windows.Controls.Label label_StartDuty;
        internal System.Windows.Controls.Label label_StopDuty;
        internal System.Windows.Controls.Label label_TotalCnt;
        internal System.Windows.Controls.Label label_StartTime;
        internal System.Windows.Controls.Label label_StopTime;
        internal System.Windows.Controls.Label label_ExeCnt;
        internal System.Windows.Controls.Label label_FailCnt;
        internal System.Windows.Controls.CheckBox checkBox_EnNewOnOffTest;
        internal System.Windows.Controls.TextBox textBox_StartDuty;
        internal System.Windows.Controls.TextBox textBox_StopDuty;
        internal System.Windows.Controls.TextBox textBox_TotalOnOffCnt;
        internal System.Windows.Controls.TextBox textBox_StartDurationTime;
        internal System.Windows.Controls.TextBox textBox_StopDurationTime;
        internal System.Windows.Controls.TextBox textBox_DoneCnt;
        internal System.Windows.Controls.TextBox textBox_FailCnt;
        internal System.Windows.Controls.Label label_StartUnit;
        internal System.Windows.Controls.Label label_StopUnit;
        internal System.Windows.Controls.Label label_StartDurationUnit;
        internal System.Windows.Controls.Label label_StopDurationUnit;
        internal System.Windows.Controls.CheckBox checkBox_DirSwitch;
        internal System.Windows.Controls.TabItem tabItem_OnOff;
        internal System.Windows.Controls.GroupBox groupBox_TempSolution;
        internal System.Windows.Controls.Label label21;
        internal System.Windows.Controls.Label label22;
        internal System.Windows.Controls.Label label23;
        internal System.Windows.Controls.ComboBox comboBox_HallMd;
        internal System.Windows.Controls.ComboBox comboBox_HallSwiMd;
        internal System.Windows.Controls.ComboBox comboBox_PwmFlgSel;
        internal System.Windows.Controls.Label label73;
        internal System.Windows.Controls.Label label84;
        internal System.Windows.Controls.TextBox textBox_A8;
        internal System.Windows.Controls.Label label48;
        internal System.Windows.Controls.Label label57;
        internal System.Windows.Controls.Label label58;
        internal System.Windows.Controls.TextBox textBox_A9;
        internal System.Windows.Controls.TextBox textBox_AA;
        internal System.Windows.Controls.TextBox textBox_AB;
        internal System.Windows.Controls.TextBox textBox_AC;
        internal System.Windows.Controls.Label label59;
        internal System.Windows.Controls.Label label68;
        internal System.Windows.Controls.TextBox textBox_AD;
        internal System.Windows.Controls.Label label70;
        internal System.Windows.Controls.Label label71;
        internal System.Windows.Controls.Label label85;
        internal System.Windows.Controls.TextBox textBox_AE;
        internal System.Windows.Controls.TextBox textBox_AF;
        internal System.Windows.Controls.TextBox textBox_B0;
        internal System.Windows.Controls.TextBox textBox_B1;
        internal System.Windows.Controls.Label label43;
        internal System.Windows.Controls.Label label46;
        internal System.Windows.Controls.Label label47;
        internal System.Windows.Controls.TextBox textBox_B2;
        internal System.Windows.Controls.TextBox textBox_B3;
        internal System.Windows.Controls.TextBox textBox_B4;
        internal System.Windows.Controls.Label label95;
        internal System.Windows.Controls.Label label96;
        internal System.Windows.Controls.Label label97;
        internal System.Windows.Controls.TextBox textBox_B5;
        internal System.Windows.Controls.TextBox textBox_B6;
        internal System.Windows.Controls.TextBox textBox_B7;
        internal System.Windows.Controls.Label label98;
        internal System.Windows.Controls.TextBox textBox_94;
        internal System.Windows.Controls.Label label99;
        internal System.Windows.Controls.TextBox textBox_mpf_k3;
        internal System.Windows.Controls.Label label100;
        internal System.Windows.Controls.TextBox textBox_B8;
        internal System.Windows.Controls.Label label101;
        internal System.Windows.Controls.TextBox textBox_B9;
        internal System.Windows.Controls.Label label102;
        internal System.Windows.Controls.TextBox textBox_BA;
        internal System.Windows.Controls.Label label103;
        internal System.Windows.Controls.TextBox textBox_BB;
        internal System.Windows.Controls.Label label104;
        internal System.Windows.Controls.TextBox textBox_BC;
        internal System.Windows.Controls.Label label105;
        internal System.Windows.Controls.TextBox textBox_BD;
        internal System.Windows.Controls.Label label106;
        internal System.Windows.Controls.TextBox textBox_BE;
        internal System.Windows.Controls.Label label107;
        internal System.Windows.Controls.TextBox textBox_BF;
        internal System.Windows.Controls.Label label108;
        internal System.Windows.Controls.TextBox textBox_97;
        internal System.Windows.Controls.Label label109;
        internal System.Windows.Controls.TextBox textBox_98;
        internal System.Windows.Controls.Label label110;
        internal System.Windows.Controls.TextBox textBox_99;
        internal System.Windows.Controls.Label label111;
        internal System.Windows.Controls.TextBox textBox_9A;
        internal System.Windows.Controls.Label label112;
        internal System.Windows.Controls.TextBox textBox_9B;
        internal System.Windows.Controls.Label label113;
        internal System.Windows.Controls.TextBox textBox_A1;
        internal System.Windows.Controls.Label label114;
        internal System.Windows.Controls.TextBox textBox_A2;
        internal System.Windows.Controls.TabItem tabItem_Download;
        internal System.Windows.Controls.Button btn_Generate;
        internal System.Windows.Controls.Button btn_WriteEfuse;
        internal System.Windows.Controls.Button btn_Erase;
        internal System.Windows.Controls.Button btn_Verify;
        internal System.Windows.Controls.Button btn_Open;
        internal System.Windows.Controls.Label label_CodeFile;
        internal System.Windows.Controls.TextBox textBox_CodeFile;
        internal System.Windows.Controls.Label label_SrcCrc;
        internal System.Windows.Controls.Button ellipse_Verify;
        internal System.Windows.Controls.Label label_TargetCrc;
        internal System.Windows.Controls.Label label_VerifyStatus;
        internal System.Windows.Controls.Label label_SrcCodeFile;
        internal System.Windows.Controls.Label label_ChipCode;
        internal System.Windows.Controls.CheckBox checkBox_EnableWritingMode;
        internal System.Windows.Controls.Label label_WriteFile;
        internal System.Windows.Controls.Label label_VerifyFile;
        internal System.Windows.Controls.TextBox textBox_TotalCnt;
        internal System.Windows.Controls.TextBox textBox_PassedCnt;
        internal System.Windows.Controls.TextBox textBox_FailedCnt;
        internal System.Windows.Controls.Label label_CodeFileAddress;
        internal System.Windows.Controls.Label label_Bin_I2CAddr;
        internal System.Windows.Controls.Button btnDebug;
        internal System.Windows.Controls.Button btnStartBw;
        internal System.Windows.Controls.Button btn_OnOffTest;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/QuabeFen;component/mainwindow.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(this.Window_KeyDown);
            return;
            case 2:
            this.menuOpen = ((System.Windows.Controls.MenuItem)(target));
            this.menuOpen.Click += new System.Windows.RoutedEventHandler(this.menuOpen_Click);
            return;
            case 3:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuSave_Click);
            return;
            case 4:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuLoadDefaultCfg_Click);
            return;
            case 5:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuDebug_Click);
            return;
            case 6:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuStop_Click);
            return;
            case 7:
            this.menuAbout = ((System.Windows.Controls.MenuItem)(target));
            this.menuAbout.Click += new System.Windows.RoutedEventHandler(this.menuAbout_Click);
            return;
            case 8:
            ((System.Windows.Controls.WrapPanel)(target)).MouseMove += new System.Windows.Input.MouseEventHandler(this.TitleBar_MouseMove);
            return;
            case 9:
            this.SWIcon = ((System.Windows.Controls.Image)(target));
            return;
            case 10:
            this.SWTitle = ((System.Windows.Controls.Label)(target));
            return;
            case 11:
            this.SWTitle1 = ((System.Windows.Controls.Label)(target));
            return;
            case 12:
            this.btn_WinMin = ((System.Windows.Controls.Button)(target));
            this.btn_WinMin.Click += new System.Windows.RoutedEventHandler(this.btn_WinMin_Click);
            return;
            case 13:
            this.btn_WinMax = ((System.Windows.Controls.Button)(target));
            this.btn_WinMax.Click += new System.Windows.RoutedEventHandler(this.btn_WinMax_Click);
            return;
            case 14:
            this.btn_WinClose = ((System.Windows.Controls.Button)(target));
            this.btn_WinClose.Click += new System.Windows.RoutedEventHandler(this.btn_WinClose_Click);
            return;
            case 15:
            this.checkBox_SimulateComm = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 16:
            this.treeView1 = ((System.Windows.Controls.TreeView)(target));
            this.treeView1.SelectedItemChanged += new System.Windows.RoutedPropertyChangedEventHandler<object>(this.treeView1_SelectedItemChanged);
            return;
            case 17:
            this.groupBox1 = ((System.Windows.Controls.GroupBox)(target));
            return;
            case 18:
            this.textBox_SlvID = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SlvID.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SlvID_LostFocus);
            return;
            case 19:
            this.label44 = ((System.Windows.Controls.Label)(target));
            return;
            case 20:
            this.textBox_UID1 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_UID1.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_UID1_LostFocus);
            return;
            case 21:
            this.label45 = ((System.Windows.Controls.Label)(target));
            return;
            case 22:
            this.textBox_SetI2CAddr = ((System.Windows.Controls.TextBox)(target));
            return;
        case 23:
            this.textBox_SetChipID = ((System.Windows.Controls.TextBox)(target));
            return;
        case 24:
            this.btn_ReadID = ((System.Windows.Controls.Button)(target));
            this.btn_ReadID.Click += new System.Windows.RoutedEventHandler(this.btn_ReadID_Click);
            return;
        case 25:
            this.btn_WriteID = ((System.Windows.Controls.Button)(target));
            this.btn_WriteID.Click += new System.Windows.RoutedEventHandler(this.btn_WriteID_Click);
            return;
        case 26:
            this.statusBar1 = ((System.Windows.Controls.Primitives.StatusBar)(target));
            return;
        case 27:
            this.StatusLed = ((System.Windows.Shapes.Ellipse)(target));
            return;
        case 28:
            this.tabControl1 = ((System.Windows.Controls.TabControl)(target));
            this.tabControl1.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.tabControl1_SelectionChanged);
            return;
        case 29:
            this.tabItem_SensorBasic = ((System.Windows.Controls.TabItem)(target));
            return;
        case 30:
            this.groupBox_TempParamCfg = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 31:
            this.label115 = ((System.Windows.Controls.Label)(target));
            return;
        case 32:
            this.label_HallComMd = ((System.Windows.Controls.Label)(target));
            return;
        case 33:
            this.label117 = ((System.Windows.Controls.Label)(target));
            return;
        case 34:
            this.label118 = ((System.Windows.Controls.Label)(target));
            return;
        case 35:
            this.label119 = ((System.Windows.Controls.Label)(target));
            return;
        case 36:
            this.label120 = ((System.Windows.Controls.Label)(target));
            return;
        case 37:
            this.label121 = ((System.Windows.Controls.Label)(target));
            return;
        case 38:
            this.label122 = ((System.Windows.Controls.Label)(target));
            return;
        case 39:
            this.label123 = ((System.Windows.Controls.Label)(target));
            return;
        case 40:
            this.label124 = ((System.Windows.Controls.Label)(target));
            return;
        case 41:
            this.label125 = ((System.Windows.Controls.Label)(target));
            return;
        case 42:
            this.label126 = ((System.Windows.Controls.Label)(target));
            return;
        case 43:
            this.label127 = ((System.Windows.Controls.Label)(target));
            return;
        case 44:
            this.label128 = ((System.Windows.Controls.Label)(target));
            return;
        case 45:
            this.label129 = ((System.Windows.Controls.Label)(target));
            return;
        case 46:
            this.label130 = ((System.Windows.Controls.Label)(target));
            return;
        case 47:
            this.comboBox_HallMode = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_HallMode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_HallMode_SelectionChanged);
            return;
        case 48:
            this.radioBtn_HallComMd0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 49:
            this.radioBtn_HallComMd1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 50:
            this.radioBtn_HallComMd3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 51:
            this.radioBtn_HallComMd2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 52:
            this.radioBtn_Hall0RevDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall0RevDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall0RevDis_Checked);
            return;
        case 53:
            this.radioBtn_Hall0RevEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall0RevEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall0RevEn_Checked);
            return;
        case 54:
            this.radioBtn_Hall1RevDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall1RevDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall1RevDis_Checked);
            return;
        case 55:
            this.radioBtn_Hall1RevEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall1RevEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall1RevEn_Checked);
            return;
        case 56:
            this.radioBtn_Hall2RevDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall2RevDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall2RevDis_Checked);
            return;
        case 57:
            this.radioBtn_Hall2RevEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_Hall2RevEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_Hall2RevEn_Checked);
            return;
        case 58:
            this.comboBox_HallFgMd = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_HallFgMd.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_HallFgMd_SelectionChanged);
            return;
        case 59:
            this.radioBtn_HallForMdDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 60:
            this.radioBtn_HallForMDEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 61:
            this.radioBtn_HallStaMdDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallStaMdDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallStaMdDis_Checked);
            return;
        case 62:
            this.radioBtn_HallStaMdEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallStaMdEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallStaMdEn_Checked);
            return;
        case 63:
            this.radioBtn_HallCorMdDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallCorMdDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallCorMdDis_Checked);
            return;
        case 64:
            this.radioBtn_HallCorMdEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallCorMdEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallCorMdEn_Checked);
            return;
        case 65:
            this.radioBtn_HallPllDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 66:
            this.radioBtn_HallPllEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 67:
            this.radioBtn_HallLockSwiDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 68:
            this.radioBtn_HallLockSwiEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 69:
            this.radioBtn_HallStaOpDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallStaOpDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallStaOpDis_Checked);
            return;
        case 70:
            this.radioBtn_HallStaOpEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallStaOpEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallStaOpEn_Checked);
            return;
        case 71:
            this.radioBtn_HallCalMdDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 72:
            this.radioBtn_HallCallMdEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 73:
            this.radioBtn_HallSvMdDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallSvMdDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallSvMdDis_Checked);
            return;
        case 74:
            this.radioBtn_HallSvMdEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_HallSvMdEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_HallSvMdEn_Checked);
            return;
        case 75:
            this.radioBtn_HallLockExtEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 76:
            this.radioBtn_HallLockExtDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 77:
            this.radioBtn_HallPu0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 78:
            this.radioBtn_HallPu1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 79:
            this.slider_HallLockSel = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLockSel.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLockSel_ValueChanged);
            return;
        case 80:
            this.textBlock_HallLockSel = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 81:
            this.slider_HallSwiMd = ((System.Windows.Controls.Slider)(target));
            this.slider_HallSwiMd.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallSwiMd_ValueChanged);
            return;
        case 82:
            this.textBlock_HallSwiMd = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 83:
            this.groupBox_HallLeadAngle = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 84:
            this.label131 = ((System.Windows.Controls.Label)(target));
            return;
        case 85:
            this.slider_HallLa0 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa0.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa0_ValueChanged);
            return;
        case 86:
            this.textBlock_HallLa0 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 87:
            this.label132 = ((System.Windows.Controls.Label)(target));
            return;
        case 88:
            this.slider_HallLa125 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa125.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa125_ValueChanged);
            return;
        case 89:
            this.textBlock_HallLa125 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 90:
            this.label133 = ((System.Windows.Controls.Label)(target));
            return;
        case 91:
            this.slider_HallLa250 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa250.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa250_ValueChanged);
            return;
        case 92:
            this.textBlock_HallLa250 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 93:
            this.label134 = ((System.Windows.Controls.Label)(target));
            return;
        case 94:
            this.slider_HallLa375 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa375.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa375_ValueChanged);
            return;
        case 95:
            this.textBlock_HallLa375 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 96:
            this.label135 = ((System.Windows.Controls.Label)(target));
            return;
        case 97:
            this.slider_HallLa500 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa500.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa500_ValueChanged);
            return;
        case 98:
            this.textBlock_HallLa500 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 99:
            this.label136 = ((System.Windows.Controls.Label)(target));
            return;
        case 100:
            this.slider_HallLa625 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa625.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa625_ValueChanged);
            return;
        case 101:
            this.textBlock_HallLa625 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 102:
            this.label137 = ((System.Windows.Controls.Label)(target));
            return;
        case 103:
            this.slider_HallLa750 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa750.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa750_ValueChanged);
            return;
        case 104:
            this.textBlock_HallLa750 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 105:
            this.label138 = ((System.Windows.Controls.Label)(target));
            return;
        case 106:
            this.slider_HallLa875 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa875.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa875_ValueChanged);
            return;
        case 107:
            this.textBlock_HallLa875 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 108:
            this.label139 = ((System.Windows.Controls.Label)(target));
            return;
        case 109:
            this.slider_HallLa999 = ((System.Windows.Controls.Slider)(target));
            this.slider_HallLa999.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_HallLa999_ValueChanged);
            return;
        case 110:
            this.textBlock_HallLa999 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 111:
            ((System.Windows.Controls.Grid)(target)).MouseMove += new System.Windows.Input.MouseEventHandler(this.Grid_MouseMove);
            return;
        case 112:
            this.contentCtrl_HallLaCurve = ((System.Windows.Controls.ContentControl)(target));
            return;
        case 113:
            this.textBlock_HallLaCurvePosition = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 114:
            this.radioBtn_HallLimSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 115:
            this.radioBtn_HallLimSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 116:
            this.radioBtn_HallRsv1_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 117:
            this.radioBtn_HallRsv1_1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 118:
            this.tabItem_SensorlessBasic = ((System.Windows.Controls.TabItem)(target));
            return;
        case 119:
            this.groupBox_mortorHwParam = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 120:
            this.label_JiDuiShu = ((System.Windows.Controls.Label)(target));
            return;
        case 121:
            this.label_DianZu = ((System.Windows.Controls.Label)(target));
            return;
        case 122:
            this.label_DianGan = ((System.Windows.Controls.Label)(target));
            return;
        case 123:
            this.label_FanDianDongShi = ((System.Windows.Controls.Label)(target));
            return;
        case 124:
            this.label_CaiYandDianZu = ((System.Windows.Controls.Label)(target));
            return;
        case 125:
            this.label_FanDaBeiShu = ((System.Windows.Controls.Label)(target));
            return;
        case 126:
            this.textBox_JiDuiShu = ((System.Windows.Controls.TextBox)(target));
            this.textBox_JiDuiShu.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_JiDuiShu_LostFocus);
            this.textBox_JiDuiShu.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_JiDuiShu_KeyDown);
            return;
        case 127:
            this.textBox_DianZu = ((System.Windows.Controls.TextBox)(target));
            this.textBox_DianZu.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_DianZu_LostFocus);
            return;
        case 128:
            this.textBox_DianGan = ((System.Windows.Controls.TextBox)(target));
            this.textBox_DianGan.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_DianGan_LostFocus);
            return;
        case 129:
            this.textBox_FanDianDongShi = ((System.Windows.Controls.TextBox)(target));
            this.textBox_FanDianDongShi.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_FanDianDongShi_LostFocus);
            return;
        case 130:
            this.textBox_CaiYandDianZu = ((System.Windows.Controls.TextBox)(target));
            this.textBox_CaiYandDianZu.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_CaiYandDianZu_LostFocus);
            return;
        case 131:
            this.comboBox_FanDaBeiShu = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FanDaBeiShu.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FanDaBeiShu_SelectionChanged);
            return;
        case 132:
            this.textBox_RV = ((System.Windows.Controls.TextBox)(target));
            this.textBox_RV.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_RV_LostFocus);
            return;
        case 133:
            this.radioButton_VdcAdj12 = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_VdcAdj12.Checked += new System.Windows.RoutedEventHandler(this.radioButton_VdcAdj12_Checked);
            return;
        case 134:
            this.radioButton_VdcAdj65 = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_VdcAdj65.Checked += new System.Windows.RoutedEventHandler(this.radioButton_VdcAdj65_Checked);
            return;
        case 135:
            this.groupBox_FOCParamerters = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 136:
            this.label2 = ((System.Windows.Controls.Label)(target));
            return;
        case 137:
            this.label_PllSmo = ((System.Windows.Controls.Label)(target));
            return;
        case 138:
            this.label_AOEN = ((System.Windows.Controls.Label)(target));
            return;
        case 139:
            this.label_AOEK3 = ((System.Windows.Controls.Label)(target));
            return;
        case 140:
            this.label_StaPll = ((System.Windows.Controls.Label)(target));
            return;
        case 141:
            this.label6 = ((System.Windows.Controls.Label)(target));
            return;
        case 142:
            this.label_SinAtan = ((System.Windows.Controls.Label)(target));
            return;
        case 143:
            this.label9 = ((System.Windows.Controls.Label)(target));
            return;
        case 144:
            this.label10 = ((System.Windows.Controls.Label)(target));
            return;
        case 145:
            this.label11 = ((System.Windows.Controls.Label)(target));
            return;
        case 146:
            this.label12 = ((System.Windows.Controls.Label)(target));
            return;
        case 147:
            this.label_EBWMode = ((System.Windows.Controls.Label)(target));
            return;
        case 148:
            this.label14 = ((System.Windows.Controls.Label)(target));
            return;
        case 149:
            this.label15 = ((System.Windows.Controls.Label)(target));
            return;
        case 150:
            this.label_EBW = ((System.Windows.Controls.Label)(target));
            return;
        case 151:
            this.txtBlock_BaseFreq = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 152:
            this.label_BaseFreq = ((System.Windows.Controls.Label)(target));
            return;
        case 153:
            this.txtBlock_SampleTime = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 154:
            this.label_SampleTime = ((System.Windows.Controls.Label)(target));
            return;
        case 155:
            this.txtBlock_SpdBw = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 156:
            this.txtBlock_EBwMode = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 157:
            this.txtBlock_LeadAngle = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 158:
            this.label_Angle = ((System.Windows.Controls.Label)(target));
            return;
        case 159:
            this.txtBlock_EKNum = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 160:
            this.txtBlock_TSMIN = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 161:
            this.txtBlock_DTSEL = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 162:
            this.label_DTSEL = ((System.Windows.Controls.Label)(target));
            return;
        case 163:
            this.txtBlock_KSILDE = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 164:
            this.comboBox_SMPMode = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_SMPMode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_SMPMode_SelectionChanged);
            return;
        case 165:
            this.radioButton_PllSmo_Dis = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_PllSmo_Dis.Checked += new System.Windows.RoutedEventHandler(this.radioButton_PllSmo_Dis_Checked);
            return;
        case 166:
            this.radioButton_PllSmo_En = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_PllSmo_En.Checked += new System.Windows.RoutedEventHandler(this.radioButton_PllSmo_En_Checked);
            return;
        case 167:
            this.radioBtn_MfpDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_MfpDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_MfpDis_Checked);
            return;
        case 168:
            this.radioBtn_MfpEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_MfpEn.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_MfpEn_Checked);
            return;
        case 169:
            this.textBox_MfpEk3 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_MfpEk3.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_MfpEk3_LostFocus);
            return;
        case 170:
            this.radioButton_StaPll_Dis = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_StaPll_Dis.Checked += new System.Windows.RoutedEventHandler(this.radioButton_StaPll_Dis_Checked);
            return;
        case 171:
            this.radioButton_StaPll_En = ((System.Windows.Controls.RadioButton)(target));
            this.radioButton_StaPll_En.Checked += new System.Windows.RoutedEventHandler(this.radioButton_StaPll_En_Checked);
            return;
        case 172:
            this.comboBox_Seg7En = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_Seg7En.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_Seg7En_SelectionChanged);
            return;
        case 173:
            this.radioButton_Atan_Dis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 174:
            this.radioButton_Atan_En = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 175:
            this.radioButton_StaSin_Dis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 176:
            this.radioButton_StaSin_En = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 177:
            this.slider_BaseFreq = ((System.Windows.Controls.Slider)(target));
            this.slider_BaseFreq.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_BaseFreq_ValueChanged);
            return;
        case 178:
            this.slider_SampleTime = ((System.Windows.Controls.Slider)(target));
            return;
        case 179:
            this.slider_SPDBw = ((System.Windows.Controls.Slider)(target));
            return;
        case 180:
            this.slider_EBWMode = ((System.Windows.Controls.Slider)(target));
            return;
        case 181:
            this.slider_LeadAngle = ((System.Windows.Controls.Slider)(target));
            return;
        case 182:
            this.slider_EKNum = ((System.Windows.Controls.Slider)(target));
            return;
        case 183:
            this.slider_TSMIN = ((System.Windows.Controls.Slider)(target));
            return;
        case 184:
            this.slider_DTSEL = ((System.Windows.Controls.Slider)(target));
            return;
        case 185:
            this.slider_KSILDE = ((System.Windows.Controls.Slider)(target));
            return;
        case 186:
            this.textBox_EBw = ((System.Windows.Controls.TextBox)(target));
            this.textBox_EBw.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_EBw_LostFocus);
            return;
        case 187:
            this.textBox_AtoBw = ((System.Windows.Controls.TextBox)(target));
            this.textBox_AtoBw.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_AtoBw_LostFocus);
            return;
        case 188:
            this.groupBox_StartConfig = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 189:
            this.label24 = ((System.Windows.Controls.Label)(target));
            return;
        case 190:
            this.label25 = ((System.Windows.Controls.Label)(target));
            return;
        case 191:
            this.label26 = ((System.Windows.Controls.Label)(target));
            return;
        case 192:
            this.label27 = ((System.Windows.Controls.Label)(target));
            return;
        case 193:
            this.label28 = ((System.Windows.Controls.Label)(target));
            return;
        case 194:
            this.label29 = ((System.Windows.Controls.Label)(target));
            return;
        case 195:
            this.label_StartDuty30 = ((System.Windows.Controls.Label)(target));
            return;
        case 196:
            this.comboBox_ContrlMode = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_ContrlMode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_ContrlMode_SelectionChanged);
            return;
        case 197:
            this.textBox_StartCurrent = ((System.Windows.Controls.TextBox)(target));
            this.textBox_StartCurrent.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_StartCurrent_LostFocus);
            return;
        case 198:
            this.textBox_StartDuty30 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_StartDuty30.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_StartDuty30_LostFocus);
            return;
        case 199:
            this.label_StartDutyUnit = ((System.Windows.Controls.Label)(target));
            return;
        case 200:
            this.slider_EFreQAcc = ((System.Windows.Controls.Slider)(target));
            return;
        case 201:
            this.textBlock_EFreQAcc = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 202:
            this.slider_EFreQMin = ((System.Windows.Controls.Slider)(target));
            return;
        case 203:
            this.textBlock_EFreQMin = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 204:
            this.label32 = ((System.Windows.Controls.Label)(target));
            return;
        case 205:
            this.radioButton_CloSpeed_0x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 206:
            this.radioButton_CloSpeed_1x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 207:
            this.radioButton_CloSpeed_2x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 208:
            this.radioButton_CloSpeed_4x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 209:
            this.radioButton_EFreQHold_1x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 210:
            this.radioButton_EFreQHold_2x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 211:
            this.radioButton_EFreQHold_4x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 212:
            this.radioButton_EFreQHold_8x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 213:
            this.groupBox_RunConfig = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 214:
            this.label33 = ((System.Windows.Controls.Label)(target));
            return;
        case 215:
            this.label34 = ((System.Windows.Controls.Label)(target));
            return;
        case 216:
            this.label35 = ((System.Windows.Controls.Label)(target));
            return;
        case 217:
            this.label36 = ((System.Windows.Controls.Label)(target));
            return;
        case 218:
            this.label37 = ((System.Windows.Controls.Label)(target));
            return;
        case 219:
            this.label38 = ((System.Windows.Controls.Label)(target));
            return;
        case 220:
            this.label39 = ((System.Windows.Controls.Label)(target));
            return;
        case 221:
            this.label40 = ((System.Windows.Controls.Label)(target));
            return;
        case 222:
            this.textBox_DQKp = ((System.Windows.Controls.TextBox)(target));
            this.textBox_DQKp.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_DQKp_LostFocus);
            return;
        case 223:
            this.textBox_DQKi = ((System.Windows.Controls.TextBox)(target));
            this.textBox_DQKi.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_DQKi_LostFocus);
            return;
        case 224:
            this.textBox_WKp = ((System.Windows.Controls.TextBox)(target));
            this.textBox_WKp.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_WKp_LostFocus);
            return;
        case 225:
            this.textBox_WKi = ((System.Windows.Controls.TextBox)(target));
            this.textBox_WKi.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_WKi_LostFocus);
            return;
        case 226:
            this.slider_WOutMax = ((System.Windows.Controls.Slider)(target));
            this.slider_WOutMax.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_WOutMax_ValueChanged);
            return;
        case 227:
            this.radioButton_StaIncTime_1s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 228:
            this.radioButton_StaIncTime_2s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 229:
            this.radioButton_StaIncTime_4s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 230:
            this.radioButton_StaIncTime_6s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 231:
            this.slider_StbInc = ((System.Windows.Controls.Slider)(target));
            return;
        case 232:
            this.slider_StaInc = ((System.Windows.Controls.Slider)(target));
            return;
        case 233:
            this.textBlock_StbInc = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 234:
            this.textBlock_StaInc = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 235:
            this.radioBtn_ITripEn0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 236:
            this.radioBtn_ITripEn1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 237:
            this.textBox_WOutMax = ((System.Windows.Controls.TextBox)(target));
            this.textBox_WOutMax.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_WOutMax_LostFocus);
            return;
        case 238:
            this.label42 = ((System.Windows.Controls.Label)(target));
            return;
        case 239:
            this.textBlock_WOutMax = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 240:
            this.tabItem_Function = ((System.Windows.Controls.TabItem)(target));
            return;
        case 241:
            this.groupBox_AligneCfg = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 242:
            this.label49 = ((System.Windows.Controls.Label)(target));
            return;
        case 243:
            this.label52 = ((System.Windows.Controls.Label)(target));
            return;
        case 244:
            this.label53 = ((System.Windows.Controls.Label)(target));
            return;
        case 245:
            this.label54 = ((System.Windows.Controls.Label)(target));
            return;
        case 246:
            this.label50 = ((System.Windows.Controls.Label)(target));
            return;
        case 247:
            this.label51 = ((System.Windows.Controls.Label)(target));
            return;
        case 248:
            this.label56 = ((System.Windows.Controls.Label)(target));
            return;
        case 249:
            this.label55 = ((System.Windows.Controls.Label)(target));
            return;
        case 250:
            this.comboBox_RPDAlign = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_RPDAlign.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_RPDAlign_SelectionChanged);
            return;
        case 251:
            this.radioBtn_RPD10_6us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 252:
            this.radioBtn_RPD10_4us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 253:
            this.radioBtn_RPD11_2us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 254:
            this.radioBtn_RPD11_4us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 255:
            this.slider_RPD12 = ((System.Windows.Controls.Slider)(target));
            return;
        case 256:
            this.textBlock_RPD12 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 257:
            this.radioBtn_RPD20_6us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 258:
            this.radioBtn_RPD20_4us = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 259:
            this.slider_AlignDuty = ((System.Windows.Controls.Slider)(target));
            this.slider_AlignDuty.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_AlignDuty_ValueChanged);
            return;
        case 260:
            this.textBlock_AlignDuty = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 261:
            this.slider_AlignTime = ((System.Windows.Controls.Slider)(target));
            this.slider_AlignTime.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_AlignTime_ValueChanged);
            return;
        case 262:
            this.textBlock_AlignTime = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 263:
            this.slider_RPD21 = ((System.Windows.Controls.Slider)(target));
            return;
        case 264:
            this.textBlock_RPD21 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 265:
            this.groupBox_ShunniWindConfig = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 266:
            this.label80 = ((System.Windows.Controls.Label)(target));
            return;
        case 267:
            this.comboBox_RSDMode = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_RSDMode.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_RSDMode_SelectionChanged);
            return;
        case 268:
            this.label81 = ((System.Windows.Controls.Label)(target));
            return;
        case 269:
            this.label82 = ((System.Windows.Controls.Label)(target));
            return;
        case 270:
            this.label83 = ((System.Windows.Controls.Label)(target));
            return;
        case 271:
            this.radioBtn_IsdFltSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 272:
            this.radioBtn_IsdFltSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 273:
            this.radioBtn_IsdFltSel2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 274:
            this.radioBtn_IsdFltSel3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 275:
            this.radioBtn_RvsAlignEn0 = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_RvsAlignEn0.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_RvsAlignEn0_Checked);
            return;
        case 276:
            this.radioBtn_RvsAlignEn1 = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_RvsAlignEn1.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_RvsAlignEn1_Checked);
            return;
        case 277:
            this.slider_StaticSpeed = ((System.Windows.Controls.Slider)(target));
            this.slider_StaticSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_StaticSpeed_ValueChanged);
            return;
        case 278:
            this.radioBtn_ThresholdL = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 279:
            this.radioBtn_ThresholdH = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 280:
            this.slider_IsdMd2Time = ((System.Windows.Controls.Slider)(target));
            this.slider_IsdMd2Time.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_IsdMd2Time_ValueChanged);
            return;
        case 281:
            this.textBlock_IsdMd2Time = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 282:
            this.textBlock_StaticSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 283:
            this.radioBtn_ForwardStaSpeed_1x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 284:
            this.radioBtn_ForwardStaSpeed_2x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 285:
            this.radioBtn_ForwardStaSpeed_4x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 286:
            this.radioBtn_ForwardStaSpeed_8x = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 287:
            this.slider_ReverseBrakeSpeed = ((System.Windows.Controls.Slider)(target));
            this.slider_ReverseBrakeSpeed.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_ReverseBrakeSpeed_ValueChanged);
            return;
        case 288:
            this.textBlock_ReverseBrakeSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 289:
            this.textBox_HaDu = ((System.Windows.Controls.TextBox)(target));
            this.textBox_HaDu.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_HaDu_LostFocus);
            return;
        case 290:
            this.textBox_HaTi = ((System.Windows.Controls.TextBox)(target));
            this.textBox_HaTi.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_HaTi_LostFocus);
            return;
        case 291:
            this.textBox_HallAlignSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_HallAlignSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_HallAlignSpeed_LostFocus);
            return;
        case 292:
            this.comboBox_RsdBrakeEn = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_RsdBrakeEn.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_RsdBrakeEn_SelectionChanged);
            return;
        case 293:
            this.comboBox_FgDiv = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FgDiv.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FgDiv_SelectionChanged);
            return;
        case 294:
            this.comboBox_FgMul = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FgMul.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FgMul_SelectionChanged);
            return;
        case 295:
            this.comboBox_FgRdMd = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FgRdMd.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FgRdMd_SelectionChanged);
            return;
        case 296:
            this.radioBtn_FgIdleSetDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 297:
            this.radioBtn_FgIdleSetEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 298:
            this.radioBtn_RdsPu0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 299:
            this.radioBtn_RdsPu1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 300:
            this.label_FGCloseDelaySet = ((System.Windows.Controls.Label)(target));
            return;
        case 301:
            this.radioBtn_04s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 302:
            this.radioBtn_08s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 303:
            this.radioBtn_12s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 304:
            this.radioBtn_16s = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 305:
            this.comboBox_SpdCtrlMD = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_SpdCtrlMD.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_SpdCtrlMD_SelectionChanged);
            return;
        case 306:
            this.comboBox_StartClk = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_StartClk.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_StartClk_SelectionChanged);
            return;
        case 307:
            this.comboBox_SpeedVSet = ((System.Windows.Controls.ComboBox)(target));
            return;
        case 308:
            this.radioButton_PwmOnOffhys0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 309:
            this.radioButton_PwmOnOffhys1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 310:
            this.radioBtn_IripRe0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 311:
            this.radioBtn_IripRe1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 312:
            this.radioBtn_QuickStaDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 313:
            this.radioBtn_QuickStaEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 314:
            this.tabItem_Curve = ((System.Windows.Controls.TabItem)(target));
            return;
        case 315:
            this.groupBox_ExtendCfg = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 316:
            this.label_LimitSpeed = ((System.Windows.Controls.Label)(target));
            return;
        case 317:
            this.textBox_LimitSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_LimitSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_LimitSpeed_LostFocus);
            return;
        case 318:
            this.label_PwmOffDis = ((System.Windows.Controls.Label)(target));
            return;
        case 319:
            this.radioBtn_PwmOffDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmOffDis.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmOffDis_Click);
            return;
        case 320:
            this.radioBtn_PwmOffEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmOffEn.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmOffEn_Click);
            return;
        case 321:
            this.label19 = ((System.Windows.Controls.Label)(target));
            return;
        case 322:
            this.radioBtn_PwmRevDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmRevDis.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmRevDis_Click);
            return;
        case 323:
            this.radioBtn_PwmRevEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmRevEn.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmRevEn_Click);
            return;
        case 324:
            this.label20 = ((System.Windows.Controls.Label)(target));
            return;
        case 325:
            this.radioBtn_CurveSpdDis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_CurveSpdDis.Click += new System.Windows.RoutedEventHandler(this.radioBtn_CurveSpdDis_Click);
            this.radioBtn_CurveSpdDis.Checked += new System.Windows.RoutedEventHandler(this.radioBtn_CurveSpdDis_Checked);
            return;
        case 326:
            this.radioBtn_CurveSpdEn = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_CurveSpdEn.Click += new System.Windows.RoutedEventHandler(this.radioBtn_CurveSpdEn_Click);
            return;
        case 327:
            this.groupBox_CurveCfg = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 328:
            this.label_MinSpeed = ((System.Windows.Controls.Label)(target));
            return;
        case 329:
            this.label_MaxSpeed = ((System.Windows.Controls.Label)(target));
            return;
        case 330:
            this.label_YMaxSel = ((System.Windows.Controls.Label)(target));
            return;
        case 331:
            this.label_PwmX98 = ((System.Windows.Controls.Label)(target));
            return;
        case 332:
            this.label_XON0 = ((System.Windows.Controls.Label)(target));
            return;
        case 333:
            this.label_XON = ((System.Windows.Controls.Label)(target));
            return;
        case 334:
            this.label_YON = ((System.Windows.Controls.Label)(target));
            return;
        case 335:
            this.label_Y25 = ((System.Windows.Controls.Label)(target));
            return;
        case 336:
            this.label_Y50 = ((System.Windows.Controls.Label)(target));
            return;
        case 337:
            this.label_Y75 = ((System.Windows.Controls.Label)(target));
            return;
        case 338:
            this.textBox_MinSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_MinSpeed.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_MinSpeed_KeyDown);
            this.textBox_MinSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_MinSpeed_LostFocus);
            return;
        case 339:
            this.textBox_MaxSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_MaxSpeed.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_MaxSpeed_KeyDown);
            this.textBox_MaxSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_MaxSpeed_LostFocus);
            return;
        case 340:
            this.slider_YMaxSel = ((System.Windows.Controls.Slider)(target));
            this.slider_YMaxSel.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_YMaxSel_ValueChanged);
            return;
        case 341:
            this.textBox_YMaxSel = ((System.Windows.Controls.TextBox)(target));
            return;
        case 342:
            this.textBlock_YMaxSel = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 343:
            this.radioBtn_PwmX98Dis = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmX98Dis.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmX98Dis_Click);
            return;
        case 344:
            this.radioBtn_PwmX98En = ((System.Windows.Controls.RadioButton)(target));
            this.radioBtn_PwmX98En.Click += new System.Windows.RoutedEventHandler(this.radioBtn_PwmX98En_Click);
            return;
        case 345:
            this.slider_XON0 = ((System.Windows.Controls.Slider)(target));
            this.slider_XON0.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_XON0_ValueChanged);
            return;
        case 346:
            this.textBox_XON0 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_XON0.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_XON0_LostFocus);
            return;
        case 347:
            this.textBlock_XON0 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 348:
            this.label_XON0_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 349:
            this.slider_XON = ((System.Windows.Controls.Slider)(target));
            this.slider_XON.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_XON_ValueChanged);
            return;
        case 350:
            this.textBox_XON = ((System.Windows.Controls.TextBox)(target));
            this.textBox_XON.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_XON_LostFocus);
            return;
        case 351:
            this.textBlock_XON = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 352:
            this.label_XON_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 353:
            this.slider_YON = ((System.Windows.Controls.Slider)(target));
            this.slider_YON.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_YON_ValueChanged);
            return;
        case 354:
            this.textBox_YON = ((System.Windows.Controls.TextBox)(target));
            this.textBox_YON.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_YON_LostFocus);
            return;
        case 355:
            this.textBlock_YON = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 356:
            this.label_YON_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 357:
            this.slider_Y25 = ((System.Windows.Controls.Slider)(target));
            this.slider_Y25.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Y25_ValueChanged);
            return;
        case 358:
            this.textBox_Y25 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_Y25.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_Y25_LostFocus);
            return;
        case 359:
            this.textBlock_Y25 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 360:
            this.label_Y25_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 361:
            this.slider_Y50 = ((System.Windows.Controls.Slider)(target));
            this.slider_Y50.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Y50_ValueChanged);
            return;
        case 362:
            this.textBox_Y50 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_Y50.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_Y50_LostFocus);
            return;
        case 363:
            this.textBlock_Y50 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 364:
            this.label_Y50_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 365:
            this.slider_Y75 = ((System.Windows.Controls.Slider)(target));
            this.slider_Y75.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_Y75_ValueChanged);
            return;
        case 366:
            this.textBox_Y75 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_Y75.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_Y75_LostFocus);
            return;
        case 367:
            this.textBlock_Y75 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 368:
            this.label_Y75_Percent = ((System.Windows.Controls.Label)(target));
            return;
        case 369:
            this.groupBox_Curve = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 370:
            this.gridCLCurve = ((System.Windows.Controls.Grid)(target));
            this.gridCLCurve.MouseMove += new System.Windows.Input.MouseEventHandler(this.gridCLCurve_MouseMove);
            return;
        case 371:
            this.labelPWM = ((System.Windows.Controls.Label)(target));
            return;
        case 372:
            this.labelRPM = ((System.Windows.Controls.Label)(target));
            return;
        case 373:
            this.tabItem_Protect = ((System.Windows.Controls.TabItem)(target));
            return;
        case 374:
            this.groupBox_ProtectConfig = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 375:
            this.comboBox_FaultRestoreTimes = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FaultRestoreTimes.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FaultRestoreTimes_SelectionChanged);
            return;
        case 376:
            this.radioBtn_LossPhaseDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 377:
            this.radioBtn_LossPhaseEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 378:
            this.radioBtn_Lock0Dis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 379:
            this.radioBtn_Lock0En = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 380:
            this.radioBtn_Lock1Dis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 381:
            this.radioBtn_Lock1En = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 382:
            this.radioBtn_Lock2Dis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 383:
            this.radioBtn_Lock2En = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 384:
            this.slider_LockEmf = ((System.Windows.Controls.Slider)(target));
            return;
        case 385:
            this.TextBox_LockEmf = ((System.Windows.Controls.TextBox)(target));
            return;
        case 386:
            this.slider_LimitITrip = ((System.Windows.Controls.Slider)(target));
            this.slider_LimitITrip.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_LimitITrip_ValueChanged);
            return;
        case 387:
            this.textBox_LimitITrip = ((System.Windows.Controls.TextBox)(target));
            return;
        case 388:
            this.radioBtn_OcpDis0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 389:
            this.radioBtn_OcpDis1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 390:
            this.textBox_OcpDa = ((System.Windows.Controls.TextBox)(target));
            this.textBox_OcpDa.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_OcpDa_LostFocus);
            this.textBox_OcpDa.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_OcpDa_KeyDown);
            return;
        case 391:
            this.textBlock_OcpDa_Voltage = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 392:
            this.radioBtn_OcpSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 393:
            this.radioBtn_OcpSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 394:
            this.radioBtn_OcpSel2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 395:
            this.radioBtn_OcpSel3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 396:
            this.radioBtn_OuvpThr0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 397:
            this.radioBtn_OuvpThr1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 398:
            this.slider_UvpThr = ((System.Windows.Controls.Slider)(target));
            this.slider_UvpThr.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_UvpThr_ValueChanged);
            return;
        case 399:
            this.textBox_UvpThr = ((System.Windows.Controls.TextBox)(target));
            return;
        case 400:
            this.slider_OvpThr = ((System.Windows.Controls.Slider)(target));
            this.slider_OvpThr.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_OvpThr_ValueChanged);
            return;
        case 401:
            this.textBox_OvpThr = ((System.Windows.Controls.TextBox)(target));
            return;
        case 402:
            this.radioBtn_EtcEn0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 403:
            this.radioBtn_EtcEn1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 404:
            this.radioBtn_OcpMod0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 405:
            this.radioBtn_OcpMod1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 406:
            this.radioBtn_OcpMod2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 407:
            this.textBox_LPNorhCur = ((System.Windows.Controls.TextBox)(target));
            this.textBox_LPNorhCur.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_LPNorhCur_LostFocus);
            return;
        case 408:
            this.textBox_LockMinSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_LockMinSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_LockMinSpeed_LostFocus);
            return;
        case 409:
            this.textBox_LockMaxSpeed = ((System.Windows.Controls.TextBox)(target));
            this.textBox_LockMaxSpeed.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_LockMaxSpeed_LostFocus);
            return;
        case 410:
            this.label_idlebrake_en = ((System.Windows.Controls.Label)(target));
            return;
        case 411:
            this.comboBox_IdleBrakeEn = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_IdleBrakeEn.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_IdleBrakeEn_SelectionChanged);
            return;
        case 412:
            this.btn_advancedOptions = ((System.Windows.Controls.Button)(target));
            this.btn_advancedOptions.Click += new System.Windows.RoutedEventHandler(this.btn_advancedOptions_Click);
            return;
        case 413:
            this.radioBtn_CarrierSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 414:
            this.radioBtn_CarrierSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 415:
            this.radioBtn_CarrierSel2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 416:
            this.radioBtn_CarrierSel3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 417:
            this.radioBtn_SlpDis0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 418:
            this.radioBtn_SlpDis1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 419:
            this.radioBtn_McOffSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 420:
            this.radioBtn_McOffSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 421:
            this.radioBtn_McOffSel2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 422:
            this.radioBtn_McOffSel3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 423:
            this.radioBtn_IdleTime0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 424:
            this.radioBtn_IdleTime1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 425:
            this.radioBtn_IdleTime2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 426:
            this.radioBtn_IdleTime3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 427:
            this.textBox_SpdBlk0 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SpdBlk0.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SpdBlk0_LostFocus);
            this.textBox_SpdBlk0.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_SpdBlk0_KeyDown);
            return;
        case 428:
            this.textBlock_SpdBlk0_InSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 429:
            this.textBlock_SpdBlk0_OutSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 430:
            this.textBox_SpdBlk1 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SpdBlk1.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SpdBlk1_LostFocus);
            this.textBox_SpdBlk1.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_SpdBlk1_KeyDown);
            return;
        case 431:
            this.textBlock_SpdBlk1_InSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 432:
            this.textBlock_SpdBlk1_OutSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 433:
            this.textBox_SpdBlk2 = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SpdBlk2.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SpdBlk2_LostFocus);
            this.textBox_SpdBlk2.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_SpdBlk2_KeyDown);
            return;
        case 434:
            this.textBlock_SpdBlk2_InSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 435:
            this.textBlock_SpdBlk2_OutSpeed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 436:
            this.textBox_SpdBlkWid = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SpdBlkWid.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SpdBlkWid_LostFocus);
            this.textBox_SpdBlkWid.KeyDown += new System.Windows.Input.KeyEventHandler(this.textBox_SpdBlkWid_KeyDown);
            return;
        case 437:
            this.textBlock_SpdBlkWid_Speed = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 438:
            this.slider_TheCompSel = ((System.Windows.Controls.Slider)(target));
            this.slider_TheCompSel.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_TheCompSel_ValueChanged);
            return;
        case 439:
            this.textBox_TheCompSel = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 440:
            this.radioBtn_PwrFltSel0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 441:
            this.radioBtn_PwrFltSel1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 442:
            this.radioBtn_PwrFltSel2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 443:
            this.radioBtn_PwrFltSel3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 444:
            this.comboBox_CmpModeSel = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_CmpModeSel.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_CmpModeSel_SelectionChanged);
            return;
        case 445:
            this.radioBtn_Cmp0Phy0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 446:
            this.radioBtn_Cmp0Phy1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 447:
            this.radioBtn_Cmp0Phy2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 448:
            this.radioBtn_Cmp0Phy3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 449:
            this.radioBtn_AmpSingle0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 450:
            this.radioBtn_AmpSingle1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 451:
            this.radioBtn_AmpFs0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 452:
            this.radioBtn_AmpFs1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 453:
            this.radioBtn_DirInv0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 454:
            this.radioBtn_DirInv1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 455:
            this.radioBtn_DirEn00 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 456:
            this.radioBtn_DirEn01 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 457:
            this.radioBtn_DirEn10 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 458:
            this.radioBtn_DirEn11 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 459:
            this.slider_LimitSel = ((System.Windows.Controls.Slider)(target));
            this.slider_LimitSel.ValueChanged += new System.Windows.RoutedPropertyChangedEventHandler<double>(this.slider_LimitSel_ValueChanged);
            return;
        case 460:
            this.textBlock_LimitSel = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 461:
            this.tabItem_Display = ((System.Windows.Controls.TabItem)(target));
            return;
        case 462:
            this.groupBox4 = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 463:
            this.label87 = ((System.Windows.Controls.Label)(target));
            return;
        case 464:
            this.label88 = ((System.Windows.Controls.Label)(target));
            return;
        case 465:
            this.radioBtn_dbgmd0 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 466:
            this.radioBtn_dbgmd1 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 467:
            this.radioBtn_dbgmd2 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 468:
            this.radioBtn_dbgmd3 = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 469:
            this.label89 = ((System.Windows.Controls.Label)(target));
            return;
        case 470:
            this.label90 = ((System.Windows.Controls.Label)(target));
            return;
        case 471:
            this.label91 = ((System.Windows.Controls.Label)(target));
            return;
        case 472:
            this.label92 = ((System.Windows.Controls.Label)(target));
            return;
        case 473:
            this.label93 = ((System.Windows.Controls.Label)(target));
            return;
        case 474:
            this.slider_SpdCtrl = ((System.Windows.Controls.Slider)(target));
            return;
        case 475:
            this.textBox_SpdCtrl = ((System.Windows.Controls.TextBox)(target));
            this.textBox_SpdCtrl.LostFocus += new System.Windows.RoutedEventHandler(this.textBox_SpdCtrl_LostFocus);
            return;
        case 476:
            this.label94 = ((System.Windows.Controls.Label)(target));
            return;
        case 477:
            this.radioBtn_MotorDirDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 478:
            this.radioBtn_MotorDirEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 479:
            this.radioBtn_PwmDis = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 480:
            this.radioBtn_PwmEn = ((System.Windows.Controls.RadioButton)(target));
            return;
        case 481:
            this.comboBox_FocDebug12 = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FocDebug12.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FocDebug12_SelectionChanged);
            return;
        case 482:
            this.comboBox_FocDebug34 = ((System.Windows.Controls.ComboBox)(target));
            this.comboBox_FocDebug34.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.comboBox_FocDebug34_SelectionChanged);
            return;
        case 483:
            this.textBox_MotorStatus = ((System.Windows.Controls.TextBox)(target));
            return;
        case 484:
            this.lblMessage = ((System.Windows.Controls.Label)(target));
            return;
        case 485:
            this.flagEllipse = ((System.Windows.Controls.Button)(target));
            return;
        case 486:
            this.label_Speed = ((System.Windows.Controls.Label)(target));
            return;
        case 487:
            this.textBox_TargetSpeed = ((System.Windows.Controls.TextBox)(target));
            return;
        case 488:
            this.label_rpm = ((System.Windows.Controls.Label)(target));
            return;
        case 489:
            this.label_BoardCurrBase = ((System.Windows.Controls.Label)(target));
            return;
        case 490:
            this.textblock_BoardCurrBase = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 491:
            this.label_BoardVolBase2 = ((System.Windows.Controls.Label)(target));
            return;
        case 492:
            this.textblock_BoardVolBase2 = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 493:
            this.label_MotorPowerBase = ((System.Windows.Controls.Label)(target));
            return;
        case 494:
            this.textblock_MotorPowerBase = ((System.Windows.Controls.TextBlock)(target));
            return;
        case 495:
            this.groupBox5 = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 496:
            this.label30 = ((System.Windows.Controls.Label)(target));
            return;
        case 497:
            this.textBox_FaultStatus = ((System.Windows.Controls.TextBox)(target));
            return;
        case 498:
            this.ellipse_DuZhan = ((System.Windows.Controls.Button)(target));
            return;
        case 499:
            this.ellipse_LossPhase = ((System.Windows.Controls.Button)(target));
            return;
        case 500:
            this.ellipse_OverVoltage = ((System.Windows.Controls.Button)(target));
            return;
        case 501:
            this.ellipse_UnderVoltage = ((System.Windows.Controls.Button)(target));
            return;
        case 502:
            this.ellipse_OverTemp = ((System.Windows.Controls.Button)(target));
            return;
        case 503:
            this.ellipse_OverCurrent = ((System.Windows.Controls.Button)(target));
            return;
        case 504:
            this.ellipse_IrefErr = ((System.Windows.Controls.Button)(target));
            return;
        case 505:
            this.ellipse_HallAbn = ((System.Windows.Controls.Button)(target));
            return;
        case 506:
            this.label_DuZhan = ((System.Windows.Controls.Label)(target));
            return;
        case 507:
            this.label_PhaseLoss = ((System.Windows.Controls.Label)(target));
            return;
        case 508:
            this.label_OVOL = ((System.Windows.Controls.Label)(target));
            return;
        case 509:
            this.label_UVOL = ((System.Windows.Controls.Label)(target));
            return;
        case 510:
            this.label_TSD = ((System.Windows.Controls.Label)(target));
            return;
        case 511:
            this.label_OCP = ((System.Windows.Controls.Label)(target));
            return;
        case 512:
            this.groupBox7 = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 513:
            this.label31 = ((System.Windows.Controls.Label)(target));
            return;
        case 514:
            this.label_OMEGA = ((System.Windows.Controls.Label)(target));
            return;
        case 515:
            this.label_UDC = ((System.Windows.Controls.Label)(target));
            return;
        case 516:
            this.label_WOUT = ((System.Windows.Controls.Label)(target));
            return;
        case 517:
            this.label_UQ = ((System.Windows.Controls.Label)(target));
            return;
        case 518:
            this.label_UD = ((System.Windows.Controls.Label)(target));
            return;
        case 519:
            this.label_IA_MAX = ((System.Windows.Controls.Label)(target));
            return;
        case 520:
            this.label_IB_MAX = ((System.Windows.Controls.Label)(target));
            return;
        case 521:
            this.label_ITRIP = ((System.Windows.Controls.Label)(target));
            return;
        case 522:
            this.label_HallOmega = ((System.Windows.Controls.Label)(target));
            return;
        case 523:
            this.label_IPDPOSITION = ((System.Windows.Controls.Label)(target));
            return;
        case 524:
            this.textBox_THETA = ((System.Windows.Controls.TextBox)(target));
            return;
        case 525:
            this.textBox_OMEGA = ((System.Windows.Controls.TextBox)(target));
            return;
        case 526:
            this.textBox_UDC = ((System.Windows.Controls.TextBox)(target));
            return;
        case 527:
            this.textBox_WOUT = ((System.Windows.Controls.TextBox)(target));
            return;
        case 528:
            this.textBox_UQ = ((System.Windows.Controls.TextBox)(target));
            return;
        case 529:
            this.textBox_UD = ((System.Windows.Controls.TextBox)(target));
            return;
        case 530:
            this.textBox_IA_MAX = ((System.Windows.Controls.TextBox)(target));
            return;
        case 531:
            this.textBox_IB_MAX = ((System.Windows.Controls.TextBox)(target));
            return;
        case 532:
            this.textBox_ITRIP = ((System.Windows.Controls.TextBox)(target));
            return;
        case 533:
            this.textBox_HallOmega = ((System.Windows.Controls.TextBox)(target));
            return;
        case 534:
            this.textBox_IPDPOSITION = ((System.Windows.Controls.TextBox)(target));
            return;
        case 535:
            this.label_IA_AREF = ((System.Windows.Controls.Label)(target));
            return;
        case 536:
            this.label_IB_AREF = ((System.Windows.Controls.Label)(target));
            return;
        case 537:
            this.label_IC_AREF = ((System.Windows.Controls.Label)(target));
            return;
        case 538:
            this.label_EMF = ((System.Windows.Controls.Label)(target));
            return;
        case 539:
            this.label_PWM_REAL = ((System.Windows.Controls.Label)(target));
            return;
        case 540:
            this.label_IQFDB = ((System.Windows.Controls.Label)(target));
            return;
        case 541:
            this.label_tim_arr = ((System.Windows.Controls.Label)(target));
            return;
        case 542:
            this.label_IC_MAX = ((System.Windows.Controls.Label)(target));
            return;
        case 543:
            this.label_POWER = ((System.Windows.Controls.Label)(target));
            return;
        case 544:
            this.label_RSV = ((System.Windows.Controls.Label)(target));
            return;
        case 545:
            this.textBox_IA_AREF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 546:
            this.textBox_IB_AREF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 547:
            this.textBox_IC_AREF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 548:
            this.textBox_EMF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 549:
            this.textBox_PWM_REAL = ((System.Windows.Controls.TextBox)(target));
            return;
        case 550:
            this.textBox_IQFDB = ((System.Windows.Controls.TextBox)(target));
            return;
        case 551:
            this.textBox_tim_arr = ((System.Windows.Controls.TextBox)(target));
            return;
        case 552:
            this.textBox_IC_MAX = ((System.Windows.Controls.TextBox)(target));
            return;
        case 553:
            this.textBox_POWER = ((System.Windows.Controls.TextBox)(target));
            return;
        case 554:
            this.textBox_RSV = ((System.Windows.Controls.TextBox)(target));
            return;
        case 555:
            this.textBox_StatusReg_SpdCtrl = ((System.Windows.Controls.TextBox)(target));
            return;
        case 556:
            this.groupBox2 = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 557:
            this.label_OnOffEn = ((System.Windows.Controls.Label)(target));
            return;
        case 558:
            this.label_StartDuty = ((System.Windows.Controls.Label)(target));
            return;
        case 559:
            this.label_StopDuty = ((System.Windows.Controls.Label)(target));
            return;
        case 560:
            this.label_TotalCnt = ((System.Windows.Controls.Label)(target));
            return;
        case 561:
            this.label_StartTime = ((System.Windows.Controls.Label)(target));
            return;
        case 562:
            this.label_StopTime = ((System.Windows.Controls.Label)(target));
            return;
        case 563:
            this.label_ExeCnt = ((System.Windows.Controls.Label)(target));
            return;
        case 564:
            this.label_FailCnt = ((System.Windows.Controls.Label)(target));
            return;
        case 565:
            this.checkBox_EnNewOnOffTest = ((System.Windows.Controls.CheckBox)(target));
            this.checkBox_EnNewOnOffTest.Click += new System.Windows.RoutedEventHandler(this.checkBox_EnNewOnOffTest_Click);
            return;
        case 566:
            this.textBox_StartDuty = ((System.Windows.Controls.TextBox)(target));
            return;
        case 567:
            this.textBox_StopDuty = ((System.Windows.Controls.TextBox)(target));
            return;
        case 568:
            this.textBox_TotalOnOffCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 569:
            this.textBox_StartDurationTime = ((System.Windows.Controls.TextBox)(target));
            return;
        case 570:
            this.textBox_StopDurationTime = ((System.Windows.Controls.TextBox)(target));
            return;
        case 571:
            this.textBox_DoneCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 572:
            this.textBox_FailCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 573:
            this.label_StartUnit = ((System.Windows.Controls.Label)(target));
            return;
        case 574:
            this.label_StopUnit = ((System.Windows.Controls.Label)(target));
            return;
        case 575:
            this.label_StartDurationUnit = ((System.Windows.Controls.Label)(target));
            return;
        case 576:
            this.label_StopDurationUnit = ((System.Windows.Controls.Label)(target));
            return;
        case 577:
            this.checkBox_DirSwitch = ((System.Windows.Controls.CheckBox)(target));
            this.checkBox_DirSwitch.Checked += new System.Windows.RoutedEventHandler(this.checkBox_DirSwitch_Checked);
            return;
        case 578:
            this.tabItem_OnOff = ((System.Windows.Controls.TabItem)(target));
            return;
        case 579:
            this.groupBox_TempSolution = ((System.Windows.Controls.GroupBox)(target));
            return;
        case 580:
            this.label21 = ((System.Windows.Controls.Label)(target));
            return;
        case 581:
            this.label22 = ((System.Windows.Controls.Label)(target));
            return;
        case 582:
            this.label23 = ((System.Windows.Controls.Label)(target));
            return;
        case 583:
            this.comboBox_HallMd = ((System.Windows.Controls.ComboBox)(target));
            return;
        case 584:
            this.comboBox_HallSwiMd = ((System.Windows.Controls.ComboBox)(target));
            return;
        case 585:
            this.comboBox_PwmFlgSel = ((System.Windows.Controls.ComboBox)(target));
            return;
        case 586:
            this.label73 = ((System.Windows.Controls.Label)(target));
            return;
        case 587:
            this.label84 = ((System.Windows.Controls.Label)(target));
            return;
        case 588:
            this.textBox_A8 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 589:
            this.label48 = ((System.Windows.Controls.Label)(target));
            return;
        case 590:
            this.label57 = ((System.Windows.Controls.Label)(target));
            return;
        case 591:
            this.label58 = ((System.Windows.Controls.Label)(target));
            return;
        case 592:
            this.textBox_A9 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 593:
            this.textBox_AA = ((System.Windows.Controls.TextBox)(target));
            return;
        case 594:
            this.textBox_AB = ((System.Windows.Controls.TextBox)(target));
            return;
        case 595:
            this.textBox_AC = ((System.Windows.Controls.TextBox)(target));
            return;
        case 596:
            this.label59 = ((System.Windows.Controls.Label)(target));
            return;
        case 597:
            this.label68 = ((System.Windows.Controls.Label)(target));
            return;
        case 598:
            this.textBox_AD = ((System.Windows.Controls.TextBox)(target));
            return;
        case 599:
            this.label70 = ((System.Windows.Controls.Label)(target));
            return;
        case 600:
            this.label71 = ((System.Windows.Controls.Label)(target));
            return;
        case 601:
            this.label85 = ((System.Windows.Controls.Label)(target));
            return;
        case 602:
            this.textBox_AE = ((System.Windows.Controls.TextBox)(target));
            return;
        case 603:
            this.textBox_AF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 604:
            this.textBox_B0 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 605:
            this.textBox_B1 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 606:
            this.label43 = ((System.Windows.Controls.Label)(target));
            return;
        case 607:
            this.label46 = ((System.Windows.Controls.Label)(target));
            return;
        case 608:
            this.label47 = ((System.Windows.Controls.Label)(target));
            return;
        case 609:
            this.textBox_B2 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 610:
            this.textBox_B3 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 611:
            this.textBox_B4 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 612:
            this.label95 = ((System.Windows.Controls.Label)(target));
            return;
        case 613:
            this.label96 = ((System.Windows.Controls.Label)(target));
            return;
        case 614:
            this.label97 = ((System.Windows.Controls.Label)(target));
            return;
        case 615:
            this.textBox_B5 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 616:
            this.textBox_B6 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 617:
            this.textBox_B7 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 618:
            this.label98 = ((System.Windows.Controls.Label)(target));
            return;
        case 619:
            this.textBox_94 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 620:
            this.label99 = ((System.Windows.Controls.Label)(target));
            return;
        case 621:
            this.textBox_mpf_k3 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 622:
            this.label100 = ((System.Windows.Controls.Label)(target));
            return;
        case 623:
            this.textBox_B8 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 624:
            this.label101 = ((System.Windows.Controls.Label)(target));
            return;
        case 625:
            this.textBox_B9 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 626:
            this.label102 = ((System.Windows.Controls.Label)(target));
            return;
        case 627:
            this.textBox_BA = ((System.Windows.Controls.TextBox)(target));
            return;
        case 628:
            this.label103 = ((System.Windows.Controls.Label)(target));
            return;
        case 629:
            this.textBox_BB = ((System.Windows.Controls.TextBox)(target));
            return;
        case 630:
            this.label104 = ((System.Windows.Controls.Label)(target));
            return;
        case 631:
            this.textBox_BC = ((System.Windows.Controls.TextBox)(target));
            return;
        case 632:
            this.label105 = ((System.Windows.Controls.Label)(target));
            return;
        case 633:
            this.textBox_BD = ((System.Windows.Controls.TextBox)(target));
            return;
        case 634:
            this.label106 = ((System.Windows.Controls.Label)(target));
            return;
        case 635:
            this.textBox_BE = ((System.Windows.Controls.TextBox)(target));
            return;
        case 636:
            this.label107 = ((System.Windows.Controls.Label)(target));
            return;
        case 637:
            this.textBox_BF = ((System.Windows.Controls.TextBox)(target));
            return;
        case 638:
            this.label108 = ((System.Windows.Controls.Label)(target));
            return;
        case 639:
            this.textBox_97 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 640:
            this.label109 = ((System.Windows.Controls.Label)(target));
            return;
        case 641:
            this.textBox_98 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 642:
            this.label110 = ((System.Windows.Controls.Label)(target));
            return;
        case 643:
            this.textBox_99 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 644:
            this.label111 = ((System.Windows.Controls.Label)(target));
            return;
        case 645:
            this.textBox_9A = ((System.Windows.Controls.TextBox)(target));
            return;
        case 646:
            this.label112 = ((System.Windows.Controls.Label)(target));
            return;
        case 647:
            this.textBox_9B = ((System.Windows.Controls.TextBox)(target));
            return;
        case 648:
            this.label113 = ((System.Windows.Controls.Label)(target));
            return;
        case 649:
            this.textBox_A1 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 650:
            this.label114 = ((System.Windows.Controls.Label)(target));
            return;
        case 651:
            this.textBox_A2 = ((System.Windows.Controls.TextBox)(target));
            return;
        case 652:
            this.tabItem_Download = ((System.Windows.Controls.TabItem)(target));
            return;
        case 653:
            this.btn_Generate = ((System.Windows.Controls.Button)(target));
            this.btn_Generate.Click += new System.Windows.RoutedEventHandler(this.btn_Generate_Click);
            return;
        case 654:
            this.btn_WriteEfuse = ((System.Windows.Controls.Button)(target));
            this.btn_WriteEfuse.Click += new System.Windows.RoutedEventHandler(this.btn_WriteEfuse_Click);
            return;
        case 655:
            this.btn_Erase = ((System.Windows.Controls.Button)(target));
            this.btn_Erase.Click += new System.Windows.RoutedEventHandler(this.btn_Erase_Click);
            return;
        case 656:
            this.btn_Verify = ((System.Windows.Controls.Button)(target));
            this.btn_Verify.Click += new System.Windows.RoutedEventHandler(this.btn_Verify_Click);
            return;
        case 657:
            this.btn_Open = ((System.Windows.Controls.Button)(target));
            this.btn_Open.Click += new System.Windows.RoutedEventHandler(this.btn_Open_Click);
            return;
        case 658:
            this.label_CodeFile = ((System.Windows.Controls.Label)(target));
            return;
        case 659:
            this.textBox_CodeFile = ((System.Windows.Controls.TextBox)(target));
            return;
        case 660:
            this.label_SrcCrc = ((System.Windows.Controls.Label)(target));
            return;
        case 661:
            this.ellipse_Verify = ((System.Windows.Controls.Button)(target));
            return;
        case 662:
            this.label_TargetCrc = ((System.Windows.Controls.Label)(target));
            return;
        case 663:
            this.label_VerifyStatus = ((System.Windows.Controls.Label)(target));
            return;
        case 664:
            this.label_SrcCodeFile = ((System.Windows.Controls.Label)(target));
            return;
        case 665:
            this.label_ChipCode = ((System.Windows.Controls.Label)(target));
            return;
        case 666:
            this.checkBox_EnableWritingMode = ((System.Windows.Controls.CheckBox)(target));
            this.checkBox_EnableWritingMode.Click += new System.Windows.RoutedEventHandler(this.checkBox_EnableWritingMode_Click);
            return;
        case 667:
            this.label_WriteFile = ((System.Windows.Controls.Label)(target));
            return;
        case 668:
            this.label_VerifyFile = ((System.Windows.Controls.Label)(target));
            return;
        case 669:
            this.textBox_TotalCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 670:
            this.textBox_PassedCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 671:
            this.textBox_FailedCnt = ((System.Windows.Controls.TextBox)(target));
            return;
        case 672:
            this.label_CodeFileAddress = ((System.Windows.Controls.Label)(target));
            return;
        case 673:
            this.label_Bin_I2CAddr = ((System.Windows.Controls.Label)(target));
            return;
        case 674:
            this.btnDebug = ((System.Windows.Controls.Button)(target));
            this.btnDebug.Click += new System.Windows.RoutedEventHandler(this.btnDebug_Click);
            return;
        case 675:
            this.btnStartBw = ((System.Windows.Controls.Button)(target));
            this.btnStartBw.Click += new System.Windows.RoutedEventHandler(this.btnStartBw_Click);
            return;
        case 676:
            this.btn_OnOffTest = ((System.Windows.Controls.Button)(target));
            this.btn_OnOffTest.Click += new System.Windows.RoutedEventHandler(this.btn_OnOffTest_Click);
            return;
            }
            this._contentLoaded = true;
        }
    }
}
