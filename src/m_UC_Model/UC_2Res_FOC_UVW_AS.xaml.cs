/*
 * Builds a sensorless panel whose setting controls are paired with the main window's. In order,
 * the constructor takes combo-box lists and slider ranges from the main window, pairs each panel
 * control with its main-window twin, and attaches the main window's handlers to the panel's
 * events. Unlike the hall panel, it fills no list itself. The only handler it defines opens an
 * OtherSettingWindow that is created and set up once at construction.
 * Application.Current.MainWindow must already be a MainWindow when the panel is built.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeZo.m_UC_Model
{
    /// <summary>
    /// Sensorless two-resistor FOC panel (command-line start): motor &amp; hardware, FOC &amp; RSD &amp; FG,
    /// protection, startup and run. Nothing re-syncs it after a load, so it relies on its bindings.
    /// </summary>
    public partial class UC_2Res_FOC_UVW_AS : UserControl
    {
        /// <summary>
        /// Every method reads controls and handlers through this field. A main window of another
        /// type makes the constructor's cast throw InvalidCastException, and a missing one leaves
        /// this field null, so InitUIParam fails on its first line.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Held for the panel's lifetime so each click of btn_OtherSet shows the same dialog, set
        /// up once.
        /// </summary>
        OtherSettingWindow m_OtherSettingWindow;

        public UC_2Res_FOC_UVW_AS()
        {
            // Must run first: it creates the named controls that InitUIParam and the later steps
            // fill.
            InitializeComponent();
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Items and ranges before the bindings, handlers last.
            InitUIParam();
            SetBinding2MainWindowCtrl();
            DelegateMainWindowEvent();
            // The UVW / UV-UW comparator choice lives in the other-settings window.
            m_OtherSettingWindow = new OtherSettingWindow();
            // The dialog receives the main window's adWindow before InitNewFunction,
            // SetBinding2AdWindowCtrl and DelegateAdWindowEvent run, and all three run here at
            // construction rather than on the first click.
            m_OtherSettingWindow.adWindow = mainWindow.adWindow;
            m_OtherSettingWindow.InitNewFunction();
            m_OtherSettingWindow.SetBinding2AdWindowCtrl();
            m_OtherSettingWindow.DelegateAdWindowEvent();
        }

        #region <<< Init & Binding >>>

        /// <summary>
        /// Seven combo boxes take the main window's item collections and ten sliders its ranges,
        /// each one a control that SetBinding2MainWindowCtrl pairs; a slider left at WPF's default
        /// 0 to 10 range would coerce an incoming 100 down to 10.
        /// </summary>
        private void InitUIParam()
        {
            // The main window's ItemCollection itself is shared, not copied, so both boxes list
            // the same entries at the same indices. Setting ItemsSource throws
            // InvalidOperationException if the box was given items in XAML.
            comboBox_FanDaBeiShu.ItemsSource = mainWindow.comboBox_FanDaBeiShu.Items;
            comboBox_SpdCtrlMD.ItemsSource = mainWindow.comboBox_SpdCtrlMD.Items;
            comboBox_RSDMode.ItemsSource = mainWindow.comboBox_RSDMode.Items;
            comboBox_FgDiv.ItemsSource = mainWindow.comboBox_FgDiv.Items;
            comboBox_FgMul.ItemsSource = mainWindow.comboBox_FgMul.Items;
            comboBox_FaultRestoreTimes.ItemsSource = mainWindow.comboBox_FaultRestoreTimes.Items;
            comboBox_ContrlMode.ItemsSource = mainWindow.comboBox_ContrlMode.Items;

            CommonFunc.CopyRange(mainWindow.slider_BaseFreq, slider_BaseFreq);
            CommonFunc.CopyRange(mainWindow.slider_SampleTime, slider_SampleTime);
            CommonFunc.CopyRange(mainWindow.slider_TSMIN, slider_TSMIN);
            CommonFunc.CopyRange(mainWindow.slider_StaticSpeed, slider_StaticSpeed);
            CommonFunc.CopyRange(mainWindow.slider_LockEmf, slider_LockEmf);
            CommonFunc.CopyRange(mainWindow.slider_EFreQAcc, slider_EFreQAcc);
            CommonFunc.CopyRange(mainWindow.slider_EFreQMin, slider_EFreQMin);
            CommonFunc.CopyRange(mainWindow.slider_WOutMax, slider_WOutMax);
            CommonFunc.CopyRange(mainWindow.slider_StbInc, slider_StbInc);
            CommonFunc.CopyRange(mainWindow.slider_StaInc, slider_StaInc);
        }

        /// <summary>
        /// Every call passes the main-window control first and this panel's control second. Each
        /// paired slider is paired together with its text block, except slider_LockEmf, which gets
        /// no text-block pairing.
        /// </summary>
        private void SetBinding2MainWindowCtrl()
        {
            // Motor & Hardware
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_JiDuiShu, textBox_JiDuiShu);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianZu, textBox_DianZu);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianGan, textBox_DianGan);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_FanDianDongShi, textBox_FanDianDongShi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_CaiYandDianZu, textBox_CaiYandDianZu);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FanDaBeiShu, comboBox_FanDaBeiShu);
            // FOC & RSD & FG
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_AtoBw, textBox_AtoBw);
            CommonFunc.SetBinding2Slider(mainWindow.slider_BaseFreq, slider_BaseFreq);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_BaseFreq, txtBlock_BaseFreq);
            CommonFunc.SetBinding2Slider(mainWindow.slider_SampleTime, slider_SampleTime);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_SampleTime, txtBlock_SampleTime);
            CommonFunc.SetBinding2Slider(mainWindow.slider_TSMIN, slider_TSMIN);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_TSMIN, txtBlock_TSMIN);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_SpdCtrlMD, comboBox_SpdCtrlMD);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_RSDMode, comboBox_RSDMode);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StaticSpeed, slider_StaticSpeed);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StaticSpeed, textBlock_StaticSpeed);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgDiv, comboBox_FgDiv);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgMul, comboBox_FgMul);
            // Protection
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FaultRestoreTimes, comboBox_FaultRestoreTimes);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock0Dis, radioBtn_Lock0Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock0En, radioBtn_Lock0En);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock1Dis, radioBtn_Lock1Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock1En, radioBtn_Lock1En);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock2Dis, radioBtn_Lock2Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock2En, radioBtn_Lock2En);
            CommonFunc.SetBinding2Slider(mainWindow.slider_LockEmf, slider_LockEmf);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_LockMinSpeed, textBox_LockMinSpeed);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_LockMaxSpeed, textBox_LockMaxSpeed);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_OcpDis0, radioBtn_OcpDis0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_OcpDis1, radioBtn_OcpDis1);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OcpDa, textBox_OcpDa);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv0, radioBtn_DirInv0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv1, radioBtn_DirInv1);
            // Startup
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_ContrlMode, comboBox_ContrlMode);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartCurrent, textBox_StartCurrent);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartDuty30, textBox_StartDuty30);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQAcc, slider_EFreQAcc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_EFreQAcc, textBlock_EFreQAcc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQMin, slider_EFreQMin);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_EFreQMin, textBlock_EFreQMin);
            // All four CloSpeed and all four EFreQHold radio buttons are paired one by one, so an
            // option added in the main window needs its own call here.
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_0x, radioButton_CloSpeed_0x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_1x, radioButton_CloSpeed_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_2x, radioButton_CloSpeed_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_4x, radioButton_CloSpeed_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_1x, radioButton_EFreQHold_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_2x, radioButton_EFreQHold_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_4x, radioButton_EFreQHold_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_8x, radioButton_EFreQHold_8x);
            // Run
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKp, textBox_DQKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKi, textBox_DQKi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKp, textBox_WKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKi, textBox_WKi);
            CommonFunc.SetBinding2Slider(mainWindow.slider_WOutMax, slider_WOutMax);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_WOutMax, textBlock_WOutMax);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StbInc, slider_StbInc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StbInc, textBlock_StbInc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StaInc, slider_StaInc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StaInc, textBlock_StaInc);
        }

        /// <summary>
        /// Runs last so filling lists, setting ranges and pairing controls earlier fires none of
        /// these handlers; each main-window handler then receives this panel's control as sender.
        /// </summary>
        private void DelegateMainWindowEvent()
        {
            // textBox_JiDuiShu and textBox_OcpDa are the only boxes that also forward KeyDown; the
            // rest act on LostFocus, when focus leaves the box.
            textBox_JiDuiShu.LostFocus += mainWindow.textBox_JiDuiShu_LostFocus;
            textBox_JiDuiShu.KeyDown += mainWindow.textBox_JiDuiShu_KeyDown;
            textBox_DianZu.LostFocus += mainWindow.textBox_DianZu_LostFocus;
            textBox_DianGan.LostFocus += mainWindow.textBox_DianGan_LostFocus;
            textBox_FanDianDongShi.LostFocus += mainWindow.textBox_FanDianDongShi_LostFocus;
            textBox_CaiYandDianZu.LostFocus += mainWindow.textBox_CaiYandDianZu_LostFocus;
            comboBox_FanDaBeiShu.SelectionChanged += mainWindow.comboBox_FanDaBeiShu_SelectionChanged;

            textBox_AtoBw.LostFocus += mainWindow.textBox_AtoBw_LostFocus;
            // Only slider_BaseFreq, slider_StaticSpeed and slider_WOutMax forward ValueChanged;
            // the other seven paired sliders call no main-window handler from this panel.
            slider_BaseFreq.ValueChanged += mainWindow.slider_BaseFreq_ValueChanged;
            comboBox_SpdCtrlMD.SelectionChanged += mainWindow.comboBox_SpdCtrlMD_SelectionChanged;
            comboBox_RSDMode.SelectionChanged += mainWindow.comboBox_RSDMode_SelectionChanged;
            slider_StaticSpeed.ValueChanged += mainWindow.slider_StaticSpeed_ValueChanged;
            comboBox_FgDiv.SelectionChanged += mainWindow.comboBox_FgDiv_SelectionChanged;
            comboBox_FgMul.SelectionChanged += mainWindow.comboBox_FgMul_SelectionChanged;

            // comboBox_FaultRestoreTimes is the only protection control here with a
            // SelectionChanged handler; the Lock, OcpDis and DirInv radio buttons paired above get
            // no handler.
            comboBox_FaultRestoreTimes.SelectionChanged += mainWindow.comboBox_FaultRestoreTimes_SelectionChanged;
            textBox_LockMinSpeed.LostFocus += mainWindow.textBox_LockMinSpeed_LostFocus;
            textBox_LockMaxSpeed.LostFocus += mainWindow.textBox_LockMaxSpeed_LostFocus;
            textBox_OcpDa.LostFocus += mainWindow.textBox_OcpDa_LostFocus;
            textBox_OcpDa.KeyDown += mainWindow.textBox_OcpDa_KeyDown;

            // Of the startup controls only this combo box and the two text boxes get handlers; the
            // CloSpeed and EFreQHold radio buttons and the EFreQAcc and EFreQMin sliders get none
            // here.
            comboBox_ContrlMode.SelectionChanged += mainWindow.comboBox_ContrlMode_SelectionChanged;
            textBox_StartCurrent.LostFocus += mainWindow.textBox_StartCurrent_LostFocus;
            textBox_StartDuty30.LostFocus += mainWindow.textBox_StartDuty30_LostFocus;

            // The four gain boxes forward only LostFocus. slider_WOutMax, the one run slider with
            // a handler, forwards each ValueChanged as it moves; slider_StbInc and slider_StaInc
            // have none.
            textBox_DQKp.LostFocus += mainWindow.textBox_DQKp_LostFocus;
            textBox_DQKi.LostFocus += mainWindow.textBox_DQKi_LostFocus;
            textBox_WKp.LostFocus += mainWindow.textBox_WKp_LostFocus;
            textBox_WKi.LostFocus += mainWindow.textBox_WKi_LostFocus;
            slider_WOutMax.ValueChanged += mainWindow.slider_WOutMax_ValueChanged;
        }

        #endregion

        private void btn_OtherSet_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog is modal, so this window stays blocked until the other-settings dialog
            // closes.
            m_OtherSettingWindow.ShowDialog();
        }
    }
}
