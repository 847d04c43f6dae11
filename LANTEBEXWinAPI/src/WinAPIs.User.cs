using System;
using System.Runtime.InteropServices;

namespace LANTEBEX.WinAPI
{
    /// <summary>
    /// user32 and comctl32: windows, display settings, task dialogs.
    /// </summary>
    public static partial class WinAPIs
    {
        public const int SW_SHOWNORMAL = 1;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnumDisplaySettings(string lpszDeviceName, int iModeNum, ref DEVMODE lpDevMode);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ChangeDisplaySettings(ref DEVMODE lpDevMode, int dwFlags);

        [DllImport("comctl32.dll", EntryPoint = "TaskDialog", CharSet = CharSet.Unicode)]
        private static extern int TaskDialogNative(IntPtr hwndOwner, IntPtr hInstance, string pszWindowTitle, string pszMainInstruction, string pszContent, TaskDialogButtons dwCommonButtons, IntPtr pszIcon, out int pnButton);

        /// <summary>
        /// Shows a task dialog with common buttons and a predefined icon, and returns the button
        /// the user chose (0 if the dialog could not be shown).
        /// </summary>
        public static TaskDialogResult TaskDialog(IntPtr hwndOwner, IntPtr hInstance, string title, string mainInstruction, string content, TaskDialogButtons buttons, TaskDialogIcon icon)
        {
            int button = 0;
            // The icon is a resource ID in the low word of the pointer (MAKEINTRESOURCE).
            if (TaskDialogNative(hwndOwner, hInstance, title, mainInstruction, content, buttons, new IntPtr((int)icon), out button) != 0)
            {
                button = 0;
            }
            return (TaskDialogResult)button;
        }
    }
}
