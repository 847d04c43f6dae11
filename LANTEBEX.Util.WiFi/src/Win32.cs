/*
 * Finds a present network-class device whose description and base container ID both match, and
 * returns its hardware ID text. The one static method walks SetupAPI's device list by index and
 * reads three registry properties in a fixed order into one shared unmanaged buffer. Any failed
 * read or mismatch skips to the next device. The buffer and device list are released once the loop
 * stops.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;

using LANTEBEX.WinAPI;


namespace LANTEBEX.Util.WiFi
{
    class Win32
    {
        public static Guid GUID_DEVCLASS_NET = new Guid(0x4d36e972, 0xe325, 0x11ce, 0xbf, 0xc1, 8, 0, 0x2b, 0xe1, 3, 0x18);
        private const int SPDRP_BASE_CONTAINERID = 36;
        private const int PROPERTY_BUFFER_SIZE = 1024;

        public static Guid GUID_INTERNAL_CONTAINERID = new Guid("{00000000-0000-0000-ffff-ffffffffffff}");


        /// <summary>
        /// Returns true and sets strHwIds only when a device passes all three checks; otherwise
        /// strHwIds is left as passed in.
        /// </summary>
        public static bool FindInternalNetDescriptionName(string strDescName, ref string strHwIds)
        {
            bool bReturn = false;
            uint i;
            IntPtr hDevInfo;

            SP_DEVINFO_DATA oDeviceInfoData;
            int iBufferSize;
            int iDataType;
            IntPtr ptrPropertyBuffer;
            byte[] buffer;

            if (string.IsNullOrEmpty(strDescName))
                return bReturn;

            // Cuts from just before the last '#', so "Adapter #2" has '#' at 8 and becomes
            // Substring(0, 7) = "Adapter". With no '#', or a '#' at index 0 or 1, the whole string
            // is kept.
            strDescName = strDescName.Substring(0, strDescName.LastIndexOf('#') - 1 > 0 ? strDescName.LastIndexOf('#') - 1 : strDescName.Length);

            hDevInfo = WinAPIs.SetupDiGetClassDevs(ref GUID_DEVCLASS_NET, null, IntPtr.Zero, (uint)DIGCF.DIGCF_PRESENT);

            // SetupDiGetClassDevs signals failure with INVALID_HANDLE_VALUE, which is -1.
            if (hDevInfo.ToInt64() != -1 && hDevInfo != IntPtr.Zero)
            {
                oDeviceInfoData = new SP_DEVINFO_DATA();

                iBufferSize = PROPERTY_BUFFER_SIZE;
                iDataType = 0;
                ptrPropertyBuffer = Marshal.AllocHGlobal(PROPERTY_BUFFER_SIZE);
                buffer = new byte[PROPERTY_BUFFER_SIZE];

                string strDeviceDesc;
                string strContainerIdGuid;

                // Ends when SetupDiEnumDeviceInfo returns false past the last device, leaving
                // bReturn false if nothing matched.
                for (i = 0; true; i++)
                {
                    bReturn = WinAPIs.SetupDiEnumDeviceInfo(hDevInfo, i, oDeviceInfoData);

                    if (!bReturn)
                        break;

                    // Clears the shared buffer so text left by the previous device cannot leak
                    // into this read.
                    Marshal.Copy(buffer, 0, ptrPropertyBuffer, PROPERTY_BUFFER_SIZE);

                    iDataType = 0;
                    iBufferSize = PROPERTY_BUFFER_SIZE;
                    bReturn = WinAPIs.SetupDiGetDeviceRegistryProperty(hDevInfo, oDeviceInfoData, (int)SPDRP.SPDRP_DEVICEDESC, out iDataType, ptrPropertyBuffer, iBufferSize, out iBufferSize);

                    if (!bReturn)
                        continue;

                    // iBufferSize comes back as a byte count, so halving it gives the UTF-16
                    // character count; trailing nulls are trimmed.
                    strDeviceDesc = Marshal.PtrToStringAuto(ptrPropertyBuffer, iBufferSize / 2).TrimEnd('\0');

                    if (!strDeviceDesc.Equals(strDescName))
                        continue;

                    Marshal.Copy(buffer, 0, ptrPropertyBuffer, iBufferSize);

                    iDataType = 0;
                    iBufferSize = PROPERTY_BUFFER_SIZE;
                    bReturn = WinAPIs.SetupDiGetDeviceRegistryProperty(hDevInfo, oDeviceInfoData, SPDRP_BASE_CONTAINERID, out iDataType, ptrPropertyBuffer, iBufferSize, out iBufferSize);

                    if (!bReturn)
                        continue;

                    strContainerIdGuid = Marshal.PtrToStringAuto(ptrPropertyBuffer, iBufferSize / 2).TrimEnd('\0');

                    // new Guid throws FormatException if the property text is not a GUID.
                    if (!GUID_INTERNAL_CONTAINERID.Equals(new Guid(strContainerIdGuid)))
                        continue;

                    Marshal.Copy(buffer, 0, ptrPropertyBuffer, iBufferSize);

                    iDataType = 0;
                    iBufferSize = PROPERTY_BUFFER_SIZE;
                    bReturn = WinAPIs.SetupDiGetDeviceRegistryProperty(hDevInfo, oDeviceInfoData, (int)SPDRP.SPDRP_HARDWAREID, out iDataType, ptrPropertyBuffer, iBufferSize, out iBufferSize);

                    if (!bReturn)
                        continue;

                    // Hardware IDs are a multi-string, so only trailing nulls are removed and any
                    // null separators between IDs stay in strHwIds.
                    strHwIds = Marshal.PtrToStringAuto(ptrPropertyBuffer, iBufferSize / 2).TrimEnd('\0');
                    bReturn = true;
                    break;
                }

                Marshal.FreeHGlobal(ptrPropertyBuffer);
                WinAPIs.SetupDiDestroyDeviceInfoList(hDevInfo);
            }

            return bReturn;
        }
    }
}
