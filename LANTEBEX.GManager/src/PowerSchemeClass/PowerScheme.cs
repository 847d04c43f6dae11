using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PowerSchemeClass
{
    /// <summary>
    /// Power schemes of Windows XP and earlier (powrprof EnumPwrSchemes). Later systems use
    /// LANTEBEX.Util.VistaPowerScheme.
    /// </summary>
    public class PowerScheme
    {
        private delegate bool PwrSchemesEnumProc(uint uiIndex, uint dwName, [MarshalAs(UnmanagedType.LPWStr)] string sName,
            uint dwDesc, [MarshalAs(UnmanagedType.LPWStr)] string sDesc, IntPtr pp, IntPtr lParam);

        [DllImport("powrprof.dll", CharSet = CharSet.Unicode)]
        private static extern bool EnumPwrSchemes(PwrSchemesEnumProc lpfnPwrSchemesEnumProc, IntPtr lParam);

        public PowerScheme()
        {
        }

        /// <summary>
        /// Scheme names in the order of their index, which is the index the Eco settings store.
        /// </summary>
        public string[] EnumPwrShemes()
        {
            List<string> names = new List<string>();
            PwrSchemesEnumProc proc = delegate(uint uiIndex, uint dwName, string sName, uint dwDesc, string sDesc, IntPtr pp, IntPtr lParam)
            {
                names.Add(sName);
                return true;
            };
            EnumPwrSchemes(proc, IntPtr.Zero);
            GC.KeepAlive(proc);
            return names.ToArray();
        }
    }
}
