/*
 * Provides helpers that rotate the primary display and that find, inspect, enable or disable
 * Windows devices, all through native calls on the WinAPIs wrapper. The display methods read the
 * current DEVMODE with EnumDisplaySettings, change its orientation and resolution fields, and
 * write it back with ChangeDisplaySettings. The device methods share one sequence: open a device
 * information list with SetupDiGetClassDevs, walk it by index until enumeration fails, and read a
 * hardware or compatible ID into an unmanaged buffer. They then match that ID and either query the
 * node with CM_Get_DevNode_Status or install DIF_PROPERTYCHANGE parameters and call the class
 * installer, before destroying the list. The only shared state is the static GUID fields; each
 * method opens and releases its own handles and reports its outcome as an integer or bool.
 */
using System;

namespace LANTEBEX.Util
{
    using LANTEBEX.WinAPI;
    using System.Runtime.InteropServices;

    public static class MiscAPI
    {
        #region Constants

        /// <summary>
        /// These GUIDs are mutable static fields, not readonly, because the methods pass them to
        /// the native wrappers by ref, which C# does not allow for a readonly field outside a
        /// constructor.
        /// </summary>
        public static Guid BTHPORT_DEVICE_INTERFACE = new Guid("0850302A-B344-4FDA-9BE9-90576B8D46F0");

        public static Guid IVT_BLUESOLEIL_CLASS = new Guid("F12D3CF8-B11D-457E-8641-BE2AF2D6D204");

        public static Guid TOSHIBA_BLUETOOTH_CLASS = new Guid("7240100F-6512-4548-8418-9EBB5C6A1A94");

        public static Guid DEVCLASS_HIDCLASS = new Guid("745A17A0-74D3-11D0-B6FE-00A0C90F57DA");

        public static Guid NDIS_LAN_CLASS = new Guid("AD498944-762F-11D0-8DCB-00C04FC3358C");

        public static Guid DEVINTERFACE_CDROM = new Guid("53F56308-B6BF-11D0-94F2-00A0C91EFB8B");

        public static Guid DEVINTERFACE_HID = new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        /// <summary>
        /// Status bit that GetDeviceStatus and DeviceDriverReady test in the node status returned
        /// by CM_Get_DevNode_Status.
        /// </summary>
        private const uint DN_STARTED = 0x00000008;

        #endregion

        #region Screen Rotation

        /// <summary>
        /// Turns the display one 90-degree step and returns the new orientation in the range 0 to
        /// 3. Returns -1 if the current settings can't be read and -2 if ChangeDisplaySettings
        /// rejects the new mode.
        /// </summary>
        public static int RotateScreen(bool isClockwise)
        {
            // dmSize must hold the marshalled size of DEVMODE so the API knows how much of the
            // structure it may fill. The two name strings are pre-sized to 32 characters to match
            // the structure's fixed-length fields.
            var devMode = new DEVMODE
            {
                dmDeviceName = new string(new char[32]),
                dmFormName = new string(new char[32]),
                dmSize = (short)Marshal.SizeOf(typeof(DEVMODE))
            };

            // Mode index -1 asks Windows for the settings currently in use rather than for an
            // entry from the list of supported modes.
            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                // Each single step changes between landscape and portrait, so width and height are
                // swapped every time. For example, 1920x1080 becomes 1080x1920.
                int width = devMode.dmPelsHeight;
                devMode.dmPelsHeight = devMode.dmPelsWidth;
                devMode.dmPelsWidth = width;

                // Clockwise lowers the orientation value and counter-clockwise raises it. For
                // example, orientation 0 turned clockwise becomes -1, which the wrap below turns
                // into 3.
                if (isClockwise) { devMode.dmDisplayOrientation -= 1;  }
                else { devMode.dmDisplayOrientation += 1; }

                // Keeps the value inside 0..3, so 4 wraps to 0 and -1 wraps to 3.
                if (devMode.dmDisplayOrientation < 0) { devMode.dmDisplayOrientation = 3; }
                else if (devMode.dmDisplayOrientation > 3) { devMode.dmDisplayOrientation = 0; }

                // Flag 1 also stores the mode in the registry. A return of 0 means the change
                // succeeded.
                if (WinAPIs.ChangeDisplaySettings(ref devMode, 1) == 0)
                {
                    return devMode.dmDisplayOrientation;
                }
                else
                {
                    return -2;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Sets an absolute orientation instead of a relative step. Returns the applied
        /// orientation, -1 if the current settings can't be read, or -2 if the change is rejected.
        /// </summary>
        public static int RotateScreen(uint direction)
        {
            var devMode = new DEVMODE
            {
                dmDeviceName = new string(new char[32]),
                dmFormName = new string(new char[32]),
                dmSize = (short)Marshal.SizeOf(typeof(DEVMODE))
            };

            // Any value is folded into 0..3, so 5 becomes 1 and 4 becomes 0.
            direction = direction % 4;

            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                // Nothing is changed when the display already has the requested orientation, and
                // the method reports success with that value.
                if (devMode.dmDisplayOrientation == direction)
                {
                    return (int)direction;
                }

                // The width and height are swapped only when the turn is an odd number of quarter
                // turns. For example, from 1 to 2 the sum is 3, which is odd, so they are swapped.
                // From 0 to 2 the sum is 2, which is even, so a 180-degree turn keeps the
                // resolution as it is.
                if ((devMode.dmDisplayOrientation + direction) % 2 == 1)
                {
                    int width = devMode.dmPelsHeight;
                    devMode.dmPelsHeight = devMode.dmPelsWidth;
                    devMode.dmPelsWidth = width;
                }


                devMode.dmDisplayOrientation = (int)direction;

                if (WinAPIs.ChangeDisplaySettings(ref devMode, 1) == 0)
                {
                    return (int)direction;
                }
                else
                {
                    return -2;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 0 = normal landscape
        /// 1 = rotate 90 degree right  
        /// 2 = rotate 180 degree right
        /// 3 = rotate 270 degree right
        /// </summary>
        /// <returns>scree orientation</returns>
        public static int getScreenRotation()
        {
            // Reads the current settings the same way as the rotation methods and returns -1 when
            // the read fails.
            var devMode = new DEVMODE
            {
                dmDeviceName = new string(new char[32]),
                dmFormName = new string(new char[32]),
                dmSize = (short)Marshal.SizeOf(typeof(DEVMODE))
            };

            if (WinAPIs.EnumDisplaySettings(null, -1, ref devMode))
            {
                return devMode.dmDisplayOrientation;
            }
            else
            {
                return -1;
            }
        }
        #endregion

        #region Network Related
        /// <summary>
        /// Toggle network device
        /// </summary>
        public static int ToggleNetDevice(string compatibleID, bool enable)
        {
            IntPtr hdevInfo = IntPtr.Zero;

            // When enabling, DIGCF_PRESENT is left out so the list also holds interfaces of
            // devices that are not currently present. A disabled adapter can only be found and
            // re-enabled that way.
            if (enable)
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref NDIS_LAN_CLASS, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_INTERFACEDEVICE);
            }
            else
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref NDIS_LAN_CLASS, null, IntPtr.Zero, (uint)(DiGetClassFlags.DIGCF_PRESENT | DiGetClassFlags.DIGCF_INTERFACEDEVICE));
            }

            if (hdevInfo != IntPtr.Zero)
            {
                int index = 0;

                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                //Loop through the device interface set
                while (true)
                {
                    // Enumeration ends when this call fails for the index, which normally means
                    // the index has gone past the last interface.
                    if (!WinAPIs.SetupDiEnumDeviceInterfaces(hdevInfo, null, ref NDIS_LAN_CLASS, index, interfaceData))
                    {
                        break;
                    }

                    int requiredSize = 0;
                    // The first call passes no buffer only to learn the required size.
                    // ERROR_INSUFFICIENT_BUFFER is the expected failure here, and any other error
                    // skips this interface.
                    bool isSuccess = WinAPIs.SetupDiGetDeviceInterfaceDetail(hdevInfo, interfaceData, IntPtr.Zero, 0, ref requiredSize, null);
                    int error = Marshal.GetLastWin32Error();

                    if (!isSuccess && error != WinAPIs.ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }

                    // The first four bytes of the detail buffer are its cbSize field, and the API
                    // requires it to be set before the second call fills the buffer and
                    // devInfoData.
                    IntPtr interfaceDetail = Marshal.AllocHGlobal(requiredSize);
                    //Set the cbSize of the interface detail data
                    Marshal.WriteInt32(interfaceDetail, 4 + Marshal.SystemDefaultCharSize);

                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(hdevInfo, interfaceData, interfaceDetail, requiredSize, ref requiredSize, devInfoData))
                    {
                        // The compatible IDs are read into a fixed 1024-byte buffer. If the
                        // property fails, including when it does not fit, the device is treated as
                        // not matching.
                        int dataSize = 1024;
                        int requiredDataSize;
                        int prop;

                        IntPtr dataBuffer = Marshal.AllocHGlobal(dataSize);

                        isSuccess = WinAPIs.SetupDiGetDeviceRegistryProperty(
                            hdevInfo,
                            devInfoData,
                            (int)DiGetClassRegistryProperty.SPDRP_COMPATIBLEIDS,
                            out prop,
                            dataBuffer,
                            dataSize,
                            out requiredDataSize);

                        if (isSuccess)
                        {
                            // PtrToStringAuto without a length stops at the first null, so only
                            // the first string of the compatible-ID list is compared.
                            string driverName = Marshal.PtrToStringAuto(dataBuffer);
                            // The match is a case-insensitive substring test, and the first
                            // interface that matches is the only one acted on. A null compatibleID
                            // would throw here.
                            if (driverName.ToLower().Contains(compatibleID.ToLower()))
                            {
                                // Builds a DIF_PROPERTYCHANGE request with the header's own
                                // cbSize, the enable or disable state, global scope and hardware
                                // profile 0, then hands it to the class installer.
                                SP_PROPCHANGE_PARAMS PropChangeParams = new SP_PROPCHANGE_PARAMS();
                                int size = Marshal.SizeOf(PropChangeParams);
                                int err = 0;

                                PropChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(PropChangeParams.ClassInstallHeader);

                                PropChangeParams.ClassInstallHeader.InstallFunction = (int)DiInstallFunction.DIF_PROPERTYCHANGE;

                                if (enable)
                                {
                                    PropChangeParams.StateChange = (int)DiDevStateChanges.DICS_ENABLE;
                                }
                                else
                                {
                                    PropChangeParams.StateChange = (int)DiDevStateChanges.DICS_DISABLE;
                                }

                                // Global scope applies the change to every hardware profile, which
                                // is why HwProfile is 0.
                                PropChangeParams.Scope = (int)DiDevPropScope.DICS_FLAG_GLOBAL;
                                PropChangeParams.HwProfile = 0;


                                if (WinAPIs.SetupDiSetClassInstallParams(hdevInfo, devInfoData, PropChangeParams, size))
                                {
                                    if (!WinAPIs.SetupDiCallClassInstaller((uint)DiInstallFunction.DIF_PROPERTYCHANGE, hdevInfo, devInfoData))
                                    {
                                        err = Marshal.GetLastWin32Error();
                                    }
                                }
                                else
                                {
                                    err = Marshal.GetLastWin32Error();
                                }

                                // Every resource is released before the early return, because the
                                // shared cleanup after the loop is skipped on this path. The
                                // result is 0 on success or the Win32 error of whichever installer
                                // call failed.
                                Marshal.FreeHGlobal(dataBuffer);
                                Marshal.FreeHGlobal(interfaceDetail);
                                WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
                                return err;
                            }

                        }
                        Marshal.FreeHGlobal(dataBuffer); 
                    }

                    Marshal.FreeHGlobal(interfaceDetail);
                    index++;
                }
            }

            WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);


            // -1 means that no interface with a matching compatible ID was found, or that the list
            // could not be opened.
            return -1;
        }

        #endregion

        #region Toggle ODD
        /// <summary>
        /// Enables or disables optical drive interfaces in the same way as ToggleNetDevice, but
        /// without filtering by ID. The first interface whose details can be read is the one
        /// changed.
        /// </summary>
        public static int ToggleODD(bool enable)
        {
            IntPtr hdevInfo = IntPtr.Zero;

            if (enable)
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref DEVINTERFACE_CDROM, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_INTERFACEDEVICE);
            }
            else
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref DEVINTERFACE_CDROM, null, IntPtr.Zero, (uint)(DiGetClassFlags.DIGCF_PRESENT | DiGetClassFlags.DIGCF_INTERFACEDEVICE));
            }

            if (hdevInfo != IntPtr.Zero)
            {
                int index = 0;

                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                //Loop through the device interface set
                while (true)
                {
                    if (!WinAPIs.SetupDiEnumDeviceInterfaces(hdevInfo, null, ref DEVINTERFACE_CDROM, index, interfaceData))
                    {
                        break;
                    }

                    int requiredSize = 0;
                    bool isSuccess = WinAPIs.SetupDiGetDeviceInterfaceDetail(hdevInfo, interfaceData, IntPtr.Zero, 0, ref requiredSize, null);
                    int error = Marshal.GetLastWin32Error();

                    if (!isSuccess && error != WinAPIs.ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }

                    IntPtr interfaceDetail = Marshal.AllocHGlobal(requiredSize);
                    //Set the cbSize of the interface detail data
                    Marshal.WriteInt32(interfaceDetail, 4 + Marshal.SystemDefaultCharSize);

                    // Once the details of any interface are read, this branch always ends the
                    // method, so at most one drive is changed per call.
                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(hdevInfo, interfaceData, interfaceDetail, requiredSize, ref requiredSize, devInfoData))
                    {
                        SP_PROPCHANGE_PARAMS PropChangeParams = new SP_PROPCHANGE_PARAMS();
                        int size = Marshal.SizeOf(PropChangeParams);

                        PropChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(PropChangeParams.ClassInstallHeader);

                        PropChangeParams.ClassInstallHeader.InstallFunction = (int)DiInstallFunction.DIF_PROPERTYCHANGE;

                        if (enable)
                        {
                            PropChangeParams.StateChange = (int)DiDevStateChanges.DICS_ENABLE;
                        }
                        else
                        {
                            PropChangeParams.StateChange = (int)DiDevStateChanges.DICS_DISABLE;
                        }

                        PropChangeParams.Scope = (int)DiDevPropScope.DICS_FLAG_GLOBAL;
                        PropChangeParams.HwProfile = 0;

                        if (WinAPIs.SetupDiSetClassInstallParams(hdevInfo, devInfoData, PropChangeParams, size))
                        {
                            if (!WinAPIs.SetupDiCallClassInstaller((uint)DiInstallFunction.DIF_PROPERTYCHANGE, hdevInfo, devInfoData))
                            {
                                Marshal.GetLastWin32Error();
                            }
                        }
                        else
                        {
                            Marshal.GetLastWin32Error();
                        }

                        WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
                        Marshal.FreeHGlobal(interfaceDetail);
                        // The method returns -1 here whatever the installer calls returned, which
                        // is the same value as when no interface is found.
                        return -1;
                    }

                    Marshal.FreeHGlobal(interfaceDetail);
                    index++;
                }
            }

            WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);


            return -1;
        }
        #endregion

        #region Device Operations
        /// <summary>
        /// Checks present devices of a setup class by device info rather than by interface. With an
        /// empty hardwareID, getting the list handle is enough to return true, even if the class
        /// has no devices.
        /// </summary>
        public static bool FindClassDevicesExist(ref Guid classGUID, string hardwareID)
        {
            bool retVal = false;
            IntPtr hdevInfo = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_PRESENT);

            if (hdevInfo.ToInt32() > 0)
            {
                if (string.IsNullOrEmpty(hardwareID))
                {
                    retVal = true;
                }
                else
                {
                    uint idx = 0;
                    SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                    // The same devInfoData instance is refilled for each index until enumeration
                    // fails.
                    while (WinAPIs.SetupDiEnumDeviceInfo(hdevInfo, idx, devInfoData))
                    {
                        int size = 2048;
                        int propertyRegDataType = 0;
                        IntPtr dataBuf = Marshal.AllocHGlobal(size);

                        if (dataBuf == IntPtr.Zero)
                        {
                            break;
                        }
                        //Get the hard ware ID
                        if (WinAPIs.SetupDiGetDeviceRegistryProperty(
                            hdevInfo,
                            devInfoData,
                            (int)DiGetClassRegistryProperty.SPDRP_HARDWAREID,
                            out propertyRegDataType,
                            dataBuf,
                            size,
                            out size))
                        {
                            // Passing the returned length copies the embedded null separators as
                            // well, so Contains can match any ID in the multi-string list, not
                            // only the first one.
                            string id = Marshal.PtrToStringAuto(dataBuf, size);

                            if (id.ToLower().Contains(hardwareID.ToLower()))
                            {
                                retVal = true;
                                Marshal.FreeHGlobal(dataBuf);
                                break;
                            }

                        }
                        else
                        {
                            // A failed property read stops the whole search instead of skipping
                            // the device, so any later devices are not checked.
                            Marshal.FreeHGlobal(dataBuf);
                            break;
                        }

                        Marshal.FreeHGlobal(dataBuf);
                        ++idx;
                    }
                }


                WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
            }

            return retVal;
        }



        /// <summary>
        /// Like FindClassDevicesExist, but walks device interfaces of the given interface GUID and
        /// needs a non-null hardwareID. A device whose ID can't be read is skipped rather than
        /// ending the search.
        /// </summary>
        public static bool FindInterfaceDevicesExist(ref Guid interfaceGUID, string hardwareID)
        {
            bool retVal = false;
            IntPtr hardwareDevInfo = WinAPIs.SetupDiGetClassDevs(ref interfaceGUID, null, IntPtr.Zero, (uint)(DiGetClassFlags.DIGCF_PRESENT | DiGetClassFlags.DIGCF_INTERFACEDEVICE));

            if (hardwareDevInfo != IntPtr.Zero)
            {
                int index = 0;

                SP_DEVICE_INTERFACE_DATA interfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                //Loop through the device interface set
                while (WinAPIs.SetupDiEnumDeviceInterfaces(hardwareDevInfo, null, ref interfaceGUID, index, interfaceData))
                {
                    int requiredSize = 0;
                    bool isSuccess = WinAPIs.SetupDiGetDeviceInterfaceDetail(hardwareDevInfo, interfaceData, IntPtr.Zero, 0, ref requiredSize, null);
                    int error = Marshal.GetLastWin32Error();

                    // The sizing call is expected to fail with ERROR_INSUFFICIENT_BUFFER. Any
                    // other failure moves on to the next interface.
                    if (!isSuccess && error != WinAPIs.ERROR_INSUFFICIENT_BUFFER)
                    {
                        index++;
                        continue;
                    }

                    IntPtr interfaceDetail = Marshal.AllocHGlobal(requiredSize);

                    if (interfaceDetail == IntPtr.Zero)
                    {
                        break;
                    }

                    //Set the cbSize of the interface detail data
                    Marshal.WriteInt32(interfaceDetail, 4 + Marshal.SystemDefaultCharSize);

                    // The second detail call fills devInfoData, which is what links the interface
                    // to the device whose hardware ID is read next.
                    if (WinAPIs.SetupDiGetDeviceInterfaceDetail(hardwareDevInfo, interfaceData, interfaceDetail, requiredSize, ref requiredSize, devInfoData))
                    {
                        int size = 2048;
                        int propertyRegDataType = 0;
                        IntPtr dataBuf = Marshal.AllocHGlobal(size);

                        if (dataBuf != IntPtr.Zero)
                        {
                            //Get the hard ware ID
                            if (WinAPIs.SetupDiGetDeviceRegistryProperty(
                                hardwareDevInfo,
                                devInfoData,
                                (int)DiGetClassRegistryProperty.SPDRP_HARDWAREID,
                                out propertyRegDataType,
                                dataBuf,
                                size,
                                out size))
                            {
                                string id = Marshal.PtrToStringAuto(dataBuf, size);

                                // The match is case-insensitive, and on a match both buffers are
                                // freed before leaving the loop so the shared free below is not
                                // reached twice.
                                if (id.ToLower().Contains(hardwareID.ToLower()))
                                {
                                    retVal = true;
                                }
                            }

                            Marshal.FreeHGlobal(dataBuf);

                            if (retVal)
                            {
                                Marshal.FreeHGlobal(interfaceDetail);
                                break;
                            }
                        }
                    }

                    Marshal.FreeHGlobal(interfaceDetail);
                    index++;
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(hardwareDevInfo);
            }

            return retVal;
        }


        /// <summary>
        /// Counts the present devices in a setup class by enumerating until the first failed index.
        /// Returns 0 when the list can't be opened.
        /// </summary>
        public static int FindClassDevices(ref Guid classGUID)
        {
            uint index = 0;

            IntPtr hdevInfo = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_PRESENT);

            if (hdevInfo.ToInt32() > 0)
            {
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                while (WinAPIs.SetupDiEnumDeviceInfo(hdevInfo, index, devInfoData))
                {
                    ++index;
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
            }

            return (int)index;
        }

        /// <summary>
        /// Enables or disables the first present device in the class whose first hardware ID
        /// contains hardwareID, ignoring case. Returns -2 for an empty ID, -3 if the list can't be
        /// opened, -4 if no device matches, or -5 if the second parameter install fails. Otherwise
        /// it returns 1 or 0 for a successful enable or disable, or the Win32 error of a failed
        /// installer call.
        /// </summary>
        public static int ToggleClassDevice(ref Guid classGUID , string hardwareID ,bool enable)
        {

            int retVal = -1;

            if (string.IsNullOrEmpty(hardwareID))
                return -2;

            IntPtr hdevInfo = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_PRESENT);

            if (hdevInfo.ToInt32() > 0)
            {
                uint index = 0;
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();

                while (true)
                {
                    // Reaching the end of the list without a match is how -4 is produced.
                    if (!WinAPIs.SetupDiEnumDeviceInfo(hdevInfo, index, devInfoData))
                    {
                        retVal = -4;
                        break;
                    }

                    IntPtr dataBuf;
                    int size = 1024;
                    int propertyRegDataType;

                    dataBuf = Marshal.AllocHGlobal(size);

                    // Get the hardware ID
                    if (WinAPIs.SetupDiGetDeviceRegistryProperty(
                        hdevInfo,
                        devInfoData,
                        (int)DiGetClassRegistryProperty.SPDRP_HARDWAREID,
                        out propertyRegDataType,
                        dataBuf,
                        size,
                        out size))
                    {
                        // Only the first hardware ID string is compared, because the read stops at
                        // the first null.
                        string id = Marshal.PtrToStringAuto(dataBuf);

                        if (id.ToLower().Contains(hardwareID.ToLower()))
                        {
                            // The buffer is freed here because the break below skips the free at
                            // the end of the loop body.
                            Marshal.FreeHGlobal(dataBuf);


                            SP_PROPCHANGE_PARAMS propChangeParams = new SP_PROPCHANGE_PARAMS();


                            int paramsSize = Marshal.SizeOf(propChangeParams);

                            propChangeParams.ClassInstallHeader.cbSize = Marshal.SizeOf(propChangeParams.ClassInstallHeader);

                            // Setup The Install Header
                            propChangeParams.ClassInstallHeader.InstallFunction = (int)DiInstallFunction.DIF_PROPERTYCHANGE;

                            if (enable)
                            {
                                propChangeParams.StateChange = (int)DiDevStateChanges.DICS_ENABLE;
                            }
                            else
                            {
                                propChangeParams.StateChange = (int)DiDevStateChanges.DICS_DISABLE;
                            }

                            propChangeParams.Scope = (int)DiDevPropScope.DICS_FLAG_GLOBAL;
                            propChangeParams.HwProfile = 0;

                            // First pass: the change is applied with global scope, and its result
                            // is not checked.
                            if (WinAPIs.SetupDiSetClassInstallParams(
                                hdevInfo,
                                devInfoData,
                                propChangeParams,
                                paramsSize))
                            {
                                WinAPIs.SetupDiCallClassInstaller(
                                    (uint)DiInstallFunction.DIF_PROPERTYCHANGE,
                                    hdevInfo,
                                    devInfoData);
                            }

                            // Second pass: the same request is repeated with config-specific
                            // scope, and only this pass decides the returned value.
                            propChangeParams.Scope = (int)DiDevPropScope.DICS_FLAG_CONFIGSPECIFIC;

                            if (WinAPIs.SetupDiSetClassInstallParams(
                                hdevInfo,
                                devInfoData,
                                propChangeParams,
                                paramsSize))
                            {
                                if (WinAPIs.SetupDiCallClassInstaller(
                                    (uint)DiInstallFunction.DIF_PROPERTYCHANGE,
                                    hdevInfo,
                                    devInfoData))
                                {
                                    // Success is reported as 1 for enable and 0 for disable, so 0
                                    // here does not mean an error.
                                    retVal = enable ? 1 : 0;
                                }
                                else
                                {
                                    retVal = Marshal.GetLastWin32Error();
                                }
                            }
                            else
                            {
                                retVal = -5;
                            }

                            break;
                        }
                    }

                    Marshal.FreeHGlobal(dataBuf);
                    ++index;
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
            }
            else
            {
                retVal = -3;
            }



            return retVal;
        }

        /// <summary>
        /// Reports the state of the first present device whose first hardware ID contains
        /// hardwareID, ignoring case. Returns -1 for an empty ID, -2 if the list can't be opened,
        /// -3 if nothing matches, or -4 if the status query fails. Otherwise it returns 0 for
        /// problem code 22, 1 if the node is started, or -5 if it is not.
        /// </summary>
        public static int GetDeviceStatus(ref Guid classGUID, string hardwareID)
        {

            if (string.IsNullOrEmpty(hardwareID))
                return -1;

            int retVal = -2;

            IntPtr hdevInfo = IntPtr.Zero;

            // An empty GUID adds DIGCF_ALLCLASSES, so present devices of every setup class are
            // searched instead of one class.
            if (Guid.Empty == classGUID)
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, (uint)(DiGetClassFlags.DIGCF_PRESENT | DiGetClassFlags.DIGCF_ALLCLASSES));

            }
            else
            {
                hdevInfo = WinAPIs.SetupDiGetClassDevs(ref classGUID, null, IntPtr.Zero, (uint)DiGetClassFlags.DIGCF_PRESENT);
            }


            if (hdevInfo.ToInt32() > 0)
            {
                uint index = 0;
                SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                // The code moves from -2 to -3 once the list is open, so a search that finds
                // nothing returns -3.
                retVal = -3;

                while (true)
                {
                    if (!WinAPIs.SetupDiEnumDeviceInfo(hdevInfo, index, devInfoData))
                    {
                        break;
                    }

                    IntPtr dataPtr;
                    int size = 1024;
                    int dataType;

                    dataPtr = Marshal.AllocHGlobal(size);

                    if (WinAPIs.SetupDiGetDeviceRegistryProperty(
                        hdevInfo,
                        devInfoData,
                        (int)DiGetClassRegistryProperty.SPDRP_HARDWAREID,
                        out dataType,
                        dataPtr,
                        size,
                        out size))
                    {
                        string id = Marshal.PtrToStringAuto(dataPtr);

                        if (id.ToLower().Contains(hardwareID.ToLower()))
                        {
                            uint status = 0;
                            uint problemNumber = 0;

                            Marshal.FreeHGlobal(dataPtr);

                            // devInst from the enumerated device data identifies the node. A
                            // return of 0 means the query succeeded and filled status and
                            // problemNumber.
                            if (WinAPIs.CM_Get_DevNode_Status(
                                ref status,
                                ref problemNumber,
                                devInfoData.devInst,
                                0) == 0)
                            {
                                // Problem code 22 is checked before the started bit, so a device
                                // with that problem returns 0 whatever its status bits are.
                                if (22 == problemNumber)
                                {
                                    retVal = 0;
                                    break;
                                }
                                else
                                {
                                    // With any other problem code, the result depends only on the
                                    // DN_STARTED bit. For example, status 0x0A has bit 0x08 set
                                    // and gives 1, while status 0x02 gives -5.
                                    retVal = (status & DN_STARTED) == DN_STARTED ? 1 : -5;
                                    break;
                                }
                            }
                            else
                            {
                                retVal = -4;
                                break;
                            }
                        }
                    }

                    Marshal.FreeHGlobal(dataPtr);
                    ++index;
                }

                WinAPIs.SetupDiDestroyDeviceInfoList(hdevInfo);
            }

            return retVal;

        }


        /// <summary>
        /// Enable or disable the first device whose hardware ID matches "hardwareID"
        /// </summary>
        public static bool DeviceStateChanged(string hardwareID, bool enable)
        {
            // result が false の場合は、GetLastError で取得
            bool result = false;

            int err;
            IntPtr hDevInfo = new IntPtr(-1);


            // Searches every setup class. When disabling, only present devices are listed. When
            // enabling, non-present devices are included too. A return of -1 is the invalid handle
            // value, and the method returns false.
            hDevInfo = WinAPIs.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, enable ? WinAPIs.DIGCF_ALLCLASSES : WinAPIs.DIGCF_PRESENT | WinAPIs.DIGCF_ALLCLASSES);
            if (hDevInfo.ToInt64() == -1)
            {
                return result;
            }

            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            int i = 0;


            while (true)
            {
                result = WinAPIs.SetupDiEnumDeviceInfo(hDevInfo, (uint)i, DeviceInfoData);
                if (result)
                {
                    string[] DevHardwareIDs = GetDevsMultiSz(hDevInfo, ref DeviceInfoData, (uint)WinAPIs.SPDRP_HARDWAREID);

                    // Only the first hardware ID is tested, with a case-sensitive Contains, and
                    // the first matching device ends the loop whether or not the change succeeds.
                    if (DevHardwareIDs != null && DevHardwareIDs.Length > 0 && DevHardwareIDs[0].Contains(hardwareID))
                    {
                        SP_PROPCHANGE_PARAMS sp = new SP_PROPCHANGE_PARAMS();
                        int PropChangeParamsSize = Marshal.SizeOf(typeof(SP_PROPCHANGE_PARAMS));

                        sp.ClassInstallHeader.cbSize = Marshal.SizeOf(typeof(SP_CLASSINSTALL_HEADER));
                        sp.ClassInstallHeader.InstallFunction = (int)DiInstallFunction.DIF_PROPERTYCHANGE;

                        sp.StateChange = enable ? (int)DiDevStateChanges.DICS_ENABLE : (int)DiDevStateChanges.DICS_DISABLE;
                        sp.Scope = (int)DiDevPropScope.DICS_FLAG_GLOBAL;
                        sp.HwProfile = 0;

                        if (WinAPIs.SetupDiSetClassInstallParams(hDevInfo, DeviceInfoData, sp, PropChangeParamsSize))
                        {
                            // The installer result decides the return value: true if the property
                            // change was applied, and false with the Win32 error read if it was
                            // not.
                            if (!WinAPIs.SetupDiCallClassInstaller((uint)SPINST_DEFINES.DIF_PROPERTYCHANGE, hDevInfo, DeviceInfoData))
                            {
                                err = Marshal.GetLastWin32Error();
                                result = false;
                                break;
                            }
                            else
                            {
                                result = true;
                                break;
                            }
                        }
                        else
                        {
                            err = Marshal.GetLastWin32Error();
                            result = false;
                            break;
                        }
                    }
                }
                else
                {
                    // ERROR_NO_MORE_ITEMS means the whole list was walked without a match, and
                    // that case also returns true. A true result therefore does not prove that a
                    // device was changed, while any other enumeration error returns false.
                    err = Marshal.GetLastWin32Error();

                    if (err == WinAPIs.ERROR_NO_MORE_ITEMS)
                    {
                        result = true;
                        break;
                    }
                    break;
                }

                i++;
            }

            WinAPIs.SetupDiDestroyDeviceInfoList(hDevInfo);

            return result;
        }

        /// <summary>
        /// Reads a device registry property and splits it into its strings. Returns null if the
        /// read fails or the property is not REG_MULTI_SZ, and the buffer is freed on every path.
        /// </summary>
        private static string[] GetDevsMultiSz(IntPtr hDevInfo, ref SP_DEVINFO_DATA pDevInfoData, uint prop)
        {
            int resultLen = 1024;

            IntPtr pPropertyValueBuffer = Marshal.AllocHGlobal(resultLen);


            int propertyRegDataType;
            string[] results = null;

            // The property is read into a fixed 1024-byte buffer, and resultLen is replaced by the
            // byte count the call reports.
            if (WinAPIs.SetupDiGetDeviceRegistryProperty(
                hDevInfo,
                pDevInfoData,
                (int)prop,
                out propertyRegDataType,
                pPropertyValueBuffer,
                resultLen,
                out resultLen) &&
                propertyRegDataType == WinAPIs.REG_MULTI_SZ)
            {
                int index = 0;
                System.Collections.Generic.List<string> devs = new System.Collections.Generic.List<string>();

                // The walk stops at the empty string that ends the list, or once the offset passes
                // the reported length.
                while (index <= resultLen)
                {
                    string arg = Marshal.PtrToStringAuto(new IntPtr(pPropertyValueBuffer.ToInt64() + index));

                    // The offset advances in bytes, assuming two-byte characters plus one
                    // terminator per string. For "A\0BC\0\0", the offset goes 0 to 4 after "A",
                    // then 4 to 10 after "BC", and the empty string at 10 ends the loop.
                    index += (arg.Length + 1) * 2;

                    if (arg.Equals(string.Empty))
                    {
                        break;
                    }

                    devs.Add(arg);
                }

                results = devs.ToArray();
            }

            Marshal.FreeHGlobal(pPropertyValueBuffer);


            return results;

        }



        /// <summary>
        /// Returns true only if the first present device whose first hardware ID contains
        /// hardwareID, case-sensitively, has a started node with no problem code. The first
        /// matching device decides the result, so later devices with the same ID are never looked
        /// at.
        /// </summary>
        public static bool DeviceDriverReady(string hardwareID)
        {

            bool result = false;

            bool pass;
            int err;
            IntPtr hDevInfo = new IntPtr(-1);
            hDevInfo = WinAPIs.SetupDiGetClassDevs(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, WinAPIs.DIGCF_PRESENT | WinAPIs.DIGCF_ALLCLASSES);
            if (hDevInfo.ToInt64() == -1)
            {
                return result;
            }

            SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();
            int DeviceIndex = 0;

            while (true)
            {
                pass = WinAPIs.SetupDiEnumDeviceInfo(hDevInfo, (uint)DeviceIndex, DeviceInfoData);

                if (pass)
                {
                    string[] DevHardwareIDs = GetDevsMultiSz(hDevInfo, ref DeviceInfoData, (uint)WinAPIs.SPDRP_HARDWAREID);

                    // The list is filled by the shared GetDevsMultiSz helper, so a device whose
                    // property can't be read gives null and is simply skipped.
                    if (DevHardwareIDs != null && DevHardwareIDs.Length > 0 && DevHardwareIDs[0].Contains(hardwareID))
                    {
                        uint status = (uint)0;
                        uint problem = (uint)0;

                        int CR = WinAPIs.CM_Get_DevNode_Status(ref status, ref problem, DeviceInfoData.devInst, (uint)0);
                        // All three conditions must hold: the status query succeeded, problem is 0
                        // and the DN_STARTED bit is set. Any other outcome for the matched device
                        // leaves the result false.
                        if (CR == WinAPIs.CR_SUCCESS && problem == 0 && (status & DN_STARTED) != 0)
                        {
                            result = true;
                        }

                        break;
                    }

                }
                else
                {
                    err = Marshal.GetLastWin32Error();
                    break;
                }

                DeviceIndex++;
            }

            WinAPIs.SetupDiDestroyDeviceInfoList(hDevInfo);
            return result;
        }
        #endregion
    }

}
