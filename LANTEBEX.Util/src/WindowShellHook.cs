using System;
using System.Runtime.InteropServices;

namespace LANTEBEX.Util
{
    public class WindowShellHook : IDisposable 
    {
        [DllImport("user32.dll", EntryPoint = "RegisterShellHookWindow", SetLastError = true)]
        public static extern bool RegisterShellHookWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "DeregisterShellHookWindow", SetLastError = true)]
        public static extern bool DeregisterShellHookWindow(IntPtr hWnd);

        IntPtr _hwnd = IntPtr.Zero;
        bool _disposed = false;

        public WindowShellHook(IntPtr HWND)
        {
            if (HWND != IntPtr.Zero)
            {
                _hwnd = HWND;
                bool ret = RegisterShellHookWindow(HWND);
                if (!ret)
                {
                    _hwnd = IntPtr.Zero;
                }
            }
        }
        ~WindowShellHook()
        {
            Dispose();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _hwnd != IntPtr.Zero)
                {
                    DeregisterShellHookWindow(_hwnd);
                }
                _disposed = true;
            }
        }
    }
}
