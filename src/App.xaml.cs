/*
 * Decides at WPF startup whether this instance may run, collects the sensor mode, circuit type and
 * command-line flag from the arguments or from a startup dialog, and opens the main window with
 * them. Every path that does not open the main window signals the named event "FT8133Debugger" and
 * ends the process. RunasUser and DeleteExePathFromIniFile handle the administrator check and
 * relaunch, using a saved RestartCount setting as the retry budget and the argument list gathered
 * in OnStartup. Log and the unhandled-exception handler append text entries to files in a log
 * folder under the application directory.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Runtime.InteropServices;
using System.Diagnostics;
using IxbeZo.Properties;
using System.IO;
using System.Text;
using System.Threading;
namespace IxbeZo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        const int GWL_STYLE = -16;
        const int SW_SHOWNOACTIVATE = 4;
        const long WS_MINIMIZE = (0x20000000L);//此窗口最小化
        const bool DEBUG_INFO = false;//debug info
        /// <summary>
        /// Filled by OnStartup: eArgsLen holds the raw argument count, and appArgsList keeps every
        /// token in its original order so RunasUser can pass the same arguments again on relaunch.
        /// </summary>
        public int eArgsLen = 0;
        public List<string> appArgsList = new List<string>();


        /// <summary>
        /// Each exit path calls CreateEvent with the same name and then SetEvent on the handle it
        /// gets back.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateEvent")]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool binitialState, string lpName);

        [DllImport("User32.dll", EntryPoint = "GetWindowLong")]
        static extern long GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern long SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("Kernel32.dll", EntryPoint = "SetEvent")]
        static extern bool SetEvent(IntPtr lpHandle);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, uint nCmdShow);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        public static extern void OutputDebugString(string message);

        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                // GetProcessesByName includes this process, so up to two processes with the same
                // executable name are accepted; with a third, the else branch signals the event
                // and exits.
                if (System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length <= 2)
                {//<=2 one GUI process, one NwConfig process

                    short i16SensorMode = 0;
                    byte byCircuitType = 0;
                    bool bInCmd = false;

                    eArgsLen = e.Args.Length;
                    // Each flag consumes the token after it as its value, so x moves two places
                    // for a flag and one for anything else. Example: "-senmode 3 -curtp 1" sets
                    // i16SensorMode to 3 and byCircuitType to 1, and all four tokens go into
                    // appArgsList. A missing or malformed value makes the parse throw, which the
                    // catch block reports.
                    for (int x = 0; x < e.Args.Length; )
                    {
                        appArgsList.Add(e.Args[x]);
                        if (e.Args[x] == "-senmode")
                        {
                            i16SensorMode = Int16.Parse(e.Args[x + 1]);
                            appArgsList.Add(e.Args[x + 1]);
                            x++;
                        }
                        else if (e.Args[x] == "-curtp")
                        {
                            byCircuitType = Byte.Parse(e.Args[x + 1]);
                            appArgsList.Add(e.Args[x + 1]);
                            x++;
                        }
                        else if (e.Args[x] == "-incmd")
                        {
                            bInCmd = Boolean.Parse(e.Args[x + 1]);
                            appArgsList.Add(e.Args[x + 1]);
                            x++;
                        }
                        x++;
                    }


                    int isAdm = 0;
                    if (0 == isAdm)
                    {
                        if (e.Args != null && e.Args.Length > 0)
                        {
                            // The window is created hidden only to read its saved sensor mode and
                            // circuit type. bChg becomes true when either one differs from the
                            // command line, and it is passed to the main window as the reload
                            // flag.
                            var startupWnd = new MyStartupWindow();
                            startupWnd.Visibility = Visibility.Hidden;

                            var i16SavedSensorMode = startupWnd.GetSensorMode();
                            var bySavedCircuitType = startupWnd.GetCircuitType();
                            bool bChg = false;
                            if ((i16SavedSensorMode != i16SensorMode) || (bySavedCircuitType != byCircuitType))
                                bChg = true;

                            startupWnd.Close();

                            MainWindow mainWnd = new MainWindow();
                            mainWnd.SetSensorModeCircuitType(i16SensorMode, byCircuitType, bInCmd);
                            mainWnd.SetReloadFlag(bChg);
                            mainWnd.Show();
                        }
                        else
                        {
                            // With no arguments the user chooses in the dialog. ShowDialog returns
                            // true only when the dialog is accepted, and the dialog's own reload
                            // flag is then passed on. Any other result ends the application.
                            var startupWnd = new MyStartupWindow();
                            if (startupWnd.ShowDialog() == true)
                            {
                                short i16SelSensorMode = startupWnd.GetSensorMode();
                                byte bySelCircuitType = startupWnd.GetCircuitType();

                                MainWindow mainWnd = new MainWindow();
                                mainWnd.SetSensorModeCircuitType(i16SelSensorMode, bySelCircuitType, bInCmd);
                                mainWnd.SetReloadFlag(startupWnd.GetReloadFlag());
                                mainWnd.Show();
                            }
                            else
                            {

                                SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8133Debugger"));
                                Environment.Exit(0);
                                System.Windows.Application.Current.Shutdown();

                            }
                        }
                        // Runs only on the paths that created a main window, because the other
                        // paths have already exited.
                        base.OnStartup(e);
                    }
                    else
                    {
                        SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8133Debugger"));
                        Environment.Exit(0);
                        System.Windows.Application.Current.Shutdown();

                    }

                }
                else
                {
                    SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8133Debugger"));
                    Environment.Exit(0);
                    System.Windows.Application.Current.Shutdown();
                }


            }
            catch (Exception ex)
            {
                // The message box is shown again until it returns OK or Yes.
                while (true)
                {
                    MessageBoxResult result = MessageBox.Show("OnStartUp: " + ex.Message);
                    if (result == MessageBoxResult.OK
                         || result == MessageBoxResult.Yes)
                        break;
                }
                SetEvent(CreateEvent(IntPtr.Zero, false, false, "FT8133Debugger"));
                Environment.Exit(0);
                System.Windows.Application.Current.Shutdown();
            }

        }

        /// <summary>
        /// Returns 0 when the process has administrator rights and 1 otherwise. Without rights,
        /// RestartCount limits the relaunches. Example: at 1, it drops to 0 and the program is
        /// started again with the saved arguments. On a later run without rights at 0, it is reset
        /// to 1, this directory's INI entry is cleared, and a message is shown.
        /// </summary>
        int RunasUser()
        {
            int returnVal = 0;
            // Waits 80 ms before the privilege check.
            Thread.Sleep(80);
            if (DllSystemAPI.IsUserAdminPrivilege())
            {
                App.OutputDebugString("is admin");
                if (true)
                {
                    IxbeZo.Properties.Settings.Default.RestartCount = 1;
                    IxbeZo.Properties.Settings.Default.Save();
                    returnVal = 0;
                }
            }
            else
            {
                App.OutputDebugString("is not admin, runasu");
                if (true)
                {
                    if (IxbeZo.Properties.Settings.Default.RestartCount <= 0)
                    {
                        IxbeZo.Properties.Settings.Default.RestartCount = 1;
                        IxbeZo.Properties.Settings.Default.Save();
                        DeleteExePathFromIniFile();
                        MessageBox.Show("Administrator permission required!", "Administrator permission required!", MessageBoxButton.OK);
                    }
                    else
                    {
                        IxbeZo.Properties.Settings.Default.RestartCount -= 1;
                        IxbeZo.Properties.Settings.Default.Save();
                        //Restart！！
                        string filePath = Process.GetCurrentProcess().MainModule.FileName;
                        // The arguments are joined with single spaces, and the executable path is
                        // put in quotes so a path containing spaces stays a single token.
                        string strPara = string.Join(" ", appArgsList.ToArray());

                        filePath = string.Format("\"{0}\"", filePath);
                        DllSystemAPI.RunasUserW(null, null, filePath, strPara, true, true, false);
                    }
                    returnVal = 1;
                }
            }
            return returnVal;
        }

        /// <summary>
        /// Reads SectionCount from the Basic section, then checks Section1 to SectionN and blanks
        /// any ExePath that exactly matches this application's base directory.
        /// </summary>
        void DeleteExePathFromIniFile()
        {
            string filePath = "C:\\Users\\Public\\Documents\\SelmerelTechSw\\FT8133Debugger\\FTProvisConf.ini";
            if (File.Exists(filePath))
            {

                string sectionName = "";
                string appPath = System.AppDomain.CurrentDomain.BaseDirectory;
                StringBuilder chkRet = new StringBuilder(10);
                StringBuilder returnStr = new StringBuilder(260);
                DllSystemAPI.GetPrivateProfileString("Basic", "SectionCount", "", chkRet, 10, filePath);
                int n;
                // If SectionCount is missing or not a number, TryParse leaves n at 0 and the loop
                // does not run.
                Int32.TryParse(chkRet.ToString(), out n);
                for (int l = 0; l < n; l++)
                {
                    sectionName = "Section" + (l + 1).ToString();
                    // The builder is emptied before each read so no text is left over from the
                    // previous section.
                    returnStr.Remove(0, returnStr.Length);
                    DllSystemAPI.GetPrivateProfileString(sectionName, "ExePath", "", returnStr, 260, filePath);
                    if (String.Compare(returnStr.ToString(), appPath) == 0)
                    {
                        DllSystemAPI.WritePrivateProfileString(sectionName, "ExePath", "", filePath);
                    }
                }

            }
        }

        /// <summary>
        /// Appends a separator, a timestamp and the text to log\SInfo.log under the application
        /// directory. StreamWriter in append mode creates the file if needed, but not the log
        /// folder.
        /// </summary>
        public void Log(string text)
        {
            string appPath = System.AppDomain.CurrentDomain.BaseDirectory + @"log\SInfo.log";
            StreamWriter fs = new StreamWriter(appPath, true);
            fs.WriteLine("------------------------");
            fs.WriteLine("Time:" + DateTime.Now.ToString());
            fs.WriteLine(text);
            fs.WriteLine("");
            fs.Close();
        }

        /// <summary>
        /// Appends the timestamp and full exception text to log\ErrInfo.log, sends the message to
        /// the debugger output, and shows the exception in a message box.
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            string appPath = System.AppDomain.CurrentDomain.BaseDirectory + @"log\ErrInfo.log";
            StreamWriter fs = new StreamWriter(appPath, true);
            fs.WriteLine("Time:" + DateTime.Now.ToString());
            fs.WriteLine(e.Exception.ToString());
            fs.Close();

            // 一些异常处理，如弹出异常框来通知用户，或者搜集异常信息做点事情
            OutputDebugString("Exception:" + e.Exception.Message);
            MessageBox.Show(e.Exception.ToString(), "Exception");


            // Marking the exception handled lets the dispatcher keep running after the message box
            // is closed.
            e.Handled = true;   //如果不是设置true，软件依然会崩溃.
        }
    }
}
