/*
 * Hosts a parameter panel that mirrors controls of the application's MainWindow. The constructor
 * copies the main window's combo-box item lists and slider ranges, pairs the local controls with
 * their main-window twins through CommonFunc helpers, and attaches the main window's LostFocus,
 * KeyDown, SelectionChanged and ValueChanged handlers to the local controls, so edits here go
 * through the same handling. Shared state lives on the main window, chiefly m_sMotorParamCfg,
 * which this control reads and writes directly. SaoDiBaoToMainWindow and MainWindowToSaoDiBao copy
 * every value in bulk, one direction each. The textBox_OcpDa box gets extra handling: a byte from
 * 0 to 255 is shown as a 0–5 V reading and is re-validated when the box loses focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace IxbeZo
{
    /// <summary>
    /// SensorlessUC.xaml 的交互逻辑
    /// </summary>
    public partial class SensorlessUC : UserControl
    {
        /// <summary>
        /// 主窗口
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Created once in the constructor and reused on every btn_OtherSet click; its adWindow
        /// comes from the main window and is assigned before the dialog's own setup calls run.
        /// </summary>
        OtherSettingWindow m_OtherSettingWindow;
        /// <summary>
        /// The order of construction matters: every later step reads the main window's controls, so
        /// the main window is fetched first. Item lists and ranges are copied before the pairing,
        /// so paired values fall inside matching lists and ranges. The main-window handlers are
        /// attached last. The control can therefore only be created once
        /// Application.Current.MainWindow holds a fully built MainWindow.
        /// </summary>
        public SensorlessUC()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the application's main window is another
            // Window type. If MainWindow is still null, the cast yields null and the next call
            // throws NullReferenceException.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitUIParam();              // 初始化界面参数
            SetBinding2MainWindowCtrl();                // 数值绑定
            DelegateMainWindowEvent();                  // 委托事件到主窗口
            // adWindow is assigned before InitNewFunction, SetBinding2AdWindowCtrl and
            // DelegateAdWindowEvent, which run in this fixed order once per control instance.
            m_OtherSettingWindow = new OtherSettingWindow();
            m_OtherSettingWindow.adWindow=mainWindow.adWindow;
            m_OtherSettingWindow.InitNewFunction();
            m_OtherSettingWindow.SetBinding2AdWindowCtrl();
            m_OtherSettingWindow.DelegateAdWindowEvent();
        }
        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void InitUIParam()
        {
            // 基本功能
            comboBox_FanDaBeiShu.ItemsSource = mainWindow.comboBox_FanDaBeiShu.Items;
            // FOC
            comboBox_SpdCtrlMD.ItemsSource = mainWindow.comboBox_SpdCtrlMD.Items;
            // ItemsSource points at the main window combo box's own Items collection. Both lists
            // therefore show the same entries in the same order, and a SelectedIndex copied
            // between them in the bulk-copy methods selects the same entry.
            comboBox_FgDiv.ItemsSource = mainWindow.comboBox_FgDiv.Items;
            comboBox_FgMul.ItemsSource = mainWindow.comboBox_FgMul.Items;
            comboBox_RSDMode.ItemsSource = mainWindow.comboBox_RSDMode.Items;
            // Each slider takes the main slider's Minimum, Maximum and Ticks. WPF clamps any Value
            // outside [Minimum, Maximum], so matching ranges keep a value copied across from being
            // changed on either side.
            slider_BaseFreq.Minimum = mainWindow.slider_BaseFreq.Minimum;
            slider_BaseFreq.Maximum = mainWindow.slider_BaseFreq.Maximum;
            slider_BaseFreq.Ticks = mainWindow.slider_BaseFreq.Ticks;
            slider_SampleTime.Minimum = mainWindow.slider_SampleTime.Minimum;
            slider_SampleTime.Maximum = mainWindow.slider_SampleTime.Maximum;
            slider_SampleTime.Ticks = mainWindow.slider_SampleTime.Ticks;
            slider_TSMIN.Minimum = mainWindow.slider_TSMIN.Minimum;
            slider_TSMIN.Maximum = mainWindow.slider_TSMIN.Maximum;
            slider_TSMIN.Ticks = mainWindow.slider_TSMIN.Ticks;
            slider_StaticSpeed.Minimum = mainWindow.slider_StaticSpeed.Minimum;
            slider_StaticSpeed.Maximum = mainWindow.slider_StaticSpeed.Maximum;
            slider_StaticSpeed.Ticks = mainWindow.slider_StaticSpeed.Ticks;
            comboBox_ContrlMode.ItemsSource = mainWindow.comboBox_ContrlMode.Items;
            slider_EFreQAcc.Minimum = mainWindow.slider_EFreQAcc.Minimum;
            slider_EFreQAcc.Maximum = mainWindow.slider_EFreQAcc.Maximum;
            slider_EFreQAcc.Ticks = mainWindow.slider_EFreQAcc.Ticks;
            slider_EFreQMin.Minimum = mainWindow.slider_EFreQMin.Minimum;
            slider_EFreQMin.Maximum = mainWindow.slider_EFreQMin.Maximum;
            slider_EFreQMin.Ticks = mainWindow.slider_EFreQMin.Ticks;
            // 运行参数配置
            slider_WOutMax.Minimum = mainWindow.slider_WOutMax.Minimum;
            slider_WOutMax.Maximum = mainWindow.slider_WOutMax.Maximum;
            slider_WOutMax.Ticks = mainWindow.slider_WOutMax.Ticks;
            slider_StbInc.Minimum = mainWindow.slider_StbInc.Minimum;
            slider_StbInc.Maximum = mainWindow.slider_StbInc.Maximum;
            slider_StbInc.Ticks = mainWindow.slider_StbInc.Ticks;
            slider_StaInc.Minimum = mainWindow.slider_StaInc.Minimum;
            slider_StaInc.Maximum = mainWindow.slider_StaInc.Maximum;
            slider_StaInc.Ticks = mainWindow.slider_StaInc.Ticks;
            comboBox_FaultRestoreTimes.ItemsSource = mainWindow.comboBox_FaultRestoreTimes.Items;
            // slider_LockEmf gets its range here as well; it is paired in
            // SetBinding2MainWindowCtrl and copied both ways, but it has no ValueChanged handler
            // attached.
            slider_LockEmf.Minimum = mainWindow.slider_LockEmf.Minimum;
            slider_LockEmf.Maximum = mainWindow.slider_LockEmf.Maximum;
            slider_LockEmf.Ticks = mainWindow.slider_LockEmf.Ticks;
        }
        /// <summary>
        /// 绑定变量到 MainWindow
        /// </summary>
        private void SetBinding2MainWindowCtrl()
        {
            // 基本功能
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_JiDuiShu, textBox_JiDuiShu);
            // Every CommonFunc call takes the main-window control first and the local control
            // second; keep that argument order when adding a field. Text boxes, combo boxes,
            // sliders, text blocks and radio buttons each have their own helper.
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianZu, textBox_DianZu);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DianGan, textBox_DianGan);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_FanDianDongShi, textBox_FanDianDongShi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_CaiYandDianZu, textBox_CaiYandDianZu);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FanDaBeiShu, comboBox_FanDaBeiShu);
            // FOC 参数
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_AtoBw, textBox_AtoBw);
            // Sliders are paired after InitUIParam has copied their ranges, so a value coming from
            // the main window is not clamped by the slider's default range.
            CommonFunc.SetBinding2Slider(mainWindow.slider_BaseFreq, slider_BaseFreq);
            CommonFunc.SetBinding2Slider(mainWindow.slider_SampleTime, slider_SampleTime);
            CommonFunc.SetBinding2Slider(mainWindow.slider_TSMIN, slider_TSMIN);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgDiv, comboBox_FgDiv);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FgMul, comboBox_FgMul);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_RSDMode, comboBox_RSDMode);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StaticSpeed, slider_StaticSpeed);
            // textBlock_StaticSpeed is a display-only TextBlock paired with its main-window
            // counterpart; neither bulk-copy method copies it, and the same holds for
            // textBlock_WOutMax.
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_StaticSpeed, textBlock_StaticSpeed);
            // 提速参数配置
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_SpdCtrlMD, comboBox_SpdCtrlMD);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_ContrlMode, comboBox_ContrlMode);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartCurrent, textBox_StartCurrent);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_StartDuty30, textBox_StartDuty30);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQAcc, slider_EFreQAcc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_EFreQMin, slider_EFreQMin);
            // Radio groups are paired one button at a time, so each option has its own call: 0x,
            // 1x, 2x and 4x for CloSpeed, and 1x, 2x, 4x and 8x for EFreQHold.
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_0x, radioButton_CloSpeed_0x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_1x, radioButton_CloSpeed_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_2x, radioButton_CloSpeed_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_CloSpeed_4x, radioButton_CloSpeed_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_1x, radioButton_EFreQHold_1x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_2x, radioButton_EFreQHold_2x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_4x, radioButton_EFreQHold_4x);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioButton_EFreQHold_8x, radioButton_EFreQHold_8x);
            // 运行配置
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKp, textBox_DQKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_DQKi, textBox_DQKi);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKp, textBox_WKp);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_WKi, textBox_WKi);
            CommonFunc.SetBinding2Slider(mainWindow.slider_WOutMax, slider_WOutMax);
            CommonFunc.SetBinding2TextBlock(mainWindow.textBlock_WOutMax, textBlock_WOutMax);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StbInc, slider_StbInc);
            CommonFunc.SetBinding2Slider(mainWindow.slider_StaInc, slider_StaInc);
            CommonFunc.SetBinding2ComboBox(mainWindow.comboBox_FaultRestoreTimes, comboBox_FaultRestoreTimes);
            // 非线性保护
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock0Dis, radioBtn_Lock0Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock0En, radioBtn_Lock0En);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock1Dis, radioBtn_Lock1Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock1En, radioBtn_Lock1En);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock2Dis, radioBtn_Lock2Dis);
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_Lock2En, radioBtn_Lock2En);
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_LockMinSpeed, textBox_LockMinSpeed);              // 非线性保护最小速度
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_LockMaxSpeed, textBox_LockMaxSpeed);              // 非线性保护最大速度
            CommonFunc.SetBinding2Slider(mainWindow.slider_LockEmf, slider_LockEmf);                            // 非线性保护反电动势幅值
            // 其他配置
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_OcpDis0, radioBtn_OcpDis0);                      // besmf
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_OcpDis1, radioBtn_OcpDis1);                      // bestart
            CommonFunc.SetBinding2TextBox(mainWindow.textBox_OcpDa, textBox_OcpDa);                             // beldu15
            // Runs right after the OcpDa box is paired, so the voltage line reflects the text the
            // box holds at that moment. After this, the line is refreshed only when
            // textBox_OcpDa_PreviewKeyUp, CheckOcpDaInputValid or another ShowOcpDaVoltage call
            // runs.
            ShowOcpDaVoltage(textBox_OcpDa.Text);                                                               // 显示OPC电压
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv0, radioBtn_DirInv0);                      // bestop
            // DirInv0 and DirInv1 are the two choices of one setting, and both are paired, as with
            // the OcpDis pair above.
            CommonFunc.SetBinding2RadioBtn(mainWindow.radioBtn_DirInv1, radioBtn_DirInv1);                      // 与 bestop 的 0，1 设置相反
        }
        /// <summary>
        /// 事件代理到 MainWindow中
        /// </summary>
        private void DelegateMainWindowEvent()
        {
            // 基本功能
            textBox_JiDuiShu.LostFocus += mainWindow.textBox_JiDuiShu_LostFocus;
            // These handlers are MainWindow members attached to this control's events, so edits
            // here run the main window's own update and validation code. The sender they receive
            // is the local control, not the main window's control.
            textBox_JiDuiShu.KeyDown += mainWindow.textBox_JiDuiShu_KeyDown;
            textBox_DianZu.LostFocus += mainWindow.textBox_DianZu_LostFocus;
            textBox_DianGan.LostFocus += mainWindow.textBox_DianGan_LostFocus;
            textBox_FanDianDongShi.LostFocus += mainWindow.textBox_FanDianDongShi_LostFocus;
            textBox_CaiYandDianZu.LostFocus += mainWindow.textBox_CaiYandDianZu_LostFocus;
            comboBox_FanDaBeiShu.SelectionChanged += mainWindow.comboBox_FanDaBeiShu_SelectionChanged;
            // FOC 参数
            textBox_AtoBw.LostFocus += mainWindow.textBox_AtoBw_LostFocus;
            // Only BaseFreq and WOutMax have a ValueChanged handler; the other sliders reach the
            // main window only through the pairing or the bulk copies.
            slider_BaseFreq.ValueChanged += mainWindow.slider_BaseFreq_ValueChanged;
            // 提速参数配置
            comboBox_ContrlMode.SelectionChanged += mainWindow.comboBox_ContrlMode_SelectionChanged;
            textBox_StartCurrent.LostFocus += mainWindow.textBox_StartCurrent_LostFocus;
            textBox_StartDuty30.LostFocus += mainWindow.textBox_StartDuty30_LostFocus;
            // 运行参数配置
            textBox_DQKp.LostFocus += mainWindow.textBox_DQKp_LostFocus;
            textBox_DQKi.LostFocus += mainWindow.textBox_DQKi_LostFocus;
            textBox_WKp.LostFocus += mainWindow.textBox_WKp_LostFocus;
            textBox_WKi.LostFocus += mainWindow.textBox_WKi_LostFocus;
            slider_WOutMax.ValueChanged += mainWindow.slider_WOutMax_ValueChanged;
            comboBox_FaultRestoreTimes.SelectionChanged += mainWindow.comboBox_FaultRestoreTimes_SelectionChanged;
            // 非线性保护
            textBox_LockMinSpeed.LostFocus += mainWindow.textBox_LockMinSpeed_LostFocus;                      // 非线性保护最小速度
            textBox_LockMaxSpeed.LostFocus += mainWindow.textBox_LockMaxSpeed_LostFocus;                      // 非线性保护最大速度
            // 其他配置
            textBox_OcpDa.LostFocus += mainWindow.textBox_OcpDa_LostFocus;                                    // beldu15,过流保护阈值
            // KeyDown fires when a key is pressed, so on Enter the main window's KeyDown handler
            // for this box runs before textBox_OcpDa_PreviewKeyUp redraws the voltage line on key
            // release.
            textBox_OcpDa.KeyDown += mainWindow.textBox_OcpDa_KeyDown;
        }
        /// <summary>
        /// 设置初始 UI 参数
        /// </summary>
        private void SettingUIParam()
        {
            // 提速参数配置
            var tmp = mainWindow.m_sMotorParamCfg.m_sStartCfg.byCloSpeed;
            // Maps byCloSpeed to a button: 0 checks 1x, 1 checks 2x, 2 checks 4x, and any other
            // value, for example 3 or 255, falls through to 0x.
            if (tmp == 0)
                radioButton_CloSpeed_1x.IsChecked = true;
            else if (tmp == 1)
                radioButton_CloSpeed_2x.IsChecked = true;
            else if (tmp == 2)
                radioButton_CloSpeed_4x.IsChecked = true;
            else
                radioButton_CloSpeed_0x.IsChecked = true;
            tmp = mainWindow.m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold;
            // byFocEfreqHold uses the same ladder: 0 checks 1x, 1 checks 2x, 2 checks 4x, and
            // every other value checks 8x.
            if (tmp == 0)
                radioButton_EFreQHold_1x.IsChecked = true;
            else if (tmp == 1)
                radioButton_EFreQHold_2x.IsChecked = true;
            else if (tmp == 2)
                radioButton_EFreQHold_4x.IsChecked = true;
            else
                radioButton_EFreQHold_8x.IsChecked = true;
            // 显示OPC电压值
            if (mainWindow.gSpan != null)
            {
                // The voltage line is replaced only when the main window holds a non-null gSpan,
                // and clearing it first leaves a single span in the text block. When gSpan is
                // null, the existing text stays as it was.
                textBlock_OcpDa_Voltage.Inlines.Clear();
                textBlock_OcpDa_Voltage.Inlines.Add(mainWindow.gSpan);
            }
            // 非线性保护 0
            tmp = mainWindow.m_sMotorParamCfg.m_sProtectCfg.byLock0;
            // For each lock flag, 0 checks Dis and any non-zero byte checks En, so 1 and 200 both
            // read as enabled.
            if (tmp == 0)
                radioBtn_Lock0Dis.IsChecked = true;
            else
                radioBtn_Lock0En.IsChecked = true;
            // 非线性保护 1
            tmp = mainWindow.m_sMotorParamCfg.m_sProtectCfg.byLock1;
            if (tmp == 0)
                radioBtn_Lock1Dis.IsChecked = true;
            else
                radioBtn_Lock1En.IsChecked = true;
            // 非线性保护 2
            tmp = mainWindow.m_sMotorParamCfg.m_sProtectCfg.byLock2;
            if (tmp == 0)
                radioBtn_Lock2Dis.IsChecked = true;
            else
                radioBtn_Lock2En.IsChecked = true;
            // 其他配置
            tmp = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDis;
            // byOcpDis follows the same zero/non-zero rule, with 0 checking OcpDis0 and anything
            // else checking OcpDis1; byDirInv below does the same with DirInv0 and DirInv1.
            if (tmp == 0)
                radioBtn_OcpDis0.IsChecked = true;
            else
                radioBtn_OcpDis1.IsChecked = true;
            // 反转锁定
            tmp = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byDirInv;
            if (tmp == 0)
                radioBtn_DirInv0.IsChecked = true;
            else
                radioBtn_DirInv1.IsChecked = true;
        }
        /// <summary>
        /// 其他配置按钮 btn_OtherSet 点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OtherSet_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog is modal: the call does not return until the dialog closes. The same
            // instance built in the constructor is shown on every click.
            m_OtherSettingWindow.ShowDialog();
        }

        /// <summary>
        /// 过流保护值按键为回车按下时显示其对应的电压值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_OcpDa_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Key.Return and Key.Enter are the same key value, and other keys leave the line
            // untouched. This handler only redraws the label; it does not store the value.
            if (e.Key == Key.Return)
            {
                ShowOcpDaVoltage(textBox_OcpDa.Text);
            }
        }
        /// <summary>
        /// 显示过流保护阈值对应的电压值
        /// </summary>
        /// <param name="ocpDaText"></param>
        public void ShowOcpDaVoltage(string ocpDaText)
        {
            // TryParse leaves tmp at 0 when the text is null, empty, non-numeric or outside 0–255,
            // so bad input shows 0.000 instead of throwing. Surrounding spaces are accepted, so "
            // 12 " reads as 12.
            byte tmp = 0;
            byte.TryParse(ocpDaText, out tmp);
            // Maps the byte linearly onto 0–5 V: 0 gives 0.000, 128 gives 128 / 255 × 5 = 2.5098,
            // shown as 2.510, and 255 gives exactly 5.000. Dividing by 255.0d keeps the arithmetic
            // in double; an integer divide would give 0 for every value below 255.
            double voltage = (tmp / 255.0d) * 5.0;
            // The span holds three runs at font size 10: a grey label, the value in Chocolate with
            // three decimals, and a grey unit.
            Span span = new Span()
            {
                Inlines ={
                        new Run("voltage: ")
                        {
                            Foreground = Brushes.Gray
                        },
                        new Run(voltage.ToString("0.000"))
                        {
                            Foreground = Brushes.Chocolate
                        },
                        new Run(" v")
                        {
                            Foreground = Brushes.Gray
                        }
                    },
                FontSize = 10
            };
            // Clearing before adding replaces the previous reading instead of appending a second
            // one.
            textBlock_OcpDa_Voltage.Inlines.Clear();
            textBlock_OcpDa_Voltage.Inlines.Add(span);
        }
        /// <summary>
        /// 过流保护文本框失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_OcpDa_LostFocus(object sender, RoutedEventArgs e)
        {
            // Focus loss is where the typed text is checked and written into the stored
            // configuration; Enter alone only redraws the label.
            CheckOcpDaInputValid();
        }

        /// <summary>
        /// Validates textBox_OcpDa, writes the result to
        /// m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa and redraws the voltage line. tag becomes 1
        /// whenever the text is not a valid byte.
        /// </summary>
        public void CheckOcpDaInputValid()
        {
            int tag = 0;
            byte tmp = 0;
            string str = textBox_OcpDa.Text;
            try
            {
                // byte.Parse throws for null, empty, non-numeric or out-of-range text such as 256
                // or -1, and every such case lands in the catch. tmp stays 0 there because the
                // assignment never happens.
                tmp = byte.Parse(str);
                if (tmp > 255)
                {
                    MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                    tag = 1;
                }
            }
            catch
            {
                MessageBox.Show("invalid value, please input decimal integer between 0 and 255.");
                tag = 1;
            }
            if (tag != 0)
            {
                // On bad input the box is restored. When m_byIsLoadDefault is 1, the stored
                // byOcpDa is put back and kept; otherwise the box and the stored value both become
                // 0. For example, "abc" with the flag at 1 and 100 stored keeps 100 and shows
                // 1.961; with the flag at 0, it stores 0 and shows 0.000.
                if (mainWindow.m_byIsLoadDefault == 1)
                {
                    tmp = mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa;
                    textBox_OcpDa.Text = tmp.ToString();
                }
                else
                    textBox_OcpDa.Text = (0).ToString();
            }
            // Runs on every path, so a valid entry such as 200 is stored as 200, and a rejected
            // entry stores the value chosen by the restore step.
            mainWindow.m_sMotorParamCfg.m_sOtherParamS5Cfg.byOcpDa = tmp;
            // Reads the box again rather than tmp, so the label matches what the box shows after
            // any restore.
            ShowOcpDaVoltage(textBox_OcpDa.Text);
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// 该窗口的参数赋值到主窗口界面
        /// </summary>
        public void SaoDiBaoToMainWindow()
        {
            // 基本功能
            mainWindow.textBox_JiDuiShu.Text = textBox_JiDuiShu.Text;
            // Copies this panel's values onto the main window's controls, one property at a time.
            // Assigning Text does not move focus, so the main window's LostFocus handlers do not
            // run for these copies. Value and SelectedIndex assignments raise ValueChanged or
            // SelectionChanged on the main window's controls only when the value actually differs.
            mainWindow.textBox_DianZu.Text = textBox_DianZu.Text;
            mainWindow.textBox_DianGan.Text = textBox_DianGan.Text;
            mainWindow.textBox_FanDianDongShi.Text = textBox_FanDianDongShi.Text;
            mainWindow.textBox_CaiYandDianZu.Text = textBox_CaiYandDianZu.Text;
            // The SelectedIndex copies line up because both combo boxes list the same items, as
            // set up in InitUIParam.
            mainWindow.comboBox_FanDaBeiShu.SelectedIndex = comboBox_FanDaBeiShu.SelectedIndex;
            // FOC参数
            mainWindow.textBox_AtoBw.Text = textBox_AtoBw.Text;
            mainWindow.comboBox_SpdCtrlMD.SelectedIndex = comboBox_SpdCtrlMD.SelectedIndex;
            // Copied slider values are clamped to the main slider's range, which equals this
            // slider's range after InitUIParam, so each value arrives unchanged.
            mainWindow.slider_BaseFreq.Value = slider_BaseFreq.Value;
            mainWindow.slider_SampleTime.Value = slider_SampleTime.Value;
            mainWindow.slider_TSMIN.Value = slider_TSMIN.Value;
            mainWindow.comboBox_FgDiv.SelectedIndex = comboBox_FgDiv.SelectedIndex;
            mainWindow.comboBox_FgMul.SelectedIndex = comboBox_FgMul.SelectedIndex;
            mainWindow.comboBox_RSDMode.SelectedIndex = comboBox_RSDMode.SelectedIndex;
            mainWindow.slider_StaticSpeed.Value = slider_StaticSpeed.Value;
            // 提速参数配置
            mainWindow.comboBox_ContrlMode.SelectedIndex = comboBox_ContrlMode.SelectedIndex;
            mainWindow.textBox_StartCurrent.Text = textBox_StartCurrent.Text;
            mainWindow.textBox_StartDuty30.Text = textBox_StartDuty30.Text;
            mainWindow.slider_EFreQAcc.Value = slider_EFreQAcc.Value;
            mainWindow.slider_EFreQMin.Value = slider_EFreQMin.Value;
            // Every button of each radio group is copied, true and false alike, so the main window
            // ends with the same single selection as this panel.
            mainWindow.radioButton_CloSpeed_0x.IsChecked = radioButton_CloSpeed_0x.IsChecked;
            mainWindow.radioButton_CloSpeed_1x.IsChecked = radioButton_CloSpeed_1x.IsChecked;
            mainWindow.radioButton_CloSpeed_2x.IsChecked = radioButton_CloSpeed_2x.IsChecked;
            mainWindow.radioButton_CloSpeed_4x.IsChecked = radioButton_CloSpeed_4x.IsChecked;
            mainWindow.radioButton_EFreQHold_1x.IsChecked = radioButton_EFreQHold_1x.IsChecked;
            mainWindow.radioButton_EFreQHold_2x.IsChecked = radioButton_EFreQHold_2x.IsChecked;
            mainWindow.radioButton_EFreQHold_4x.IsChecked = radioButton_EFreQHold_4x.IsChecked;
            mainWindow.radioButton_EFreQHold_8x.IsChecked = radioButton_EFreQHold_8x.IsChecked;
            // 运行参数配置
            mainWindow.textBox_DQKp.Text = textBox_DQKp.Text;
            mainWindow.textBox_DQKi.Text = textBox_DQKi.Text;
            mainWindow.textBox_WKp.Text = textBox_WKp.Text;
            mainWindow.textBox_WKi.Text = textBox_WKi.Text;
            mainWindow.slider_WOutMax.Value = slider_WOutMax.Value;
            mainWindow.slider_StbInc.Value = slider_StbInc.Value;
            mainWindow.slider_StaInc.Value = slider_StaInc.Value;
            mainWindow.comboBox_FaultRestoreTimes.SelectedIndex = comboBox_FaultRestoreTimes.SelectedIndex;
            // 非线性保护
            mainWindow.radioBtn_Lock0Dis.IsChecked = radioBtn_Lock0Dis.IsChecked;
            mainWindow.radioBtn_Lock0En.IsChecked = radioBtn_Lock0En.IsChecked;
            mainWindow.radioBtn_Lock1Dis.IsChecked = radioBtn_Lock1Dis.IsChecked;
            mainWindow.radioBtn_Lock1En.IsChecked = radioBtn_Lock1En.IsChecked;
            mainWindow.radioBtn_Lock2Dis.IsChecked = radioBtn_Lock2Dis.IsChecked;
            mainWindow.radioBtn_Lock2En.IsChecked = radioBtn_Lock2En.IsChecked;
            // slider_LockEmf is copied together with the lock flags, while the lock speed boxes
            // are copied at the end of the method.
            mainWindow.slider_LockEmf.Value = slider_LockEmf.Value;
            // 其他配置
            // beslmf
            mainWindow.radioBtn_OcpDis0.IsChecked = radioBtn_OcpDis0.IsChecked;
            // bestart
            mainWindow.radioBtn_OcpDis1.IsChecked = radioBtn_OcpDis1.IsChecked;
            // beldu15        
            mainWindow.textBox_OcpDa.Text = textBox_OcpDa.Text;
            // bestop
            mainWindow.radioBtn_DirInv0.IsChecked = radioBtn_DirInv0.IsChecked;
            // 反向设置  与  bestop 0,1 设置相反
            mainWindow.radioBtn_DirInv1.IsChecked = radioBtn_DirInv1.IsChecked;

            // The OcpDa text above is copied as raw text without CheckOcpDaInputValid, so this
            // method does not update byOcpDa in the stored configuration.
            mainWindow.textBox_LockMinSpeed.Text = textBox_LockMinSpeed.Text;
            // 非线性保护最大速度
            mainWindow.textBox_LockMaxSpeed.Text = textBox_LockMaxSpeed.Text;
        }
        /// <summary>
        /// 主窗口界面参数的值赋值到该窗口中
        /// </summary>
        public void MainWindowToSaoDiBao()
        {
            // 基本功能
            textBox_JiDuiShu.Text = mainWindow.textBox_JiDuiShu.Text;
            // Reverse of SaoDiBaoToMainWindow: pulls every main-window value into this panel.
            // Slider and combo-box changes raise this control's ValueChanged and SelectionChanged
            // events, so the handlers attached in DelegateMainWindowEvent, such as those for
            // BaseFreq, WOutMax, ContrlMode and FanDaBeiShu, run again with the local control as
            // sender.
            textBox_DianZu.Text = mainWindow.textBox_DianZu.Text;
            textBox_DianGan.Text = mainWindow.textBox_DianGan.Text;
            textBox_FanDianDongShi.Text = mainWindow.textBox_FanDianDongShi.Text;
            textBox_CaiYandDianZu.Text = mainWindow.textBox_CaiYandDianZu.Text;
            comboBox_FanDaBeiShu.SelectedIndex = mainWindow.comboBox_FanDaBeiShu.SelectedIndex;
            // FOC参数
            textBox_AtoBw.Text = mainWindow.textBox_AtoBw.Text;
            comboBox_SpdCtrlMD.SelectedIndex = mainWindow.comboBox_SpdCtrlMD.SelectedIndex;
            // Values arriving from the main sliders always fit, because both sides share Minimum
            // and Maximum.
            slider_BaseFreq.Value = mainWindow.slider_BaseFreq.Value;
            slider_SampleTime.Value = mainWindow.slider_SampleTime.Value;
            slider_TSMIN.Value = mainWindow.slider_TSMIN.Value;
            comboBox_FgDiv.SelectedIndex = mainWindow.comboBox_FgDiv.SelectedIndex;
            comboBox_FgMul.SelectedIndex = mainWindow.comboBox_FgMul.SelectedIndex;
            comboBox_RSDMode.SelectedIndex = mainWindow.comboBox_RSDMode.SelectedIndex;
            slider_StaticSpeed.Value = mainWindow.slider_StaticSpeed.Value;
            // 提速参数配置
            comboBox_ContrlMode.SelectedIndex = mainWindow.comboBox_ContrlMode.SelectedIndex;
            textBox_StartCurrent.Text = mainWindow.textBox_StartCurrent.Text;
            textBox_StartDuty30.Text = mainWindow.textBox_StartDuty30.Text;
            slider_EFreQAcc.Value = mainWindow.slider_EFreQAcc.Value;
            slider_EFreQMin.Value = mainWindow.slider_EFreQMin.Value;
            radioButton_CloSpeed_0x.IsChecked = mainWindow.radioButton_CloSpeed_0x.IsChecked;
            radioButton_CloSpeed_1x.IsChecked = mainWindow.radioButton_CloSpeed_1x.IsChecked;
            radioButton_CloSpeed_2x.IsChecked = mainWindow.radioButton_CloSpeed_2x.IsChecked;
            radioButton_CloSpeed_4x.IsChecked = mainWindow.radioButton_CloSpeed_4x.IsChecked;
            radioButton_EFreQHold_1x.IsChecked = mainWindow.radioButton_EFreQHold_1x.IsChecked;
            radioButton_EFreQHold_2x.IsChecked = mainWindow.radioButton_EFreQHold_2x.IsChecked;
            radioButton_EFreQHold_4x.IsChecked = mainWindow.radioButton_EFreQHold_4x.IsChecked;
            radioButton_EFreQHold_8x.IsChecked = mainWindow.radioButton_EFreQHold_8x.IsChecked;
            // 运行参数
            textBox_DQKp.Text = mainWindow.textBox_DQKp.Text;
            textBox_DQKi.Text = mainWindow.textBox_DQKi.Text;
            textBox_WKp.Text = mainWindow.textBox_WKp.Text;
            textBox_WKi.Text = mainWindow.textBox_WKi.Text;
            slider_WOutMax.Value = mainWindow.slider_WOutMax.Value;
            slider_StbInc.Value = mainWindow.slider_StbInc.Value;
            slider_StaInc.Value = mainWindow.slider_StaInc.Value;
            comboBox_FaultRestoreTimes.SelectedIndex = mainWindow.comboBox_FaultRestoreTimes.SelectedIndex;
            // 非线性保护
            radioBtn_Lock0Dis.IsChecked = mainWindow.radioBtn_Lock0Dis.IsChecked;
            radioBtn_Lock0En.IsChecked = mainWindow.radioBtn_Lock0En.IsChecked;
            radioBtn_Lock1Dis.IsChecked = mainWindow.radioBtn_Lock1Dis.IsChecked;
            radioBtn_Lock1En.IsChecked = mainWindow.radioBtn_Lock1En.IsChecked;
            radioBtn_Lock2Dis.IsChecked = mainWindow.radioBtn_Lock2Dis.IsChecked;
            radioBtn_Lock2En.IsChecked = mainWindow.radioBtn_Lock2En.IsChecked;
            slider_LockEmf.Value = mainWindow.slider_LockEmf.Value;
            // 其他配置
            // beslmf
            radioBtn_OcpDis0.IsChecked = mainWindow.radioBtn_OcpDis0.IsChecked;
            // bestart
            radioBtn_OcpDis1.IsChecked = mainWindow.radioBtn_OcpDis1.IsChecked;
            // beldu15
            textBox_OcpDa.Text = mainWindow.textBox_OcpDa.Text;
            // bestop
            radioBtn_DirInv0.IsChecked = mainWindow.radioBtn_DirInv0.IsChecked;
            // 与 bestop 相反
            radioBtn_DirInv1.IsChecked = mainWindow.radioBtn_DirInv1.IsChecked;
            // textBox_OcpDa's text is replaced above without a ShowOcpDaVoltage call, so the
            // voltage line keeps its previous reading until Enter, CheckOcpDaInputValid or a
            // direct call refreshes it.
            textBox_LockMinSpeed.Text = mainWindow.textBox_LockMinSpeed.Text;                        // 非线性保护最小速度
            textBox_LockMaxSpeed.Text = mainWindow.textBox_LockMaxSpeed.Text;                        // 非线性保护最大速度
        }
    }
}
