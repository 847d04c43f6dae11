using System;
using System.Runtime.InteropServices;

namespace LANTEBEX.WinAPI
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct DEVMODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        public int dmPositionX;
        public int dmPositionY;
        public int dmDisplayOrientation;
        public int dmDisplayFixedOutput;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public short dmLogPixels;
        public int dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
        public int dmICMMethod;
        public int dmICMIntent;
        public int dmMediaType;
        public int dmDitherType;
        public int dmReserved1;
        public int dmReserved2;
        public int dmPanningWidth;
        public int dmPanningHeight;
    }

    /// <summary>
    /// A class, so that null can stand for "no device" and the setup functions fill the object
    /// passed to them. cbSize is set here, as the setup functions require.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SP_DEVINFO_DATA
    {
        public int cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));
        public Guid ClassGuid;
        public uint devInst;
        public IntPtr Reserved;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class SP_DEVICE_INTERFACE_DATA
    {
        public int cbSize = Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));
        public Guid InterfaceClassGuid;
        public int Flags;
        public IntPtr Reserved;
    }

    /// <summary>
    /// Only the fixed head of the variable-length structure: cbSize, then the first character of
    /// the path. Packed as on 32-bit Windows, so its size there is the cbSize the function expects
    /// (4 + one character); 64-bit callers write 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        public char devicePath;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SP_CLASSINSTALL_HEADER
    {
        public int cbSize;
        public int InstallFunction;
    }

    [StructLayout(LayoutKind.Sequential)]
    public class SP_PROPCHANGE_PARAMS
    {
        public SP_CLASSINSTALL_HEADER ClassInstallHeader;
        public int StateChange;
        public int Scope;
        public int HwProfile;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEM_POWER_STATUS
    {
        public byte ACLineStatus;
        public byte BatteryFlag;
        public byte BatteryLifePercent;
        public byte SystemStatusFlag;
        public int BatteryLifeTime;
        public int BatteryFullLifeTime;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BATTERY_REPORTING_SCALE
    {
        public uint Granularity;
        public uint Capacity;
    }

    /// <summary>
    /// A class: GetPowerCapabilities returns null when the capabilities can't be read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SYSTEM_POWER_CAPABILITIES
    {
        [MarshalAs(UnmanagedType.I1)] public bool PowerButtonPresent;
        [MarshalAs(UnmanagedType.I1)] public bool SleepButtonPresent;
        [MarshalAs(UnmanagedType.I1)] public bool LidPresent;
        [MarshalAs(UnmanagedType.I1)] public bool SystemS1;
        [MarshalAs(UnmanagedType.I1)] public bool SystemS2;
        [MarshalAs(UnmanagedType.I1)] public bool SystemS3;
        [MarshalAs(UnmanagedType.I1)] public bool SystemS4;
        [MarshalAs(UnmanagedType.I1)] public bool SystemS5;
        [MarshalAs(UnmanagedType.I1)] public bool HiberFilePresent;
        [MarshalAs(UnmanagedType.I1)] public bool FullWake;
        [MarshalAs(UnmanagedType.I1)] public bool VideoDimPresent;
        [MarshalAs(UnmanagedType.I1)] public bool ApmPresent;
        [MarshalAs(UnmanagedType.I1)] public bool UpsPresent;
        [MarshalAs(UnmanagedType.I1)] public bool ThermalControl;
        [MarshalAs(UnmanagedType.I1)] public bool ProcessorThrottle;
        public byte ProcessorMinThrottle;
        public byte ProcessorMaxThrottle;
        [MarshalAs(UnmanagedType.I1)] public bool FastSystemS4;
        [MarshalAs(UnmanagedType.I1)] public bool Hiberboot;
        [MarshalAs(UnmanagedType.I1)] public bool WakeAlarmPresent;
        [MarshalAs(UnmanagedType.I1)] public bool AoAc;
        [MarshalAs(UnmanagedType.I1)] public bool DiskSpinDown;
        public byte HiberFileType;
        [MarshalAs(UnmanagedType.I1)] public bool AoAcConnectivitySupported;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] spare3;
        [MarshalAs(UnmanagedType.I1)] public bool SystemBatteriesPresent;
        [MarshalAs(UnmanagedType.I1)] public bool BatteriesAreShortTerm;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public BATTERY_REPORTING_SCALE[] BatteryScale;
        // SYSTEM_POWER_STATE values.
        public int AcOnLineWake;
        public int SoftLidWake;
        public int RtcWake;
        public int MinDeviceWakeState;
        public int DefaultLowLatencyWake;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct STARTUPINFO
    {
        public int cb;
        public string lpReserved;
        public string lpDesktop;
        public string lpTitle;
        public int dwX;
        public int dwY;
        public int dwXSize;
        public int dwYSize;
        public int dwXCountChars;
        public int dwYCountChars;
        public int dwFillAttribute;
        public int dwFlags;
        public short wShowWindow;
        public short cbReserved2;
        public IntPtr lpReserved2;
        public IntPtr hStdInput;
        public IntPtr hStdOutput;
        public IntPtr hStdError;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PROCESS_INFORMATION
    {
        public IntPtr hProcess;
        public IntPtr hThread;
        public int dwProcessId;
        public int dwThreadId;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SID_AND_ATTRIBUTES
    {
        public IntPtr Sid;
        public uint Attributes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct TOKEN_USER
    {
        public SID_AND_ATTRIBUTES User;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct WLAN_INTERFACE_INFO
    {
        public Guid InterfaceGuid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strInterfaceDescription;
        // WLAN_INTERFACE_STATE value.
        public int isState;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_PHY_RADIO_STATE
    {
        public uint dwPhyIndex;
        public DOT11_RADIO_STATE dot11SoftwareRadioState;
        public DOT11_RADIO_STATE dot11HardwareRadioState;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct WLAN_NOTIFICATION_DATA
    {
        public uint NotificationSource;
        public uint NotificationCode;
        public Guid InterfaceGuid;
        public int dwDataSize;
        public IntPtr pData;
    }
}
