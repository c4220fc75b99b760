/*
 * Shows a subset of the main window's controls, plus four combo boxes from the advanced window, in
 * a second window. The constructor works in three steps. It copies slider ranges, tick sets and
 * combo box item sources from the same-named main window controls. It then pairs each control with
 * its main window counterpart through CommonFunc. Last, it attaches the main window's own event
 * handlers to the local controls. The advanced window's combo boxes go through the same three
 * steps in public methods that need adWindow assigned first. Closing is turned into hiding, and
 * the coefficient text is written back to the main window.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxbeZo
{
    /// <summary>
    /// OtherSettingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class OtherSettingWindow : Window
    {
        // 获取主窗口对象
        private MainWindow mainWindow;
        /// <summary>
        /// Assigned by outside code and null until then; InitNewFunction, SetBinding2AdWindowCtrl
        /// and DelegateAdWindowEvent all dereference it.
        /// </summary>
        public AdvancedWindow adWindow;

        /// <summary>
        /// A Slider coerces Value into its Minimum to Maximum range. Copying the ranges before
        /// pairing keeps a main window value from being clipped to the slider's default range, and
        /// handlers are attached only once everything is in place.
        /// </summary>
        public OtherSettingWindow()
        {
            InitializeComponent();
            // This window must be constructed only after a MainWindow has become the application's
            // main window; any other window type makes this cast throw.
            mainWindow = (MainWindow)Application.Current.MainWindow;    // 主窗口
            // 初始化UI参数
            InitUIParam();
            // 设置数据绑定
            SetBinding2MainWindowCtrl();
            // 委托主窗口事件
            DelegateMainWindowEvent();
        }

        // 初始化UI参数
        private void InitUIParam()
        {
            // The box uses the main window's item collection as its source instead of a separate
            // list, so both boxes offer the same entries in the same order and an index means the
            // same item in each.
            comboBox_Seg7En.ItemsSource = mainWindow.comboBox_Seg7En.Items;

            // GE3系数
            slider_SPDBw.Minimum = mainWindow.slider_SPDBw.Minimum;
            // Each slider takes Minimum, Maximum and Ticks from its main window twin, overriding
            // whatever this window's markup set, so both sliders snap to the same positions.
            slider_SPDBw.Maximum = mainWindow.slider_SPDBw.Maximum;
            slider_SPDBw.Ticks = mainWindow.slider_SPDBw.Ticks;

            // 超前角
            slider_LeadAngle.Minimum = mainWindow.slider_LeadAngle.Minimum;
            slider_LeadAngle.Maximum = mainWindow.slider_LeadAngle.Maximum;
            slider_LeadAngle.Ticks = mainWindow.slider_LeadAngle.Ticks;

            // 采样滤波比
            slider_EKNum.Minimum = mainWindow.slider_EKNum.Minimum;
            slider_EKNum.Maximum = mainWindow.slider_EKNum.Maximum;
            slider_EKNum.Ticks = mainWindow.slider_EKNum.Ticks;

            // DTSEL
            slider_DTSEL.Minimum = mainWindow.slider_DTSEL.Minimum;
            slider_DTSEL.Maximum = mainWindow.slider_DTSEL.Maximum;
            slider_DTSEL.Ticks = mainWindow.slider_DTSEL.Ticks;

            // 占空比 RPD_Align
            comboBox_RPDAlign.ItemsSource = mainWindow.comboBox_RPDAlign.Items;

            // 占空比 Align
            slider_AlignDuty.Minimum = mainWindow.slider_AlignDuty.Minimum;
            slider_AlignDuty.Maximum = mainWindow.slider_AlignDuty.Maximum;
            slider_AlignDuty.Ticks = mainWindow.slider_AlignDuty.Ticks;
            // 导通时间 Align
            slider_AlignTime.Minimum = mainWindow.slider_AlignTime.Minimum;
            slider_AlignTime.Maximum = mainWindow.slider_AlignTime.Maximum;
            slider_AlignTime.Ticks = mainWindow.slider_AlignTime.Ticks;

            // 欠压设定
            slider_UvpThr.Minimum = mainWindow.slider_UvpThr.Minimum;
            slider_UvpThr.Maximum = mainWindow.slider_UvpThr.Maximum;
            slider_UvpThr.Ticks = mainWindow.slider_UvpThr.Ticks;

            // 过压设定
            slider_OvpThr.Minimum = mainWindow.slider_OvpThr.Minimum;
            slider_OvpThr.Maximum = mainWindow.slider_OvpThr.Maximum;
            slider_OvpThr.Ticks = mainWindow.slider_OvpThr.Ticks;

            // 过温设定
            slider_TheCompSel.Minimum = mainWindow.slider_TheCompSel.Minimum;
            slider_TheCompSel.Maximum = mainWindow.slider_TheCompSel.Maximum;
            slider_TheCompSel.Ticks = mainWindow.slider_TheCompSel.Ticks;

            // LimitSel
            slider_LimitSel.Minimum = mainWindow.slider_LimitSel.Minimum;
            slider_LimitSel.Maximum = mainWindow.slider_LimitSel.Maximum;
            slider_LimitSel.Ticks = mainWindow.slider_LimitSel.Ticks;

            // Items are added in code, so index 0 is UVW and index 1 is UV/UW;
            // comboBox_cmpModsel_SelectionChanged relies on exactly this order.
            comboBox_cmpModsel.Items.Add("UVW");
            comboBox_cmpModsel.Items.Add("UV/UW");
            byte byModSel =mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byCmp0ModSel;
            // 0xC (12) selects UVW, and every other stored value, such as 8, falls to UV/UW.
            // Setting SelectedIndex raises SelectionChanged, so if the handler below is attached
            // to this box it already updates stack_ntcEn and the main window's comparator mode box
            // during construction.
            if (byModSel == 0xC)
                comboBox_cmpModsel.SelectedIndex = 0;
            else
                comboBox_cmpModsel.SelectedIndex = 1;
        }

        // 设置数据绑定
        private void SetBinding2MainWindowCtrl()
        {
            // Each call passes the main window control first and this window's same-named control
            // second. The pairs cover text boxes, combo boxes, sliders, radio buttons and text
            // blocks.
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_MfpEk3, textBox_MfpEk3);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_Seg7En, comboBox_Seg7En);

            // GE3
            CommonFunc.SetBinding2Slider(mainWindow.slider_SPDBw, slider_SPDBw);
            CommonFunc.SetBinding2Slider(mainWindow.slider_LeadAngle, slider_LeadAngle);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EKNum, slider_EKNum);
            CommonFunc.SetBinding2Slider(mainWindow.slider_DTSEL, slider_DTSEL);

            // 启动设置
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_StaIncTime_1s, radioButton_StaIncTime_1s);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_StaIncTime_2s, radioButton_StaIncTime_2s);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_StaIncTime_4s, radioButton_StaIncTime_4s);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_StaIncTime_6s, radioButton_StaIncTime_6s);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_ITripEn0, radioBtn_ITripEn0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_ITripEn1, radioBtn_ITripEn1);

            // RPDAlign
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_RPDAlign, comboBox_RPDAlign);
            CommonFunc.SetBinding2Slider(mainWindow.slider_AlignDuty, slider_AlignDuty);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_AlignDuty, textBlock_AlignDuty);
            CommonFunc.SetBinding2Slider(mainWindow.slider_AlignTime, slider_AlignTime);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_AlignTime, textBlock_AlignTime);

            // 输出保护
            CommonFunc.SetBinding2Slider(mainWindow.slider_UvpThr, slider_UvpThr);
            CommonFunc.SetBinding2Slider(mainWindow.slider_OvpThr, slider_OvpThr);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_UvpThr, textBox_UvpThr);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OvpThr, textBox_OvpThr);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_EtcEn0, radioBtn_EtcEn0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_EtcEn1, radioBtn_EtcEn1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel0, radioBtn_CarrierSel0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel1, radioBtn_CarrierSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel2, radioBtn_CarrierSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel3, radioBtn_CarrierSel3);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel0, radioBtn_McOffSel0);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel1, radioBtn_McOffSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel2, radioBtn_McOffSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel3, radioBtn_McOffSel3);
            CommonFunc.SetBinding2Slider(mainWindow.slider_TheCompSel, slider_TheCompSel);
            CommonFunc.SetBinding2Slider(mainWindow.slider_LimitSel, slider_LimitSel);
        }

        // 委托主窗口事件
        private void DelegateMainWindowEvent()
        {
            // Edits made here run the same handler methods as edits in the main window. Only these
            // nine controls get handlers; the other paired controls get none here.
            textBox_MfpEk3.LostFocus += mainWindow.textBox_MfpEk3_LostFocus;
            comboBox_Seg7En.SelectionChanged += mainWindow.comboBox_Seg7En_SelectionChanged;

            comboBox_RPDAlign.SelectionChanged += mainWindow.comboBox_RPDAlign_SelectionChanged;
            slider_AlignDuty.ValueChanged += mainWindow.slider_AlignDuty_ValueChanged;
            slider_AlignTime.ValueChanged += mainWindow.slider_AlignTime_ValueChanged;

            slider_UvpThr.ValueChanged += mainWindow.slider_UvpThr_ValueChanged;
            slider_OvpThr.ValueChanged += mainWindow.slider_OvpThr_ValueChanged;
            slider_TheCompSel.ValueChanged += mainWindow.slider_TheCompSel_ValueChanged;
            slider_LimitSel.ValueChanged += mainWindow.slider_LimitSel_ValueChanged;
        }

        /// <summary>
        /// 窗口初始化的事件
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// 关闭窗口，实际上隐藏到后端
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Copying the text directly does not depend on focus leaving the box, which is when
            // the attached LostFocus handler would run.
            mainWindow.textBox_MfpEk3.Text = textBox_MfpEk3.Text;
            // The coefficient is parsed with the current culture's number format and stored in the
            // motor configuration; text that does not parse leaves the stored value.
            float fMfpEk3;
            if (float.TryParse(textBox_MfpEk3.Text, out fMfpEk3))
                mainWindow.m_sMotorParamCfg.m_sHallLAMfpCfg.fMfpEk3 = fMfpEk3;
            // Cancelling the close and hiding keeps this instance reusable. A WPF window that has
            // closed cannot be shown again, and its pairings and handlers would have to be
            // rebuilt.
            e.Cancel = true;
            this.Visibility = Visibility.Hidden;
        }

        // 比较器模式选择
        private void comboBox_cmpModsel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // UVW disables the stack_ntcEn panel and UV/UW enables it. Either way, the main
            // window's comparator mode box is set by value from a resource looked up by key.
            // FindResource throws if the key is missing, and the cast throws if the resource is
            // not a string.
            if (comboBox_cmpModsel.SelectedIndex == 0)      // UVW
            {
                stack_ntcEn.IsEnabled = false;
                mainWindow.comboBox_CmpModeSel.SelectedValue = (string)this.FindResource("Cfg_Com0MdSel12");   // 12: UVW
            }
            else
            {
                stack_ntcEn.IsEnabled = true;
                mainWindow.comboBox_CmpModeSel.SelectedValue = (string)this.FindResource("Cfg_Com0MdSel8");    // 8: UV/UW Comp
            }
        }

        /// <summary>
        /// 初始化newfun功能
        /// </summary>
        public void InitNewFunction()
        {
            // Like InitUIParam, this shares the advanced window's item collections rather than
            // listing items again. adWindow must be assigned before this call, or it throws
            // NullReferenceException.
            comboBox_newFunc.ItemsSource = adWindow.comboBox_newFunc.Items;
            comboBox_restaEn.ItemsSource = adWindow.comboBox_restaEn.Items;
            comboBox_IsdFwMd.ItemsSource = adWindow.comboBox_IsdFwMd.Items;
            comboBox_lamd.ItemsSource = adWindow.comboBox_lamd.Items;
        }

        /// <summary>
        /// 设置高级功能窗口中ctrl的数据绑定
        /// </summary>
        public void SetBinding2AdWindowCtrl()
        {
            // Mirrors SetBinding2MainWindowCtrl for the four advanced window combo boxes, with the
            // advanced window control first. Running it after InitNewFunction matches the order
            // the constructor uses for the main window.
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_newFunc, comboBox_newFunc);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_restaEn, comboBox_restaEn);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_IsdFwMd, comboBox_IsdFwMd);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_lamd, comboBox_lamd);
        }

        /// <summary>
        /// 委托高级功能中的事件
        /// </summary>
        public void DelegateAdWindowEvent()
        {
            // Each += adds another subscription, so calling this method twice makes every advanced
            // window handler run twice per selection change.
            comboBox_newFunc.SelectionChanged += adWindow.comboBox_newFunc_SelectionChanged;
            comboBox_restaEn.SelectionChanged += adWindow.comboBox_restaEn_SelectionChanged;
            comboBox_IsdFwMd.SelectionChanged += adWindow.comboBox_IsdFwMd_SelectionChanged;
            comboBox_lamd.SelectionChanged += adWindow.comboBox_lamd_SelectionChanged;
        }
    }
}
