/*
 * The main window of a WPF tool that edits motor parameter configurations, lets the user move
 * between pages through a tree, and sets up timers, a thread and a background worker for device,
 * download and on-off test work. The constructor builds buffers, helper windows and timers, and
 * enumerates devices last. Window_Loaded then binds the tree, loads the saved or default
 * configuration into the controls, and prepares the download page and the worker; it marks the
 * window initialized only when all of that succeeds. A tree selection picks a tab either by the
 * node's DisplayName or by its ArticleId, depending on the sensor mode and on how many arguments
 * the application received. The fields hold status values, counters and flags that the class's
 * handlers share.
 */
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml;
using static IxbeZo.DllDebuggerAPI;

namespace IxbeZo
{
    public partial class MainWindow : Window
    {
        XmlDocument document = null;

        List<string> arrDeviceSN = new List<string>(); //device serial number
        List<string> arrPulloutDeviceSN = new List<string>();
        public List<CDevListItemData> m_DevList = new List<CDevListItemData>();//dev item list
        List<DllDebuggerAPI.S_DevMapInfo> arrPortMapInfo = new List<DllDebuggerAPI.S_DevMapInfo>();

        List<ParamStructureDef.S_OnOffTestRecordCfg> m_OnOffTestTotalList = new List<ParamStructureDef.S_OnOffTestRecordCfg>();
        List<Double> m_TimeList = new List<double>();
        List<Int32> m_CountList = new List<Int32>();

        List<float> m_fTableCurveXList = new List<float>(); //rpm list
        List<float> m_fTableCurveYList = new List<float>(); //valid value list

        /// <summary>
        /// Two 128-byte buffers. The constructor clears each of them element by element before the
        /// window is used.
        /// </summary>
        public byte[] m_byEfuseArr = new byte[128];
        public byte[] m_byREfuseArr = new byte[128];

        /// <summary>
        /// Three arrays with 1024 entries, eight times the size of the 128-byte buffers. The
        /// constructor clears all three in one loop.
        /// </summary>
        public byte[] m_byWEfuseBitArr = new byte[1024];
        public byte[] m_byREfuseBitArr = new byte[1024];
        public byte[] m_byAdminREfuseBitArr = new byte[1024];

        DllDebuggerAPI.S_PreReg sPreReg = new DllDebuggerAPI.S_PreReg(); //previous write efuse user register
        DllDebuggerAPI.S_PreReg sPreRReg = new DllDebuggerAPI.S_PreReg(); //previous read efuse user register
        DllDebuggerAPI.S_PreReg sPreCcfgReg = new DllDebuggerAPI.S_PreReg(); //previous read efuse ccfg register

        double m_ChartStep = 0; //timer step

        string m_srcFilePath = string.Empty;
        bool m_isDgv1ValueChangedEn = true;
        bool m_isInitialized = false;
        ParamStructureDef.S_OnOffTestRecordCfg m_OnOffTestRecordS = new ParamStructureDef.S_OnOffTestRecordCfg();
        bool m_isWindowClosing = false;
        byte m_byPreFaultCode = 0;
        PointCollection m_hallLaCurveDataSource = new PointCollection();
        bool m_isAuthorize = false;
        /// <summary>
        /// Starts at -1. Window_Loaded passes it unchanged to CircuitTypeParamDisplay unless
        /// loading the configuration set a mode first.
        /// </summary>
        Int16 m_i16SensorMode = -1;
        byte m_byCircuitType = 0;
        bool m_bReload = false;
        public bool m_blIsSave2HallUC = false;
        Dictionary<string, int> m_nPreviousValueDict = new Dictionary<string, int>();
        byte m_byI2CIDFlag = 1;
        byte m_byI2CIDHight = 0;
        string m_strSwName = "FT8133";
        public TextBlock txtOldItem = new TextBlock();
        public TextBlock txtNewItem = new TextBlock();
        /// <summary>
        /// Speed_LOOP comes from the static import of DllDebuggerAPI, so this field starts at that
        /// API's constant.
        /// </summary>
        byte m_byPreCtrlMode = Speed_LOOP;
        Int32 i32Test = 0;
        byte m_byMotorStatus = 0;
        byte m_byFaultStatus = 0;
        public UInt16 m_wRunningSpeed = 0;
        byte m_byStartTimeDelay = 0;
        UInt16 m_wTheta = 0;
        UInt16 m_wOmega = 0;
        UInt16 m_wUDCVal = 0;
        UInt16 m_wWOUTVal = 0;
        UInt16 m_wUQVal = 0;
        UInt16 m_wUDVal = 0;
        UInt16 m_wIA_MaxVal = 0;
        UInt16 m_wIB_MaxVal = 0;
        UInt16 m_wIC_MaxVal = 0;
        UInt16 m_wIA_ARefVal = 0;
        UInt16 m_wIB_ARefVal = 0;
        UInt16 m_wIC_ARefVal = 0;
        UInt16 m_wEmfVal = 0;
        UInt16 m_wPwmReal = 0;
        UInt16 m_wIQFDBVal = 0;
        UInt16 m_wTimArrVal = 0;
        UInt16 m_wTrip = 0;
        UInt16 m_wPower = 0;
        UInt16 m_wHallOmega = 0;
        UInt16 m_wRsv = 0;
        UInt16 m_wIPDPositionVal = 0;
        UInt16 m_wSpdCtrl = 0;
        byte m_byDebugFlag = 0;
        bool m_bFinishedTest = false;
        bool m_bCanceled = false;
        UInt16 m_wDownloadFlag = 0;
        UInt32 m_dwPassCnt = 0;
        UInt32 m_dwFailCnt = 0;
        UInt32 m_dwTotalCnt = 0;
        /// <summary>
        /// The delegate is kept in a field, so the object wrapping _DeviceStatusCallback lives as
        /// long as the window does.
        /// </summary>
        DllDebuggerAPI.PFN_GPL32DownloaderCallback pfnStatusCallback = new DllDebuggerAPI.PFN_GPL32DownloaderCallback(DllDebuggerAPI._DeviceStatusCallback);
        Int32 i32Flag = 0;
        bool m_bFindDev = false;
        UInt16 wTestIndex = 0;
        UInt16 m_wFailRealCnt = 0;
        byte m_byOldFaultVal = 0;
        byte m_byFaultCnt = 0;
        byte m_byCommunicationStatus = 0;
        byte m_bySlaveId = 0;
        UInt16 m_wReadThreadSuspended = 0;
        byte m_byTabIndex = 0;
        byte m_byPowerSel = 0;
        byte m_byPreRpdAlignSel = 0;
        bool m_bStartFlag = true;
        bool m_bStopFlag = false;

        /// <summary>
        /// The order of the steps matters. Controls exist after InitializeComponent, the icon paths
        /// are set before the tree is built in Window_Loaded, and device enumeration runs only
        /// after every timer and helper exists.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            spWindow = new SpecialSettingWindow();
           
            //Initialize control event
            InitControlEvent();
            int index=0;
            for (index = 0; index < m_byEfuseArr.Length; index++)
            {
                m_byEfuseArr[index] = 0;
            }
            for (index = 0; index < m_byREfuseArr.Length; index++)
            {
                m_byREfuseArr[index] = 0;
            }
            // The loop bound is the literal 1024, not each array's Length. All three bit arrays
            // must therefore hold at least 1024 entries, or the loop throws
            // IndexOutOfRangeException.
            for (index = 0; index < 1024; index++)
            {
                m_byWEfuseBitArr[index]=0;
                m_byREfuseBitArr[index] = 0;
                m_byAdminREfuseBitArr[index] = 0;
            }

            // The motor base values and the load-default flag start at zero for every new window.
            m_fMotorSpeedBase = 0;
            m_fMotorVoltageBase = 0;
            m_fMotorCurrentBase = 0;
            m_byIsLoadDefault = 0;
             // These paths are built from the application's base directory. They are assigned
             // before Window_Loaded calls ShowTreeView, which uses TAG_ICON for every child node
             // icon.
             TAG_ICON = System.AppDomain.CurrentDomain.BaseDirectory + "\\UIConfigFile\\Images\\png\\1.png";
            FOLDER_ICON = System.AppDomain.CurrentDomain.BaseDirectory + "\\UIConfigFile\\Images\\Icon\\ft.ico";
            EDITABLE_ICON = System.AppDomain.CurrentDomain.BaseDirectory + "\\UIConfigFile\\Images\\Icon\\favicon.ico";
            //Initialize user control
            InitUserControl();
            // IsChecked is a nullable bool. Comparing it with true turns an unset (null) box into
            // false, so InitOnOffConfig always receives a definite value.
            bool bEnNewOnOffTest = checkBox_EnNewOnOffTest.IsChecked == true;
            InitOnOffConfig(bEnNewOnOffTest);
         
            //Initialize user define variants
            m_dwOkFailFlag = 0;
            m_wHubIndex = 0;
            m_wPortIndex = 0;
            m_byMotorStatus = 0;
            m_byFaultStatus = 0;
            m_wRunningSpeed = 0;
            m_byFlagEllipseStopCnt = 5;
            
          
            // Both user register records get a register count of 32 and 32 * 12 = 384 slots each
            // for addresses and values. The ccfg record gets the same 384-slot arrays, but its
            // count is not set here.
            sPreReg.byRegisterNum = 32;
            sPreReg.adwRegAdd = new UInt32[32 * 12];
            sPreReg.adwRegVal = new UInt32[32 * 12];

            sPreRReg.byRegisterNum = 32;
            sPreRReg.adwRegAdd = new UInt32[32 * 12];
            sPreRReg.adwRegVal = new UInt32[32 * 12];

            sPreCcfgReg.adwRegAdd = new UInt32[32 * 12];
            sPreCcfgReg.adwRegVal = new UInt32[32 * 12];
            //Read common configuration
            commonConfigSetting = new FileScriptParser();
            // m_clsDlgItemSet45 must exist before ClearUIContent runs, because that method calls
            // its ClearUIContent.
            m_clsDlgItemSet45 = new C_DlgItemSetting45();
           
            //Define some flag variants
            i32Flag = 1;

            //Define some timer, and their response to their start
            timer = new System.Windows.Threading.DispatcherTimer();
            // The three timers given an interval in this constructor tick every 200 ms, 50 ms and
            // 3 s. None of them is started here.
            timer.Interval = TimeSpan.FromMilliseconds(200);
            timer.Tick += timer_Tick;

            //Define some timer, and their response to their start
            Downloadtimer = new System.Windows.Threading.DispatcherTimer();
            Downloadtimer.Interval = TimeSpan.FromMilliseconds(50);
            Downloadtimer.Tick += Downloadtimer_Tick;
            
            OnTimer = new System.Windows.Threading.DispatcherTimer();
            OnTimer.Interval = TimeSpan.FromSeconds(3);
            OnTimer.Tick += new EventHandler(timer_OnTick);
          
            OutputDebugString("begin on test..\r\n");
            // The on-off test thread is only created here. It does not run until Start is called
            // on it.
            timeThread = new Thread(new ThreadStart(OnOffTestThread));

            // OffTimer, OnOffTimer and readTimer get only their Tick handlers here. No interval is
            // set for them in this constructor.
            OffTimer = new System.Windows.Threading.DispatcherTimer();
            OffTimer.Tick += new EventHandler(timer_OffTick);

            OnOffTimer = new System.Windows.Threading.DispatcherTimer();
            OnOffTimer.Tick += new EventHandler(OnOffTimer_Tick);

            readTimer = new System.Windows.Threading.DispatcherTimer();
            readTimer.Tick += new EventHandler(readTimer_Tick);

            m_DefaultWindow = new DefaultWindow();

            // Device enumeration runs last, after every buffer, timer and helper window above has
            // been created.
            EnumDevice();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The tree is bound before ShowContent runs. Nothing is selected yet at that point, so
            // ShowContent shows tab 0.
            ShowTreeView();
            ShowContent();

            // If loading the configuration fails, the method stops here. The download page, the
            // curve display, the worker setup and the initialized flag are all skipped, so
            // m_isInitialized stays false.
            if (!InitUIConfig()) return;
            
            InitDownloadPage();
            
            HandleLACurveShow();

            // A new BackgroundWorker is created on each Loaded event.
            bw = new System.ComponentModel.BackgroundWorker();
            bw.DoWork += bw_DoWork;
            bw.ProgressChanged += bw_ProgressChanged;
            bw.RunWorkerCompleted += CompleteWork;

            // Both options are enabled because BackgroundWorker throws InvalidOperationException
            // from ReportProgress or CancelAsync when the matching option is off.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;

            // Set only after every step above has completed.
            m_isInitialized = true;

            CircuitTypeParamDisplay(m_i16SensorMode, m_byCircuitType);
        }
        #region Common Function
        /// <summary>
        /// Forces loss-phase detection off and locks both radio buttons and the threshold box. The
        /// protect configuration then receives 0 for the enable flag and 0.25 for the threshold.
        /// </summary>
        public void SetLossPhaseEn()
        {
            radioBtn_LossPhaseDis.IsChecked = true;
            radioBtn_LossPhaseDis.IsEnabled = false;
            radioBtn_LossPhaseEn.IsEnabled = false;
            m_sMotorParamCfg.m_sProtectCfg.byLossPhaseEn = 0;
            // The threshold is written as text and parsed back from the box. ToString and
            // float.Parse both use the current culture, so "0.25" round-trips to 0.25f and the
            // configuration matches what the box shows.
            textBox_LPNorhCur.Text = (0.25f).ToString();
            textBox_LPNorhCur.IsEnabled = false;
            m_sMotorParamCfg.m_sProtectCfg.fLpNorhCurrent = float.Parse(textBox_LPNorhCur.Text);
        }
        public void InitControlEvent()
        {
            // SourceInitialized fires once the window's native handle exists.
            // win_SourceInitialized therefore runs after this constructor has returned.
            SourceInitialized += new EventHandler(win_SourceInitialized);
        }
        //Initialize ui control
        public void InitUserControl()
        {
            btnDebug.IsEnabled = false;
            btnStartBw.IsEnabled = false;
            btn_ReadID.IsEnabled = false;
            btn_WriteID.IsEnabled = false;
          
            //init OnOff Page Control
            m_i32TotalCnt = 0;
            m_i32SuccCnt = 0;
            m_i32FailCnt = 0;

            //Initialize status bar
            statusBar1.Items.Clear();

            TextBlock textBlock1 = new TextBlock();
            textBlock1.Text = "Device:";
            textBlock1.Width = 50;
            statusBar1.Items.Add(textBlock1);

            TextBlock textBlock2 = new TextBlock();
            textBlock2.Text = "Disconnected";
            textBlock2.Width = 80;
            statusBar1.Items.Add(textBlock2);

            TextBlock textBlock3 = new TextBlock();
            textBlock3.Text = "Elaps Time:";
            textBlock3.Width = 80;
            statusBar1.Items.Add(textBlock3);

            TextBlock textBlock4 = new TextBlock();
            textBlock4.Text = "00:00:00";
            textBlock4.Width = 80;
            statusBar1.Items.Add(textBlock4);

            // A 12 by 12 gray ellipse at position 4 starts out gray.
            Ellipse myEllipse = new Ellipse();
            myEllipse.HorizontalAlignment = HorizontalAlignment.Right;
            myEllipse.VerticalAlignment = VerticalAlignment.Center;
            myEllipse.Width = 12;
            myEllipse.Height = 12;
            myEllipse.Fill = System.Windows.Media.Brushes.Gray;
            statusBar1.Items.Add(myEllipse);

            TextBlock textBlock5 = new TextBlock();
            StringBuilder strResult = new StringBuilder();
            strResult.Capacity = 30;
            // The status text for index 0 is written into a builder whose capacity is set to 30
            // first. The text block shows whatever the builder holds after the call.
            GetMotorStatusByIndex(strResult, 0);
            textBlock5.Width = 80;
            textBlock5.Text = strResult.ToString();
            statusBar1.Items.Add(textBlock5);

            TextBlock textBlock6 = new TextBlock();
            textBlock6.Text = "All rights reserved. © 2021 Selmerel Tech.";
            statusBar1.Items.Add(textBlock6);
        }
        
        private bool InitDownloadPage()
        {
            // The total, passed and failed counters on the download page are reset to "0" every
            // time the page is prepared.
            textBox_TotalCnt.Text = "0";
            textBox_PassedCnt.Text = "0";
            textBox_FailedCnt.Text = "0";
            // The box is unchecked first, so EnableWritingControls always starts in the non-writing
            // layout. The cast cannot see null here because the value was just set. This method
            // always returns true.
            checkBox_EnableWritingMode.IsChecked = false;

            EnableWritingControls((bool)checkBox_EnableWritingMode.IsChecked);
            return true;
        }
        #endregion
        #region Parameter Configuration
        private ParamStructureDef m_motorParamCfg;
        public ParamStructureDef m_sMotorParamCfg
        {
            get { return m_motorParamCfg; }
            set { m_motorParamCfg = value; }
        }

        /// <summary>
        /// Builds a fresh configuration object and the advanced window, assigns the object to that
        /// window, and fills the controls from the file named in the saved settings. If there is no
        /// saved file, or it fails to open, the defaults are loaded instead.
        /// </summary>
        private bool InitUIConfig()
        {
            bool bRetVal = true;
            int index = 0;
            m_sMotorParamCfg = new ParamStructureDef();
            adWindow = new AdvancedWindow();
            adWindow.m_sMotorParamCfg = m_sMotorParamCfg;
            string strCfgFilePath = IxbeZo.Properties.Settings.Default.CurrentConfig;
            // An empty CurrentConfig setting means no file was remembered, so the defaults are
            // loaded and their result is returned.
            if (strCfgFilePath.Length > 0)
            {
                index = OpenSpecifyConfig(strCfgFilePath);
                // OpenSpecifyConfig reports success with 0. For example, a return of 0 leads to
                // UpdateUserConfigToUI and a result of true. Any other value returns
                // LoadDefaultConfig's result at once, and UpdateUserConfigToUI is skipped.
                if (index != 0)
                {
                    return LoadDefaultConfig();
                }
                UpdateUserConfigToUI();
            }
            else
                bRetVal = LoadDefaultConfig();

            return bRetVal;
        }

        /// <summary>
        /// Empties the item lists of the main window's combo boxes, of the m_clsDlgItemSet45 helper
        /// and of four combo boxes on the advanced window. adWindow and m_clsDlgItemSet45 must
        /// already exist. The method always returns true.
        /// </summary>
        private bool ClearUIContent()
        {
            //Clear ComboBox
            comboBox_FanDaBeiShu.Items.Clear();
            comboBox_SMPMode.Items.Clear();
            comboBox_Seg7En.Items.Clear();
            comboBox_RPDAlign.Items.Clear();
            comboBox_RSDMode.Items.Clear();
            comboBox_ContrlMode.Items.Clear();
            comboBox_FaultRestoreTimes.Items.Clear();
            comboBox_SpdCtrlMD.Items.Clear();
            comboBox_StartClk.Items.Clear();
            comboBox_FocDebug12.Items.Clear();
            comboBox_RsdBrakeEn.Items.Clear();
            comboBox_FgDiv.Items.Clear();
            comboBox_FgMul.Items.Clear();
            comboBox_FgMul.Items.Clear();
            comboBox_FgRdMd.Items.Clear();
            comboBox_SpeedVSet.Items.Clear();
            comboBox_FocDebug34.Items.Clear();

            byte u1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.bySlaveId;
            String str1 = String.Format("0x{0:X2}", u1);
            u1 = m_sMotorParamCfg.m_sUserStatusInfoCfg.UID1;
            String str2 = String.Format("0x{0:X2}", u1);
            
            m_clsDlgItemSet45.ClearUIContent();
            comboBox_IdleBrakeEn.Items.Clear();

            adWindow.comboBox_newFunc.Items.Clear();
            adWindow.comboBox_restaEn.Items.Clear();
            adWindow.comboBox_IsdFwMd.Items.Clear();
            adWindow.comboBox_lamd.Items.Clear();
            return true;
        }
        #endregion
        #region Item Configuration
        /// <summary>
        /// Shows the selected node's name in txtNewItem, and the previous node's name in txtOldItem
        /// when there was one. The sensor mode then decides which tab-mapping method runs.
        /// </summary>
        private void treeView1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            PropertyNodeItem nodeitem = e.NewValue as PropertyNodeItem;
            PropertyNodeItem oldNodeitem = e.OldValue as PropertyNodeItem;
            // Display old item and new item
            if (oldNodeitem != null)
                txtOldItem.Text = string.Format("'{0}'", oldNodeitem == null ? string.Empty : oldNodeitem.Name);
            txtNewItem.Text = string.Format("'{0}'", nodeitem == null ? string.Empty : nodeitem.Name);
            
            // HALLIC and SaoDiBao modes map by ArticleId. All other modes use the name-based
            // ShowContent unless the special case below applies.
            if (m_i16SensorMode == (int)E_SensorMode.HALLIC)
            {
                ShowContent_2HallICCoolFan();
            } else if(m_i16SensorMode == (int)E_SensorMode.SaoDiBao)
            {
                ShowContent_RoboticVacuumCleaner();
            }else
            {
                // When the application received more than one argument, SENSORLESS and SENSOR
                // modes also switch to the ArticleId mapping.
                if(((App)System.Windows.Application.Current).eArgsLen > 1 && (m_i16SensorMode == (int)E_SensorMode.SENSORLESS || m_i16SensorMode == (int)E_SensorMode.SENSOR))
                {
                    ShowContent_2HallICCoolFan();
                }
                else
                {
                    ShowContent();
                }
            }
        }
        /// <summary>
        /// Maps the selected node's DisplayName to a tab, so every name must match the strings used
        /// when the tree was built. For example, "HallLACurve" selects tab 0, "RSD" selects tab 2
        /// and "OnOff" selects tab 6.
        /// </summary>
        private void ShowContent()
        {
            PropertyNodeItem nodeitem = (PropertyNodeItem)treeView1.SelectedItem;
            // With no selection, such as right after the tree is bound, the first page is shown.
            if (nodeitem == null)
            {
                tabControl1.SelectedIndex = 0; //first page
                return;
            }
            //sensor
            if (nodeitem.DisplayName == "Setting1" ||
                nodeitem.DisplayName == "Run" ||
                nodeitem.DisplayName == "Startup" ||
                nodeitem.DisplayName == "FOC Parameter" ||
                nodeitem.DisplayName == "Motor & Hardware" ||
                nodeitem.DisplayName == "SensorlessBasic"
                )
            {
                tabControl1.SelectedIndex = 1;
            }
            else if (nodeitem.DisplayName == "Function" ||
                     nodeitem.DisplayName == "RSD" ||
                     nodeitem.DisplayName == "RPD & Align" ||
                     nodeitem.DisplayName == "FG & RD" ||
                     nodeitem.DisplayName == "SpeedCtrl"
                      )
            {
                tabControl1.SelectedIndex = 2;
            }
            else if (nodeitem.DisplayName == "Curve" ||
                     nodeitem.DisplayName == "CurveCfg1" ||
                     nodeitem.DisplayName == "CurveCfg2"
                )
            {
                tabControl1.SelectedIndex = 3;
            }
            else if (nodeitem.DisplayName == "SensorBasic" ||
                     nodeitem.DisplayName == "HallParamCfg" ||
                     nodeitem.DisplayName == "HallLeadAngleCfg" ||
                     nodeitem.DisplayName == "HallLACurve"
                )
            {
                tabControl1.SelectedIndex = 0;
            }
            else if (nodeitem.DisplayName == "Protect&Other" ||
                     nodeitem.DisplayName == "Protection" ||
                     nodeitem.DisplayName == "Other Cfg"
                )
            {
                tabControl1.SelectedIndex = 4;
            }
            else if (nodeitem.DisplayName == "Display")
            {
                tabControl1.SelectedIndex = 5;
            }
            else if (nodeitem.DisplayName == "OnOff")
            {
                tabControl1.SelectedIndex = 6;
            }
            else
                tabControl1.SelectedIndex = 7;
        }
        /// <summary>
        /// Each node carries its tab index in ArticleId. For example, "Protection" in the two-Hall
        /// tree has ArticleId 1 and selects tab 1.
        /// </summary>
        private void ShowContent_2HallICCoolFan()
        {
            PropertyNodeItem nodeitem = (PropertyNodeItem)treeView1.SelectedItem;
            if (nodeitem == null)
                tabControl1.SelectedIndex = 0; //first page
            else
                tabControl1.SelectedIndex = nodeitem.ArticleId;
        }
        /// <summary>
        /// Uses the same ArticleId mapping as ShowContent_2HallICCoolFan, so the nodes of this tree
        /// must carry the right tab numbers.
        /// </summary>
        private void ShowContent_RoboticVacuumCleaner()
        {
            PropertyNodeItem nodeitem = (PropertyNodeItem)treeView1.SelectedItem;
            if (nodeitem == null)
                tabControl1.SelectedIndex = 0; //first page
            else
                tabControl1.SelectedIndex = nodeitem.ArticleId;
        }
        public static void ExpandAll(TreeView treeView)
        {
            ExpandInternal(treeView);
        }
        /// <summary>
        /// Expands every generated container, depth first, starting at the given control. The
        /// recursion stops at any control that is null or has no ItemsSource.
        /// </summary>
        private static void ExpandInternal(ItemsControl targetItemContainer)
        {
            ItemsControl itemsControl = targetItemContainer;
            if (itemsControl == null || itemsControl.ItemsSource == null) return;
            foreach (object item in itemsControl.ItemsSource)
            {
                // ContainerFromItem returns null for an item whose container has not been
                // generated yet. Such an item is neither expanded nor descended into.
                TreeViewItem subItemContainer = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (subItemContainer != null)
                {
                    subItemContainer.IsExpanded = true;
                    // UpdateLayout forces the children's containers to be generated. Without it,
                    // the recursive call on the next line would find no containers for this node's
                    // children.
                    if (subItemContainer.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                    {
                        subItemContainer.UpdateLayout();
                    }
                }
                // A null container makes the recursive call return immediately, because of the
                // null check at the top.
                ExpandInternal(subItemContainer);
            }
        }
        /// <summary>
        /// Builds the name-mapped tree that ShowContent relies on. The roots are added in this
        /// order: SensorBasic, SensorlessBasic, Function, Curve, Protect&amp;Other, Display, OnOff,
        /// Download.
        /// </summary>
        private void ShowTreeView()
        {
            List<PropertyNodeItem> treeModel = new List<PropertyNodeItem>();

            //Sensor&Sensorless
            PropertyNodeItem sensorTreeRoot = new PropertyNodeItem { DisplayName = "SensorBasic", Name = "This is the setting of hall parameters",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\a1.png" };

           
            PropertyNodeItem HallParamCfg = new PropertyNodeItem { DisplayName = "HallParamCfg", Name = "It is the config of some hall parameters", Icon = TAG_ICON };
            sensorTreeRoot.Children.Add(HallParamCfg);

            PropertyNodeItem HallLeadAngleCfg = new PropertyNodeItem { DisplayName = "HallLeadAngleCfg", Name = "It is the config of some hall parameters", Icon = TAG_ICON };
            sensorTreeRoot.Children.Add(HallLeadAngleCfg);

            PropertyNodeItem HallLACurve = new PropertyNodeItem { DisplayName = "HallLACurve", Name = "It is the config of some hall parameters", Icon = TAG_ICON };
            sensorTreeRoot.Children.Add(HallLACurve);

            treeModel.Add(sensorTreeRoot);
            //SensorlessBasic
            PropertyNodeItem sensorlessTreeRoot = new PropertyNodeItem { DisplayName = "SensorlessBasic", Name = "This is the setting of basic parameters",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\a1.png"
            };
            

            PropertyNodeItem motorFocharacter = new PropertyNodeItem { DisplayName = "Motor & Hardware", Name = "It is the config of motor parameters.", Icon = TAG_ICON };
            sensorlessTreeRoot.Children.Add(motorFocharacter);

            PropertyNodeItem sensorlessCfgData1 = new PropertyNodeItem { DisplayName = "FOC Parameter", Name = "It is the config of FOC parameters", Icon = TAG_ICON };
            sensorlessTreeRoot.Children.Add(sensorlessCfgData1);
            
            PropertyNodeItem sensorlessCfgData2 = new PropertyNodeItem { DisplayName = "Startup", Name = "It is the config of start current", Icon = TAG_ICON };
            sensorlessTreeRoot.Children.Add(sensorlessCfgData2);
            
            PropertyNodeItem sensorlessCfgData3 = new PropertyNodeItem { DisplayName = "Run", Name = "It is the config of running", Icon = TAG_ICON };
            sensorlessTreeRoot.Children.Add(sensorlessCfgData3);
            treeModel.Add(sensorlessTreeRoot);

          
            //Function
            PropertyNodeItem functionTreeRoot = new PropertyNodeItem { DisplayName = "Function", Name = "This is the setting of advanced parameters",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\b1.png" };
           

            PropertyNodeItem functionCfgData1 = new PropertyNodeItem { DisplayName = "RPD & Align", Name = "It is the config of align", Icon = TAG_ICON };
            functionTreeRoot.Children.Add(functionCfgData1);
            
            PropertyNodeItem functionCfgData2 = new PropertyNodeItem { DisplayName = "RSD", Name = "It is the config of Wind parameter", Icon = TAG_ICON };
            functionTreeRoot.Children.Add(functionCfgData2);
          
            PropertyNodeItem functionCfgData3 = new PropertyNodeItem { DisplayName = "FG & RD", Name = "It is the config of protection parameters", Icon = TAG_ICON };
            functionTreeRoot.Children.Add(functionCfgData3);
          
            PropertyNodeItem functionCfgData5 = new PropertyNodeItem { DisplayName = "SpeedCtrl", Name = "It is the config of others control info", Icon = TAG_ICON };
            functionTreeRoot.Children.Add(functionCfgData5);
   
            treeModel.Add(functionTreeRoot);


            //Curve
            PropertyNodeItem curveTreeRoot = new PropertyNodeItem { DisplayName = "Curve", Name = "This is the setting of extend & curve parameters",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png" };
 

            PropertyNodeItem curveCfgData1 = new PropertyNodeItem { DisplayName = "CurveCfg1", Name = "It is the config of some extend parameters", Icon = TAG_ICON };
            curveTreeRoot.Children.Add(curveCfgData1);
         
            PropertyNodeItem curveCfgData2 = new PropertyNodeItem { DisplayName = "CurveCfg2", Name = "It is the config of curve parameter", Icon = TAG_ICON };
            curveTreeRoot.Children.Add(curveCfgData2);
           
            treeModel.Add(curveTreeRoot);


            //Protect&Other
            PropertyNodeItem protectTreeRoot = new PropertyNodeItem { DisplayName = "Protect&Other", Name = "This is the setting of hall other parameters",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\c1.png" };

            // This root has no children here. Its own name still maps to tab 4 in ShowContent.
            treeModel.Add(protectTreeRoot);

            PropertyNodeItem protectTreeRoot2 = new PropertyNodeItem { DisplayName = "Display", Name = "It shows motor status",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png" };
            treeModel.Add(protectTreeRoot2);

            //OnOff
            PropertyNodeItem onoffTreeRoot = new PropertyNodeItem {
                DisplayName = "OnOff",
                Name = "It shows how to test motor performance",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\e1.png" };
            treeModel.Add(onoffTreeRoot);

            //Download
            PropertyNodeItem downloadTreeRoot = new PropertyNodeItem { DisplayName = "Download", Name = "It shows how to download and verify efuse",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\f1.png" };
            // "Download" is not listed in ShowContent, so it falls through to tab 7.
            treeModel.Add(downloadTreeRoot);

            //Bind the treeview item source
            treeView1.ItemsSource = treeModel;
        }

        //////////////////////////////////////////Two Hall IC CoolFan////////////////////////////////////////////
        private void ShowTreeView_2HIC_CoolFan()
        {
            // Builds the ArticleId-mapped tree used by ShowContent_2HallICCoolFan and
            // ShowContent_RoboticVacuumCleaner. Each node's ArticleId is its tab index, so the
            // display names do not affect which page is shown.
            List<PropertyNodeItem> treeModel = new List<PropertyNodeItem>();

            //Sensor&Sensorless
            PropertyNodeItem Sensor2HallT1 = new PropertyNodeItem
            {
                DisplayName = "Sensor & Sensorless", ArticleId = 0,
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\a1.png"
            };

            // Each child repeats its root's ArticleId, so selecting "HallParamCfg" or "Run" shows
            // the same tab 0 as the root.
            PropertyNodeItem HallParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "HallParamCfg", Icon = TAG_ICON, ArticleId=0 };
            Sensor2HallT1.Children.Add(HallParam_2HICCoolFan);

            PropertyNodeItem MotorParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "Motor & Hardware", Icon = TAG_ICON, ArticleId=0 };
            Sensor2HallT1.Children.Add(MotorParam_2HICCoolFan);
          
            PropertyNodeItem FOCParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "FOC Parameter", Icon = TAG_ICON, ArticleId=0 };
            Sensor2HallT1.Children.Add(FOCParam_2HICCoolFan);
           
            PropertyNodeItem StartParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "Startup", Icon = TAG_ICON, ArticleId=0 };
            Sensor2HallT1.Children.Add(StartParam_2HICCoolFan);
            
            PropertyNodeItem RunParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "Run", Icon = TAG_ICON, ArticleId=0 };
            Sensor2HallT1.Children.Add(RunParam_2HICCoolFan);
            

            treeModel.Add(Sensor2HallT1);
           

            //Function&Protect&Other
            PropertyNodeItem FunctionT2 = new PropertyNodeItem { DisplayName = "Function & Protect & Other",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\b1.png", ArticleId=1 };
           
            // Every node under this root, from "RSD" to "Other Cfg", carries ArticleId 1 and
            // shares tab 1.
            PropertyNodeItem RSDParam_2HIC_CoolFan = new PropertyNodeItem { DisplayName = "RSD", Icon = TAG_ICON, ArticleId=1 };
            FunctionT2.Children.Add(RSDParam_2HIC_CoolFan);
            
            PropertyNodeItem FG_RDParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "FG & RD", Icon = TAG_ICON, ArticleId=1 };
            FunctionT2.Children.Add(FG_RDParam_2HICCoolFan);
 
            PropertyNodeItem SpeedCtrlParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "SpeedCtrl", Icon = TAG_ICON, ArticleId = 1 };
            FunctionT2.Children.Add(SpeedCtrlParam_2HICCoolFan);
               
            PropertyNodeItem ProtectionParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "Protection", Icon = TAG_ICON, ArticleId=1 };
            FunctionT2.Children.Add(ProtectionParam_2HICCoolFan);
            
            PropertyNodeItem OtherCfgParam_2HICCoolFan = new PropertyNodeItem { DisplayName = "Other Cfg", Icon = TAG_ICON, ArticleId=1 };
            FunctionT2.Children.Add(OtherCfgParam_2HICCoolFan);
            
            treeModel.Add(FunctionT2);

            //Curve
            PropertyNodeItem curveTreeRoot = new PropertyNodeItem { DisplayName = "Curve",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId = 2};

            treeModel.Add(curveTreeRoot);

            //Display
            PropertyNodeItem displayTreeRoot = new PropertyNodeItem { DisplayName = "Display",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\d1.png", ArticleId=3};
            treeModel.Add(displayTreeRoot);

            //Download
            PropertyNodeItem downloadTreeRoot = new PropertyNodeItem { DisplayName = "Download",
                Icon = System.Environment.CurrentDirectory + "\\UIConfigFile\\Images\\png\\f1.png", ArticleId=4 };
            treeModel.Add(downloadTreeRoot);

            //Bind the treeview item source
            treeView1.ItemsSource = treeModel;
        }
            #endregion
        }
}
