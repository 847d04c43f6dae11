/*
 * Runs the manager as a single-instance Windows Forms app. The UI culture is set from the stored
 * language setting, then a named mutex decides the path: the first process runs the main form, and
 * a later one brings the existing window forward and exits.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using LANTEBEX.Util;
using LANTEBEX.WinAPI;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager
{
    static class Program
    {
        static Mutex OneInstMutex = new Mutex(true, "LantebexGManagerOneInstMutex");

        /// <summary> 應用程式的主要進入點。 </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // A missing or invalid culture name throws, and the empty catch keeps the default
                // culture.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(LantebexReg.Osd.Language);
            }
            catch
            {
                //do nothing
            }

            // A zero timeout tests ownership without waiting, so a second process goes straight to
            // the else branch.
            if (OneInstMutex.WaitOne(TimeSpan.Zero, true))
            {// Only one instance
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new GMMainForm());
                OneInstMutex.ReleaseMutex();
            }
            else
            {
                IntPtr ptrFW = WinAPIs.FindWindow(null, Strings.Txt_GManager);
                if (ptrFW != IntPtr.Zero)
                {
                    WinAPIs.ShowWindow(ptrFW, (uint)WinAPIs.SHOW_WINDOW.SW_SHOWNORMAL);
                    WinAPIs.SetForegroundWindow(ptrFW);
                }
            }
        }
    }
}
