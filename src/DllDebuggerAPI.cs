/*
 * Declares the managed view of the debugger's native library: device-list calls that take an index
 * or a serial string, a device selection and unplug by serial and USB position, and pass-through
 * calls that send a command byte with a block of register addresses and values to the chip. The
 * structs mirror fixed-size native buffers, so each of their arrays must be allocated at its
 * declared size before a call. _sStatusPollEn and _DeviceStatusCallback are the shared state and
 * the callback that the rest of the program uses with this library.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IxbeZo
{
    /// <summary>
    /// Entry points of the USB debugger's native library (stubs/DebuggerAPI.c is a stand-in).
    /// All calls are cdecl; bool is the 4-byte BOOL (C int), strings are ANSI (C char*).
    /// </summary>
    public class DllDebuggerAPI
    {
        /// <summary>
        /// DllImport resolves the name without extension, so the file loaded on Windows is
        /// DebuggerAPI.dll.
        /// </summary>
        private const string DLL_NAME = "DebuggerAPI";

        #region Types
        /// <summary>
        /// Values start at 1, so a zeroed field of this type matches no member.
        /// </summary>
        public enum E_SensorMode
        {
            SENSOR = 1,
            SENSORLESS = 2,
            HALLIC = 3,
            SaoDiBao = 4,
        }

        /// <summary>Circuit types are numbered from 0 within each sensor mode.</summary>
        public enum E_CircuitType
        {
            eCircuitNo1_Ns_Res1 = 0,
            eCircuitNo2_Ns_Res1 = 1,
            eCircuitNo3_Ns_Res1 = 2,
            eCircuitNo4_Ns_Res1 = 3,
            eCircuitNo5_Ns_Res2 = 4,
            eCircuitNo6_Ns_Res2 = 5,
            eCircuitNo7_Ns_Res3 = 6,
            /// <summary>
            /// Several members share a value, for example eCircuitNo3_Ns_Res1 and
            /// eCircuitNo3_Ns_Res2 are both 2, and eCircuitNo1_Ns_Res1 and eCircuitNo1_Hall_Res1
            /// are both 0. Converting such a value back to its name cannot tell them apart, so the
            /// sensor mode must be kept alongside.
            /// </summary>
            eCircuitNo3_Ns_Res2 = 2,
            eCircuitNo4_Ns_Res3 = 3,
            eCircuitNo1_Hall_Res1 = 0,
            eCircuitNo2_Hall_Res2 = 1,
        }

        /// <summary>
        /// Register pairs adwRegAdd[i]/adwRegVal[i], i &lt; byRegisterNum. In block mode entry 0
        /// holds start address and length, and the data follows from adwRegVal[1].
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct S_PreReg
        {
            public byte byRegisterNum;
            /// <summary>
            /// Both arrays must be created with exactly 384 elements before marshaling; a different
            /// length makes the interop marshaler throw.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public uint[] adwRegAdd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 384)]
            public uint[] adwRegVal;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct S_DevMapInfo
        {
            /// <summary>
            /// With CharSet.Ansi the 64 chars are marshaled as 64 single bytes, so the serial text
            /// ends at the first zero char.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public char[] tszDevSN;
            public ushort wHubIndex;
            public ushort wPortIndex;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct S_ByteArrayDef
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] byStatusBuf;
        }

        /// <summary>
        /// The delegate passed to native code must stay referenced for as long as the library may
        /// call it, or the garbage collector can free it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void PFN_GPL32DownloaderCallback(int i32Status);
        #endregion

        #region Statics
        /// <summary>1 while background status polling is on, 0 while it is paused.</summary>
        public static int _sStatusPollEn = 0;

        /// <summary>Device status reports; the program uses none of them.</summary>
        public static void _DeviceStatusCallback(int i32Status)
        {
        }
        #endregion

        #region Device list
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DLL_GPL32DownloaderEnumerateDevices();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DLL_GPL32DownloaderGetDeviceCount();

        /// <summary>
        /// The StringBuilder needs enough capacity before the call, because the native side writes
        /// the serial into its buffer.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int DLL_GPL32DownloaderGetDeviceSerial(int i32Idx, StringBuilder strDevSN);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DLL_GPDwnLibGetUSBPortInfoByIdx(int i32Idx, ref S_DevMapInfo sMapInfo);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool DLL_GPL32DownloaderSelectDevice(string strDevSN);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool DLL_GPL32DownloadPlugOutDevice(ushort wHubIndex, ushort wPortIndex, string strDevSN);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern bool DLL_GPL32DownloaderInitialize(string strErrFile, string strConfFile, PFN_GPL32DownloaderCallback pfnCallback);
        #endregion

        #region Chip access
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DLL_GPLB32SetOptType(byte byOptCode, byte byOptType);

        /// <summary>
        /// sPreReg is passed by reference so the native side can write results back into adwRegVal.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DLL_GPLB32CmdPassThrough(byte byCmd, ref S_PreReg sPreReg);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DLL_FT8215CmdPassThrough(byte byCmd, ref S_PreReg sPreReg);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int DLL_GPLB32DownloaderGetNandID(string strDevSN, uint dwBufSize, ref S_ByteArrayDef sBuf, int i32Kind);
        #endregion
    }
}
