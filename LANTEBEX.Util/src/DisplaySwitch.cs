/*
 * Switches the Windows display projection mode by launching displayswitch.exe through ShellExecute
 * with one of four switches: internal only, clone, extend or external only. Each public method
 * makes a single call and ignores the returned value, so a failed launch is not reported.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Util
{
    public static class DisplaySwitch
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr ShellExecute(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string lpOperation, [MarshalAs(UnmanagedType.LPTStr)] string lpFile, [MarshalAs(UnmanagedType.LPTStr)] string lpParameters, [MarshalAs(UnmanagedType.LPTStr)] string lpDirectory, int nShowCmd);

        /// <summary>
        /// Takes the directory as a raw pointer; every method below calls this overload with
        /// IntPtr.Zero, meaning no working directory.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr ShellExecute(IntPtr hwnd, [MarshalAs(UnmanagedType.LPTStr)] string lpOperation, [MarshalAs(UnmanagedType.LPTStr)] string lpFile, [MarshalAs(UnmanagedType.LPTStr)] string lpParameters, IntPtr lpDirectory, int nShowCmd);

        public static void Internal(IntPtr HWnd)
        {
            // nShowCmd 0 is SW_HIDE, so the launched tool shows no window.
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
}
