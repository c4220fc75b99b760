/*
 * Builds a panel whose controls mirror a set of main-window controls. The constructor first shares
 * combo-box item lists and copies slider ranges from the main window. It then passes each control
 * pair to the CommonFunc binding helpers, and finally forwards selected events of this panel's
 * controls to the main window's own handlers. Two public methods copy every mirrored value except
 * the text blocks, in one direction or the other, for callers outside this class. The main window
 * held in mainWindow is the only shared state, and every step reaches its controls by name, so
 * each control here needs a same-named counterpart there.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxbeZo
{
    /// <summary>
    /// First page of the two-hall-IC cool fan: hall, motor &amp; hardware, FOC, startup and run.
    /// Each control mirrors the main window's control of the same name.
    /// </summary>
    public partial class uc_2HallICCoolFan_s1 : UserControl
    {
        /// <summary>
        /// Set once in the constructor. If the owner is not a MainWindow, the as-cast leaves it
        /// null and InitUICtrl throws a NullReferenceException on its first line, so callers must
        /// pass a MainWindow.
        /// </summary>
        private MainWindow mainWindow;

        /// <summary>
        /// Same order as uc_2HallICCoolFan_s2: items and ranges before the bindings, handlers last.
        /// </summary>
        public uc_2HallICCoolFan_s1(Window owner)
        {
            this.mainWindow = owner as MainWindow;
            // InitializeComponent creates the named controls, so it must run before any of the
            // three setup steps that touch them.
            InitializeComponent();
            this.InitUICtrl();
            this.SetBinding2MainWindowCtrl();
            // Handlers are attached only after values are in place, so any SelectionChanged or
            // ValueChanged raised while the bindings set initial values finds no main-window
            // handler listening yet.
            this.Delegate2MainWindowEvent();
        }

        #region <<< Init & Binding >>>

        /// <summary>
        /// The combo boxes take the main window's ItemCollection itself as ItemsSource, so both
        /// lists hold the same entries in the same order. A SelectedIndex of, say, 2 therefore
        /// names the same entry on either side, which the index copies in the two copy methods
        /// depend on.
        /// </summary>
        private void InitUICtrl()
        {
            this.comboBox_HallMode.ItemsSource = mainWindow.comboBox_HallMode.Items;
            this.comboBox_HallFgMd.ItemsSource = mainWindow.comboBox_HallFgMd.Items;
            this.comboBox_FanDaBeiShu.ItemsSource = mainWindow.comboBox_FanDaBeiShu.Items;
            this.comboBox_SMPMode.ItemsSource = mainWindow.comboBox_SMPMode.Items;
            this.comboBox_ContrlMode.ItemsSource = mainWindow.comboBox_ContrlMode.Items;

            // WPF coerces Slider.Value into Minimum..Maximum, so the range must be in place before
            // a value arrives; under the default 0 to 10 range a value of 20 would be clipped to
            // 10.
            CommonFunc.CopyRange(mainWindow.slider_BaseFreq, this.slider_BaseFreq);
            CommonFunc.CopyRange(mainWindow.slider_SampleTime, this.slider_SampleTime);
            CommonFunc.CopyRange(mainWindow.slider_TSMIN, this.slider_TSMIN);
            CommonFunc.CopyRange(mainWindow.slider_EFreQAcc, this.slider_EFreQAcc);
            CommonFunc.CopyRange(mainWindow.slider_EFreQMin, this.slider_EFreQMin);
            CommonFunc.CopyRange(mainWindow.slider_WOutMax, this.slider_WOutMax);
            CommonFunc.CopyRange(mainWindow.slider_StbInc, this.slider_StbInc);
            CommonFunc.CopyRange(mainWindow.slider_StaInc, this.slider_StaInc);
        }

        /// <summary>
        /// Each call passes the main-window control first and its counterpart here second, grouped
        /// by the same sections the copy methods use.
        /// </summary>
        private void SetBinding2MainWindowCtrl()
        {
            // Hall
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_HallMode, this.comboBox_HallMode);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_HallComMd0, this.radioBtn_HallComMd0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_HallComMd1, this.radioBtn_HallComMd1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_HallComMd3, this.radioBtn_HallComMd3);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_HallComMd2, this.radioBtn_HallComMd2);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_HallFgMd, this.comboBox_HallFgMd);
            // Motor & Hardware
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_JiDuiShu, this.textBox_JiDuiShu);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianZu, this.textBox_DianZu);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianGan, this.textBox_DianGan);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_FanDianDongShi, this.textBox_FanDianDongShi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_CaiYandDianZu, this.textBox_CaiYandDianZu);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FanDaBeiShu, this.comboBox_FanDaBeiShu);
            // FOC
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_AtoBw, this.textBox_AtoBw);
            // Each slider and the text block showing its reading are bound separately; neither
            // copy method touches the text blocks, so they follow only through these calls.
            CommonFunc.SetBinding2Slider(mainWindow.slider_BaseFreq, this.slider_BaseFreq);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_BaseFreq, this.txtBlock_BaseFreq);
            CommonFunc.SetBinding2Slider(mainWindow.slider_SampleTime, this.slider_SampleTime);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_SampleTime, this.txtBlock_SampleTime);
            CommonFunc.SetBinding2Slider(mainWindow.slider_TSMIN, this.slider_TSMIN);
            CommonFunc.SetBinding2TextBlock(mainWindow.txtBlock_TSMIN, this.txtBlock_TSMIN);
            // The main window picks the sample mode by circuit type; the mirror follows.
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_SMPMode, this.comboBox_SMPMode);
            // Startup
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_ContrlMode, this.comboBox_ContrlMode);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartCurrent, this.textBox_StartCurrent);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartDuty30, this.textBox_StartDuty30);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQAcc, this.slider_EFreQAcc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_EFreQAcc, this.textBlock_EFreQAcc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQMin, this.slider_EFreQMin);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_EFreQMin, this.textBlock_EFreQMin);
            // Each radio button is bound on its own, so a group's choice is held in the IsChecked
            // state of its four buttons rather than in one value.
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_0x, this.radioButton_CloSpeed_0x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_1x, this.radioButton_CloSpeed_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_2x, this.radioButton_CloSpeed_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_4x, this.radioButton_CloSpeed_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_1x, this.radioButton_EFreQHold_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_2x, this.radioButton_EFreQHold_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_4x, this.radioButton_EFreQHold_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_8x, this.radioButton_EFreQHold_8x);
            // Run
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKp, this.textBox_DQKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKi, this.textBox_DQKi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKp, this.textBox_WKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKi, this.textBox_WKi);
            CommonFunc.SetBinding2Slider(mainWindow.slider_WOutMax, this.slider_WOutMax);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_WOutMax, this.textBlock_WOutMax);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StbInc, this.slider_StbInc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StbInc, this.textBlock_StbInc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StaInc, this.slider_StaInc);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StaInc, this.textBlock_StaInc);
        }

        /// <summary>
        /// Forwards only combo selections, text-box LostFocus, one KeyDown and two slider
        /// ValueChanged events. The other mirrored controls, such as slider_SampleTime,
        /// slider_TSMIN, comboBox_SMPMode and all the radio buttons, attach no handler here.
        /// </summary>
        private void Delegate2MainWindowEvent()
        {
            // The main window's handlers get this panel's controls as sender and read their own.
            this.comboBox_HallMode.SelectionChanged += mainWindow.comboBox_HallMode_SelectionChanged;
            this.comboBox_HallFgMd.SelectionChanged += mainWindow.comboBox_HallFgMd_SelectionChanged;

            // Only JiDuiShu forwards KeyDown as well as LostFocus; every other text box here acts
            // only when it loses focus.
            this.textBox_JiDuiShu.LostFocus += mainWindow.textBox_JiDuiShu_LostFocus;
            this.textBox_JiDuiShu.KeyDown += mainWindow.textBox_JiDuiShu_KeyDown;
            this.textBox_DianZu.LostFocus += mainWindow.textBox_DianZu_LostFocus;
            this.textBox_DianGan.LostFocus += mainWindow.textBox_DianGan_LostFocus;
            this.textBox_FanDianDongShi.LostFocus += mainWindow.textBox_FanDianDongShi_LostFocus;
            this.textBox_CaiYandDianZu.LostFocus += mainWindow.textBox_CaiYandDianZu_LostFocus;
            this.comboBox_FanDaBeiShu.SelectionChanged += mainWindow.comboBox_FanDaBeiShu_SelectionChanged;

            this.textBox_AtoBw.LostFocus += mainWindow.textBox_AtoBw_LostFocus;
            this.slider_BaseFreq.ValueChanged += mainWindow.slider_BaseFreq_ValueChanged;

            this.comboBox_ContrlMode.SelectionChanged += mainWindow.comboBox_ContrlMode_SelectionChanged;
            this.textBox_StartCurrent.LostFocus += mainWindow.textBox_StartCurrent_LostFocus;
            this.textBox_StartDuty30.LostFocus += mainWindow.textBox_StartDuty30_LostFocus;

            // LostFocus fires when focus leaves the box, not on each keystroke, so a value typed
            // here reaches these handlers only once the user moves on.
            this.textBox_DQKp.LostFocus += mainWindow.textBox_DQKp_LostFocus;
            this.textBox_DQKi.LostFocus += mainWindow.textBox_DQKi_LostFocus;
            this.textBox_WKp.LostFocus += mainWindow.textBox_WKp_LostFocus;
            this.textBox_WKi.LostFocus += mainWindow.textBox_WKi_LostFocus;
            this.slider_WOutMax.ValueChanged += mainWindow.slider_WOutMax_ValueChanged;
        }

        #endregion

        #region <<< Copy >>>

        //传递到主界面，外部调用
        public void uc2hallIcCoolFans1ToMainWin()
        {
            // Copies section by section in binding order. Combo boxes copy SelectedIndex, which
            // works because both sides share one item list. Setting SelectedIndex or Value to a
            // different value raises the main-window controls' own SelectionChanged or
            // ValueChanged events, while setting Text raises no LostFocus.
            mainWindow.comboBox_HallMode.SelectedIndex = this.comboBox_HallMode.SelectedIndex;
            mainWindow.radioBtn_HallComMd0.IsChecked = this.radioBtn_HallComMd0.IsChecked;
            mainWindow.radioBtn_HallComMd1.IsChecked = this.radioBtn_HallComMd1.IsChecked;
            mainWindow.radioBtn_HallComMd3.IsChecked = this.radioBtn_HallComMd3.IsChecked;
            mainWindow.radioBtn_HallComMd2.IsChecked = this.radioBtn_HallComMd2.IsChecked;
            mainWindow.comboBox_HallFgMd.SelectedIndex = this.comboBox_HallFgMd.SelectedIndex;

            mainWindow.textBox_JiDuiShu.Text = this.textBox_JiDuiShu.Text;
            mainWindow.textBox_DianZu.Text = this.textBox_DianZu.Text;
            mainWindow.textBox_DianGan.Text = this.textBox_DianGan.Text;
            mainWindow.textBox_FanDianDongShi.Text = this.textBox_FanDianDongShi.Text;
            mainWindow.textBox_CaiYandDianZu.Text = this.textBox_CaiYandDianZu.Text;
            mainWindow.comboBox_FanDaBeiShu.SelectedIndex = this.comboBox_FanDaBeiShu.SelectedIndex;

            mainWindow.textBox_AtoBw.Text = this.textBox_AtoBw.Text;
            mainWindow.slider_BaseFreq.Value = this.slider_BaseFreq.Value;
            mainWindow.slider_SampleTime.Value = this.slider_SampleTime.Value;
            mainWindow.slider_TSMIN.Value = this.slider_TSMIN.Value;
            mainWindow.comboBox_SMPMode.SelectedIndex = this.comboBox_SMPMode.SelectedIndex;

            mainWindow.comboBox_ContrlMode.SelectedIndex = this.comboBox_ContrlMode.SelectedIndex;
            mainWindow.textBox_StartCurrent.Text = this.textBox_StartCurrent.Text;
            mainWindow.textBox_StartDuty30.Text = this.textBox_StartDuty30.Text;
            mainWindow.slider_EFreQAcc.Value = this.slider_EFreQAcc.Value;
            mainWindow.slider_EFreQMin.Value = this.slider_EFreQMin.Value;
            // IsChecked is bool?, so an indeterminate null state is copied as null rather than as
            // false.
            mainWindow.radioButton_CloSpeed_0x.IsChecked = this.radioButton_CloSpeed_0x.IsChecked;
            mainWindow.radioButton_CloSpeed_1x.IsChecked = this.radioButton_CloSpeed_1x.IsChecked;
            mainWindow.radioButton_CloSpeed_2x.IsChecked = this.radioButton_CloSpeed_2x.IsChecked;
            mainWindow.radioButton_CloSpeed_4x.IsChecked = this.radioButton_CloSpeed_4x.IsChecked;
            mainWindow.radioButton_EFreQHold_1x.IsChecked = this.radioButton_EFreQHold_1x.IsChecked;
            mainWindow.radioButton_EFreQHold_2x.IsChecked = this.radioButton_EFreQHold_2x.IsChecked;
            mainWindow.radioButton_EFreQHold_4x.IsChecked = this.radioButton_EFreQHold_4x.IsChecked;
            mainWindow.radioButton_EFreQHold_8x.IsChecked = this.radioButton_EFreQHold_8x.IsChecked;

            mainWindow.textBox_DQKp.Text = this.textBox_DQKp.Text;
            mainWindow.textBox_DQKi.Text = this.textBox_DQKi.Text;
            mainWindow.textBox_WKp.Text = this.textBox_WKp.Text;
            mainWindow.textBox_WKi.Text = this.textBox_WKi.Text;
            mainWindow.slider_WOutMax.Value = this.slider_WOutMax.Value;
            mainWindow.slider_StbInc.Value = this.slider_StbInc.Value;
            mainWindow.slider_StaInc.Value = this.slider_StaInc.Value;
        }

        //传递到本界面，外部调用
        public void MainWinTouc2hallIcCoolFans1()
        {
            // Because Delegate2MainWindowEvent wired this panel's events to main-window handlers,
            // each changed value of comboBox_HallMode, comboBox_HallFgMd, comboBox_FanDaBeiShu,
            // comboBox_ContrlMode, slider_BaseFreq or slider_WOutMax runs that handler with this
            // panel's control as sender. The text-box assignments run none, since setting Text
            // raises no LostFocus.
            this.comboBox_HallMode.SelectedIndex = mainWindow.comboBox_HallMode.SelectedIndex;
            this.radioBtn_HallComMd0.IsChecked = mainWindow.radioBtn_HallComMd0.IsChecked;
            this.radioBtn_HallComMd1.IsChecked = mainWindow.radioBtn_HallComMd1.IsChecked;
            this.radioBtn_HallComMd3.IsChecked = mainWindow.radioBtn_HallComMd3.IsChecked;
            this.radioBtn_HallComMd2.IsChecked = mainWindow.radioBtn_HallComMd2.IsChecked;
            this.comboBox_HallFgMd.SelectedIndex = mainWindow.comboBox_HallFgMd.SelectedIndex;

            this.textBox_JiDuiShu.Text = mainWindow.textBox_JiDuiShu.Text;
            this.textBox_DianZu.Text = mainWindow.textBox_DianZu.Text;
            this.textBox_DianGan.Text = mainWindow.textBox_DianGan.Text;
            this.textBox_FanDianDongShi.Text = mainWindow.textBox_FanDianDongShi.Text;
            this.textBox_CaiYandDianZu.Text = mainWindow.textBox_CaiYandDianZu.Text;
            this.comboBox_FanDaBeiShu.SelectedIndex = mainWindow.comboBox_FanDaBeiShu.SelectedIndex;

            this.textBox_AtoBw.Text = mainWindow.textBox_AtoBw.Text;
            this.slider_BaseFreq.Value = mainWindow.slider_BaseFreq.Value;
            this.slider_SampleTime.Value = mainWindow.slider_SampleTime.Value;
            this.slider_TSMIN.Value = mainWindow.slider_TSMIN.Value;
            this.comboBox_SMPMode.SelectedIndex = mainWindow.comboBox_SMPMode.SelectedIndex;

            this.comboBox_ContrlMode.SelectedIndex = mainWindow.comboBox_ContrlMode.SelectedIndex;
            this.textBox_StartCurrent.Text = mainWindow.textBox_StartCurrent.Text;
            this.textBox_StartDuty30.Text = mainWindow.textBox_StartDuty30.Text;
            this.slider_EFreQAcc.Value = mainWindow.slider_EFreQAcc.Value;
            this.slider_EFreQMin.Value = mainWindow.slider_EFreQMin.Value;
            this.radioButton_CloSpeed_0x.IsChecked = mainWindow.radioButton_CloSpeed_0x.IsChecked;
            this.radioButton_CloSpeed_1x.IsChecked = mainWindow.radioButton_CloSpeed_1x.IsChecked;
            this.radioButton_CloSpeed_2x.IsChecked = mainWindow.radioButton_CloSpeed_2x.IsChecked;
            this.radioButton_CloSpeed_4x.IsChecked = mainWindow.radioButton_CloSpeed_4x.IsChecked;
            this.radioButton_EFreQHold_1x.IsChecked = mainWindow.radioButton_EFreQHold_1x.IsChecked;
            this.radioButton_EFreQHold_2x.IsChecked = mainWindow.radioButton_EFreQHold_2x.IsChecked;
            this.radioButton_EFreQHold_4x.IsChecked = mainWindow.radioButton_EFreQHold_4x.IsChecked;
            this.radioButton_EFreQHold_8x.IsChecked = mainWindow.radioButton_EFreQHold_8x.IsChecked;

            this.textBox_DQKp.Text = mainWindow.textBox_DQKp.Text;
            this.textBox_DQKi.Text = mainWindow.textBox_DQKi.Text;
            this.textBox_WKp.Text = mainWindow.textBox_WKp.Text;
            this.textBox_WKi.Text = mainWindow.textBox_WKi.Text;
            this.slider_WOutMax.Value = mainWindow.slider_WOutMax.Value;
            this.slider_StbInc.Value = mainWindow.slider_StbInc.Value;
            this.slider_StaInc.Value = mainWindow.slider_StaInc.Value;
        }

        #endregion
    }
}
