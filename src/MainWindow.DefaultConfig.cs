/*
 * Builds the page tree shown in treeView1 for three motor layouts and fills the shared motor
 * parameter set m_sMotorParamCfg with fixed defaults. Each ShowTreeView_ method creates a new list
 * of PropertyNodeItem roots. It gives every node an ArticleId (0 for the function group, 1 Curve,
 * 2 Display, 3 Download) and hands the list to treeView1.ItemsSource in one assignment, so calling
 * another of these methods replaces the whole tree. Init2DefaultConfig overwrites the
 * sub-structures it names group by group, then has m_clsDlgItemSet45 reset its own defaults, and
 * last clears the display base strings. The two properties read and write fields directly, so
 * callers and these methods share the same objects.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;


namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Plain pass-through to field ScriptParser with no null check and no change notification, so bindings
        /// are not told when it is replaced.
        /// </summary>
        public FileScriptParser commonConfigSetting
        {
            get { return ScriptParser; }
            set { ScriptParser = value; }
        }

        /// <summary>
        /// Configurable参数配置结构
        /// </summary>
        public C_DlgItemSetting45 m_clsDlgItemSet45
        {
            // Same pass-through to field m_DlgItemSetting, with no null check or change notification.
            // Init2DefaultConfig calls into it, so m_DlgItemSetting must be set first.
            get { return m_DlgItemSetting; }
            set { m_DlgItemSetting = value; }
        }

        /// <summary>
        /// Builds the four-root tree for the robotic vacuum layout. The function root carries five
        /// child pages. Of the three layouts here, this is the only one whose Curve root also has
        /// children (CurveCfg1, CurveCfg2, Curve), all with ArticleId 1.
        /// </summary>
        private void ShowTreeView_RoboticVacuumCleaner()
        {
            // A new list is built on each call rather than edited in place. Assigning it to
            // ItemsSource at the end drops the previous layout's nodes as a whole.
            List<PropertyNodeItem> items = new List<PropertyNodeItem>();
            PropertyNodeItem itemRoot, itemChild;


            // Root icons are absolute paths built from the process's current working directory at
            // the moment of the call, so they point into UIConfigFile\Images\png only when the
            // program runs from its own folder. Child nodes use the shared TAG_ICON instead.
            itemRoot = new PropertyNodeItem { DisplayName = "Sensorless Function", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\a1.png", ArticleId = 0 };
            // Every child repeats its root's ArticleId (0 here), so the id groups pages by root
            // and does not tell siblings apart; only DisplayName and position differ among the
            // five.
            itemChild = new PropertyNodeItem { DisplayName = "Motor & Hardware", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "FOC & FG & RSD", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Startup", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Run", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Protection & Other", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);

            items.Add(itemRoot);

            // Curve and Display both reuse d1.png, so only their labels and the ids 1 and 2
            // separate them.
            itemRoot = new PropertyNodeItem { DisplayName = "Curve", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 1 };
            itemChild = new PropertyNodeItem { DisplayName = "CurveCfg1", Icon = TAG_ICON, ArticleId = 1 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "CurveCfg2", Icon = TAG_ICON, ArticleId = 1 };
            itemRoot.Children.Add(itemChild);
            // This child has the same DisplayName and ArticleId as its parent root. Only its place
            // in the hierarchy distinguishes the two nodes.
            itemChild = new PropertyNodeItem { DisplayName = "Curve", Icon = TAG_ICON, ArticleId = 1 };
            itemRoot.Children.Add(itemChild);

            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Display", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 2 };
            items.Add(itemRoot);

            // Download is a leaf root with ArticleId 3, the same in all three layouts.
            itemRoot = new PropertyNodeItem { DisplayName = "Download", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\f1.png", ArticleId = 3 };
            items.Add(itemRoot);

            // The source is set only after every root and child is attached, so the tree receives
            // the finished hierarchy in one step.
            treeView1.ItemsSource = items;
        }


        /// <summary>
        /// Same four roots and ids as the vacuum layout, but Curve has no children and Protection
        /// is its own page placed before Startup and Run. Child order here is the order the tree
        /// shows.
        /// </summary>
        private void ShowTreeView_2Res_Foc_UVW_AS()
        {
            List<PropertyNodeItem> items = new List<PropertyNodeItem>();
            PropertyNodeItem itemRoot, itemChild;


            itemRoot = new PropertyNodeItem { DisplayName = "Sensorless Function", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\a1.png", ArticleId = 0 };
            itemChild = new PropertyNodeItem { DisplayName = "Motor & Hardware", Icon = TAG_ICON , ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            // The label reads FOC & RSD & FG, while the vacuum layout uses FOC & FG & RSD. Any
            // comparison against DisplayName must use the exact string of each layout.
            itemChild = new PropertyNodeItem { DisplayName = "FOC & RSD & FG", Icon = TAG_ICON , ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Protection", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Startup", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Run", Icon = TAG_ICON, ArticleId = 0 };
            itemRoot.Children.Add(itemChild);

            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Curve", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 1};
            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Display", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 2 };
            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Download", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\f1.png", ArticleId = 3 };
            items.Add(itemRoot);

            treeView1.ItemsSource = items;
        }

        /// <summary>
        /// Sensor-based layout. Its root is titled Sensor Function and uses d1.png instead of
        /// a1.png. Its first child, HallParamCfg, has no counterpart in the two sensorless layouts,
        /// and Run/Startup and FG/Protection are merged into single pages.
        /// </summary>
        private void ShowTreeView_2HallSensor_2Res_Foc_AS()
        {
            List<PropertyNodeItem> items = new List<PropertyNodeItem>();
            PropertyNodeItem itemRoot, itemChild;


            itemRoot = new PropertyNodeItem { DisplayName = "Sensor Function", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 0};
            itemChild = new PropertyNodeItem { DisplayName = "HallParamCfg", Icon = TAG_ICON, ArticleId = 0};
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Motor & Hardware", Icon = TAG_ICON, ArticleId = 0};
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "FOC & RSD", Icon = TAG_ICON, ArticleId = 0};
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "Run & Startup", Icon = TAG_ICON, ArticleId = 0};
            itemRoot.Children.Add(itemChild);
            itemChild = new PropertyNodeItem { DisplayName = "FG & Protection", Icon = TAG_ICON, ArticleId = 0};
            itemRoot.Children.Add(itemChild);

            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Curve", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 1};
            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Display", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 2 };
            items.Add(itemRoot);

            itemRoot = new PropertyNodeItem { DisplayName = "Download", Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\f1.png", ArticleId = 3 };
            items.Add(itemRoot);

            treeView1.ItemsSource = items;
        }


        /// <summary>
        /// 启动两电阻初始化值
        /// </summary>
        public int Init2DefaultConfig()
        {
            // 电机性能&硬件参数设置
            m_sMotorParamCfg.m_sMotorParamHwCfg.byJiDuiShu = 2;
            // No range check or unit conversion happens here; each float and byte is stored
            // exactly as written. Groups are independent of each other, so their order only
            // matters for the m_clsDlgItemSet45 call and the base-string reset at the end.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianZu = 0.37183f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fDianGan = 0.0000952f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fFanDianDongShi = 0.21435f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.fCaiYangDDianZu = 0.1f;
            m_sMotorParamCfg.m_sMotorParamHwCfg.byFanDaBeiShu = 0;
            // This is a separate field from m_eSpecialRegCfg.fRV, which is set to 10 further down;
            // writing one never changes the other.
            m_sMotorParamCfg.m_sMotorParamHwCfg.fRV = 12;           // Vic的最大输出电压
            m_sMotorParamCfg.m_sMotorParamHwCfg.byVdcAdj = 0;


            // FOC功能配置
            m_sMotorParamCfg.m_sFocParamCfg.bySMPMode = 3;                      // 0: 双电阻，1:三电阻
            m_sMotorParamCfg.m_sFocParamCfg.byStaTsam0En = 0;                   // 0:STA任务下不开启TSAM0,1：使能
            m_sMotorParamCfg.m_sFocParamCfg.byPllSmoEn = 1;                     // PLL失速，反向启动电流平滑控制
            m_sMotorParamCfg.m_sFocParamCfg.byStaPllEn = 0;                     // 启动状态没有观测器估算，这里需要开启，防止启动EMF不收敛
            m_sMotorParamCfg.m_sFocParamCfg.bySeg7En = 1;              // 七段波
            m_sMotorParamCfg.m_sFocParamCfg.bySta7SegEn = 0;               // vsta参考七段波
            m_sMotorParamCfg.m_sFocParamCfg.byAtanEn = 1;          // ATAN[(VDQG - VSTA)]观测器DQ轴参考电压计算方式 0:开平方 1:用ATAN计算
            m_sMotorParamCfg.m_sFocParamCfg.byStaSin = 0;              //启动状态是否使用SIN数值估算
            // Written as a hex literal; the stored value in decimal is 1600.
            m_sMotorParamCfg.m_sFocParamCfg.wFreqBase = 0x640;               //载波频率，控制周期 0x640-16kHz
            m_sMotorParamCfg.m_sFocParamCfg.bySampleTime = 0;             // 电流采样时间点，重构/占空比线性度阈值，启动状态下该值限制最小2us
            m_sMotorParamCfg.m_sFocParamCfg.bySpdBw = 0x2;                 // 速度环带宽
            m_sMotorParamCfg.m_sFocParamCfg.byEbwMode = 0;              // EBWMODE的值在每个周期之前会根据fpll的值自动更改，稳态之后EBW的值即EBWMODE，N0最大值只能为(N位-12)-1）。
            m_sMotorParamCfg.m_sFocParamCfg.fLeadAngleSet = 0;           // 电流模型超前校正系数
            m_sMotorParamCfg.m_sFocParamCfg.byEkNum = 0;                // 观测器谐波滤波系数
            m_sMotorParamCfg.m_sFocParamCfg.wEbw = 3200;           // 电角速度
            m_sMotorParamCfg.m_sFocParamCfg.fAtoBw = 50;                // 观测器转速延时补偿系数
            m_sMotorParamCfg.m_sFocParamCfg.byTSMIN = 0;                // STA下观测器算法电流采样点择优选取，TSMIN=1关闭择优选取
            m_sMotorParamCfg.m_sFocParamCfg.fDTSEL = 0.5f;               // 少电阻重构(vsn+1-Vsn/2)/Vdc*Dsca值减去该宏定义数值决定是否开启
            m_sMotorParamCfg.m_sFocParamCfg.byKSILDE = 0;               // 动态计算少电阻重构观测器L=KSILD*四分频控制周期*2


            // 启动参数配置
            m_sMotorParamCfg.m_sIpdAlignCfg.byRpdAlignEn = 0x1;          // 启动头180度强旋。0x1：电机方向走180电角度定位0.35s再启动；0x2：电机方向走0s角度定位+0.35s再启动
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignTime = 0;             // 预定位时间
            m_sMotorParamCfg.m_sIpdAlignCfg.byAlignDuty = 0;               // 预定位电流给定Max占空比
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD10 = 0;                   // 首次上电预定位专用配置，位代表4路u,v,w,响应周期：2^n个1/fpll
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD11 = 0;                // 首次上电预定位专用配置，位代表4路u,v,w,响应周期：2^n个1/fpll
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD12 = 0;                   // 首次上电预定位专用配置，位代表4路u,v,w
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD20 = 0;                       // 回退/反向启动方向修正功能，位代表4路u,v,w,响应周期：2^n个1/fpll
            m_sMotorParamCfg.m_sIpdAlignCfg.byRvsAlignEn = 0;              // 连续启动的时候禁止预定位与方向修正功能 x1：Sta+Pre+Forward；x2：Sta+Pre+Forward+Forward；x3:Forward
            m_sMotorParamCfg.m_sIpdAlignCfg.byRPD21 = 0;                   // 回退/反向启动方向修正功能，位代表4路u,v,w


            // The same Speed_LOOP value is written to m_sTargetSpdCurve.byPreCtrlMode below, so
            // startup and the curve's pre-control default to one mode; change both together to
            // keep them matched.
            m_sMotorParamCfg.m_sStartCfg.byControlMode = Speed_LOOP;                                         // 启动控制模式
            m_sMotorParamCfg.m_sStartCfg.fStartCurrent = 0.393f;                                         // 两电阻启动电流
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqAccx = 0xA;          // 启动阶段频率步进值
            m_sMotorParamCfg.m_sStartCfg.fFocEfreqMinx = 0.6f;                     // 启动切闭环频率阈值
            m_sMotorParamCfg.m_sStartCfg.byFocEfreqHold = 1;            // 启动阶段频率保持时间
            m_sMotorParamCfg.m_sStartCfg.byCloSpeed = 0;                 // 闭环指令配置 bit15-7：闭环指令[8:0], bit6:4：闭环指令增步长 ±6 Hz ; bit3:0：
            m_sMotorParamCfg.m_sStartCfg.byStartDuty = 0;                                         //启动阶段输出最大占空比配置

            // 运行参数配置
            m_sMotorParamCfg.m_sRunCfg.byStaIncTime = 3;              // 观测器提速遍历周期:2^赋值 个 1/fpll
            m_sMotorParamCfg.m_sRunCfg.byStbInc = 4;                       // 每次增步长值,E0代表2 ^ 4 = 16个fpll步长
            // With the same encoding as byStbInc, 3 gives 2^3 = 8 steps, half the 16 of byStbInc's
            // 4.
            m_sMotorParamCfg.m_sRunCfg.byStaInc = 3;                       // E3代表2 ^ 3步长
            m_sMotorParamCfg.m_sRunCfg.fDqKp = 0.999f;              // 启动阶段D轴KP
            m_sMotorParamCfg.m_sRunCfg.fDqKi = 0.0035f;             // 启动阶段D轴KI
            // The W pair starts from the same gains as the DQ pair (Kp 0.999, Ki 0.0035), but they
            // are separate fields, so tuning one pair leaves the other unchanged.
            m_sMotorParamCfg.m_sRunCfg.fWKp = 0.999f;               // MIN
            m_sMotorParamCfg.m_sRunCfg.fWKi = 0.0035f;              // MIN
            m_sMotorParamCfg.m_sRunCfg.byWoutMax = 40;               // 观测器闭环环路限幅 占空比
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhys = 0;        // 闭环电流滞环
            m_sMotorParamCfg.m_sRunCfg.byPwmOnoffhysClk = 0;       // 闭环电流滞环控制周期

            // 风扇控制配置
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdEn = 1;                // 风车使能
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdMode = 0;              //停机反转功能
            m_sMotorParamCfg.m_sWindHandleCfg.dStaticSpeed = 1;                         //风车静态正负速度
            m_sMotorParamCfg.m_sWindHandleCfg.byRevBrakeSpeed = 0x7;            // 反向制动刹车结束指令
            m_sMotorParamCfg.m_sWindHandleCfg.byForwardStaSpeed = 0x3;   // 风车状态转速限制从静态比较大值向静态较小
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD230 = 0;                        // 停机状态下
            m_sMotorParamCfg.m_sWindHandleCfg.byRSD231 = 0;                        // 停机状态下
            m_sMotorParamCfg.m_sWindHandleCfg.byRsdHallFilter = 0;
            m_sMotorParamCfg.m_sWindHandleCfg.byIsdBrakeEn = 0;   // 制动阶段通周期数


            // 保护功能参数配置
            m_sMotorParamCfg.m_sProtectCfg.byFaultRecovTimes = 0;            // 尝试启动机会
            m_sMotorParamCfg.m_sProtectCfg.byLock0 = 1;                      // 堵转定时器
            m_sMotorParamCfg.m_sProtectCfg.byLock1 = 1;                      // 最小时间
            m_sMotorParamCfg.m_sProtectCfg.byLock2 = 1;                      // 最大时间
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = 0;                // 缺相堵转判断使能
            // Together with wLocMaxSpeed these bound the stall check from 200 to 34000. The
            // overspeed value sits above both m_sExtendCfg.wLimitSpeed (33000) and the target
            // curve's dwMaxSpeed (32000), so those defaults stay below it.
            m_sMotorParamCfg.m_sProtectCfg.wLockMinSpeed = 200;              // 堵转最小速度
            m_sMotorParamCfg.m_sProtectCfg.wLocMaxSpeed = 34000;             // 堵转超速保护
            m_sMotorParamCfg.m_sProtectCfg.byLockEmfThd = 3;                 // 反电势堵转检测可靠性 数值越大可靠性越强
            m_sMotorParamCfg.m_sProtectCfg.fLockEmf = 2;                   // 电机堵转判断阈值
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = 0.25f;             // 缺相堵转保护电流阈值 霍尔1M固件需要此参数  解析带小数点的宏定义
            m_sMotorParamCfg.m_sProtectCfg.byUvloDis = 0;                    // 欠压保护使能



            // 其他参数配置
            m_sMotorParamCfg.m_sOhterCfg.bySpdCtrlMd = 0x2;                   // 对象方式下0FOH用于控制电机开关机, 1:速度模式, 将0F0H作为指令输入.
            m_sMotorParamCfg.m_sOhterCfg.byPwmOffDis = 0;               // 调速信号超过阈值后停机 0x01电机再次起转需要掉电,调速信号可以接24V DC或者PWM信号; 0x00:电机再次起转不需要掉电,调速信号接PWM信号. (该信号仅限纯占空比控制)
            m_sMotorParamCfg.m_sOhterCfg.byPwmRevEn = 0;                // 调速信号超过阈值后反向 0x32:PWM值大于50%正转,小于50%反转1x
            m_sMotorParamCfg.m_sOhterCfg.byQuickSta = 0;                     // 在STA2和STA3快速切STA1
            m_sMotorParamCfg.m_sOhterCfg.byCurveEnSpd = 0;                   // 曲线转速控制
            m_sMotorParamCfg.m_sOhterCfg.byFgMul = 0;                        // FG ÷ M
            m_sMotorParamCfg.m_sOhterCfg.byFgRdMd = 0;                   // FG读值方式0x00：读数据时，返回当前实际值；0xFD：返回指令值；0xEA：返回发送给电机力矩值
            m_sMotorParamCfg.m_sOhterCfg.byFgDiv = 0;                        // FGM=4^FG_DIV
            m_sMotorParamCfg.m_sOhterCfg.byFgIdleSet = 0;                     // FGOUTMIN
            m_sMotorParamCfg.m_sOhterCfg.byFgSet = 0x1;                    // 使能FG功能
            m_sMotorParamCfg.m_sOhterCfg.byFgRd = 0;                         // FRD
            m_sMotorParamCfg.m_sOhterCfg.byStartClk = 0;                    // 配置启动阶段时钟与停机时钟一致

            // 扩展参数配置  电压限速使能与参考电压选择
            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = 0;
            m_sMotorParamCfg.m_sExtendCfg.byVRefSel = 1;
            m_sMotorParamCfg.m_sExtendCfg.byFgTimeSel = 0;
            // 平均电流限功能
            m_sMotorParamCfg.m_sExtendCfg.wLimitSpeed = 33000;            // 对应xxxxMinRpm

            m_sMotorParamCfg.m_sExtendCfg.bySpeedVSet = 0;


            // TargetSpeedCurve
            string szTmp = "0x00";
            byte hexValue;
            // Convert.ToByte with base 16 accepts an optional 0x prefix, so "0x00" gives 0. A
            // string outside 0..255 throws OverflowException, and a bad digit throws
            // FormatException, which would stop the method before any later group is written.
            hexValue = Convert.ToByte(szTmp, 16);
            m_sMotorParamCfg.m_sTargetSpdCurve.byXON0 = 0; 
            m_sMotorParamCfg.m_sTargetSpdCurve.byX_ON = 0;
            m_sMotorParamCfg.m_sTargetSpdCurve.byPreCtrlMode = Speed_LOOP;

            // dwMinSpeed 500 and dwMaxSpeed 32000 are plain assignments; nothing here keeps the
            // minimum below the maximum if either is edited.
            m_sMotorParamCfg.m_sTargetSpdCurve.dwMinSpeed = 500;
            m_sMotorParamCfg.m_sTargetSpdCurve.dwMaxSpeed = 32000;
            // 电流曲线
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinCurrent = 0.1f;      //A
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxCurrent = 6f;        //A
            m_sMotorParamCfg.m_sTargetSpdCurve.fMinPower = 0.1f;      //W
            m_sMotorParamCfg.m_sTargetSpdCurve.fMaxPower = 8f;      //W

            m_sMotorParamCfg.m_sTargetSpdCurve.byYMaxSel = 0;            // 最大占空比限制
            m_sMotorParamCfg.m_sTargetSpdCurve.byPwmX98En = 0;            // PWM占空比使能
            // 多点转速曲线
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_ON = 0;                  // 起始占空比
            // In decimal the curve nodes are 8, 16 and 16. The 50% and 75% nodes share one value,
            // so the default curve is flat between them.
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_25 = 0x8;              // 25%节点占空比
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_50 = 0x10;              // 50%节点占空比
            m_sMotorParamCfg.m_sTargetSpdCurve.byY_75 = 0x10;              // 75%节点占空比

            // 状态查询信息
            szTmp = "0x00";
            hexValue = Convert.ToByte(szTmp, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId = hexValue;
            szTmp = "0xff";
            // "0xff" parses to 255, the largest value a byte holds.
            hexValue = Convert.ToByte(szTmp, 16);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1 = hexValue;
            szTmp = "50";
            // Base 10 here, unlike the two hex parses, so "50" stores 50 rather than 0x50 (80).
            hexValue = Convert.ToByte(szTmp, 10);
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpdCtrl = hexValue;
            m_sMotorParamCfg.m_sUserStatusInfoCfg.bySpiDebug = 0;            // 占空比控制输入，自动控制输入
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byDbgMd = 0;                // 调试指令返回控制输入
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byMotorDir = 0;              // 软件配置正反转
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byPwmEn = 0;              // 最小速度保持调速信号使能
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS0 = 0;            // 0:SPI命令，1：FDS0信号
            m_sMotorParamCfg.m_sUserStatusInfoCfg.byFDS1 = 0;             // 0:SPI命令，1：FDS1信号


            // 特殊寄存器
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpSel = 0;            // 两电阻OCP
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdDirRev = 0;           // 制动方向配置 1：方向改变， 0:方向不变
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpSel = 0;               // 电压控制死区
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdSel = 0;              // TSD温度切换
            m_sMotorParamCfg.m_eSpecialRegCfg.byDzSet = 0;                // DZ电阻值
            m_sMotorParamCfg.m_eSpecialRegCfg.byDpmDis = 0;               // 禁用DPM功能，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byUvloDis = 0;             // 禁用欠压保护，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byOvpDis = 0;              // 禁用过压保护，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byOcpDis = 0;              // 禁用过流保护，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byTsdDis = 0;              // 禁用过温保护，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocDis = 0;              // FOC保护功能，1为允许，0为禁止
            m_sMotorParamCfg.m_eSpecialRegCfg.byBootMod = 0;             // boot模式使能
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdBrakeEn = 1;           // 制动阶段是否断开外部电源使能
            m_sMotorParamCfg.m_eSpecialRegCfg.byIdleBrakeEn = 0;           // IDLE唤醒下刹车使能
            m_sMotorParamCfg.m_eSpecialRegCfg.byTSMin = 0;              // 霍尔少电阻开环启动降频
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsAlignEn = 0;             // 连续启动时禁止预定位和方向修正功能
            m_sMotorParamCfg.m_eSpecialRegCfg.byRvsCutSel = 0;            // Utriangle产生方式波峰和波谷的占比不同
            // 以下两条需要同一个B5Rx且TRIM_EN==1时 才会出 new_single= 1 and dig_tst= >0 的寄存器分支
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewSingle = 0;             // 功能模块的时钟开关
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigTst = 0;                 // OLMET修剪开关
            m_sMotorParamCfg.m_eSpecialRegCfg.byDigMoniCt = 0;          // Cmp0的CK时钟选择，0：系统时钟，1：TG_4
            // Stays independent of m_sMotorParamHwCfg.fRV; the two voltage fields default to
            // different values.
            m_sMotorParamCfg.m_eSpecialRegCfg.fRV = 10;
            m_sMotorParamCfg.m_eSpecialRegCfg.byTestMode = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byIrefDis = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallOvMd = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byHallLttEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstQMax = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstInc = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byStallTstEn = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byDrvDisMod = 0;
            m_sMotorParamCfg.m_eSpecialRegCfg.byCmp0CkSel = 0;
            // Nothing here clamps to the 0~15 range in the note; the byte field stores whatever
            // value is assigned.
            m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLdVoltKp = 0;          // 计算Vq电压时的比例系数，范围：0~15
            m_sMotorParamCfg.m_eSpecialRegCfg.byFlocLqVoltKp = 0;            // 计算Vq电压时的比例系数，范围：0~15
            m_sMotorParamCfg.m_eSpecialRegCfg.byFocFluxVoltKp = 0;           // 0:减小Id补偿功能关闭，1：开启减小Id补偿功能
            m_sMotorParamCfg.m_eSpecialRegCfg.byRestaEn = 0;                 // 顺风启动功能
            m_sMotorParamCfg.m_eSpecialRegCfg.byIsdFwMd = 0;            // 滑行模式选择，0：自由滑行，1：110滑行模式，2：禁止滑行模式
            m_sMotorParamCfg.m_eSpecialRegCfg.byLaMd = 0;               // 改变电机观测方式， 2'b01：观测信息始终来自T0RX,2'b10：观测信息始终来自T2RX
            m_sMotorParamCfg.m_eSpecialRegCfg.byNewFunc = 1;             // 启动阶段除了Qx/Dx还需要用到Ixr/Ixt


            // 启停测试参数配置
            m_sMotorParamCfg.m_sOnOffTestCfg.byOnOffTestEn = 0;
            // Going by the 10% note, the duty is in tenths of a percent: 100 gives 10.0%. The 5 s
            // on-time and 10 s off-time below make one cycle 15 s long.
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuty = 100; // 启动占空比10%默认
            m_sMotorParamCfg.m_sOnOffTestCfg.byStartDuration = 5;    // 启动持续时长5s默认
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuty = 0;       // 刹车占空比默认0
            m_sMotorParamCfg.m_sOnOffTestCfg.byStopDuration = 10;  // 刹车持续时长10s默认
            // With 100 target cycles of 15 s, a full default run lasts 1500 s, about 25 minutes.
            m_sMotorParamCfg.m_sOnOffTestCfg.wTotalSetCnt = 100;     // 启停测试目标总次数默认100次
            // The executed and failure counters restart at zero each time the defaults are
            // applied, so the tally of an earlier on/off run is discarded.
            m_sMotorParamCfg.m_sOnOffTestCfg.wExecutedCnt = 0;
            m_sMotorParamCfg.m_sOnOffTestCfg.wFailCnt = 0;

            // m_clsDlgItemSet45 returns m_DlgItemSetting directly. If that field is null this call
            // throws NullReferenceException, and the display bases below stay unchanged. Any
            // result the call returns is not checked.
            m_clsDlgItemSet45.Init2DefaultConfig();

            // The bases are stored as the text "0" rather than a numeric zero, so anything that
            // uses them has to parse the string.
            m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Curr_Base = "0";
            m_sMotorParamCfg.m_sShowBASECfg.strHW_Board_Vol_Base2 = "0";
            m_sMotorParamCfg.m_sShowBASECfg.strMotor_Power_Base = "0";

            // Always returns 0. A failed parse or a null member shows up as an exception, never as
            // a nonzero code.
            return 0;
        }
    }
}
