using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace IxbeZo
{
    /// <summary>
    /// Ini file access (kernel32) and the administrator check and relaunch used at start-up.
    /// </summary>
    public class DllSystemAPI
    {
        #region Ini file
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int GetPrivateProfileString(string strSection, string strKey, string strDefault, StringBuilder sbRetVal, int i32Size, string strFilePath);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern bool WritePrivateProfileString(string strSection, string strKey, string strValue, string strFilePath);
        #endregion

        #region Privilege
        public static bool IsUserAdminPrivilege()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Starts strExePath with strParams, elevated when bElevate is set. A null user and
        /// password mean the current user. Returns false when the start is refused or fails.
        /// </summary>
        public static bool RunasUserW(string strUser, string strPassword, string strExePath, string strParams, bool bShowWindow, bool bElevate, bool bWaitExit)
        {
            ProcessStartInfo psi = new ProcessStartInfo(strExePath, strParams);
            psi.UseShellExecute = true;
            psi.WindowStyle = bShowWindow ? ProcessWindowStyle.Normal : ProcessWindowStyle.Hidden;
            if (bElevate)
                psi.Verb = "runas";
            try
            {
                Process proc = Process.Start(psi);
                if (bWaitExit && proc != null)
                    proc.WaitForExit();
                return proc != null;
            }
            catch (Win32Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
