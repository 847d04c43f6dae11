using System;
using System.Collections.Generic;
using LANTEBEX.WinAPI;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LANTEBEX.SYNCTRLLib;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;

namespace LANTEBEX.Util
{
    public static class DisplaySwitch
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr ShellExecute(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string lpOperation,
                                                           [MarshalAs(UnmanagedType.LPTStr)] string lpFile, [MarshalAs(UnmanagedType.LPTStr)] string lpParameters,
                                                           [MarshalAs(UnmanagedType.LPTStr)] string lpDirectory, int nShowCmd);

        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr ShellExecute(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string lpOperation,
                                                           [MarshalAs(UnmanagedType.LPTStr)] string lpFile, [MarshalAs(UnmanagedType.LPTStr)] string lpParameters,
                                                           IntPtr lpDirectory, int nShowCmd);


        public static void Internal(IntPtr HWnd)
        {
            ShellExecute(HWnd, "open", "displayswitch.exe", "/internal", IntPtr.Zero, 0);
        }

        public static void Clone(IntPtr HWnd)
        {
            ShellExecute(HWnd, "open", "displayswitch.exe", "/clone", IntPtr.Zero, 0);
        }

        public static void Extend(IntPtr HWnd)
        {
            ShellExecute(HWnd, "open", "displayswitch.exe", "/extend", IntPtr.Zero, 0);
        }

        public static void ExternalOnly(IntPtr HWnd)
        {
            ShellExecute(HWnd, "open", "displayswitch.exe", "/external", IntPtr.Zero, 0);
        }
    }

    public class VistaPS
    {
        public string name;
        public Guid guid;

        public override string ToString()
        {
            return name;
        }
    }

    public static class VistaPowerScheme
    {   
        public static VistaPS[] EnumPowerScheme()
        {
            List<VistaPS> PSCollection = new List<VistaPS>();

            uint index = 0;
            uint size = (uint)Marshal.SizeOf(typeof(Guid));
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));

            while (WinAPIs.PowerEnumerate(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, (uint)WinAPIs.POWER_DATA_ACCESSOR.ACCESS_SCHEME, index, buffer, ref size) == WinAPIs.ERROR_SUCCESS)
            {
                Guid guid = (Guid)Marshal.PtrToStructure(buffer, typeof(Guid));
                
                uint bufferSize = 1024;
                IntPtr pName = Marshal.AllocHGlobal(1024);
                WinAPIs.PowerReadFriendlyName(IntPtr.Zero, ref guid, IntPtr.Zero, IntPtr.Zero, pName, ref bufferSize);

                VistaPS ps = new VistaPS();
                ps.name = Marshal.PtrToStringUni(pName);
                ps.guid = guid;
                PSCollection.Add(ps);
                Marshal.FreeHGlobal(pName);
                index++;
            }

            Marshal.FreeHGlobal(buffer);

            return PSCollection.ToArray();
        }

        public static Guid GetActiveScheme()
        {
            Guid res = Guid.Empty;
            IntPtr buffer = IntPtr.Zero;

            if (WinAPIs.PowerGetActiveScheme(IntPtr.Zero, ref buffer) == WinAPIs.ERROR_SUCCESS)
            {
                res = (Guid)Marshal.PtrToStructure(buffer, typeof(Guid));
                Marshal.FreeHGlobal(buffer);
            }

            return res;
        }

        public static string GetSchemeFriendlyName(Guid scheme)
        {
            string res = "";

            if (!scheme.Equals(Guid.Empty))
            {
                uint bufferSize = 1024;
                IntPtr pName = Marshal.AllocHGlobal(1024);
                WinAPIs.PowerReadFriendlyName(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, pName, ref bufferSize);
                res = Marshal.PtrToStringUni(pName);
                Marshal.FreeHGlobal(pName);
            }

            return res;
        }

        public static void SetActiveScheme(Guid guid)
        {
            WinAPIs.PowerSetActiveScheme(IntPtr.Zero, ref guid);
        }

        public static int SetCriticalBatteryAction(int ActIndex)
        {
            int tmp = 0;

            Guid scheme = GetActiveScheme();
            if (!scheme.Equals(Guid.Empty))
            {
                if (WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ref tmp) == WinAPIs.ERROR_SUCCESS)
                    WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ActIndex);
            }
            SetActiveScheme(scheme);

            return tmp;
        }

        public static int GetCriticalBatteryAction(Guid scheme)
        {
            int tmp = 0;

            if(!scheme.Equals(Guid.Empty))
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ref tmp);
            }

            return tmp;
        }

        public static int SetLowBatteryAction(int ActIndex)
        {
            int tmp = 0;

            Guid scheme = GetActiveScheme();
            if (!scheme.Equals(Guid.Empty))
            {
                if (WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ref tmp) == WinAPIs.ERROR_SUCCESS)
                    WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ActIndex);
            }
            SetActiveScheme(scheme);

            return tmp;
        }

        public static int GetLowBatteryAction(Guid scheme)
        {
            int tmp = 0;

            if (!scheme.Equals(Guid.Empty))
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ref tmp);
            }

            return tmp;
        }

        public static void SetBrightnessAsActiveScheme()
        {
            SYSTEM_POWER_STATUS pStatus = new SYSTEM_POWER_STATUS();
            int tmp = 0;

            if (!WinAPIs.GetSystemPowerStatus(ref pStatus))
                return;

            Guid scheme = GetActiveScheme();
            if (pStatus.ACLineStatus == 1)    // on AC power
            {
                WinAPIs.PowerReadACValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_DISPLAYBRIGHTNESS, ref tmp);
            }
            else
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_DISPLAYBRIGHTNESS, ref tmp);
            }
        }

        public static bool IsAdaptiveBrightnessEnabled()
        {
            SYSTEM_POWER_STATUS pStatus = new SYSTEM_POWER_STATUS();
            int tmp = 0;

            if (!WinAPIs.GetSystemPowerStatus(ref pStatus))
                return false;

            Guid scheme = GetActiveScheme();
            if (pStatus.ACLineStatus == 0)    // on battery
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, ref tmp);
            }
            else
            {
                WinAPIs.PowerReadACValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, ref tmp);
            }

            if (tmp == 0)
                return false;

            return true;
        }

        public static void SetAdaptiveBrightnessEnabled(bool enabled)
        {

            Guid scheme = GetActiveScheme();
            WinAPIs.PowerWriteACValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, enabled ? 1 : 0);
            WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, enabled ? 1 : 0);

            SetActiveScheme(scheme);
        }
    }
}
