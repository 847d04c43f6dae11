/*
 * Reads and changes Windows power plans through the power management API. It lists schemes with
 * their friendly names, gets and sets the active scheme, and reads or writes battery-action and
 * display-brightness settings. Setters fetch the active scheme through GetActiveScheme, write AC
 * and/or DC value indexes, then call SetActiveScheme so the change is applied. Unmanaged buffers
 * are allocated and freed within each call.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Util
{
    /// <summary>
    /// Pairs one scheme GUID with its friendly name; ToString yields the name so list controls
    /// display it directly.
    /// </summary>
    public class VistaPS
    {
        public string name;
        public Guid guid;

        public override string ToString()
        {
            return this.name;
        }
    }

    public static class VistaPowerScheme
    {
        /// <summary>
        /// Enumerates schemes by index starting at 0 and stops at the first nonzero result, meaning
        /// no more items or an error. Each GUID is copied out of one reused buffer, and its name is
        /// read into a fresh 1024-byte buffer.
        /// </summary>
        public static VistaPS[] EnumPowerScheme()
        {
            List<VistaPS> list = new List<VistaPS>();
            UInt32 scheme=0;
            UInt32 bytesize = (UInt32)Marshal.SizeOf(typeof(Guid));
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.Guid)));
            // 16 asks PowerEnumerate for schemes rather than subgroups or settings.
            while (WinAPIs.PowerEnumerate(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 16u, scheme, buffer, ref bytesize) == 0u)
            {
                Guid guid = (Guid)Marshal.PtrToStructure(buffer, typeof(Guid));
                // Reset on each pass because PowerReadFriendlyName takes the size by reference;
                // the name is then read as a UTF-16 string.
                UInt32 UiStr = 1024;
                IntPtr pointer = Marshal.AllocHGlobal(1024);
                WinAPIs.PowerReadFriendlyName(IntPtr.Zero, ref guid, IntPtr.Zero, IntPtr.Zero, pointer, ref UiStr);
                VistaPS ps = new VistaPS();
                ps.name = Marshal.PtrToStringUni(pointer);
                ps.guid = guid;
                list.Add(ps);
                Marshal.FreeHGlobal(pointer);
                scheme++;
            }
            Marshal.FreeHGlobal(buffer);
            return list.ToArray();
        }

        /// <summary>
        /// Returns Guid.Empty when the active scheme cannot be read; the other methods test for
        /// that value.
        /// </summary>
        public static Guid GetActiveScheme()
        {
            Guid rvalue = Guid.Empty;
            IntPtr tmpGuidPointer = IntPtr.Zero;
            if (WinAPIs.PowerGetActiveScheme(IntPtr.Zero, ref tmpGuidPointer) == 0u)
            {
                rvalue = (Guid)Marshal.PtrToStructure(tmpGuidPointer, typeof(Guid));
                Marshal.FreeHGlobal(tmpGuidPointer);
            }
            return rvalue;
        }

        /// <summary>
        /// Returns an empty string for Guid.Empty without calling the API.
        /// </summary>
        public static string GetSchemeFriendlyName(Guid scheme)
        {
            string rvalue = "";
            if (!scheme.Equals(Guid.Empty))
            {
                UInt32 namesize = 1024;
                IntPtr name = Marshal.AllocHGlobal(1024);
                WinAPIs.PowerReadFriendlyName(IntPtr.Zero, ref scheme, IntPtr.Zero, IntPtr.Zero, name, ref namesize);
                rvalue = Marshal.PtrToStringUni(name);
                Marshal.FreeHGlobal(name);
            }
            return rvalue;
        }

        public static void SetActiveScheme(Guid guid)
        {
            WinAPIs.PowerSetActiveScheme(IntPtr.Zero, ref guid);
        }

        /// <summary>
        /// Returns the previous DC critical-battery action of the active scheme and writes ActIndex
        /// only when that read succeeds. If no scheme is found or the read fails, the result is 0
        /// and nothing is written. Re-applying the scheme afterwards makes a written value take
        /// effect.
        /// </summary>
        public static int SetCriticalBatteryAction(int ActIndex)
        {
            int rvalue = 0;
            Guid powerscheme = GetActiveScheme();
            if (!powerscheme.Equals(Guid.Empty) && WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref powerscheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ref rvalue) == 0u)
                WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref powerscheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ActIndex);
            SetActiveScheme(powerscheme);
            return rvalue;
        }

        /// <summary>
        /// Reads only the on-battery (DC) value, and returns 0 for Guid.Empty.
        /// </summary>
        public static int GetCriticalBatteryAction(Guid scheme)
        {
            int rvalue = 0;
            if (!scheme.Equals(Guid.Empty))
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_CRITICAL_BATT_ACT, ref rvalue);
            }
            return rvalue;
        }

        /// <summary>
        /// Follows the same pattern as SetCriticalBatteryAction, for the low-battery action.
        /// </summary>
        public static int SetLowBatteryAction(int ActIndex)
        {
            int rvalue = 0;
            Guid powerscheme = GetActiveScheme();
            if (!powerscheme.Equals(Guid.Empty) && WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref powerscheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ref rvalue) == 0u)
                WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref powerscheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ActIndex);
            SetActiveScheme(powerscheme);
            return rvalue;
        }

        public static int GetLowBatteryAction(Guid scheme)
        {
            int rvalue = 0;
            if (!scheme.Equals(Guid.Empty))
            {
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref scheme, ref Consts.GUID_BATTERY_SUBGROUP, ref Consts.GUID_LOW_BATT_ACT, ref rvalue);
            }
            return rvalue;
        }

        /// <summary>
        /// Reads the AC brightness index when ACLineStatus is 1 (online). Any other status,
        /// including 255 (unknown), reads the DC index.
        /// </summary>
        public static void SetBrightnessAsActiveScheme()
        {
            SYSTEM_POWER_STATUS sps = new SYSTEM_POWER_STATUS();
            int BrightnessID = 0;
            if (!WinAPIs.GetSystemPowerStatus(ref sps)) return;
            Guid schemeGuid = GetActiveScheme();
            if (sps.ACLineStatus == 1)
                WinAPIs.PowerReadACValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_DISPLAYBRIGHTNESS, ref BrightnessID);
            else
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_DISPLAYBRIGHTNESS, ref BrightnessID);
        }

        public static bool IsAdaptiveBrightnessEnabled()
        {
            SYSTEM_POWER_STATUS sps = new SYSTEM_POWER_STATUS();
            int BrightnessID = 0;
            if (!WinAPIs.GetSystemPowerStatus(ref sps)) return false;
            Guid schemeGuid = GetActiveScheme();
            // Only status 0 (offline) selects DC here, so an unknown status of 255 reads the AC
            // value, unlike in SetBrightnessAsActiveScheme.
            if (sps.ACLineStatus == 0)
                WinAPIs.PowerReadDCValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, ref BrightnessID);
            else
                WinAPIs.PowerReadACValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, ref BrightnessID);
            // Any nonzero index counts as enabled.
            if (BrightnessID == 0) return false;
            return true;
        }

        public static void SetAdaptiveBrightnessEnabled(bool enabled)
        {
            // Writes the same 0 or 1 for both AC and DC so the setting holds on either power
            // source, then re-applies the scheme.
            Guid schemeGuid = GetActiveScheme();
            WinAPIs.PowerWriteACValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, enabled ? 1 : 0);
            WinAPIs.PowerWriteDCValueIndex(IntPtr.Zero, ref schemeGuid, ref Consts.GUID_VIDEO_SUBGROUP, ref Consts.GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS, enabled ? 1 : 0);
            SetActiveScheme(schemeGuid);
        }

        /// <summary>
        /// Returns null if GetPwrCapabilities fails. On success, the unmanaged result is copied
        /// into a new SYSTEM_POWER_CAPABILITIES, and the buffer is freed on both paths.
        /// </summary>
        public static SYSTEM_POWER_CAPABILITIES GetPowerCapabilities()
        {
            SYSTEM_POWER_CAPABILITIES rvalue = null;
            int size = Marshal.SizeOf(typeof(SYSTEM_POWER_CAPABILITIES));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            if (WinAPIs.GetPwrCapabilities(buffer))
            {
                rvalue = new SYSTEM_POWER_CAPABILITIES();
                Marshal.PtrToStructure(buffer, rvalue);
            }
            Marshal.FreeHGlobal(buffer);
            return rvalue;
        }
    }
}
