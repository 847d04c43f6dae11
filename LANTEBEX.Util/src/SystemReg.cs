/*
 * Reads the radio state as an integer from the unnamed value of
 * HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\RadioManagement\SystemRadioState. It does
 * this only when the OS version is 6.2 or later and GetVersionEx does not report a server product;
 * otherwise the state is 0. The server check marshals an OSVERSIONINFOEX through unmanaged memory,
 * and the registry read goes through RegOp.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;


namespace LANTEBEX.Util
{
    public static class SystemReg
    {
        //HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet
        private static string _basePath = "SYSTEM\\CurrentControlSet";
        //CurrentControlSet\Control\RadioManagement
        private static string _systemRadioStateKey = "\\Control\\RadioManagement\\SystemRadioState";

        public static int SystemRadioState
        {
            get
            {
                // The version check runs first, so GetVersionEx is only called on 6.2 or later.
                if ((Environment.OSVersion.Version.CompareTo(new Version(6, 2)) >= 0) && !IsWindowsServer())
                {
                    // An empty value name reads the key's default value.
                    return GetIntValue(_basePath + _systemRadioStateKey, "");
                }
                
                return 0;

            }

        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool GetVersionEx(IntPtr lpVersionInfo);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal class OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;                
            public int dwBuildNumber;

            public int dwPlatformId; 
                         
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] szCSDVersion;
            public ushort wServicePackMajor;
            public ushort wServicePackMinor;
            public ushort wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        internal static OSVERSIONINFOEX GetExtendOSVersionInfo()
        {
            // The size field must be set before the call so GetVersionEx knows which structure
            // layout it is filling. If the call fails, the returned object keeps every other field
            // at zero, so IsWindowsServer then reports false.
            OSVERSIONINFOEX structure = new OSVERSIONINFOEX();
            int size = Marshal.SizeOf(typeof(OSVERSIONINFOEX));
            structure.dwOSVersionInfoSize = size;
            IntPtr hglobal = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(structure, hglobal, true);
            if (GetVersionEx(hglobal))
            {
                Marshal.PtrToStructure(hglobal, structure);
            }
            Marshal.FreeHGlobal(hglobal);
            return structure;
        }

        internal static bool IsWindowsServer()
        {
            // constant wProductType = 3 (VER_NT_SERVER)
            byte wProductTypeServer = 3;
            return (GetExtendOSVersionInfo().wProductType == wProductTypeServer);
        }


        private static int GetIntValue(string path, string name)
        {
            int ret = 0;

            UIntPtr key;
            int r = 0;
            // Unlike the ClassRoot lookups, a missing key is not tolerated here: every open
            // failure, including not found, throws Win32Exception.
            if ((r = RegOp.RegOpenKeyEx(RegOp.HKEY_LOCAL_MACHINE, path, 0, (int)RegOp.REGSAM.KEY_READ, out key)) != RegOp.ERROR_SUCCESS)
            {
                throw new System.ComponentModel.Win32Exception(r);
            }

            try
            {
                // A value that is missing, not decoded as an int, or that fails to decode leaves
                // the result at 0.
                object o = RegOp.RegQueryValue(key, name);

                //This returns null if the value not found
                if (o is Int32)
                {
                    ret = (Int32)o;
                }
            }
            catch { }
            finally
            {
                RegOp.RegCloseKey(key);
            }

            return ret;
        }
    }
}
