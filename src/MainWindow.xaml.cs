/*
 * Declares the state of the main window's partial class: fixed numeric settings, collaborator
 * objects built when the window is constructed, dispatcher timers, timestamps, counters and child
 * views. It also declares the button-operation enum and the Win32 debug-output import.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Automation.Peers;
using IxbeZo;
using System.Windows.Documents;
using IxbeZo.m_UC_Model;


namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        const float CTRL_EN_OPACITY = 1.0f;
        const float CTRL_DIS_OPACITY = 0.2f;
        /// <summary>
        /// Being a const, any branch that tests this flag is settled at compile time, so changing
        /// it means rebuilding.
        /// </summary>
        const bool DEBUG_INFO = (false);

        //Enable(1)/Disable(0) simulate motor
        public const int ONOFF_SIMULATE_MOTOR = 1;
        /// <summary>
        /// Field initializers such as this one run before the constructor body, so the parser and
        /// parameter objects exist before any constructor code reads them.
        /// </summary>
        private ParamStructureDef ParamData = new ParamStructureDef();
        private FileScriptParser ScriptParser = new FileScriptParser();
        private C_DlgItemSetting45 m_DlgItemSetting;
        public BackgroundWorker bw;

        //CRC const definition
        public const UInt16 CRC_SEED = 0xFFFF;
        /// <summary>
        /// 0x1021 is the CCITT polynomial x^16 + x^12 + x^5 + 1. With the 0xFFFF seed above, these
        /// are the parameters of the common CRC-16/CCITT-FALSE variant.
        /// </summary>
        public const UInt16 POLY16 = 0x1021;

        //Offset parameter
        public const int MAX_OFFSET_CNT = 2;

        //---For register m_hDevNotify to event MSG WM_DEVICE_CHANGE---
        public const int WM_DEVICE_CHANGE = 0x0219;         // device change event,data == 0x0007 for query removal
        /// <summary>
        /// These are the wParam values that WM_DEVICECHANGE (0x0219) carries when a device arrives
        /// or has been removed.
        /// </summary>
        const int DBT_DEVICEARRIVAL = 0x8000;               // system detected a new device
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004;        // device is gone

        /// <summary>
        /// A compile-time constant like DEBUG_INFO, so switching the simulator on needs a rebuild.
        /// </summary>
        const Boolean SW_SIMULATOR = false;

        //FT8003 Parameters definitions
        const UInt16 cst_wSampleFreq = 25000;
        const float cst_fDOUTMAX = 0.051f;
        //Valid method
        const byte METHOD_PLL = 0;
        const byte METHOD_SMO = 1;
        //Disable and Enable definition
        const byte cst_Disable = 0;
        const byte cst_Enable = 1;

        //Dgb control select
        const byte Voltage_LOOP = 0;
        const byte Current_LOOP = 1;
        const byte Speed_LOOP = 2;
        const byte Power_LOOP = 3;

        //Speed select
        const byte SpdCtrlM_Anolog = 0;
        const byte SpdCtrlM_DIGITAL = 1;
        const byte SpdCtrlM_I2C = 2;

        /// <summary>
        /// DispatcherTimer ticks run on the UI thread, so their handlers may touch controls
        /// directly but must not block.
        /// </summary>
        private DispatcherTimer timer;
        private DispatcherTimer Downloadtimer;

        //On off timer
        private DispatcherTimer OnTimer;
        private DispatcherTimer OffTimer;
        private DispatcherTimer OnOffTimer;
        private DispatcherTimer readTimer;

        //Start and End Time
        DateTime dtBeginTime;
        DateTime dtEndTime;
        DateTime dtBeginOnTestTime;

        //Init and Switcher Fina
        DateTime dtInitTime;
        DateTime dtFinalTime;
        Storyboard myStoryboard;
        Storyboard myStaustStoryboard;

        //-----------------------------------------------------
        //add for connect host one by one
        private ushort m_wHubIndex;
        private ushort m_wPortIndex;

        //for LED trun
        private uint m_dwOkFailFlag;

        public string FOLDER_ICON = "";
        public string TAG_ICON = "";
        public string EDITABLE_ICON = "";

        private float m_fMotorSpeedBase;
        private float m_fMotorVoltageBase;
        private float m_fMotorCurrentBase;

        private byte m_byFlagEllipseStopCnt;
        public byte m_byIsLoadDefault;

        private System.Threading.Thread timeThread;
        
        DrawPolyLine m_hallLaCurveDpl;

        //special setting window
        SpecialSettingWindow spWindow;
        
        uc_2HallICCoolFan_s1 m_uc2HallICCoolFan_s1;
        uc_2HallICCoolFan_s2 m_uc2HallICCoolFan_s2;
        SensorlessUC m_SensorlessUC;

        DefaultWindow m_DefaultWindow;

        /// <summary>
        /// The float product is about 6.2831853, held as roughly 6.2831855 since float keeps only
        /// about seven significant digits.
        /// </summary>
        const float cst_2PI = 2.0f * 3.141592653f;


        // FT8215 new tabeltem
        public UC_2Res_FOC_UVW_AS m_2Res_FOC_UVW_ASUC;
        public UC_2Hall_sensor_2Res_FOC_AS m_2Hall_sensor_2Res_FOC_ASUC;



         
        //advanced settings window
        public AdvancedWindow adWindow;

        //qc test
        public int m_i32TotalCnt;
        public int m_i32SuccCnt;
        public int m_i32FailCnt;

        public const ushort MAX_SPEED_CNT = 5;
        /// <summary>
        /// Evaluates to 5 + 1 = 6, one more slot than the speed count.
        /// </summary>
        public const ushort MAX_SPEED_PWM_CNT = MAX_SPEED_CNT + 1;
        public const ushort MAX_VOL_CNT = 5;


        private bool m_isInCommand;
        /// <summary>
        /// Created once with the window, so each use reconfigures the same animation object instead
        /// of allocating a new one.
        /// </summary>
        private DoubleAnimation daFlagEllipse = new DoubleAnimation();
        private DoubleAnimation daStatusLed = new DoubleAnimation();
        public int i32OptVal;
        public ushort m_wTgtSrcVal;
        private string m_strWriteBinFile;
        private byte m_byWriteBufSrcMode;

        public Span gSpan = new Span();

        private string _strCurPath;
        private string m_strFilePath;
        private string m_strFailRemark;

        /// <summary>
        /// Several enum members have explicit values, so numeric casts and stored values must be
        /// matched against those numbers, not against member order.
        /// </summary>
        public enum E_BtnOptType
        {
            E_BTN_NONE_TYPE = 0x00,
            E_BTN_VERIFY_TYPE = 0x01,
            E_BTN_WRITE_TYPE = 0x02,
            E_BTN_CHECK_VER_TYPE = 0x03,
            E_BTN_ERASE_TYPE = 0x04,
            //common
            eBtn_OPT_DEBUG = 0x01,
            /// <summary>
            /// With no explicit value, this member takes 0x02, following eBtn_OPT_DEBUG.
            /// eBtn_OPT_DEBUG shares 0x01 with E_BTN_VERIFY_TYPE, and this member shares 0x02 with
            /// E_BTN_WRITE_TYPE. Equality tests and switch cases therefore cannot tell these pairs
            /// apart.
            /// </summary>
            eBtn_OPT_STOP,
            eBtn_OPT_ON_OFF_TEST = 0x13,
        };
        /// <summary>
        /// Starts at E_BTN_NONE_TYPE (0x00), the one value no other member shares.
        /// </summary>
        E_BtnOptType m_eBtnOptType = E_BtnOptType.E_BTN_NONE_TYPE;

        CSVHelper g_csvHelper;

        // Board Parameters
        float m_fHW_RSHUNT = 0.0f;
        float m_fHW_AMPGAIN = 0.0f;
        float m_fHW_ADC_REF = 0.0f;

        /// <summary>
        /// CharSet.Auto resolves to the Unicode export OutputDebugStringW on Windows. The text goes
        /// to an attached debugger or a debug-output viewer and has no effect when none is
        /// listening.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "OutputDebugString", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);
    }
}
