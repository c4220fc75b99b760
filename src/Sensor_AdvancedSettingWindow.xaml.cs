/*
 * Mirrors a set of main window controls in a separate hidden window so the same settings can be
 * edited in both places. The constructor copies slider ranges, tick lists and combo box items from
 * the main window. It then hands each main/local control pair to CommonFunc binding helpers and
 * subscribes main window handlers to the local controls' change events. A second group of four
 * combo boxes is tied to an AdvancedWindow the same way, but only when the caller sets adWindow
 * and then calls InitNewFunction, SetBinding2AdWindowCtrl and DelegateAdWindowEvent.
 */
using System.Windows;
using System.Windows.Controls;


namespace IxbeZo
{
    /// <summary>
    /// sensor_advancedsettingwindow.xaml 的交互逻辑
    /// </summary>
    public partial class Sensor_AdvancedSettingWindow : Window
    {
        private MainWindow mainWindow;              // 定义一个MainWindow对象
        /// <summary>
        /// Set from outside; the three AdvancedWindow methods below dereference it and throw a null
        /// reference if it is still unset.
        /// </summary>
        public AdvancedWindow adWindow;

        public Sensor_AdvancedSettingWindow()
        {
            InitializeComponent();

            // 将Main的控件传递给高级设置
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // Ranges and item lists are copied before any binding is set up, so the local controls
            // already accept the same values and indexes as the main ones.
            InitUIParam();              // 初始化界面参数

            SetBinding2MainWindowCtrl();     // 将高级设置的控件事件绑定到Main对应的控件事件
            DelegateMainWindowEvent();       // 将高级设置的事件委托到main对应的时间

        }

        /// <summary>
        /// Cancelling the close and hiding keeps the bindings and event subscriptions made in the
        /// constructor in place for the next time the window is shown.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            Visibility = System.Windows.Visibility.Hidden;
        }

        private void InitUIParam()       // 初始化界面参数
        {
            // The main combo box's Items collection becomes the local items source, so both lists
            // present the same entries at the same indexes.
            comboBox_Seg7En.ItemsSource = mainWindow.comboBox_Seg7En.Items;

            // Minimum, Maximum and Ticks are copied for every mirrored slider so snapping and
            // limits match the main window.
            slider_SPDBw.Minimum = mainWindow.slider_SPDBw.Minimum;
            slider_SPDBw.Maximum = mainWindow.slider_SPDBw.Maximum;
            slider_SPDBw.Ticks = mainWindow.slider_SPDBw.Ticks;

            slider_TSMIN.Minimum = mainWindow.slider_TSMIN.Minimum;
            slider_TSMIN.Maximum = mainWindow.slider_TSMIN.Maximum;
            slider_TSMIN.Ticks = mainWindow.slider_TSMIN.Ticks;

            slider_EFreQMin.Minimum = mainWindow.slider_EFreQMin.Minimum;
            slider_EFreQMin.Maximum = mainWindow.slider_EFreQMin.Maximum;
            slider_EFreQMin.Ticks = mainWindow.slider_EFreQMin.Ticks;

            comboBox_FaultRestoreTimes.ItemsSource = mainWindow.comboBox_FaultRestoreTimes.Items;

            slider_UvpThr.Minimum = mainWindow.slider_UvpThr.Minimum;
            slider_UvpThr.Maximum = mainWindow.slider_UvpThr.Maximum;
            slider_UvpThr.Ticks = mainWindow.slider_UvpThr.Ticks;

            slider_OvpThr.Minimum = mainWindow.slider_OvpThr.Minimum;
            slider_OvpThr.Maximum = mainWindow.slider_OvpThr.Maximum;
            slider_OvpThr.Ticks = mainWindow.slider_OvpThr.Ticks;

            slider_TheCompSel.Minimum = mainWindow.slider_TheCompSel.Minimum;
            slider_TheCompSel.Maximum = mainWindow.slider_TheCompSel.Maximum;
            slider_TheCompSel.Ticks = mainWindow.slider_TheCompSel.Ticks;

            slider_LimitSel.Minimum = mainWindow.slider_LimitSel.Minimum;
            slider_LimitSel.Maximum = mainWindow.slider_LimitSel.Maximum;
            slider_LimitSel.Ticks = mainWindow.slider_LimitSel.Ticks;
        }

        private void SetBinding2MainWindowCtrl()     // 将高级设置的控件事件绑定到Main对应的控件事件
        {
            // Each call passes the main window control first and this window's twin second; the
            // trailing comments name the setting each pair controls.
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_Seg7En, this.comboBox_Seg7En);   // 数码管使能

            CommonFunc.SetBinding2Slider(mainWindow.slider_TSMIN, this.slider_TSMIN);   // 启动占空比设置

            CommonFunc.SetBinding2Slider(mainWindow.slider_SPDBw, this.slider_SPDBw);   // 速度闭环带宽

            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQMin, this.slider_EFreQMin);     // 起步噪音设置

            // The four PWM edge radio buttons are paired one by one, as are the carrier and
            // switch-off groups below.
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_0x, this.radioButton_CloSpeed_0x);// PWM边沿
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_1x, this.radioButton_CloSpeed_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_2x, this.radioButton_CloSpeed_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_4x, this.radioButton_CloSpeed_4x);

            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FaultRestoreTimes, this.comboBox_FaultRestoreTimes);   // 故障重试次数

            CommonFunc.SetBinding2Slider(mainWindow.slider_UvpThr, this.slider_UvpThr);     // Uvp阀值设置
            CommonFunc.SetBinding2Slider(mainWindow.slider_OvpThr, this.slider_OvpThr);     // Ovp阀值设置
            // The threshold text boxes are paired alongside their sliders.
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_UvpThr, this.textBox_UvpThr);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OvpThr, this.textBox_OvpThr);

            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel0, this.radioBtn_CarrierSel0);      // 载波频率选择
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel1, this.radioBtn_CarrierSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel2, this.radioBtn_CarrierSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_CarrierSel3, this.radioBtn_CarrierSel3);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel0, this.radioBtn_McOffSel0);      // 关断win选择
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel1, this.radioBtn_McOffSel1);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel2, this.radioBtn_McOffSel2);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_McOffSel3, this.radioBtn_McOffSel3);
            CommonFunc.SetBinding2Slider(mainWindow.slider_TheCompSel, this.slider_TheCompSel);     // 角度补偿幅值设置
            CommonFunc.SetBinding2Slider(mainWindow.slider_LimitSel, this.slider_LimitSel);     // Limit选择设置
        }

        private void DelegateMainWindowEvent()     // 将高级设置的事件委托到main对应的时间
        {
            // Only these six controls forward changes to main window handlers, which then run with
            // the local control as sender.
            comboBox_Seg7En.SelectionChanged += mainWindow.comboBox_Seg7En_SelectionChanged;

            comboBox_FaultRestoreTimes.SelectionChanged += mainWindow.comboBox_FaultRestoreTimes_SelectionChanged;

            slider_UvpThr.ValueChanged += mainWindow.slider_UvpThr_ValueChanged;     // Uvp阀值设置
            slider_OvpThr.ValueChanged += mainWindow.slider_OvpThr_ValueChanged;     // Ovp阀值设置

            slider_TheCompSel.ValueChanged += mainWindow.slider_TheCompSel_ValueChanged;     // 角度补偿幅值设置
            slider_LimitSel.ValueChanged += mainWindow.slider_LimitSel_ValueChanged;     // Limit选择设置
        }

        public void InitNewFunction()       // 初始化新功能
        {
            // Items come from AdvancedWindow, so adWindow must be assigned before this is called;
            // calling it before the binding step gives the local boxes valid indexes to select.
            comboBox_newFunc.ItemsSource = adWindow.comboBox_newFunc.Items;
            comboBox_restaEn.ItemsSource = adWindow.comboBox_restaEn.Items;
            comboBox_IsdFwMd.ItemsSource = adWindow.comboBox_IsdFwMd.Items;
            comboBox_lamd.ItemsSource = adWindow.comboBox_lamd.Items;
        }

        public void SetBinding2AdWindowCtrl()       // 将基本设置的控件事件绑定到Advenced对应的控件事件
        {
            // Pairs AdvancedWindow's combo boxes with the local ones, the AdvancedWindow control
            // first.
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_newFunc, this.comboBox_newFunc);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_restaEn, this.comboBox_restaEn);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_IsdFwMd, this.comboBox_IsdFwMd);
            CommonFunc.SetBinding2ComboBox(adWindow.comboBox_lamd, this.comboBox_lamd);
        }

        public void DelegateAdWindowEvent()      // 将基本设置的事件委托到Advanced对应的事件
        {
            // AdvancedWindow's handlers read its own combo boxes, so these subscriptions store the
            // intended value only when the binding above has already brought those boxes into line
            // with the local selection.
            comboBox_newFunc.SelectionChanged += adWindow.comboBox_newFunc_SelectionChanged;
            comboBox_restaEn.SelectionChanged += adWindow.comboBox_restaEn_SelectionChanged;
            comboBox_IsdFwMd.SelectionChanged += adWindow.comboBox_IsdFwMd_SelectionChanged;
            comboBox_lamd.SelectionChanged += adWindow.comboBox_lamd_SelectionChanged;
        }
    }
}
