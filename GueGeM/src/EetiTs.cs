/*
 * Talks to a HID touch controller through one of two native libraries, picked by process bitness,
 * and exposes its identity and touch settings. The constructor enumerates devices with a callback
 * that fills a shared unmanaged HID_DEVICE_INFO buffer, copies that buffer into _devInfo, then
 * opens the device once to read model, type and version strings before closing it. Later
 * operations reopen the device from _devInfo, act on it and close it again while holding
 * _hDevLock. Enable, Disable and Reset run on the thread pool and return at once. Finger/glove
 * mode reads and writes block the caller on an event for up to WAIT_TIMEOUT milliseconds.
 * Substrings of the model name decide which command set is used and whether mode settings are
 * supported.
 */
namespace LANTEBEX.Util
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Holds one unmanaged buffer and at most one open device handle, and Dispose releases both.
    /// </summary>
    public class EetiTs : IDisposable
    {
        #region Private

        /// <summary>
        /// Size in bytes of the device name array in HID_DEVICE_INFO and the capacity of each
        /// StringBuilder used for model, type and version names, so an ASCII device path must fit
        /// in 512 bytes.
        /// </summary>
        private const int MAX_LEN = 512;
        /// <summary>
        /// Milliseconds that GetFingerGloveMode and SetFingerGloveMode wait for the pool thread to
        /// signal; a request queued behind a held _hDevLock can expire before it even runs.
        /// </summary>
        private const int WAIT_TIMEOUT = 2000;
        private const Boolean RUNTIMEHANDLER = true;   // USE HANDLER

        /// <summary>
        /// Entry points in the 64-bit library; each has a 32-bit twin below with the same
        /// signature, and every call site picks one of the pair by _x64.
        /// </summary>
        [DllImport("eetihg64.dll", EntryPoint = "EnumerateHidDevices")]
        static extern void HidApi64_EnumerateHidDevices(IntPtr pContext, EnumHidCallback Callback);
        [DllImport("eetihg64.dll", EntryPoint = "OpenHIDDevice")]
        static extern IntPtr HidApi64_OpenHIDDevice(HID_DEVICE_INFO HidDeviceInfo);
        [DllImport("eetihg64.dll", EntryPoint = "CloseHIDDevice")]
        static extern bool HidApi64_CloseHIDDevice(IntPtr hDevice);
        [DllImport("eetihg64.dll", EntryPoint = "DevCheckDevice")]
        static extern bool HidApi64_DevCheckDevice(IntPtr hDevice);
        [DllImport("eetihg64.dll", EntryPoint = "ResetDevFirmware")]
        static extern bool HidApi64_ResetDevFirmware(IntPtr hDevice);
        [DllImport("eetihg64.dll", EntryPoint = "CheckControllerType")]
        static extern int HidApi64_CheckControllerType(IntPtr hDevice, HID_DEVICE_INFO HidDeviceInfo);
        [DllImport("eetihg64.dll", EntryPoint = "EX5960SetWorkingMode")]
        static extern bool HidApi64_EX5960SetWorkingMode(IntPtr hDevice, UInt16 Mode);
        [DllImport("eetihg64.dll", EntryPoint = "PCAPGetTouchState")]
        static extern bool HidApi64_PCAPGetTouchState(IntPtr hDevice, Byte function, ref Byte pMode);
        [DllImport("eetihg64.dll", EntryPoint = "PCAPSetTouchState")]
        static extern bool HidApi64_PCAPSetTouchState(IntPtr hDevice, Byte function, Byte mode);
        [DllImport("eetihg64.dll", EntryPoint = "GetDevModelName", CharSet = CharSet.Ansi)]
        static extern bool HidApi64_GetDevModelName(IntPtr hDevice, StringBuilder ModelName);
        [DllImport("eetihg64.dll", EntryPoint = "GetDevTypeName", CharSet = CharSet.Ansi)]
        static extern bool HidApi64_GetDevTypeName(IntPtr hDevice, StringBuilder TypeName);
        [DllImport("eetihg64.dll", EntryPoint = "GetDevVersionName", CharSet = CharSet.Ansi)]
        static extern bool HidApi64_GetDevVersionName(IntPtr hDevice, StringBuilder VersionName);
        [DllImport("eetihg64.dll", EntryPoint = "SetReportID")]
        static extern bool HidApi64_SetReportID(IntPtr hDevice, Byte ReportID);
        [DllImport("eetihg64.dll", EntryPoint = "GetReportID")]
        static extern bool HidApi64_GetReportID(IntPtr hDevice, ref Byte ReportID);
        [DllImport("eetihg64.dll", EntryPoint = "FingerGloveMode")]
        static extern bool HidApi64_FingerGloveMode(IntPtr hDevice, Byte FgMode, ref Byte FgState);
        [DllImport("eetihg64.dll", EntryPoint = "EnhanceWaterproofMode")]
        static extern bool HidApi64_EnhanceWaterproofMode(IntPtr hDevice, Byte WpMode, ref Byte WpState);

        /// <summary>
        /// 32-bit twins of the imports above, used when the process runs with 4-byte pointers.
        /// </summary>
        [DllImport("eetihg32.dll", EntryPoint = "EnumerateHidDevices")]
        static extern void HidApi32_EnumerateHidDevices(IntPtr pContext, EnumHidCallback Callback);
        [DllImport("eetihg32.dll", EntryPoint = "OpenHIDDevice")]
        static extern IntPtr HidApi32_OpenHIDDevice(HID_DEVICE_INFO HidDeviceInfo);
        [DllImport("eetihg32.dll", EntryPoint = "CloseHIDDevice")]
        static extern bool HidApi32_CloseHIDDevice(IntPtr hDevice);
        [DllImport("eetihg32.dll", EntryPoint = "DevCheckDevice")]
        static extern bool HidApi32_DevCheckDevice(IntPtr hDevice);
        [DllImport("eetihg32.dll", EntryPoint = "ResetDevFirmware")]
        static extern bool HidApi32_ResetDevFirmware(IntPtr hDevice);
        [DllImport("eetihg32.dll", EntryPoint = "CheckControllerType")]
        static extern int HidApi32_CheckControllerType(IntPtr hDevice, HID_DEVICE_INFO HidDeviceInfo);
        [DllImport("eetihg32.dll", EntryPoint = "EX5960SetWorkingMode")]
        static extern bool HidApi32_EX5960SetWorkingMode(IntPtr hDevice, UInt16 Mode);
        [DllImport("eetihg32.dll", EntryPoint = "PCAPGetTouchState")]
        static extern bool HidApi32_PCAPGetTouchState(IntPtr hDevice, Byte function, ref Byte pMode);
        [DllImport("eetihg32.dll", EntryPoint = "PCAPSetTouchState")]
        static extern bool HidApi32_PCAPSetTouchState(IntPtr hDevice, Byte function, Byte mode);
        [DllImport("eetihg32.dll", EntryPoint = "GetDevModelName", CharSet = CharSet.Ansi)]
        static extern bool HidApi32_GetDevModelName(IntPtr hDevice, StringBuilder ModelName);
        [DllImport("eetihg32.dll", EntryPoint = "GetDevTypeName", CharSet = CharSet.Ansi)]
        static extern bool HidApi32_GetDevTypeName(IntPtr hDevice, StringBuilder TypeName);
        [DllImport("eetihg32.dll", EntryPoint = "GetDevVersionName", CharSet = CharSet.Ansi)]
        static extern bool HidApi32_GetDevVersionName(IntPtr hDevice, StringBuilder VersionName);
        [DllImport("eetihg32.dll", EntryPoint = "SetReportID")]
        static extern bool HidApi32_SetReportID(IntPtr hDevice, Byte ReportID);
        [DllImport("eetihg32.dll", EntryPoint = "GetReportID")]
        static extern bool HidApi32_GetReportID(IntPtr hDevice, ref Byte ReportID);
        [DllImport("eetihg32.dll", EntryPoint = "FingerGloveMode")]
        static extern bool HidApi32_FingerGloveMode(IntPtr hDevice, Byte FgMode, ref Byte FgState);
        [DllImport("eetihg32.dll", EntryPoint = "EnhanceWaterproofMode")]
        static extern bool HidApi32_EnhanceWaterproofMode(IntPtr hDevice, Byte WpMode, ref Byte WpState);

        /// <summary>
        /// Controller identifiers as integers; -1 is the value McuType returns.
        /// </summary>
        public enum CONTROLLER_TYPE : int
        {
            DEV_UNKNOWN = -1,
            DEV_LOADER = 0,
            DEV_7700_LOADER = 1,
            DEV_7200_LOADER = 2,
            DEV_7900_LOADER = 3,
            DEV_7200 = 4,
            DEV_7700 = 5,
            DEV_7900 = 6,
            DEV_2200_LOADER = 7,
            DEV_2200 = 8,
            DEV_Bridge = 9,
            DEV_7910_5960 = 10,
            DEV_2210_5960 = 11,
            DEV_7920_5960 = 12,
            DEV_2220_5960 = 13,
            DEV_7910_5960_LOADER = 14,
            DEV_2210_5960_LOADER = 15,
            DEV_7920_5960_LOADER = 16,
            DEV_2220_5960_LOADER = 17,
            DEV_9720 = 18,
            DEV_9720_LOADER = 19,
            DEV_3000 = 20,
            DEV_3000_LOADER = 21,
            DEV_3000_5960 = 22,
            DEV_3000_5960_LOADER = 23,
            DEV_3000_5962 = 24,
            DEV_3000_5962_LOADER = 25,
            DEV_3000_5960_IND = 26,
            DEV_3000_5960_IND_LOADER = 27,
            DEV_3000_5962_IND = 28,
            DEV_3000_5962_IND_LOADER = 29,
            DEV_3062_SOC = 30,
            DEV_3062_SOC_LOADER = 31,
            DEV_7940_5960 = 32,
            DEV_7940_5960_LOADER = 33,
        }

        /// <summary>
        /// Signature of the enumeration callback: pContext is the unmanaged buffer passed to
        /// EnumerateHidDevices, and the two lengths are copied into InLength and OutLength.
        /// </summary>
        private delegate uint EnumHidCallback(IntPtr pContext, string szSymbolicName, string szProduct,
                                              Int32 InLength, Int32 OutLength);

        /// <summary>
        /// Sequential with 4-byte packing, so its unmanaged form is a 512-byte inline name followed
        /// by two 32-bit lengths and two 16-bit IDs; the callback and the constructor both read and
        /// write this layout through _pDevInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct HID_DEVICE_INFO
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAX_LEN)]
            public Byte[] deviceName;

            public Int32 InLength;
            public Int32 OutLength;

            public UInt16 Vid;
            public UInt16 Pid;
        }

        /// <summary>
        /// Called by the native enumerator. It returns 1 after recording a device with a non-empty
        /// name and 0 otherwise, including when no context buffer is given. It reads the buffer,
        /// patches the name, IDs and lengths, and writes the buffer back, so each accepted call
        /// replaces what an earlier one stored.
        /// </summary>
        private uint EnumHidCbHandler(IntPtr pContext, string deviceName, string product, Int32 InLen, Int32 OutLen)
        {
            uint on = 0;
            if (pContext == IntPtr.Zero)
                return on;

            HID_DEVICE_INFO hidInfo = new HID_DEVICE_INFO();
            hidInfo.deviceName = new Byte[MAX_LEN];
            // Reading the existing buffer keeps the previous Vid or Pid when the new name has no
            // match for it.
            hidInfo = (HID_DEVICE_INFO)Marshal.PtrToStructure(pContext, typeof(HID_DEVICE_INFO));
            if (deviceName != null && deviceName.Length > 0)
            {
                // ASCII encoding turns any non-ASCII character into a question mark, and a name
                // longer than 512 bytes makes CopyTo throw.
                Byte[] bIp = Encoding.ASCII.GetBytes(deviceName);
                // Clearing first removes the tail of a longer name written by an earlier call, so
                // the trailing zeros act as the terminator that the constructor trims.
                Array.Clear(hidInfo.deviceName, 0, hidInfo.deviceName.Length);
                bIp.CopyTo(hidInfo.deviceName, 0);

                // For a name containing vid_1a2b&, Substring(4, 4) takes 1a2b and the base-16
                // conversion gives 6699; the match must hold at least four hex digits, and with
                // more only the first four are used.
                Match match = Regex.Match(deviceName, @"vid_[a-fA-F0-9]+&", RegexOptions.IgnoreCase);
                if (match.Success)
                    hidInfo.Vid = Convert.ToUInt16(match.Captures[0].Value.Substring(4, 4), 16);
                match = Regex.Match(deviceName, @"pid_[a-fA-F0-9]+&", RegexOptions.IgnoreCase);
                if (match.Success)
                    hidInfo.Pid = Convert.ToUInt16(match.Captures[0].Value.Substring(4, 4), 16);
                hidInfo.InLength = InLen;
                hidInfo.OutLength = OutLen;

                // Writing the struct back is what makes the result visible to the constructor,
                // which reads the same buffer after enumeration returns.
                Marshal.StructureToPtr(hidInfo, pContext, false);

                // A non-empty product string is what makes EetiTsControllerExist true; an empty
                // one leaves any earlier product name in place.
                if (!product.Equals(string.Empty))
                {
                    _productName = product;
                }
                on = 1;
            }

            return on;
        }

        private bool _disposed;
        /// <summary>
        /// True in a 64-bit process; selects the library that every native call goes to.
        /// </summary>
        private bool _x64;
        /// <summary>
        /// Unmanaged copy of HID_DEVICE_INFO shared with the enumeration callback; freed in
        /// Dispose.
        /// </summary>
        private IntPtr _pDevInfo = IntPtr.Zero;
        /// <summary>
        /// Managed copy taken after enumeration; OpenDevice passes it to the native open call, and
        /// DeviceVid and DevicePid read it.
        /// </summary>
        private HID_DEVICE_INFO _devInfo;
        /// <summary>
        /// Non-zero only between an OpenDevice or constructor open and the CloseDevice that follows
        /// it.
        /// </summary>
        private IntPtr _hDevice = IntPtr.Zero;
        private String _productName = "";
        private String _modelName = "";
        private String _typeName = "";
        private String _verName = "";
        /// <summary>
        /// Serializes the open/act/close sequences from pool threads, since they all share
        /// _hDevice.
        /// </summary>
        private Object _hDevLock = new Object();
        /// <summary>
        /// Set only in the constructor after a successful open; nothing clears it.
        /// </summary>
        private Boolean _bRuntimeConnect;
        /// <summary>
        /// True when the model name contains Dipper, which switches Enable and Disable to the
        /// working-mode command.
        /// </summary>
        private Boolean _bDipper;
        /// <summary>
        /// Last finger/glove mode stored by the setter, SaveSettings or RestoreSettings(mode);
        /// RestoreSettings writes it back to the device.
        /// </summary>
        private Int32 _tsMode1;
        #endregion

        #region Constructor

        public EetiTs()
        {
            // Pointer size 8 against an int size of 4 marks a 64-bit process.
            _x64 = (IntPtr.Size > Marshal.SizeOf(typeof(Int32))) ? true : false;
            int Length = Marshal.SizeOf(typeof(HID_DEVICE_INFO));
            _pDevInfo = Marshal.AllocHGlobal(Length);
            _devInfo = new HID_DEVICE_INFO();

            // Initializes the buffer before enumeration so the callback's first PtrToStructure
            // reads a defined struct.
            Marshal.StructureToPtr(_devInfo, _pDevInfo, false);

            // Any exception in here, such as a missing native library, is swallowed and leaves the
            // names empty and IsDeviceConnected false.
            try
            {
                if (_x64)
                {
                    HidApi64_EnumerateHidDevices(_pDevInfo, new EnumHidCallback(EnumHidCbHandler));
                    // Copies the callback's results out; if no callback accepted a device, the
                    // name stays empty and nothing is opened.
                    _devInfo = (HID_DEVICE_INFO)Marshal.PtrToStructure(_pDevInfo, typeof(HID_DEVICE_INFO));
                    // Trailing zero bytes are stripped, so an all-zero name becomes an empty
                    // string.
                    String devName = Encoding.ASCII.GetString(_devInfo.deviceName).TrimEnd('\0');
                    if (!String.IsNullOrEmpty(devName))
                    {
                        _hDevice = HidApi64_OpenHIDDevice(_devInfo);
                        if (_hDevice != IntPtr.Zero)
                        {
                            _bRuntimeConnect = true;
                            // Each name query gets a 512-character buffer, and a failed query
                            // leaves its field at the empty default.
                            StringBuilder modelName = new StringBuilder(MAX_LEN);
                            if (HidApi64_GetDevModelName(_hDevice, modelName))
                                _modelName = modelName.ToString();
                            StringBuilder typeName = new StringBuilder(MAX_LEN);
                            if (HidApi64_GetDevTypeName(_hDevice, typeName))
                                _typeName = typeName.ToString();
                            StringBuilder verName = new StringBuilder(MAX_LEN);
                            if (HidApi64_GetDevVersionName(_hDevice, verName))
                                _verName = verName.ToString();
                            // The handle is released right away; later operations reopen it from
                            // _devInfo.
                            CloseDevice();
                        }
                    }
                }
                else
                {
                    // Same sequence as the 64-bit branch, run against the 32-bit library.
                    HidApi32_EnumerateHidDevices(_pDevInfo, new EnumHidCallback(EnumHidCbHandler));
                    _devInfo = (HID_DEVICE_INFO)Marshal.PtrToStructure(_pDevInfo, typeof(HID_DEVICE_INFO));
                    String devName = Encoding.ASCII.GetString(_devInfo.deviceName).TrimEnd('\0');
                    if (!String.IsNullOrEmpty(devName))
                    {
                        _hDevice = HidApi32_OpenHIDDevice(_devInfo);
                        if (_hDevice != IntPtr.Zero)
                        {
                            _bRuntimeConnect = true;
                            StringBuilder modelName = new StringBuilder(MAX_LEN);
                            if (HidApi32_GetDevModelName(_hDevice, modelName))
                                _modelName = modelName.ToString();
                            StringBuilder typeName = new StringBuilder(MAX_LEN);
                            if (HidApi32_GetDevTypeName(_hDevice, typeName))
                                _typeName = typeName.ToString();
                            StringBuilder verName = new StringBuilder(MAX_LEN);
                            if (HidApi32_GetDevVersionName(_hDevice, verName))
                                _verName = verName.ToString();
                            CloseDevice();
                        }
                    }
                }
            }
            catch
            {

            }

            // Runs after the try, so a model name read before a failure still sets _bDipper; the
            // field initializer for _mdlDipperName has already run by this point.
            if (!String.IsNullOrEmpty(_modelName) && _modelName.Contains(_mdlDipperName))
                _bDipper = true;
        }

        /// <summary>
        /// Stores the returned handle in _hDevice for the caller's next native call; callers hold
        /// _hDevLock around the whole open/act/close sequence.
        /// </summary>
        private void OpenDevice()
        {
            if (_x64)
            {
                _hDevice = HidApi64_OpenHIDDevice(_devInfo);
            }
            else
            {
                _hDevice = HidApi32_OpenHIDDevice(_devInfo);
            }
        }

        /// <summary>
        /// Closes whatever _hDevice holds and resets it to zero, which lets Dispose skip a second
        /// close.
        /// </summary>
        private void CloseDevice()
        {
            if (_x64)
            {
                HidApi64_CloseHIDDevice(_hDevice);
                _hDevice = IntPtr.Zero;
            }
            else
            {
                HidApi32_CloseHIDDevice(_hDevice);
                _hDevice = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Finalization runs the same cleanup path as an explicit Dispose call.
        /// </summary>
        ~EetiTs()
        {
            Dispose();
        }
        #endregion

        #region Implement IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing, and the pool-thread operations check
        /// it before opening the device. The handle is closed before the buffer is freed, and each
        /// is zeroed after release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    try
                    {
                        if (_hDevice != IntPtr.Zero)
                        {
                            if (_x64)
                            {
                                HidApi64_CloseHIDDevice(_hDevice);
                                _hDevice = IntPtr.Zero;
                            }
                            else
                            {
                                HidApi32_CloseHIDDevice(_hDevice);
                                _hDevice = IntPtr.Zero;
                            }
                        }

                        if (_pDevInfo != IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(_pDevInfo);
                            _pDevInfo = IntPtr.Zero;
                        }
                    }
                    catch (Exception) { }
                }
                this._disposed = true;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Reports whether the constructor managed to open the device once; the value is not
        /// refreshed afterwards.
        /// </summary>
        public bool IsDeviceConnected
        {
            get
            {
                bool connected = false;
                try
                {
                    connected = _bRuntimeConnect;
                }
                catch { }
                return connected;
            }
        }

        /// <summary>
        /// True once the enumeration callback has seen a non-empty product string.
        /// </summary>
        public bool EetiTsControllerExist
        {
            get
            {
                return !String.IsNullOrEmpty(_productName);
            }
        }

        public string ProductName
        {
            get
            {
                return _productName;
            }
        }

        public string ModelName
        {
            get { return _modelName; }
        }

        public string TypeName
        {
            get { return _typeName; }
        }

        public string Version
        {
            get { return _verName; }
        }

        /// <summary>
        /// Always returns DEV_UNKNOWN, the value -1.
        /// </summary>
        public CONTROLLER_TYPE McuType
        {
            get
            {
                Int32 ctrlType = -1;
                return (CONTROLLER_TYPE)ctrlType;
            }
        }

        /// <summary>
        /// Zero when enumeration found no device or the device name had no vid_ part.
        /// </summary>
        public ushort DeviceVid
        {
            get { return _devInfo.Vid; }
        }

        public ushort DevicePid
        {
            get { return _devInfo.Pid; }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Returns immediately; the firmware reset runs on a pool thread, and its result is not
        /// reported.
        /// </summary>
        public void Reset()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(ResetAsync));
        }

        /// <summary>
        /// Does nothing if the object was disposed before the work item ran; otherwise it opens,
        /// resets and closes the device under the lock.
        /// </summary>
        private void ResetAsync(Object state)
        {
            if (_disposed)
                return;

            lock (_hDevLock)
            {
                OpenDevice();
                if (_x64)
                {
                    HidApi64_ResetDevFirmware(_hDevice);
                }
                else
                {
                    HidApi32_ResetDevFirmware(_hDevice);
                }
                CloseDevice();
            }
        }

        /// <summary>
        /// Fire-and-forget like Reset, so no completion or success is reported to the caller.
        /// </summary>
        public void Enable()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(EnableAsync));
        }

        /// <summary>
        /// Dipper models get working mode 0; other models get touch-state function
        /// TOUCH_STATE_TOUCH_MODE with value 1.
        /// </summary>
        private void EnableAsync(Object state)
        {
            if (_disposed)
                return;

            lock (_hDevLock)
            {
                OpenDevice();
                if (_x64)
                {
                    if (_bDipper)
                    {
                        HidApi64_EX5960SetWorkingMode(_hDevice, 0);
                    }
                    else
                    {
                        HidApi64_PCAPSetTouchState(_hDevice, TOUCH_STATE_TOUCH_MODE, 1);
                    }
                }
                else
                {
                    if (_bDipper)
                    {
                        HidApi32_EX5960SetWorkingMode(_hDevice, 0);
                    }
                    else
                    {
                        HidApi32_PCAPSetTouchState(_hDevice, TOUCH_STATE_TOUCH_MODE, 1);
                    }
                }
                CloseDevice();
            }
        }

        public void Disable()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(DisableAsync));
        }

        /// <summary>
        /// Mirrors EnableAsync with the opposite values: working mode 0x8000 for Dipper models and
        /// touch-state value 0 for the others.
        /// </summary>
        private void DisableAsync(Object state)
        {
            if (_disposed)
                return;

            lock (_hDevLock)
            {
                OpenDevice();
                if (_x64)
                {
                    if (_bDipper)
                    {
                        HidApi64_EX5960SetWorkingMode(_hDevice, 0x8000);
                    }
                    else
                    {
                        HidApi64_PCAPSetTouchState(_hDevice, TOUCH_STATE_TOUCH_MODE, 0);
                    }
                }
                else
                {
                    if (_bDipper)
                    {
                        HidApi32_EX5960SetWorkingMode(_hDevice, 0x8000);
                    }
                    else
                    {
                        HidApi32_PCAPSetTouchState(_hDevice, TOUCH_STATE_TOUCH_MODE, 0);
                    }
                }
                CloseDevice();
            }
        }

        #endregion

        #region Model 1 Setting
        /// <summary>
        /// Function selector that EnableAsync and DisableAsync pass to the touch-state command.
        /// </summary>
        private const Byte TOUCH_STATE_TOUCH_MODE = 0x02;

        /// <summary>
        /// Finger/glove save and restore act only when the model name contains Sirius; an empty
        /// model name gives false.
        /// </summary>
        public bool IsSupportModeConfig
        {
            get { return _modelName.Contains(_mdlSiriusName); }
        }

        private String _mdlDipperName = "Dipper";
        private String _mdlSiriusName = "Sirius";

        /// <summary>
        /// The getter queries the device and blocks for up to WAIT_TIMEOUT, returning 0 on timeout
        /// or failure. The setter sends the value and stores it in _tsMode1 whether or not the
        /// device accepted it.
        /// </summary>
        public Int32 FingerGloveMode
        {
            get
            {
                return GetFingerGloveMode();
            }

            set
            {
                SetFingerGloveMode(value);
                _tsMode1 = value;
            }
        }
        /// <summary>
        /// Reads the current mode from the device, so a timed-out read stores 0.
        /// </summary>
        public void SaveSettings()
        {
            if (IsSupportModeConfig)
            {
                _tsMode1 = FingerGloveMode;
            }
        }

        /// <summary>
        /// Only a supported model with a different value changes _tsMode1, and nothing is sent to
        /// the device.
        /// </summary>
        public void SaveSettings(Int32 newSettings)
        {
            if (IsSupportModeConfig && _tsMode1 != newSettings)
            {
                _tsMode1 = newSettings;
            }
        }

        /// <summary>
        /// Stores mode even on unsupported models, then restores it. For example,
        /// RestoreSettings(1) on a Sirius model sends 1, reads the mode back and returns what the
        /// device reports, or 0 if the read times out.
        /// </summary>
        public Int32 RestoreSettings(Int32 mode)
        {
            _tsMode1 = mode;
            return RestoreSettings();
        }

        /// <summary>
        /// Returns 0 without touching the device when the model is unsupported. Otherwise it writes
        /// _tsMode1 and returns a fresh read, so the result shows whether the write took effect.
        /// </summary>
        public Int32 RestoreSettings()
        {
            Int32 result = 0;
            if (IsSupportModeConfig)
            {
                FingerGloveMode = _tsMode1;
                result = FingerGloveMode;
            }
            return result;
        }

        /// <summary>
        /// Per-request object handed to a pool thread; the caller waits on Finished and then reads
        /// the RequestSuccess and ModeData set by the worker.
        /// </summary>
        private class ModeState
        {
            /// <summary>
            /// Byte values passed as the operation code of the finger/glove native call.
            /// </summary>
            public enum OP_MODE : byte
            {
                GET_FINGER_GLOVE_MODE = 0x00,         /* Get Finger/Glove mode */
                SET_FINGER_GLOVE_MODE = 0x01,         /* Set Finger/Glove mode */

                TRIGER_MODE = 0x02,                   /* Triger mode */
            }

            public OP_MODE OpMode;
            public Boolean RequestSuccess;
            public Byte ModeData;
            public ManualResetEvent Finished = new ManualResetEvent(false);
        }

        /// <summary>
        /// Queues the read and waits; mode stays 0 unless the event fires within the timeout and
        /// the native call reports success. A worker that runs after the timeout still completes,
        /// but its result is discarded.
        /// </summary>
        private int GetFingerGloveMode()
        {
            int mode = 0;
            ModeState state = new ModeState();
            state.OpMode = ModeState.OP_MODE.GET_FINGER_GLOVE_MODE;

            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(FingerGloveModeAsync), state);

                Boolean bWaitSignal = state.Finished.WaitOne(WAIT_TIMEOUT);
                if (bWaitSignal && state.RequestSuccess)
                {
                    mode = state.ModeData;
                }
            }
            catch { }
            return mode;
        }

        /// <summary>
        /// Mode is narrowed to a byte, so only its low 8 bits reach the device; for example, 257
        /// becomes 1. The wait outcome is not checked, so the method returns after the signal or
        /// after WAIT_TIMEOUT alike.
        /// </summary>
        private void SetFingerGloveMode(Int32 mode)
        {
            ModeState state = new ModeState();
            state.OpMode = ModeState.OP_MODE.SET_FINGER_GLOVE_MODE;
            state.ModeData = (byte)mode;

            try
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(FingerGloveModeAsync), state);

                Boolean bWaitSignal = state.Finished.WaitOne(WAIT_TIMEOUT);
            }
            catch { }
        }

        /// <summary>
        /// When the object is disposed, it returns without setting Finished, so the waiting caller
        /// sees a timeout. ModeData is passed by reference: it carries the value to set and
        /// receives the state the native call reports.
        /// </summary>
        private void FingerGloveModeAsync(Object state)
        {
            ModeState st = (ModeState)state;

            if (_disposed)
                return;

            lock (_hDevLock)
            {
                OpenDevice();
                if (_x64)
                {
                    st.RequestSuccess = HidApi64_FingerGloveMode(_hDevice, (byte)st.OpMode, ref st.ModeData);
                }
                else
                {
                    st.RequestSuccess = HidApi32_FingerGloveMode(_hDevice, (byte)st.OpMode, ref st.ModeData);
                }
                // Signalled before closing so the caller can continue at once; the lock still
                // keeps the next operation from opening the device until the close finishes.
                st.Finished.Set();
                CloseDevice();
            }
        }
        #endregion // Model 1 Setting

    }
}
