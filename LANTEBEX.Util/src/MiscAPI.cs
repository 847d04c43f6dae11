/*
 * Wraps Win32 display, SetupAPI, configuration-manager and WMI calls in static helpers. They
 * rotate the screen, find devices by class or interface and by an ID substring, enable or disable
 * devices, read device status and check the boot firmware type. Most device helpers share one
 * pattern: open a device information set with SetupDiGetClassDevs, walk it by index until
 * enumeration fails, and read a hardware, compatible or instance ID. They compare that ID with a
 * caller substring, act on the match, then destroy the set. Enable and disable always go through a
 * DIF_PROPERTYCHANGE class-install request. No state is kept between calls except the GUID fields,
 * which are passed by reference.
 */
namespace LANTEBEX.Util
{
    using Microsoft.Win32;
    using LANTEBEX.WinAPI;
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;

    public static class MiscAPI
    {
        /// <summary>
        /// Class and interface GUIDs used as filters for SetupDiGetClassDevs. They are mutable
        /// static fields rather than readonly because the methods below pass them by ref (for
        /// example ref NDIS_LAN_CLASS), which C# does not allow for a static readonly field outside
        /// a static constructor. Any caller can also reassign them, which changes every later
        /// lookup that uses them.
        /// </summary>
        public static Guid BTHPORT_DEVICE_INTERFACE = new Guid("0850302A-B344-4FDA-9BE9-90576B8D46F0");
        public static Guid IVT_BLUESOLEIL_CLASS = new Guid("F12D3CF8-B11D-457E-8641-BE2AF2D6D204");
        public static Guid TOSHIBA_BLUETOOTH_CLASS = new Guid("7240100F-6512-4548-8418-9EBB5C6A1A94");
        public static Guid DEVCLASS_HIDCLASS = new Guid("{745a17a0-74d3-11d0-b6fe-00a0c90f57da}");
        public static Guid DEVCLASS_SENSOR = new Guid(0x5175D334, 0xC371, 0x4806, 0xB3, 0xBA, 0x71, 0xFD, 0x53, 0xC9, 0x25, 0x8D);
        public static Guid DEVCLASS_IMAGE = new Guid(0x6BDD1FC6, 0x810F, 0x11D0, 0xBE, 0xC7, 0x08, 0x00, 0x2B, 0xE2, 0x09, 0x2F);
        public static Guid DEVCLASS_USB = new Guid(0x36FC9E60, 0xC465, 0x11CF, 0x80, 0x56, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00);
        public static Guid NDIS_LAN_CLASS = new Guid("{AD498944-762F-11D0-8DCB-00C04FC3358C}");
        public static Guid DEVINTERFACE_CDROM = new Guid("53f56308-b6bf-11d0-94f2-00a0c91efb8b");
        public static Guid DEVINTERFACE_HID = new Guid("4d1e55b2-f16f-11cf-88cb-001111000030");

        /// <summary>
        /// SetupAPI flag, property and install values. The DIGCF flags are OR-ed together, so
        /// DIGCF_DEVICEINTERFACE | DIGCF_PRESENT gives 0x12.
        /// </summary>
        private const int DIGCF_PRESENT = 0x2;
        private const int DIGCF_ALLCLASSES = 0x4;
        private const int DIGCF_DEVICEINTERFACE = 0x10;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int SPDRP_HARDWAREID = 1;
        private const int SPDRP_COMPATIBLEIDS = 2;
        private const int DIF_PROPERTYCHANGE = 0x12;
        private const int DICS_ENABLE = 1;
        private const int DICS_DISABLE = 2;
        private const int DICS_FLAG_GLOBAL = 1;
        private const int DICS_FLAG_CONFIGSPECIFIC = 2;
        /// <summary>
        /// The DN_ values are bit masks tested against the status word from CM_Get_DevNode_Status,
        /// while CM_PROB_DISABLED is compared for equality with the separate problem number.
        /// </summary>
        private const uint DN_STARTED = 0x8;
        private const uint DN_HAS_PROBLEM = 0x400;
        private const uint CM_PROB_DISABLED = 22;

        /// <summary>
        /// Turns the current display a quarter turn and returns the new orientation (0 to 3). It
        /// returns -2 when the mode change is refused and -1 when the current mode cannot be read.
        /// </summary>
        public static int RotateScreen(bool isClockwise)
        {
            // DEVMODE must carry its own marshalled size in dmSize and 32-character name strings
            // so the native call sees the layout it expects.
            DEVMODE devMode = new DEVMODE();
            devMode.dmDeviceName = new string(new char[32]);
            devMode.dmFormName = new string(new char[32]);
            devMode.dmSize = (short)Marshal.SizeOf(devMode);
            // A null device name with mode index -1 reads the mode currently in use on the current
            // display device rather than an entry from the list of supported modes.
            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                // Every quarter turn moves between landscape and portrait, so width and height are
                // always exchanged in this overload.
                int height = devMode.dmPelsHeight;
                devMode.dmPelsHeight = devMode.dmPelsWidth;
                devMode.dmPelsWidth = height;
                // Clockwise lowers the orientation value and counter-clockwise raises it. The
                // checks below wrap the result into 0..3: clockwise from 0 gives -1 and then 3,
                // and counter-clockwise from 3 gives 4 and then 0.
                if (isClockwise)
                {
                    devMode.dmDisplayOrientation--;
                }
                else
                {
                    devMode.dmDisplayOrientation++;
                }
                if (devMode.dmDisplayOrientation < 0)
                {
                    devMode.dmDisplayOrientation = 3;
                }
                else if (devMode.dmDisplayOrientation > 3)
                {
                    devMode.dmDisplayOrientation = 0;
                }
                // Only a return of 0 from ChangeDisplaySettings counts as success; any other code
                // makes the method return -2.
                if (WinAPIs.ChangeDisplaySettings(ref devMode, 1) == 0)
                {
                    return devMode.dmDisplayOrientation;
                }
                return -2;
            }
            return -1;
        }

        /// <summary>
        /// Sets an absolute orientation instead of a relative step. direction is first reduced
        /// modulo 4, so 5 means 1 and 6 means 2. Returns the applied orientation, -2 if the change
        /// fails, or -1 if the current mode cannot be read.
        /// </summary>
        public static int RotateScreen(uint direction)
        {
            DEVMODE devMode = new DEVMODE();
            devMode.dmDeviceName = new string(new char[32]);
            devMode.dmFormName = new string(new char[32]);
            devMode.dmSize = (short)Marshal.SizeOf(devMode);
            direction %= 4;
            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                // When the display is already in the requested orientation, nothing is written and
                // the value is returned as if it had been applied.
                if (devMode.dmDisplayOrientation == (int)direction)
                {
                    return (int)direction;
                }
                // Width and height swap only when the move crosses between odd and even
                // orientation values. From 0 to 1 the sum is 1, which is odd, so they swap. From 1
                // to 3 the sum is 4, which is even, so the resolution stays as read.
                if ((devMode.dmDisplayOrientation + direction) % 2 == 1)
                {
                    int height = devMode.dmPelsHeight;
                    devMode.dmPelsHeight = devMode.dmPelsWidth;
                    devMode.dmPelsWidth = height;
                }
                devMode.dmDisplayOrientation = (int)direction;
                if (WinAPIs.ChangeDisplaySettings(ref devMode, 1) == 0)
                {
                    return (int)direction;
                }
                return -2;
            }
            return -1;
        }

        /// <summary>
        /// Forwards to RotateScreen(uint), so the result codes are those of that overload. A -1
        /// from here can therefore mean either an unreadable display mode or the multi-monitor
        /// guard below.
        /// </summary>
        public static int RotateScreenBypassMonitor(uint direction, bool bypassMultiMonitor)
        {
            DisplayLogic displayLogic = new DisplayLogic();
            // Unless bypassMultiMonitor is set, with more than one monitor the call returns -1 and
            // the display is not rotated.
            if (!bypassMultiMonitor && displayLogic.IsMultiMonitor)
            {
                return -1;
            }
            return RotateScreen(direction);
        }

        /// <summary>
        /// Reports true when a top-level window whose title exactly matches the string passed to
        /// FindWindow exists. No window class name is used in the match.
        /// </summary>
        public static bool IsRotationBlock()
        {
            bool result = false;
            IntPtr window = WinAPIs.FindWindow(null, "Privobex Camera");
            // FindWindow gives a zero handle when no window matches, so any positive handle value
            // counts as found.
            if (window.ToInt32() > 0)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the orientation (0 to 3) of the current display mode, or -1 when it cannot be
        /// read. Nothing is changed.
        /// </summary>
        public static int getScreenRotation()
        {
            DEVMODE devMode = new DEVMODE();
            devMode.dmDeviceName = new string(new char[32]);
            devMode.dmFormName = new string(new char[32]);
            devMode.dmSize = (short)Marshal.SizeOf(devMode);
            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                return devMode.dmDisplayOrientation;
            }
            return -1;
        }

        /// <summary>
        /// Enables or disables the first network-class interface device whose first compatible ID
        /// contains compatibleID, ignoring case. Returns 0 on success and the Win32 error from the
        /// failing SetupAPI call otherwise. It returns -1 when the set could not be opened or no
        /// device matched.
        /// </summary>
        public static int ToggleNetDevice(string compatibleID, bool enable)
        {
            IntPtr deviceInfoSet = IntPtr.Zero;
            // Enabling leaves out DIGCF_PRESENT so the set also lists devices that are not
            // currently present. Disabling only looks at present ones.
            if (enable)
            {
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref NDIS_LAN_CLASS, null, IntPtr.Zero, DIGCF_DEVICEINTERFACE);
            }
            else
            {
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref NDIS_LAN_CLASS, null, IntPtr.Zero, DIGCF_DEVICEINTERFACE | DIGCF_PRESENT);
            }
            // SetupDiGetClassDevs signals failure with an all-ones handle, which ToInt64 turns
            // into -1. A zero handle is rejected as well.
            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                int index = 0;
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                while (WinAPIs.SetupDiEnumDeviceInterfaces(deviceInfoSet, null, ref NDIS_LAN_CLASS, index, interfaceData))
                {
                    int requiredSize = 0;
                    // The first detail call passes no buffer only to learn requiredSize. It is
                    // expected to fail with ERROR_INSUFFICIENT_BUFFER, and any other failure skips
                    // this interface.
                    if (!WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, IntPtr.Zero, 0, ref requiredSize, null) && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }
                    IntPtr detailBuffer = Marshal.AllocHGlobal(requiredSize);
                    // The detail buffer must start with the cbSize of
                    // SP_DEVICE_INTERFACE_DETAIL_DATA, which depends on process bitness: 8 in a
                    // 64-bit process, otherwise 4 plus the character size (6 for two-byte
                    // characters). The conditional operator binds more loosely than the addition,
                    // so the 32-bit branch is the whole sum.
                    Marshal.WriteInt32(detailBuffer, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                    // The second call fills devInfoData, which the property and class-installer
                    // calls below need to address the owning device.
                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, detailBuffer, requiredSize, ref requiredSize, devInfoData))
                    {
                        int bufferSize = 1024;
                        int propertyRegDataType = 0;
                        IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
                        byte[] source = new byte[bufferSize];
                        // Zeroing the 1024-byte buffer first means the string read below ends at a
                        // null even when the property is shorter than the buffer.
                        Marshal.Copy(source, 0, propertyBuffer, bufferSize);
                        if (WinAPIs.SetupDiGetDeviceRegistryProperty(deviceInfoSet, devInfoData, SPDRP_COMPATIBLEIDS, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize))
                        {
                            // Without a length, PtrToStringAuto stops at the first null, so only
                            // the first entry of the compatible-ID list is compared.
                            string compatibleIds = Marshal.PtrToStringAuto(propertyBuffer);
                            compatibleIds = compatibleIds.TrimEnd('\0');
                            if (compatibleIds.ToLower().Contains(compatibleID.ToLower()))
                            {
                                // Builds a DIF_PROPERTYCHANGE request with global scope. The
                                // header cbSize is the size of the header alone, while paramsSize
                                // is the size of the whole structure passed to
                                // SetupDiSetClassInstallParams.
                                SP_PROPCHANGE_PARAMS propChangeParams = new SP_PROPCHANGE_PARAMS();
                                int paramsSize = Marshal.SizeOf(propChangeParams);
                                int errorCode = 0;
                                propChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(propChangeParams.ClassInstallHeader);
                                propChangeParams.ClassInstallHeader.InstallFunction = DIF_PROPERTYCHANGE;
                                if (enable)
                                {
                                    propChangeParams.StateChange = DICS_ENABLE;
                                }
                                else
                                {
                                    propChangeParams.StateChange = DICS_DISABLE;
                                }
                                propChangeParams.Scope = DICS_FLAG_GLOBAL;
                                propChangeParams.HwProfile = 0;
                                // The parameters are first stored on the device and then acted on
                                // by SetupDiCallClassInstaller. If either step fails, its last
                                // Win32 error becomes the return value.
                                if (WinAPIs.SetupDiSetClassInstallParams(deviceInfoSet, devInfoData, propChangeParams, paramsSize))
                                {
                                    if (!WinAPIs.SetupDiCallClassInstaller(DIF_PROPERTYCHANGE, deviceInfoSet, devInfoData))
                                    {
                                        errorCode = Marshal.GetLastWin32Error();
                                    }
                                }
                                else
                                {
                                    errorCode = Marshal.GetLastWin32Error();
                                }
                                // On a match, both native buffers and the device set are released
                                // here because the method returns from inside the loop.
                                Marshal.FreeHGlobal(propertyBuffer);
                                Marshal.FreeHGlobal(detailBuffer);
                                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                                return errorCode;
                            }
                        }
                        Marshal.FreeHGlobal(propertyBuffer);
                    }
                    Marshal.FreeHGlobal(detailBuffer);
                    index++;
                }
            }
            WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return -1;
        }

        /// <summary>
        /// Enables or disables every optical-drive interface whose device path contains the SCSI
        /// enumerator prefix. It goes through the whole set rather than stopping at the first
        /// match, and the method returns -1 on every path.
        /// </summary>
        public static int ToggleODD(bool enable)
        {
            IntPtr deviceInfoSet = IntPtr.Zero;
            if (enable)
            {
                // This uses the same present-device rule as ToggleNetDevice: enabling also lists
                // devices that are not present.
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref DEVINTERFACE_CDROM, null, IntPtr.Zero, DIGCF_DEVICEINTERFACE);
            }
            else
            {
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref DEVINTERFACE_CDROM, null, IntPtr.Zero, DIGCF_DEVICEINTERFACE | DIGCF_PRESENT);
            }
            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                int index = 0;
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                while (WinAPIs.SetupDiEnumDeviceInterfaces(deviceInfoSet, null, ref DEVINTERFACE_CDROM, index, interfaceData))
                {
                    int requiredSize = 0;
                    if (!WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, IntPtr.Zero, 0, ref requiredSize, null) && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }
                    IntPtr detailBuffer = Marshal.AllocHGlobal(requiredSize);
                    // cbSize is 8 in a 64-bit process and the marshalled size of
                    // SP_DEVICE_INTERFACE_DETAIL_DATA otherwise.
                    if (IntPtr.Size == 8)
                    {
                        Marshal.WriteInt32(detailBuffer, 8);
                    }
                    else
                    {
                        Marshal.WriteInt32(detailBuffer, Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DETAIL_DATA)));
                    }
                    byte[] source = new byte[requiredSize];
                    // Zeroes everything after the leading int so the device path copied in is
                    // null-terminated. Math.Max keeps the count at 0 if requiredSize were smaller
                    // than an int.
                    Marshal.Copy(source, 0, detailBuffer + Marshal.SizeOf(typeof(int)), Math.Max(0, requiredSize - Marshal.SizeOf(typeof(int))));
                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, detailBuffer, requiredSize, ref requiredSize, devInfoData))
                    {
                        // The device path starts right after the 4-byte cbSize field.
                        string devicePath = Marshal.PtrToStringAuto(detailBuffer + Marshal.SizeOf(typeof(int)));
                        devicePath = devicePath.TrimEnd('\0');
                        // The literal is \\?\scsi#, so only paths from the SCSI enumerator are
                        // toggled. The match is case-sensitive here, unlike the ID checks
                        // elsewhere.
                        if (devicePath.Contains("\\\\?\\scsi#"))
                        {
                            SP_PROPCHANGE_PARAMS propChangeParams = new SP_PROPCHANGE_PARAMS();
                            int paramsSize = Marshal.SizeOf(propChangeParams);
                            propChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(propChangeParams.ClassInstallHeader);
                            propChangeParams.ClassInstallHeader.InstallFunction = DIF_PROPERTYCHANGE;
                            if (enable)
                            {
                                propChangeParams.StateChange = DICS_ENABLE;
                            }
                            else
                            {
                                propChangeParams.StateChange = DICS_DISABLE;
                            }
                            propChangeParams.Scope = DICS_FLAG_GLOBAL;
                            propChangeParams.HwProfile = 0;
                            if (WinAPIs.SetupDiSetClassInstallParams(deviceInfoSet, devInfoData, propChangeParams, paramsSize))
                            {
                                if (!WinAPIs.SetupDiCallClassInstaller(DIF_PROPERTYCHANGE, deviceInfoSet, devInfoData))
                                {
                                    Marshal.GetLastWin32Error();
                                }
                            }
                            else
                            {
                                Marshal.GetLastWin32Error();
                            }
                        }
                    }
                    Marshal.FreeHGlobal(detailBuffer);
                    index++;
                }
            }
            WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return -1;
        }

        /// <summary>
        /// Looks for an optical drive through WMI and returns 2 when a qualifying drive has media
        /// loaded, 1 when it has no media, and 0 otherwise. It also returns 0 when the query throws
        /// ManagementException. Only the first drive that qualifies is examined for media.
        /// </summary>
        public static int CheckODDExist()
        {
            int result = 0;
            string scope = "\\\\.\\root\\CIMV2";
            string queryString = "SELECT * FROM Win32_CDROMDrive";
            string idePrefix = "IDE\\CDROM";
            string scsiPrefix = "SCSI\\CDROM";
            try
            {
                ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(scope, queryString);
                foreach (ManagementObject item in managementObjectSearcher.Get())
                {
                    string deviceId = (string)item.Properties["DeviceID"].Value;
                    // Drives whose DeviceID holds neither the IDE nor the SCSI CD-ROM prefix are
                    // skipped. The check is case-sensitive.
                    if (deviceId == null || (!deviceId.Contains(idePrefix) && !deviceId.Contains(scsiPrefix)))
                    {
                        continue;
                    }
                    ushort[] capabilities = (ushort[])item.Properties["Capabilities"].Value;
                    // A drive qualifies only if its Capabilities array contains the value 4.
                    int capabilityIndex = Array.IndexOf(capabilities, (ushort)4);
                    if (capabilityIndex != -1)
                    {
                        result = 1;
                        bool mediaLoaded = (bool)item.Properties["MediaLoaded"].Value;
                        if (!mediaLoaded)
                        {
                            break;
                        }
                        result = 2;
                        break;
                    }
                }
            }
            catch (ManagementException)
            {
            }
            return result;
        }

        /// <summary>
        /// Returns true when a present device of the given setup class has a hardware-ID list
        /// containing hardwareID, ignoring case. A null or empty ID gives false without
        /// enumerating.
        /// </summary>
        public static bool FindClassDevicesExist(ref Guid classGUID, string hardwareID)
        {
            bool result = false;
            IntPtr deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                if (string.IsNullOrEmpty(hardwareID))
                {
                    result = false;
                }
                else
                {
                    uint index = 0u;
                    SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                    while (WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, index, deviceInfoData))
                    {
                        int bufferSize = 2048;
                        int propertyRegDataType = 0;
                        IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
                        if (propertyBuffer == IntPtr.Zero)
                        {
                            break;
                        }
                        byte[] source = new byte[bufferSize];
                        Marshal.Copy(source, 0, propertyBuffer, bufferSize);
                        // A device whose hardware ID cannot be read ends the whole search with
                        // false instead of moving on to the next device.
                        if (WinAPIs.SetupDiGetDeviceRegistryProperty(deviceInfoSet, deviceInfoData, SPDRP_HARDWAREID, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize))
                        {
                            // Reading with an explicit length keeps the null separators inside the
                            // multi-string. Contains can therefore match any of the device's
                            // hardware IDs, not only the first; TrimEnd then drops the trailing
                            // nulls.
                            string hardwareIds = Marshal.PtrToStringAuto(propertyBuffer, bufferSize);
                            hardwareIds = hardwareIds.TrimEnd('\0');
                            if (hardwareIds.ToLower().Contains(hardwareID.ToLower()))
                            {
                                Marshal.FreeHGlobal(propertyBuffer);
                                result = true;
                                break;
                            }
                            Marshal.FreeHGlobal(propertyBuffer);
                        }
                        else
                        {
                            Marshal.FreeHGlobal(propertyBuffer);
                            break;
                        }
                        index++;
                    }
                }
                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return result;
        }

        /// <summary>
        /// Works like FindClassDevicesExist but tests the device instance ID. Returns the first
        /// matching instance ID, or an empty string when none matches, hardwareId is null or empty,
        /// or the set cannot be opened.
        /// </summary>
        public static string FindClassDeviceExist(ref Guid classGuid, string hardwareId)
        {
            string result = string.Empty;
            IntPtr i = WinAPIs.SetupDiGetClassDevs(ref classGuid, null, IntPtr.Zero, DIGCF_PRESENT);
            if (i.ToInt64() != -1 && IntPtr.Zero != i)
            {
                if (!string.IsNullOrEmpty(hardwareId))
                {
                    uint index = 0;
                    SP_DEVINFO_DATA devPropInfo = new SP_DEVINFO_DATA();
                    while (WinAPIs.SetupDiEnumDeviceInfo(i, index, devPropInfo))
                    {
                        int bufSize = 1024 * 2;
                        int requiredSize = 0;
                        IntPtr resultDevInstID = Marshal.AllocHGlobal(bufSize);
                        if (IntPtr.Zero == resultDevInstID)
                        {
                            break;
                        }

                        byte[] buf = new byte[bufSize];
                        Marshal.Copy(buf, 0, resultDevInstID, bufSize);
                        if (WinAPIs.SetupDiGetDeviceInstanceId(i, devPropInfo, resultDevInstID, bufSize, out requiredSize))
                        {
                            // requiredSize counts characters including the terminator, so the
                            // string is cut to that length and the trailing null is trimmed.
                            string resultDevInstIDStr = Marshal.PtrToStringAuto(resultDevInstID, requiredSize);
                            resultDevInstIDStr = resultDevInstIDStr.TrimEnd('\0');
                            if (resultDevInstIDStr.ToLower().Contains(hardwareId.ToLower()))
                            {
                                result = resultDevInstIDStr;
                                Marshal.FreeHGlobal(resultDevInstID);
                                break;
                            }
                        }

                        Marshal.FreeHGlobal(resultDevInstID);
                        index++;
                    }
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(i);
            }

            return result;
        }

        /// <summary>
        /// Searches present devices that expose the given interface class. Returns true at the
        /// first one whose hardware-ID multi-string contains hardwareID, ignoring case.
        /// </summary>
        public static bool FindInterfaceDevicesExist(ref Guid interfaceGUID, string hardwareID)
        {
            bool result = false;
            IntPtr deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref interfaceGUID, null, IntPtr.Zero, DIGCF_DEVICEINTERFACE | DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                int index = 0;
                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                while (WinAPIs.SetupDiEnumDeviceInterfaces(deviceInfoSet, null, ref interfaceGUID, index, interfaceData))
                {
                    int requiredSize = 0;
                    // This is the same size probe as in ToggleNetDevice; interfaces that fail for
                    // any other reason are skipped.
                    if (!WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, IntPtr.Zero, 0, ref requiredSize, null) && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }
                    IntPtr detailBuffer = Marshal.AllocHGlobal(requiredSize);
                    if (detailBuffer == IntPtr.Zero)
                    {
                        break;
                    }
                    Marshal.WriteInt32(detailBuffer, IntPtr.Size == 8 ? 8 : 4 + Marshal.SystemDefaultCharSize);
                    // The detail call here only obtains devInfoData for the owning device; the
                    // device path in detailBuffer is not read.
                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, interfaceData, detailBuffer, requiredSize, ref requiredSize, devInfoData))
                    {
                        int bufferSize = 2048;
                        int propertyRegDataType = 0;
                        IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
                        if (propertyBuffer != IntPtr.Zero)
                        {
                            byte[] source = new byte[bufferSize];
                            Marshal.Copy(source, 0, propertyBuffer, bufferSize);
                            if (WinAPIs.SetupDiGetDeviceRegistryProperty(deviceInfoSet, devInfoData, SPDRP_HARDWAREID, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize))
                            {
                                string hardwareIds = Marshal.PtrToStringAuto(propertyBuffer, bufferSize);
                                if (hardwareIds.ToLower().Contains(hardwareID.ToLower()))
                                {
                                    result = true;
                                }
                            }
                            Marshal.FreeHGlobal(propertyBuffer);
                            if (result)
                            {
                                break;
                            }
                        }
                    }
                    Marshal.FreeHGlobal(detailBuffer);
                    index++;
                }
                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return result;
        }

        /// <summary>
        /// Counts the present devices of one setup class. The enumeration index doubles as the
        /// count, because SetupDiEnumDeviceInfo fails at the first index past the last device.
        /// Returns 0 when the set cannot be opened.
        /// </summary>
        public static int FindClassDevices(ref Guid classGUID)
        {
            uint count = 0u;
            IntPtr deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                while (WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, count, deviceInfoData))
                {
                    count++;
                }
                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return (int)count;
        }

        /// <summary>
        /// Disables or enables the first present device of the class whose first hardware ID
        /// contains hardwareID, ignoring case. Returns 1 after enabling, 0 after disabling, or a
        /// Win32 error if the final installer call fails. Other results: -2 for an empty ID, -3 if
        /// the set cannot be opened, -4 if no device matched, and -5 if the configuration-specific
        /// parameters are refused.
        /// </summary>
        public static int ToggleClassDevice(ref Guid classGUID, string hardwareID, bool enable)
        {
            int result = -1;
            if (!string.IsNullOrEmpty(hardwareID))
            {
                IntPtr deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, DIGCF_PRESENT);
                if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
                {
                    uint index = 0u;
                    SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                    while (true)
                    {
                        // Reaching the end of the set without a match, or any other enumeration
                        // failure, gives -4.
                        if (!WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, index, deviceInfoData))
                        {
                            result = -4;
                            break;
                        }
                        int bufferSize = 1024;
                        int propertyRegDataType = 0;
                        IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
                        byte[] source = new byte[bufferSize];
                        Marshal.Copy(source, 0, propertyBuffer, bufferSize);
                        if (WinAPIs.SetupDiGetDeviceRegistryProperty(deviceInfoSet, deviceInfoData, SPDRP_HARDWAREID, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize))
                        {
                            // Only the first ID of the multi-string is compared, since the read
                            // stops at the first null.
                            string hardwareIds = Marshal.PtrToStringAuto(propertyBuffer);
                            hardwareIds = hardwareIds.TrimEnd('\0');
                            if (hardwareIds.ToLower().Contains(hardwareID.ToLower()))
                            {
                                // The property buffer is freed at once because every path below
                                // leaves the loop with break.
                                Marshal.FreeHGlobal(propertyBuffer);
                                SP_PROPCHANGE_PARAMS propChangeParams = new SP_PROPCHANGE_PARAMS();
                                int paramsSize = Marshal.SizeOf(propChangeParams);
                                propChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(propChangeParams.ClassInstallHeader);
                                propChangeParams.ClassInstallHeader.InstallFunction = DIF_PROPERTYCHANGE;
                                if (enable)
                                {
                                    propChangeParams.StateChange = DICS_ENABLE;
                                }
                                else
                                {
                                    propChangeParams.StateChange = DICS_DISABLE;
                                }
                                propChangeParams.Scope = DICS_FLAG_GLOBAL;
                                propChangeParams.HwProfile = 0;
                                // The change is applied twice. The first pass uses global scope
                                // and its outcome is not checked. The second uses
                                // configuration-specific scope, and only that pass decides the
                                // result.
                                if (WinAPIs.SetupDiSetClassInstallParams(deviceInfoSet, deviceInfoData, propChangeParams, paramsSize))
                                {
                                    WinAPIs.SetupDiCallClassInstaller(DIF_PROPERTYCHANGE, deviceInfoSet, deviceInfoData);
                                }
                                propChangeParams.Scope = DICS_FLAG_CONFIGSPECIFIC;
                                if (WinAPIs.SetupDiSetClassInstallParams(deviceInfoSet, deviceInfoData, propChangeParams, paramsSize))
                                {
                                    if (WinAPIs.SetupDiCallClassInstaller(DIF_PROPERTYCHANGE, deviceInfoSet, deviceInfoData))
                                    {
                                        result = (enable ? 1 : 0);
                                        break;
                                    }
                                    result = Marshal.GetLastWin32Error();
                                    break;
                                }
                                result = -5;
                                break;
                            }
                        }
                        Marshal.FreeHGlobal(propertyBuffer);
                        index++;
                    }
                    WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                }
                else
                {
                    result = -3;
                }
            }
            else
            {
                result = -2;
            }
            return result;
        }

        /// <summary>
        /// Reports the state of the first present device whose first hardware ID contains
        /// hardwareID, ignoring case. Returns 1 when started, 0 when its problem number equals
        /// CM_PROB_DISABLED, and -5 when neither holds. Other results: -1 for an empty ID, -2 if
        /// the set cannot be opened, -3 if no device matched, and -4 if the status query fails.
        /// </summary>
        public static int GetDeviceStatus(ref Guid classGUID, string hardwareID)
        {
            if (string.IsNullOrEmpty(hardwareID))
            {
                return -1;
            }
            int result = -2;
            IntPtr deviceInfoSet = IntPtr.Zero;
            // An empty GUID names no class, so DIGCF_ALLCLASSES is added to search every present
            // device.
            if (Guid.Empty == classGUID)
            {
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, DIGCF_ALLCLASSES | DIGCF_PRESENT);
            }
            else
            {
                deviceInfoSet = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, DIGCF_PRESENT);
            }

            if (deviceInfoSet.ToInt64() != -1L && deviceInfoSet != IntPtr.Zero)
            {
                uint index = 0u;
                SP_DEVINFO_DATA deviceInfoData = new SP_DEVINFO_DATA();
                result = -3;
                while (true)
                {
                    if (!WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, index, deviceInfoData))
                    {
                        break;
                    }
                    int bufferSize = 1024;
                    int propertyRegDataType = 0;
                    IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
                    byte[] source = new byte[bufferSize];
                    Marshal.Copy(source, 0, propertyBuffer, bufferSize);
                    if (WinAPIs.SetupDiGetDeviceRegistryProperty(deviceInfoSet, deviceInfoData, SPDRP_HARDWAREID, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize))
                    {
                        string hardwareIds = Marshal.PtrToStringAuto(propertyBuffer);
                        hardwareIds = hardwareIds.TrimEnd('\0');
                        if (hardwareIds.ToLower().Contains(hardwareID.ToLower()))
                        {
                            uint pulStatus = 0u;
                            uint pulProblemNumber = 0u;
                            Marshal.FreeHGlobal(propertyBuffer);
                            // CM_Get_DevNode_Status returns 0 on success. The disabled problem
                            // number is tested before the started flag, so a disabled device
                            // reports 0 whatever its other status bits are.
                            if (WinAPIs.CM_Get_DevNode_Status(ref pulStatus, ref pulProblemNumber, deviceInfoData.devInst, 0u) == 0)
                            {
                                if (CM_PROB_DISABLED == pulProblemNumber)
                                {
                                    result = 0;
                                    break;
                                }
                                result = (((pulStatus & DN_STARTED) == DN_STARTED) ? 1 : -5);
                                break;
                            }
                            result = -4;
                            break;
                        }
                    }
                    Marshal.FreeHGlobal(propertyBuffer);
                    index++;
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return result;
        }

        /// <summary>
        /// Searches every device class for the first device whose first hardware ID contains
        /// hardwareID, ignoring case. It applies an enable or disable to that device through the
        /// overload below and returns that overload's result.
        /// </summary>
        public static bool DeviceStateChanged(string hardwareID, bool enable)
        {
            bool result = false;
            int lastWin32Error = 0;

            IntPtr deviceInfoSet = new IntPtr(-1);
            // Enabling omits DIGCF_PRESENT so the set also holds devices that are not present.
            deviceInfoSet = WinAPIs.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, enable ? DIGCF_ALLCLASSES : DIGCF_ALLCLASSES | DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() == -1)
            {
                return result;
            }
            SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
            int index = 0;
            while (true)
            {
                result = WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, (uint)index, devInfoData);
                // When enumeration ends with error 259, the result is set to true even though no
                // device matched; any other enumeration error leaves it false.
                if (!result)
                {
                    lastWin32Error = Marshal.GetLastWin32Error();
                    if (lastWin32Error != 259)
                    {
                        break;
                    }
                    result = true;
                    break;
                }

                // Property 1 equals SPDRP_HARDWAREID, so GetDevsMultiSz returns the hardware IDs;
                // only the first one is compared.
                string[] devsMultiSz = GetDevsMultiSz(deviceInfoSet, ref devInfoData, 1u);
                if (devsMultiSz != null && devsMultiSz.Length > 0 && devsMultiSz[0].ToLower().Contains(hardwareID.ToLower()))
                {
                    if (!(result = DeviceStateChanged(deviceInfoSet, ref devInfoData, enable)))
                    {
                        lastWin32Error = Marshal.GetLastWin32Error();
                        result = false;
                    }
                    break;
                }
                ++index;
            }

            WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return result;
        }

        /// <summary>
        /// Sends one DIF_PROPERTYCHANGE request with global scope to a device in a set the caller
        /// already opened; the caller keeps ownership of the set. Returns false when the parameters
        /// cannot be stored, otherwise the class-installer result.
        /// </summary>
        public static bool DeviceStateChanged(IntPtr hDevInfo, ref SP_DEVINFO_DATA pDevInfoData, bool enable)
        {
            bool result = false;
            SP_PROPCHANGE_PARAMS propChangeParams = new SP_PROPCHANGE_PARAMS();
            int cbSize = Marshal.SizeOf(typeof(SP_PROPCHANGE_PARAMS));
            propChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(typeof(SP_CLASSINSTALL_HEADER));
            propChangeParams.ClassInstallHeader.InstallFunction = DIF_PROPERTYCHANGE;
            propChangeParams.StateChange = (enable ? DICS_ENABLE : DICS_DISABLE);
            propChangeParams.Scope = DICS_FLAG_GLOBAL;
            propChangeParams.HwProfile = 0;
            if (WinAPIs.SetupDiSetClassInstallParams(hDevInfo, pDevInfoData, propChangeParams, cbSize))
            {
                result = WinAPIs.SetupDiCallClassInstaller(DIF_PROPERTYCHANGE, hDevInfo, pDevInfoData);
            }
            return result;
        }

        /// <summary>
        /// Restarts every present device, in any class, that meets all of these: its first hardware
        /// ID contains hardwareID, it is not started, it has the problem flag, and its problem
        /// number is exactly matchedCode. Each restart is a disable, a pause of resetLatency
        /// milliseconds, then an enable, so the call blocks for that long per matching device. The
        /// loop runs to the end of the set rather than stopping at the first match.
        /// </summary>
        public static bool DeviceProblemReset(string hardwareID, int resetLatency, uint matchedCode = 0u)
        {
            bool result = false;
            int lastWin32Error;

            IntPtr deviceInfoSet = IntPtr.Zero;
            deviceInfoSet = WinAPIs.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, DIGCF_ALLCLASSES | DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() != -1 && deviceInfoSet != IntPtr.Zero)
            {
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                int index = 0;
                while (true)
                {
                    result = WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, (uint)index, devInfoData);
                    if (!result)
                    {
                        lastWin32Error = Marshal.GetLastWin32Error();
                        if (lastWin32Error != 259)
                        {
                            break;
                        }
                        break;
                    }

                    string[] devsMultiSz = GetDevsMultiSz(deviceInfoSet, ref devInfoData, 1u);
                    if (devsMultiSz != null && devsMultiSz.Length > 0 && devsMultiSz[0].ToLower().Contains(hardwareID.ToLower()))
                    {
                        uint pulStatus = 0u;
                        uint pulProblemNumber = 0u;
                        int status = WinAPIs.CM_Get_DevNode_Status(ref pulStatus, ref pulProblemNumber, devInfoData.devInst, 0u);
                        // All four conditions must hold: the status query succeeded, DN_STARTED is
                        // clear, DN_HAS_PROBLEM is set, and the problem number equals matchedCode,
                        // which defaults to 0.
                        if (status == 0 && 
                            (pulStatus & DN_STARTED) == 0L &&
                            (pulStatus & DN_HAS_PROBLEM) == DN_HAS_PROBLEM &&
                            pulProblemNumber == matchedCode)
                        {
                            // The results of the disable and enable calls are not checked.
                            DeviceStateChanged(deviceInfoSet, ref devInfoData, false);
                            Thread.Sleep(resetLatency);
                            DeviceStateChanged(deviceInfoSet, ref devInfoData, true);
                        }
                    }
                    ++index;
                }
                WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            }
            return result;
        }

        /// <summary>
        /// Reads a registry property into a zeroed 1024-byte buffer and splits it into strings.
        /// Returns null when the read fails or the reported data type is not 7. Parsing walks the
        /// null-terminated strings and stops at the first empty one, which ends the list.
        /// </summary>
        private static string[] GetDevsMultiSz(IntPtr hDevInfo, ref SP_DEVINFO_DATA pDevInfoData, uint prop)
        {
            int bufferSize = 1024;
            int propertyRegDataType = 0;
            IntPtr propertyBuffer = Marshal.AllocHGlobal(bufferSize);
            byte[] source = new byte[bufferSize];
            Marshal.Copy(source, 0, propertyBuffer, bufferSize);
            string[] values = null;
            if (WinAPIs.SetupDiGetDeviceRegistryProperty(hDevInfo, pDevInfoData, (int)prop, out propertyRegDataType, propertyBuffer, bufferSize, out bufferSize) && propertyRegDataType == 7)
            {
                List<string> list = new List<string>();
                int offset = 0;
                while (offset <= bufferSize)
                {
                    string value = Marshal.PtrToStringAuto(new IntPtr(propertyBuffer.ToInt64() + offset));
                    // The offset advances by two bytes per character plus two for the terminator,
                    // so a 10-character ID moves it by 22 bytes. This ties the parse to two-byte
                    // characters.
                    offset += (value.Length + 1) * 2;
                    if (value.Equals(string.Empty))
                    {
                        break;
                    }
                    list.Add(value);
                }
                values = list.ToArray();
            }
            Marshal.FreeHGlobal(propertyBuffer);
            return values;
        }

        /// <summary>
        /// Returns true only when the first present device whose first hardware ID contains
        /// hardwareID passes the status check: the query succeeds, the problem number is 0 and
        /// DN_STARTED is set. Unlike the other helpers, the comparison is case-sensitive. A
        /// matching device that fails the check ends the search with false.
        /// </summary>
        public static bool DeviceDriverReady(string hardwareID)
        {
            bool result = false;
            bool enumerated = false;
            int lastWin32Error = 0;
            IntPtr deviceInfoSet = new IntPtr(-1);
            deviceInfoSet = WinAPIs.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, DIGCF_ALLCLASSES | DIGCF_PRESENT);
            if (deviceInfoSet.ToInt64() == -1)
            {
                return result;
            }
            SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
            int index = 0;
            while (true)
            {
                enumerated = WinAPIs.SetupDiEnumDeviceInfo(deviceInfoSet, (uint)index, devInfoData);
                if (!enumerated)
                {
                    lastWin32Error = Marshal.GetLastWin32Error();
                    if (lastWin32Error != 259)
                    {
                        break;
                    }
                    break;
                }
                string[] devsMultiSz = GetDevsMultiSz(deviceInfoSet, ref devInfoData, 1u);
                if (devsMultiSz != null && devsMultiSz.Length > 0 && devsMultiSz[0].Contains(hardwareID))
                {
                    uint pulStatus = 0u;
                    uint pulProblemNumber = 0u;
                    int status = WinAPIs.CM_Get_DevNode_Status(ref pulStatus, ref pulProblemNumber, devInfoData.devInst, 0u);
                    if (status != 0 || pulProblemNumber != 0 || (pulStatus & DN_STARTED) == 0L)
                    {
                        break;
                    }
                    result = true;
                    break;
                }
                ++index;
            }
            WinAPIs.SetupDiDestroyDeviceInfoList(deviceInfoSet);
            return result;
        }

        public static bool ScanForHardwareChanged()
        {
            bool result = false;
            IntPtr pdnDevInst = IntPtr.Zero;
            // CM_Locate_DevNode with a null device ID locates the root of the device tree.
            // Re-enumerating the root asks Plug and Play to rescan the whole tree. Returns true
            // only if both calls return 0.
            int status = WinAPIs.CM_Locate_DevNode(out pdnDevInst, IntPtr.Zero, 0u);
            if (status == 0 && pdnDevInst != IntPtr.Zero)
            {
                // The devnode handle is a 32-bit value, so it is narrowed from the pointer-sized
                // out parameter before re-enumeration.
                uint dnDevInst = (uint)pdnDevInst.ToInt64();
                status = WinAPIs.CM_Reenumerate_DevNode(dnDevInst, 0u);
                result = status == 0;
            }
            return result;
        }


        /// <summary>
        /// Finds the first sensor-class device whose instance ID contains target and writes 1 or 0
        /// into the SensorPermissions value named S-1-1-0 under that instance's key. It then
        /// disables and re-enables the device with a 2000 ms pause between. Nothing happens when no
        /// instance ID matches.
        /// </summary>
        public static void EnableSensorsPermissions(string target, bool enable = true)
        {
            // On any OS other than version 6.1 under Win32NT, an empty target returns early. On
            // 6.1 it continues, but FindClassDeviceExist returns an empty string for an empty ID,
            // so no registry write follows either way.
            if (Environment.OSVersion.Version.Major != 6 || Environment.OSVersion.Version.Minor != 1 || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                if (target == null || target.Equals(string.Empty))
                {
                    return;
                }
            }

            string instanceId = FindClassDeviceExist(ref DEVCLASS_SENSOR, target);
            if (instanceId != null && instanceId != string.Empty)
            {
                string path = "SYSTEM\\CurrentControlSet\\Enum\\" + instanceId + "\\Device Parameters\\SensorPermissions";
                // The value read here is replaced at once by the enable flag, so the earlier
                // setting has no effect on what is written.
                int value = LantebexReg.GetIntValue(path, "S-1-1-0");
                value = enable ? 1 : 0;
                LantebexReg.SetIntValue(path, "S-1-1-0", value);
                // The restart goes through DeviceStateChanged(string, bool), which searches all
                // classes by first hardware ID using target as the substring. It does not use the
                // instance ID found above.
                DeviceStateChanged(target, enable: false);
                Thread.Sleep(2000);
                DeviceStateChanged(target, enable: true);
            }
        }

        /// <summary>
        /// Runs only on OS version 6.1 under Win32NT. There it applies the single-target overload
        /// to each entry of the SensTarget multi-string read from LantebexReg.Osd; a missing value
        /// does nothing.
        /// </summary>
        public static void EnableSensorsPermissions(bool enable = true)
        {
            if (Environment.OSVersion.Version.Major != 6 || Environment.OSVersion.Version.Minor != 1 || Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            string[] regMultiSzValue = LantebexReg.Osd.GetRegMultiSzValue("SensTarget");
            if (regMultiSzValue != null)
            {
                for (int i = 0; i < regMultiSzValue.Length; i++)
                {
                    EnableSensorsPermissions(regMultiSzValue[i], enable);
                }
            }
        }

        /// <summary>
        /// Decides the firmware type by calling GetFirmwareEnvironmentVariableW with no buffer. A
        /// nonzero return, or any error code other than 1, gives true; error 1 gives false. The
        /// function is bound at run time through LoadLibrary and GetProcAddress, and the method
        /// returns false if kernel32 or the export cannot be found.
        /// </summary>
        public static bool IsSystemBootEFIMode()
        {
            bool result = false;
            IntPtr kernelDLL = IntPtr.Zero;
            kernelDLL = WinAPIs.LoadLibrary("kernel32.dll");
            if (kernelDLL != IntPtr.Zero)
            {
                IntPtr pfnGetEnvVar = WinAPIs.GetProcAddress(kernelDLL, "GetFirmwareEnvironmentVariableW");
                if (pfnGetEnvVar != IntPtr.Zero)
                {
                    uint ret = 0u;
                    PFN_GetFirmwareEnvironmentVariable GetFirmwareEnv = (PFN_GetFirmwareEnvironmentVariable)Marshal.GetDelegateForFunctionPointer(pfnGetEnvVar, typeof(PFN_GetFirmwareEnvironmentVariable));
                    ret = GetFirmwareEnv("", "{00000000-0000-0000-0000-000000000000}", IntPtr.Zero, 0);
                    if (ret != 0)
                    {
                        result = true;
                    }
                    else
                    {
                        // Reading the error right after the call depends on SetLastError = true on
                        // the delegate type.
                        int lastError = Marshal.GetLastWin32Error();
                        if (lastError == 1)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }

                // The library handle is released whether or not the export was found; the delegate
                // is not used after this point.
                WinAPIs.FreeLibrary(kernelDLL);
            }

            return result;
        }

        /// <summary>
        /// Delegate signature used to call the export through a function pointer. StdCall matches
        /// the Win32 convention, and SetLastError = true makes the error code available to
        /// Marshal.GetLastWin32Error. LPTStr marshals both strings in the platform's default
        /// character set.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, SetLastError = true)]
        private delegate uint PFN_GetFirmwareEnvironmentVariable([MarshalAs(UnmanagedType.LPTStr)] string name, [MarshalAs(UnmanagedType.LPTStr)] string guid, IntPtr pBuffer, uint nSize);
    }
}
