/*
 * Starts the application as a single instance, using a named mutex taken when the Program type
 * initializes. The first process sets the UI culture, DPI awareness and power capabilities, then
 * runs the main form until it closes. A later process instead finds the running window by its
 * title and brings it forward, posting WM_TSMC first if asked to. CmdLineParser turns the
 * arguments into lowercase name/value pairs, and the tsmc switch decides whether that request is
 * made.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;
using LANTEBEX.Util;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager {
    static class Program {

        public static readonly string FontName = FontOption();

        static Mutex OneInstMutex = new Mutex(true, "LantebexGManagerOneInstMutex");
        /// <summary>
        /// ユーザー定義のメッセージID: WM_USER = 1024
        /// </summary>
        public const int WM_USER = 0x400;

        /// <summary>
        /// TimeSettingModeChange Message
        /// </summary>
        public const int WM_TSMC = WM_USER + 1001;

        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        public static CmdLineParser CmdInfo = null;
        private static SYSTEM_POWER_CAPABILITIES _sysPowerCap = null;

        /// <summary>
        /// The gets a value indicating whether this system is a connect standby platform
        /// </summary>
        /// <value>true if system connect standby platform, false if not</value>
        public static bool IsConnectStandbyPlatform {
            get{
                // Reports false until Main has read the power capabilities, and also when the
                // capabilities lack AoAc.
                if(_sysPowerCap == null || !_sysPowerCap.AoAc) {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// function Main() : 作GM メインのメインメソッド
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            CmdInfo = new CmdLineParser(args);

            try {
                // An unusable stored language name is swallowed, so the default UI culture stays
                // in effect.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LantebexReg.Osd.Language);
            } catch { }

            // A zero timeout makes this a non-blocking test: it fails at once when another process
            // holds the mutex.
            if(OneInstMutex.WaitOne(TimeSpan.Zero, true)) {
                // SetProcessDPIAware exists only from Windows Vista on, which is major version 6.
                if(System.Environment.OSVersion.Version.Major >= 6) {
                    SetProcessDPIAware();
                }

                _sysPowerCap = LANTEBEX.Util.VistaPowerScheme.GetPowerCapabilities();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                GMMainForm frm = new GMMainForm();
                // Passes the -tsmc switch on to the new form so the first instance can act on it
                // too.
                if (CmdInfo.RequestTSModeChange) {
                    frm.RequestTSModeChange = true;
                }
                Application.Run(frm);

                // Reached only after the main form closes, freeing the name for a later launch.
                OneInstMutex.ReleaseMutex();
                return;
            } else {
                // A zero handle means no top-level window has that title, so both steps below are
                // skipped.
                IntPtr hWnd = WinAPIs.FindWindow(null, Strings.Txt_GManager);
                if (CmdInfo.RequestTSModeChange && hWnd.ToInt32() > 0) {
                    WinAPIs.PostMessage(hWnd, WM_TSMC, IntPtr.Zero, IntPtr.Zero);
                }
                if(hWnd.ToInt32() > 0) {
                    WinAPIs.ShowWindow(hWnd, WinAPIs.SW_SHOWNORMAL);
                    WinAPIs.SetForegroundWindow(hWnd);
                }
            }
        }


        /// <summary>
        /// FontOption
        /// </summary>
        /// <returns>
        /// Font Name.
        /// </returns>
        static internal string FontOption() {
            return "Segoe UI";
        }
    }

    #region "Command Line Parser class"
    /// <summary>
    /// Parsing keeps the first value seen for each name, and lookups for absent names return null.
    /// </summary>
    class CmdLineParser {
        private System.Collections.Specialized.StringDictionary Params;

        /// <summary>
        /// Constructs CmdLine
        /// </summary>
        public CmdLineParser(string[] args) {
            // Dictionary of command line strings
            Params = new System.Collections.Specialized.StringDictionary();

            // Regex must be compiled for better performance
            System.Text.RegularExpressions.Regex Spliter = new System.Text.RegularExpressions.Regex(@"^-{1,2}|^/|=|:",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

            // Strips one optional quote from each end, so "'abc'" yields abc.
            System.Text.RegularExpressions.Regex Remover = new System.Text.RegularExpressions.Regex(@"^['""]?(.*?)['""]?$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

            // Holds a switch name still waiting for a value from the next argument.
            string Parameter = null;
            string[] parts;
            foreach(string Txt in args) {
                // Values are lowercased too, not just names.
                string TxtLower = Txt.ToLower();
                // Look for new parameters (-,/ or --) and a
                // possible enclosed value (=,:)
                parts = Spliter.Split(TxtLower, 3);

                switch(parts.Length) {
                    case 1:
                        // A bare value fills the pending switch and is ignored when no switch is
                        // pending.
                        if(Parameter != null) {
                            if(!Params.ContainsKey(Parameter)) {
                                parts[0] = Remover.Replace(parts[0], "$1");
                                Params.Add(Parameter, parts[0]);
                            }
                            Parameter = null;
                        }
                        break;
                    case 2:
                        // A new switch turns any pending one into a flag, so "-gps -com3" stores
                        // gps=true and com3=true.
                        if(Parameter != null) {
                            if(!Params.ContainsKey(Parameter)) {
                                Params.Add(Parameter, "true");
                            }
                        }
                        Parameter = parts[1];
                        break;
                    case 3:
                        if(Parameter != null) {
                            if(!Params.ContainsKey(Parameter)) {
                                Params.Add(Parameter, "true");
                            }
                        }
                        Parameter = parts[1];
                        // An inline value such as "-port:5" is stored at once, leaving nothing
                        // pending.
                        if(!Params.ContainsKey(Parameter)) {
                            parts[2] = Remover.Replace(parts[2], "$1");
                            Params.Add(Parameter, parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }
            // A switch given as the last argument becomes a flag.
            if(Parameter != null) {
                if(!Params.ContainsKey(Parameter)) {
                    Params.Add(Parameter, "true");
                }
            }
        }

        /// <summary>
        /// Returns the top level value: the command line param
        /// </summary>
        public string this[string option] {
            get { return Params[option]; }
        }

        public bool Debug {
            // True only for the exact value "true", so "-debug yes" yields false.
            get { return (Params["debug"] == "true") ? true : false; }
        }

        public bool RequestTSModeChange {
            get { return (Params["tsmc"] == "true") ? true : false; }
        }

        public string DebugGpsCom {
            get {
                string com = "";
                // Returns the first of COM1 to COM39 given as a flag, or "" when gps is unset or
                // no port was given. The lookup matches the lowercased keys because
                // StringDictionary keys are case-insensitive.
                if(Params["gps"] == "true") {
                    string prefix = "COM";
                    for(int i = 1; i < 40; ++i) {
                        if(Params[prefix + i.ToString()] == "true") {
                            com = prefix + i.ToString();
                            break;
                        }
                    }
                }
                return com;
            }
        }


        /// <summary>
        /// CmdParameterCount
        /// </summary>
        public int ParameterCount {
            // Counts distinct names, since duplicate switches are dropped.
            get { return Params.Count; }
        }
    }
    #endregion
}
