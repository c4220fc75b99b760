using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Serialization;
using Selmereltech.ProvisioningSdk;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;
using System.Security;

namespace IxbeZo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Button operation codes. eBtn_OPT_STOP takes 0x02 implicitly, while the on/off test is
        /// pinned at 0x13.
        /// </summary>
        public enum E_BtnOptType
        {
            //common
            eBtn_OPT_DEBUG = 0x01,
            eBtn_OPT_STOP,
            eBtn_OPT_ON_OFF_TEST = 0x13,
        }
    }
}
