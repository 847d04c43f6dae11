/*
 * Reads and drives a convertible PC's slate/laptop and dock state, applies a USB 2.0 xHCI route
 * setting through the LANTEBEX driver, and starts the service. PlatformState finds the GPIO-button
 * device paths once, in its constructor. Its property setters record a target mode and start a
 * background worker, and the worker writes to the device until GetSystemMetrics reports that
 * target. Usb20XhciPreSetCase runs on a thread that is handed a ManualResetEvent, and it signals
 * that event when it ends. Program parses the command line first, then either runs GarroLor as a
 * Windows service or, with -debug, calls it directly in this process.
 */
using Microsoft.Win32.SafeHandles;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.WinAPI;
using System;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;

namespace LANTEBEX.Service
{
    /// <summary>
    /// 實際送出 usb pre-settings
    /// </summary>
    internal class Usb20XhciPreSetCase
    {
        private uint _bitSet = 0;
        private uint _bitMask = 0xFFFFFFFF;
        /// <summary>
        /// Delay in milliseconds, because it goes to Thread.Sleep; 0 skips the wait entirely.
        /// </summary>
        private int _startDelay = 0;

        public Usb20XhciPreSetCase(uint bitMask, uint bitSet, int startDelay)
        {
            _bitMask = bitMask;
            _bitSet = bitSet;
            _startDelay = startDelay;
        }
        /// <summary>
        /// The object parameter fits WaitCallback/ParameterizedThreadStart, and it must be a
        /// ManualResetEvent or null, because the cast throws for any other type.
        /// </summary>
        public void PreSetProcedure(object context)
        {
            ManualResetEvent doneEvent = (ManualResetEvent)context;
            LantebexDriver _driver = null;

            try
            {
                _driver = new LantebexDriver();
                if (_driver != null)
                {
                    if (_startDelay != 0)
                    {
                        Thread.Sleep(_startDelay);
                    }
                    // Passes the mask and set values to the driver as they were given to the
                    // constructor.
                    _driver.Misc.SetUsb20XhciRoute(_bitMask, _bitSet);
                }
            }
            finally
            {
                // This runs even when the driver constructor or the route call throws. The driver
                // is then disposed and the event is still set, so a waiter resumes, while the
                // exception itself keeps propagating.
                if (_driver != null)
                {
                    _driver.Dispose();
                }
                if (doneEvent != null)
                {
                    doneEvent.Set();
                }
            }
        }
    }
    /// <summary>
    /// Holds the convertible and docking state. Getters query the OS live, and setters start a
    /// single background sync thread that pokes the matching GPIO-button device.
    /// </summary>
    internal class PlatformState
    {
        /// <summary>
        /// The LAPTOPSLATE and DOCKMODE interface GUIDs are resolved to device paths by the
        /// constructor.
        /// </summary>
        static public readonly Guid GUID_GPIOBUTTONS_LAPTOPSLATE_INTERFACE = new Guid(0x317fc439, 0x3f77, 0x41c8, 0xb0, 0x9e, 0x8, 0xad, 0x63, 0x27, 0x2a, 0xa3);
        static public readonly Guid GUID_GPIOBUTTONS_NOTIFFY_INTERFACE = new Guid(0x30ebfbf8, 0xdf5f, 0x4d4d, 0x9f, 0xc5, 0xa2, 0x6c, 0x7f, 0xd1, 0xdf, 0x4a);
        static public readonly Guid GUID_GPIOBUTTONS_DOCKMODE_INTERFACE = new Guid(0xa84e689b, 0xdce, 0x493a, 0xa1, 0x64, 0xac, 0xde, 0x05, 0x47, 0x8f, 0xc3);

        public enum SYSTEM_MODE { SLATE, LAPTOP };
        public enum DOCK_MODE { UNDOCKED, DOCKING };

        /// <summary>
        /// These stay null when no present device exposes the interface, and the setters then do
        /// nothing.
        /// </summary>
        string _LsDevicePath;
        string _DockDevicePath;

        /// <summary>
        /// Target modes that the sync workers compare against the live GetSystemMetrics value; they
        /// are written by the setters before the worker starts.
        /// </summary>
        SYSTEM_MODE _LsMode;
        DOCK_MODE _DockMode;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetSystemMetrics(int nIndex);
        const int SM_CONVERTIBLESLATEMODE = 0x2003;
        const int SM_SYSTEMDOCKED = 0x2004;

        public delegate void PsErrorLogEventHandelr(string msg);
        public event PsErrorLogEventHandelr LogMsgEvent;
        /// <summary>
        /// Held by the setters while they replace the worker, and by each worker for its whole
        /// loop. A setter called during a running loop therefore waits until that loop finishes.
        /// </summary>
        private Object _spinLock = new Object();
        private String _errStr = "";
        /// <summary>
        /// One field is shared by both the slate and the dock sync, so starting either one replaces
        /// whichever worker was stored before.
        /// </summary>
        private Thread _stateSyncWorker = null;

        public PlatformState()
        {
            _LsDevicePath = GetDevicePath(GUID_GPIOBUTTONS_LAPTOPSLATE_INTERFACE);
            _DockDevicePath = GetDevicePath(GUID_GPIOBUTTONS_DOCKMODE_INTERFACE);
        }


        /// <summary>
        /// The getter reads the OS state, not _LsMode, so right after a set it can still return the
        /// old mode until the worker's writes take effect.
        /// </summary>
        public SYSTEM_MODE SystemMode
        {
            get
            {
                int csm = GetSystemMetrics(SM_CONVERTIBLESLATEMODE);

                if (csm == 0)
                    return SYSTEM_MODE.SLATE;
                else
                    return SYSTEM_MODE.LAPTOP;

            }
            set
            {
                _LsMode = value;
                SetLsState(_LsMode);
            }
        }

        public DOCK_MODE DockingState
        {
            get
            {
                int dm = GetSystemMetrics(SM_SYSTEMDOCKED);

                if (dm == 0)
                    return DOCK_MODE.UNDOCKED;
                else
                    return DOCK_MODE.DOCKING;

            }
            set
            {
                // Stores the target that DockSyncProc compares against, then starts the sync.
                _DockMode = value;
                SetDockingState(_DockMode);
            }
        }

        /// <summary>
        /// Returns the placeholder text "Not Found" instead of null, which makes it suitable for
        /// logging; the setters test the raw field instead.
        /// </summary>
        public string LSPath
        {
            get
            {
                if (_LsDevicePath == null)
                    return "Not Found";
                else
                    return _LsDevicePath;

            }
        }

        public string DockingPath
        {
            get
            {
                if (_DockDevicePath == null)
                    return "Not Found";
                else
                    return _DockDevicePath;

            }
        }

        /// <summary>
        /// Holds the message from the most recent GetDevicePath failure; it stays empty if every
        /// lookup succeeded.
        /// </summary>
        public String ErrorMsg
        {
            get
            {
                return _errStr;
            }
        }

        /// <summary>
        /// Raising with no subscribers is skipped, so a failed device open is silently dropped
        /// unless someone listens to LogMsgEvent.
        /// </summary>
        private void EventLogCallback(string msg)
        {
            if (LogMsgEvent != null)
                LogMsgEvent(msg);
        }

        /// <summary>
        /// Opens the device for read and write with share mode 0, which means exclusive access.
        /// SafeFileHandle owns the handle, and IsInvalid tells the caller whether the open failed.
        /// </summary>
        private SafeFileHandle CreateFileS(string device)
        {
            IntPtr fault = WinAPIs.CreateFile(device, WinAPIs.GENERIC_READ | WinAPIs.GENERIC_WRITE,
            0, IntPtr.Zero, WinAPIs.OPEN_EXISTING, 0, IntPtr.Zero);
            return new SafeFileHandle(fault, true);
        }

        /// <summary>
        /// A missing device path returns at once, without touching the worker.
        /// </summary>
        private void SetLsState(SYSTEM_MODE state)
        {
            if (_LsDevicePath == null)
                return;

            lock (_spinLock)
            {
                // A worker that is alive but not inside its loop is aborted before the new one is
                // created; the new thread cannot enter its loop until this lock is released.
                if (_stateSyncWorker != null && _stateSyncWorker.IsAlive == true)
                {
                    _stateSyncWorker.Abort();
                }
                _stateSyncWorker = new Thread(LsSyncProc);
                _stateSyncWorker.Name = "PpsSync(conv)";
                _stateSyncWorker.Priority = ThreadPriority.BelowNormal;
                _stateSyncWorker.Start();
            }

            return;
        }

        private void SetDockingState(DOCK_MODE mode)
        {
            if (_DockDevicePath == null)
                return;

            lock (_spinLock)
            {
                if (_stateSyncWorker != null && _stateSyncWorker.IsAlive == true)
                {
                    _stateSyncWorker.Abort();
                }
                _stateSyncWorker = new Thread(DockSyncProc);
                _stateSyncWorker.Name = "PpsSync(dock)";
                _stateSyncWorker.Priority = ThreadPriority.BelowNormal;
                _stateSyncWorker.Start();
            }

            return;
        }

#pragma warning disable 168
        /// <summary>
        /// Holds _spinLock for the whole loop. If the handle is invalid, it logs through
        /// LogMsgEvent and returns, which releases the lock.
        /// </summary>
        private void LsSyncProc()
        {
            IntPtr dataPointer = IntPtr.Zero;

            lock (_spinLock)
            {
                SafeFileHandle hDevice;
                hDevice = CreateFileS(_LsDevicePath);
                if (hDevice.IsInvalid == true)
                {
                    string str;
                    str = "hDevice.IsInvalid=" + hDevice.IsInvalid.ToString();
                    EventLogCallback(str);
                    return;
                }
                try
                {
                    int size;
                    size = Marshal.SizeOf(typeof(byte));
                    dataPointer = Marshal.AllocHGlobal(size);
                    // Runs at most 33 passes (i from 32 down to 0), each with a 100 ms pause, so
                    // it gives up after roughly 3.3 seconds if the OS never reports the target
                    // mode.
                    for (Int32 i = 32; i>= 0; i--)
                    {
                        int csm = GetSystemMetrics(SM_CONVERTIBLESLATEMODE);
                        // GetSystemMetrics returns 0 for slate mode, so every nonzero value counts
                        // as laptop.
                        SYSTEM_MODE curMode = (csm == 0) ? SYSTEM_MODE.SLATE : SYSTEM_MODE.LAPTOP; // 0: tablet mode, 1: computer mode
                        if (_LsMode == curMode)
                            break;
                        Marshal.WriteByte(dataPointer, 0x00);
                        size = Marshal.SizeOf(typeof(byte));
                        // Writes one 0x00 byte. The same size variable is passed as the length
                        // and, by ref, receives the count actually written, which is why it is
                        // reset before each write.
                        WinAPIs.WriteFile(hDevice.DangerousGetHandle(), dataPointer, size, ref size, IntPtr.Zero);
                        Thread.Sleep(100);
                    }
                    Marshal.FreeHGlobal(dataPointer);
                    hDevice.Close();
                }
                catch (Exception e)
                {
                }
            }
        }
#pragma warning restore 168

#pragma warning disable 168
        /// <summary>
        /// Same loop as LsSyncProc, but it uses the dock device and SM_SYSTEMDOCKED, where 0 means
        /// undocked and every nonzero value means docked.
        /// </summary>
        private void DockSyncProc()
        {
            IntPtr dataPointer = IntPtr.Zero;

            lock (_spinLock)
            {
                SafeFileHandle hDevice;
                hDevice = CreateFileS(_DockDevicePath);
                if (hDevice.IsInvalid == true)
                {
                    string str;
                    str = "hDevice.IsInvalid=" + hDevice.IsInvalid.ToString();
                    EventLogCallback(str);
                    return;
                }
                try
                {
                    int size;
                    size = Marshal.SizeOf(typeof(byte));
                    dataPointer = Marshal.AllocHGlobal(size);
                    for (Int32 i = 32; i >= 0; i--)
                    {
                        int dk = GetSystemMetrics(SM_SYSTEMDOCKED);
                        DOCK_MODE curMode = (dk == 0) ? DOCK_MODE.UNDOCKED : DOCK_MODE.DOCKING; // 0: Undocking mode, 1: Docking mode
                        if (_DockMode == curMode)
                            break;
                        Marshal.WriteByte(dataPointer, 0x00);
                        size = Marshal.SizeOf(typeof(byte));
                        WinAPIs.WriteFile(hDevice.DangerousGetHandle(), dataPointer, size, ref size, IntPtr.Zero);
                        Thread.Sleep(100);
                    }
                    Marshal.FreeHGlobal(dataPointer);
                    hDevice.Close();
                }
                catch (Exception e)
                {
                }
            }
        }
#pragma warning restore 168

        /// <summary>
        /// Returns the path of the first present device exposing the interface, or null. On failure
        /// the reason goes to _errStr, and any exception also yields null.
        /// </summary>
        public string GetDevicePath(Guid interfaceGuid)
        {
            IntPtr pDIS;
            bool Result = false;
            Int32 RequiredSize = 0;
            String DevicePath = null;
            SP_DEVICE_INTERFACE_DATA DAT;
            int ErrCode;
            IntPtr pDetail;
            SP_DEVICE_INTERFACE_DETAIL_DATA DETDAT;
            IntPtr pItemName;

            try
            {
                pDIS = WinAPIs.SetupDiGetClassDevs(ref interfaceGuid, IntPtr.Zero, IntPtr.Zero, WinAPIs.DIGCF_DEVICEINTERFACE + WinAPIs.DIGCF_PRESENT);
                // A value of -1 is INVALID_HANDLE_VALUE from SetupDiGetClassDevs.
                if (pDIS.ToInt64() == -1)
                {
                    _errStr = String.Format("SetupDiGetClassDevs got Invalid HANDLER ! ({0})",
                                            System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString());
                    return null;
                }
                DAT = new SP_DEVICE_INTERFACE_DATA();
                // Member index 0 means that only the first matching interface is used; any others
                // are ignored.
                Result = WinAPIs.SetupDiEnumDeviceInterfaces(pDIS, IntPtr.Zero, ref interfaceGuid, 0, DAT);
                if (!Result)
                {
                    _errStr = String.Format("SetupDiEnumDeviceInterfaces failed! ({0})",
                                           Marshal.GetLastWin32Error().ToString());
                    WinAPIs.SetupDiDestroyDeviceInfoList(pDIS);
                    return null;
                }
                RequiredSize = 0;
                // A first call with no buffer asks only for RequiredSize. Failure is the normal
                // result here, so only error 1784 aborts, and any other error code continues to
                // the allocation.
                Result = WinAPIs.SetupDiGetDeviceInterfaceDetail(pDIS, DAT, IntPtr.Zero, 0, ref RequiredSize, IntPtr.Zero);
                if (!Result)
                {
                    ErrCode = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    if (ErrCode == 1784)
                    {
                        _errStr = String.Format("SetupDiGetDeviceInterfaceDetail 1 return failed({0})", ErrCode);
                        return null;
                    }
                }

                // The buffer is sized from the first call, so it can hold the full variable-length
                // path.
                pDetail = Marshal.AllocHGlobal((int)RequiredSize);

                DETDAT = new SP_DEVICE_INTERFACE_DETAIL_DATA();
                // cbSize must be the fixed header size the API expects, not the buffer size. It is
                // 8 for 64-bit pointers; for 32-bit it is 4 + SystemDefaultCharSize, which gives 6
                // with 2-byte chars.
                if (IntPtr.Size == Marshal.SizeOf(typeof(ulong)))  /// 64bit pointer 
                    DETDAT.cbSize = 8;
                else
                    DETDAT.cbSize = Marshal.SizeOf(typeof(int)) + Marshal.SystemDefaultCharSize;

                Marshal.StructureToPtr(DETDAT, pDetail, false);
                Result = WinAPIs.SetupDiGetDeviceInterfaceDetail(pDIS, DAT, pDetail, RequiredSize, ref RequiredSize, IntPtr.Zero);
                if (Result == true)
                {
                    // The path text starts at the devicePath field offset inside the filled buffer
                    // and is read as a null-terminated string.
                    pItemName = new IntPtr((Int64)pDetail + (Int64)Marshal.OffsetOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA), "devicePath"));
                    DevicePath = Marshal.PtrToStringAuto(pItemName);
                    // device is found
                }
                else
                {
                    _errStr = String.Format("SetupDiGetDeviceInterfaceDetail 2 return failed({0})", Marshal.GetLastWin32Error().ToString());
                    return null;
                }
                WinAPIs.SetupDiDestroyDeviceInfoList(pDIS);
                Marshal.FreeHGlobal(pDetail);

                if (DevicePath != null)
                    return DevicePath;
            }
            catch
            {
            }

            return null;

        }

    }

    static class Program
    {
        public static CmdLineParser CmdInfo;

        /// <summary>
        /// 主進入點.
        /// NOTE: 這裡是將MAIN放cs 檔案 而不是放到專案Program.cs
        /// </summary>
        static void Main(string[] args)
        {
            // Parsed before anything else, so the mode choice below and any other reader of
            // CmdInfo see the same arguments.
            CmdInfo = new CmdLineParser(args);

            // Without -debug, the process hands control to the Service Control Manager, and
            // ServiceBase.Run blocks until the service stops.
            if (CmdInfo.Debug == false)
            {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[] { new GarroLor() };
                ServiceBase.Run(ServicesToRun);
                return;
            }

            // In debug mode the service object is driven directly, with DebugDataInit called
            // before MainThreadFunc, so it runs like a console program without the Service Control
            // Manager.
            GarroLor service;
            service = new GarroLor();
            service.DebugDataInit();
            service.MainThreadFunc();
            return;
        }
    }

    /// <summary>
    /// Turns command-line tokens into a lowercase key/value map. A name with no value maps to
    /// "true", and the first occurrence of a name wins.
    /// </summary>
    class CmdLineParser
    {
        // -------- Fields --------
        // Dictionary object to enable easy storage of properties

        StringDictionary Params;
        // -------- Constructor --------

        // Creates a new CmdLineParser to parse the argument list.
        //
        // @param args The argument list to parse
        public CmdLineParser(String[] args)
        {
            Params = new StringDictionary();
            // Splits on a leading -, -- or /, or on = or :. With at most 3 parts, "/param4=happy"
            // gives ["", "param4", "happy"].
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            // Strips one optional leading quote and one optional trailing quote; for example,
            // "'abc'" becomes abc.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$",
                RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            string[] Parts;

            // Valid parameters forms:
            // {-,/,--}param{ ,=,:}((",')value(",'))
            // Examples:
            // -param1 value1 --param2 /param3:"Test-:-work"
            //   /param4=happy -param5 '--=nice=--'
            foreach (string TmpTxt in args)
            {
                // Values are lowercased too, not only names, so "/Path:C:\X" is stored with the
                // key path and the value c:\x.
                string Txt = TmpTxt.ToLower();
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:)
                Parts = Spliter.Split(Txt, 3);

                // The part count picks the case. "value1" gives 1 part, a value for the waiting
                // name; "-debug" gives 2 parts, a name alone; "-a=b" gives 3 parts, a name with
                // its value.
                switch (Parts.Length)
                {
                    // Found a value (for the last parameter 
                    // found (space separator))
                    case 1:
                        // A bare value with no waiting name is dropped. A value for a name that is
                        // already stored is dropped as well, and in both cases the waiting name is
                        // cleared.
                        if (Parameter != null)
                        {
                            if (!Params.ContainsKey(Parameter))
                            {
                                Parts[0] =
                                    Remover.Replace(Parts[0], "$1");

                                Params.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }
                        // else Error: no parameter waiting for a value (skipped)
                        break;

                    // Found just a parameter
                    case 2:
                        // The last parameter still waiting. With no value, 
                        // set it to true.
                        if (Parameter != null)
                        {
                            // A new name arrived, so the previous waiting name had no value and is
                            // stored as "true".
                            if (!Params.ContainsKey(Parameter))
                                Params.Add(Parameter, "true");
                        }
                        Parameter = Parts[1];
                        break;

                    // Parameter with enclosed value
                    case 3:
                        // The last parameter still waiting. With no value, 
                        // set it to true.
                        if (Parameter != null)
                        {
                            if (!Params.ContainsKey(Parameter))
                                Params.Add(Parameter, "true");
                        }

                        // The inline value is stored right away, and Parameter is cleared so the
                        // next bare token is not taken as another value.
                        Parameter = Parts[1];

                        // Remove possible enclosing characters (",')
                        if (!Params.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            Params.Add(Parameter, Parts[2]);
                        }

                        Parameter = null;
                        break;
                }
            }
            // In case a parameter is still waiting
            if (Parameter != null)
            {
                // A trailing name with no value, such as "-debug" at the end, is stored as "true".
                if (!Params.ContainsKey(Parameter))
                    Params.Add(Parameter, "true");
            }
        }
        // -------- Properties --------

        // Retrieve a parameter value if it exists
        public string this[string option]
        {
            get
            {
                // StringDictionary returns null for a missing key, so callers must handle null.
                return Params[option];
            }
        }
        public bool Debug
        {
            get
            {
                // True only for the exact value "true". "-debug" or "-debug:true" enables it,
                // while "-debug 1" stores "1" and disables it.
                return Params["debug"] == "true";
            }
        }
    }
}
