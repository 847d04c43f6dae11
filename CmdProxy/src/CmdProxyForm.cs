/*
 * Runs one command passed in by the caller and then closes itself. The constructor maps the
 * command string to one of four outcomes: a process to start, a folder to open, a helper routine,
 * or a settings change. A hidden 10x10 form stays alive only until its timer closes it.
 * Quick-button codes P1 to P5 take their path, folder flag and arguments from stored settings, and
 * any command not listed is treated as a file path to start. The Load handler starts the timer,
 * its tick closes the form, and power-mode events stop and restart that timer around suspend and
 * resume.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using LANTEBEX.WinAPI;
using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;
using static LANTEBEX.Util.LantebexReg;
using LANTEBEX.Util.Mtclwcp;

namespace CmdProxy
{
    /// <summary>
    /// Hidden form that exists only to give the launch code a WinForms thread for message boxes,
    /// then closes itself on a timer.
    /// </summary>
    public class CmdProxyForm : Form
    {
        /// <summary>
        /// On Windows versions with a major number below 6, the older power-scheme and powercfg
        /// battery-alarm branches run. From 6 upward, the PP, BCAON and BCAOFF cases start nothing.
        /// </summary>
        const int VistaMajorNumber = 6;
        const int X64RUN_WParam = 3005;
        const int X64RUN_DataFlag = 201012;
        String X64Run_Title = "__Launch_X64_Program__";

        /// <summary>
        /// Stopping the close timer on suspend and starting it again on resume makes the countdown
        /// begin afresh after wake.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                timer1.Stop();
            }
            else if (e.Mode == PowerModes.Resume)
            {
                timer1.Start();
            }
        }
        /// <summary>
        /// Constructor of CmdPrxoyForm. The form is in used to fill the need of winform UI thread of underlaying api (MessageBox...)
        /// The quick button launch will be done in this form's constructor
        /// </summary>
        /// <param name="cmd">USB command from LANTEBEX</param>
        public CmdProxyForm(String cmd)
        {
            // Only the P1–P5 cases set this. When it is true, the chosen path is handed to
            // explorer instead of being started.
            bool _IsFolder = false;
            ProcessStartInfo pi = new ProcessStartInfo();
            pi.LoadUserProfile = true;

            // Must run before the switch, because the BCAON case and the power-mode handler both
            // use timer1.
            InitializeComponent();

            SystemEvents.PowerModeChanged += new PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
            // On a 64-bit OS the process environment gets these folder variables before anything
            // is started, so launched children inherit them. Order matters: the next line reads
            // programw6432, which is set here. Example: with SystemDrive C: you get programw6432 =
            // C:\Program Files and commonprogramw6432 = C:\Program Files\Common Files.
            if (Is64BitOS())
            {
                Environment.SetEnvironmentVariable("SessionName", "Console", EnvironmentVariableTarget.Process);
                Environment.SetEnvironmentVariable("programw6432", String.Concat(Environment.GetEnvironmentVariable("SystemDrive"), "\\Program Files"), EnvironmentVariableTarget.Process);
                Environment.SetEnvironmentVariable("commonprogramw6432", String.Concat(Environment.GetEnvironmentVariable("programw6432"), "\\Common Files"), EnvironmentVariableTarget.Process);
                // The x86 variants are copied from programfiles and commonprogramfiles as this
                // process sees them. For a 32-bit process under WOW64, those already point at the
                // x86 folders.
                Environment.SetEnvironmentVariable("programfiles(x86)", Environment.GetEnvironmentVariable("programfiles"), EnvironmentVariableTarget.Process);
                Environment.SetEnvironmentVariable("commonprogramfiles(x86)", Environment.GetEnvironmentVariable("commonprogramfiles"), EnvironmentVariableTarget.Process);
            }
            // Any exception from the switch or the shared launch below ends in one message box
            // naming the file and its arguments.
            try
            {
                // Cases that set pi.FileName go on to the shared launch code after the switch.
                // Cases that leave it empty stop at the empty-name check. BCAON and BCAOFF return
                // directly.
                switch (cmd)
                {
                    // P1–P5 differ only in which QuickButton entry they read. A non-empty Setting
                    // wins over Default, and args and isFolder come from the same entry. Example:
                    // P3 with an empty Setting launches P3.Default with P3.args.
                    case "P1":
                        _IsFolder = QuickButton.P1.isFolder;
                        if (String.IsNullOrEmpty(QuickButton.P1.Setting))
                            pi.FileName = QuickButton.P1.Default;
                        else
                            pi.FileName = QuickButton.P1.Setting;
                        pi.Arguments = QuickButton.P1.args;
                        break;
                    case "P2":
                        _IsFolder = QuickButton.P2.isFolder;
                        if (String.IsNullOrEmpty(QuickButton.P2.Setting))
                            pi.FileName = QuickButton.P2.Default;
                        else
                            pi.FileName = QuickButton.P2.Setting;
                        pi.Arguments = QuickButton.P2.args;
                        break;
                    case "P3":
                        _IsFolder = QuickButton.P3.isFolder;
                        if (String.IsNullOrEmpty(QuickButton.P3.Setting))
                            pi.FileName = QuickButton.P3.Default;
                        else
                            pi.FileName = QuickButton.P3.Setting;
                        pi.Arguments = QuickButton.P3.args;
                        break;
                    case "P4":
                        _IsFolder = QuickButton.P4.isFolder;
                        if (String.IsNullOrEmpty(QuickButton.P4.Setting))
                            pi.FileName = QuickButton.P4.Default;
                        else
                            pi.FileName = QuickButton.P4.Setting;
                        pi.Arguments = QuickButton.P4.args;
                        break;
                    case "P5":
                        _IsFolder = QuickButton.P5.isFolder;
                        if (String.IsNullOrEmpty(QuickButton.P5.Setting))
                            pi.FileName = QuickButton.P5.Default;
                        else
                            pi.FileName = QuickButton.P5.Setting;
                        pi.Arguments = QuickButton.P5.args;
                        break;
                    case "OSD": //HOTKEY_EMOSD OSD Setting (On Screen Display)
                        // OSD.exe is started through the message proxy, not through pi. FileName
                        // stays empty, so the shared launch is skipped.
                        LaunchOSD_Admin();
                        break;
                    case "GM": //HOTKEY_GMANAGER G-Manager
                        // Runs GManager.exe from the configured G-Manager folder, with no
                        // arguments.
                        pi.FileName = LANTEBEX.Util.LantebexReg.GManager.Path + "\\GManager.exe";
                        break;
                    case "OSDHF": //HOTKEY_EMOSD_HELPFILE OSD Help File
                        LaunchOSDHelpFile(true);
                        break;
                    case "GMHF": //HOTKEY_GMANAGER_HELPFILE G-Manager Help File
                        LaunchGMHelpFile(true);
                        break;
                    // Before Vista, an enabled used mode selects a fixed scheme. Otherwise the
                    // scheme number comes from the used mode's power-scheme item.
                    case "PP": //HOTKEY_POWER_SCHEME Power Saving
                        if (System.Environment.OSVersion.Version.Major < VistaMajorNumber) // Vista = v6.0, OS lower than vista don't support Power Management API
                        {
                            if (LANTEBEX.Util.LantebexReg.Eco.UsedMode.UModeEnabled) //If UsedMode Enabled
                                LANTEBEX.WinAPI.WinAPIs.SetActivePwrScheme(5, IntPtr.Zero, IntPtr.Zero); //UserDefinedMode
                            else
                                LANTEBEX.WinAPI.WinAPIs.SetActivePwrScheme((uint)((LANTEBEX.Util.LantebexReg.Eco.CMode.CModeItem)LANTEBEX.Util.LantebexReg.Eco.UsedMode.PowerScheme).Setting, IntPtr.Zero, IntPtr.Zero); //changeMode --> Power Schema
                        }
                        break;
                    // Tries camera launchers in order and stops at the first whose result is above
                    // zero. First the Windows camera app, if the setting allows it and the app
                    // exists. Then the UAP camera. Then the Windows camera app regardless of the
                    // setting. A success breaks out with FileName empty, so nothing else starts.
                    case "GCAM":
                        try
                        {
                            if (System.Environment.OSVersion.Version.Major >= 10)
                            {
                                bool bisWindowsCameraExist = WelmeVo.UAP.UapExtension.IsUapWinCameraExist();
                                if ((LANTEBEX.Util.LantebexReg.Osd.UseUapWinCam) && (bisWindowsCameraExist))
                                {
                                    int bret = WelmeVo.UAP.UapExtension.OpenAppx("Microsoft.WindowsCamera_8wekyb3d8bbwe", "");
                                    if (bret > 0) break;
                                }
                                if (WelmeVo.UAP.UapExtension.IsUapGCameraExist())
                                {
                                    int iLaunchResult = WelmeVo.UAP.UapExtension.OpenUapGCamera(true);
                                    if (iLaunchResult > 0)
                                        break;                                   
                                }
                                if(bisWindowsCameraExist) {
                                    int iLaunchResult = WelmeVo.UAP.UapExtension.OpenAppx("Microsoft.WindowsCamera_8wekyb3d8bbwe", "");
                                    if (iLaunchResult > 0)
                                        break;
                                 }
                            }
                            // Reached on Windows before 10, or when no camera app launch
                            // succeeded. The App Paths entry supplies an executable for the shared
                            // launch code.
                            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\Privobex-Camera.exe");
                            if (key != null)
                            {
                                // INSTALLDIR is used as the file to start. If the value is missing
                                // the cast gives null, and the empty-name check after the switch
                                // ends the command.
                                pi.FileName = (string)key.GetValue("INSTALLDIR");
                                key.Close();
                                pi.Arguments = "-s";
                            }
                        }
                        catch (Exception) { } //Even if an error occurs in GCAM, there is no need to configure it.
                        break;
                    case "WINCAM":
                        try
                        {
                            if (System.Environment.OSVersion.Version.Major >= 10)
                            {
                                // The launch result is ignored here. Only exceptions are recorded,
                                // written to the event log under this assembly's name.
                                WelmeVo.UAP.UapExtension.OpenAppx("Microsoft.WindowsCamera_8wekyb3d8bbwe", "");
                            }
                        }
                        catch (Exception e)
                        {
                            EventLog.WriteEntry(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, e.Message);
                        }
                        break;
                    case "GCAMUAPEXEMPT": //done in Main
                        break;
                    case "PENTOUCH": //HOTKEY_PENTOUCH Tableit PC Settings
                        if (Native.GetSystemMetrics(Native.SM_MAXIMUMTOUCHES) >= 0) //TabletPC.cpl
                        {
                            pi.FileName = "rundll32.exe"; //rundll32.exe shell32.dll,Control_RunDLL TabletPC.cpl 
                            pi.Arguments = "shell32.dll,Control_RunDLL TabletPC.cpl";
                            pi.WorkingDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                        }
                        break;
                    case "IGFXCFG": //HOTKEY_IGFX Intel Graphics Media Accelerator Configuration
                        // FileName is set only when igfxcfg.exe exists in the system folder.
                        // Otherwise the command ends with nothing started.
                        if (File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + @"\igfxcfg.exe"))
                        {
                            pi.FileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System) + @"\igfxcfg.exe"; //igfxcfg /SchemeName:Default
                            pi.Arguments = "/SchemeName:Default";
                        }
                        break;
                    // Before Vista, this runs powercfg twice, hidden and 100 ms apart, to turn on
                    // the critical and then the low battery alarm. Errors are ignored. The timer
                    // interval drops to 2000 ms, so the form closes sooner than the 3000 ms
                    // default.
                    case "BCAON":
                        if (System.Environment.OSVersion.Version.Major < VistaMajorNumber) // Vista = v6.0, OS lower than vista don't support Power Management API
                        {
                            timer1.Interval = 2000;
                            try
                            {
                                pi.FileName = "powercfg.exe";
                                pi.Arguments = "/B critical /Activate on";
                                pi.WindowStyle = ProcessWindowStyle.Hidden;
                                Process.Start(pi);
                                Thread.Sleep(100);
                                pi.Arguments = "/B low /Activate on";
                                pi.WindowStyle = ProcessWindowStyle.Hidden;
                                Process.Start(pi);
                            }
                            catch { }
                        }
                        // Returning skips the shared launch code after the switch. The form still
                        // loads and closes on its timer.
                        return;
                    // Mirror of BCAON that turns both alarms off. It leaves the timer at its 3000
                    // ms interval.
                    case "BCAOFF":
                        if (System.Environment.OSVersion.Version.Major < VistaMajorNumber) // Vista = v6.0, OS lower than vista don't support Power Management API
                        {
                            try
                            {
                                pi.FileName = "powercfg.exe";
                                pi.Arguments = "/B critical /Activate off";
                                pi.WindowStyle = ProcessWindowStyle.Hidden;
                                Process.Start(pi);
                                Thread.Sleep(100);
                                pi.Arguments = "/B low /Activate off";
                                pi.WindowStyle = ProcessWindowStyle.Hidden;
                                Process.Start(pi);
                            }
                            catch { }
                        }
                        return;
                    case "OSK": //HOTKEY_OSK
                        // osk.exe is given as a bare name with no arguments. File.Exists only sees
                        // a relative name, so the working-directory branch below usually does not
                        // apply.
                        pi.FileName = @"osk.exe";
                        pi.Arguments = null;
                        break;
                    case "TSCREEN":
                        // Polls the service until a HELLO sent over the proxy gets a reply with a
                        // non-zero flag. Each failed round refreshes the service status. If the
                        // service is running or start-pending, it waits 3 s. Otherwise it tries to
                        // stop the service, starts it and waits 3 s. The loop has no retry limit.
                        ServiceController sc = new ServiceController("LANTEBEX Service");
                        // The proxy name joins OSD- with the active console session id, for
                        // example OSD-1 for session 1.
                        LantebexMsgProxy mmp = new LantebexMsgProxy("OSD-" + LANTEBEX.WinAPI.WinAPIs.WTSGetActiveConsoleSessionId().ToString());
                        mmp.Connect(false);
                        LANTEBEX.Util.MessageMgr.MessageStruct ret = mmp.SendCommand2(LANTEBEX.Util.MessageMgr.CommandSet.HELLO.ToString());
                        while ((ret == null) || (ret.flag == 0))
                        {
                            // The controller keeps the status it first read until Refresh.
                            sc.Refresh();
                            if ((sc.Status == ServiceControllerStatus.Running)
                            || (sc.Status == ServiceControllerStatus.StartPending))
                            {
                                Thread.Sleep(3000);
                            }
                            else
                            {
                                try
                                {
                                    // Stop errors are swallowed so that Start still runs.
                                    sc.Stop();
                                    Thread.Sleep(500);
                                }
                                catch { }
                                sc.Start();
                                Thread.Sleep(3000);
                            }
                            ret = mmp.SendCommand2(LANTEBEX.Util.MessageMgr.CommandSet.HELLO.ToString());
                        }
                        // Once the service answers, GTSSTATE is queried. If ds1 is NONE, the
                        // touch-screen item of each of the first four modes is marked invalid.
                        ret = mmp.SendCommandEX(LANTEBEX.Util.MessageMgr.CommandSet.GTSSTATE);
                        if (ret.ds1 == DeviceState.NONE)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                ((LANTEBEX.Util.LantebexReg.Eco.CMode.CModeItem)LANTEBEX.Util.LantebexReg.Eco.Modes[i].TouchScreen).ItemValid = false;
                            }
                        }

                        // Both the service controller and the proxy are closed before the break.
                        // FileName stays empty, so nothing is launched.
                        sc.Close();
                        mmp.Close();
                        break;
                    default:
                        // Any other command is used as a file name or path to start. A string that
                        // cannot be started ends in the exception message box below.
                        pi.FileName = cmd;
                        break;
                }
                // An empty FileName means the case already did its work or found nothing to run.
                if (String.IsNullOrEmpty(pi.FileName)) return;
                if (_IsFolder)
                {
                    // The folder path is passed to explorer as its argument. pi.Arguments is not
                    // used for folders.
                    Process.Start("explorer", pi.FileName);
                }
                else
                {
                    // For an existing file, the file's own folder becomes the working directory
                    // and the shell is bypassed. A path that does not exist keeps the default
                    // shell-execute setting.
                    if (File.Exists(pi.FileName))
                    {
                        FileInfo fi = new FileInfo(pi.FileName);
                        if (fi.DirectoryName != null)
                        {
                            pi.WorkingDirectory = fi.DirectoryName;
                            pi.UseShellExecute = false;
                        }
                    }
                    // If a direct start fails, it is retried once through the shell. A failure
                    // with the shell already in use is rethrown to the outer message box.
                    try
                    {
                        Process.Start(pi);
                    }
                    catch (Exception ex)
                    {
                        if (!pi.UseShellExecute)
                        {
                            pi.UseShellExecute = true;
                            Process.Start(pi);
                        }
                        else
                            throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message depends on the folder flag: folders report only the path, programs
                // also report their arguments.
                if (_IsFolder)
                {
                    MessageBox.Show("Exception of open folder '" + pi.FileName + "': " + ex.Message);
                }
                else
                {
                    MessageBox.Show("Exception of run command '" + pi.FileName + "'; args = " + pi.Arguments + " : " + ex.Message );
                }
            }
        }

        /// <summary>
        /// The timer is stopped before Close so the tick fires only once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.Close();
        }

        /// <summary>
        /// The countdown starts only once the form has loaded. It uses the 3000 ms set in
        /// InitializeComponent, or 2000 ms if BCAON changed it.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Start();
        }

        /// <summary>
        /// Builds the OSD help path, preferring a copy in the language subfolder and falling back
        /// to the OSD folder itself. PDFs open through the shell, and XPS or CHM files open through
        /// hh. Any other extension opens nothing. Example: HelpFile EMOSD.PDF, language en, no PDF
        /// support gives Path\en\emosd.xps if that exists, else Path\emosd.xps.
        /// </summary>
        void LaunchOSDHelpFile(bool IsWarning)
        {             
            #region Execute help file in the folder of language first.

            string Link;

            string _HelpFile = Osd.HelpFile.ToLower();
            if (_HelpFile.Equals(string.Empty))
                return;
            // The type test is a substring match anywhere in the lower-cased name, not a check of
            // the final extension.
            bool _IsPDF = _HelpFile.Contains(".pdf");
            if (_IsPDF && !ClassRoot.IsPDFSuppot)
            {
                _HelpFile = _HelpFile.Replace(".pdf", ".xps");
                _IsPDF = false;
            }
            bool _IsXPS = _HelpFile.Contains(".xps");
            bool _IsCHM = _HelpFile.Contains(".chm");   

            Link = Osd.Path + "\\" + Osd.Language + "\\" + _HelpFile;
            // The fallback path is not checked for existence. A missing file shows up as a start
            // failure, which produces a message box only when IsWarning is true.
            if (!File.Exists(Link))
                Link = Osd.Path + "\\" + _HelpFile;

            try
            {
                if (_IsPDF)
                {
                    Process.Start(Link);
                }
                else if (_IsXPS || _IsCHM) //Help File
                {
                    Process.Start("hh", Link);
                }
            }
            catch (Exception ex) //if EMOSD.pdf is not found
            {
                if (IsWarning)
                {
                    MessageBox.Show("Exception of open help file '" + Link + "': " + ex.Message);
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses the same name handling as the OSD help. When Osd.Language is empty, the language
        /// folder comes from the first two letters of the current UI culture, for example en from
        /// en-US. If neither candidate file exists, it opens the OSD help file instead.
        /// </summary>
        void LaunchGMHelpFile(bool IsWarning)
        {                                
            #region Execute help file in the folder of language first.
            string Link;
            string _HelpFile = GManager.HelpFile.ToLower();
            if (_HelpFile.Equals(string.Empty))
                return;
            bool _IsPDF = _HelpFile.Contains(".pdf");
            if (_IsPDF && !ClassRoot.IsPDFSuppot)
            {
                _HelpFile = _HelpFile.Replace(".pdf", ".xps");
                _IsPDF = false;
            }
            bool _IsXPS = _HelpFile.Contains(".xps");
            bool _IsCHM = _HelpFile.Contains(".chm");
            if (String.IsNullOrEmpty(Osd.Language))
                Link = GManager.Path + "\\" + System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2) + "\\" + _HelpFile;
            else
                Link = GManager.Path + "\\" + Osd.Language + "\\" + _HelpFile;
            if (!File.Exists(Link))
                Link = GManager.Path + "\\" + _HelpFile;
            if (File.Exists(Link))
            {
                try
                {
                    if (_IsPDF)
                    {
                        Process.Start(Link);
                    }
                    else if (_IsXPS || _IsCHM)
                    {
                        Process.Start("hh", Link);
                    }
                }
                catch (Exception ex)
                {
                    if (IsWarning)
                    {
                        MessageBox.Show("Exception of open help file '" + Link + "': " + ex.Message);
                    }
                }
            }
            else //Don't find GMHelpFile in G-Manager Path, execute OSD Help File
            {
                LaunchOSDHelpFile(IsWarning);
            } 

            #endregion
        }

        /// <summary>
        /// Asks the service through the message proxy to run OSD.exe from this program's folder. It
        /// tries up to five times, 500 ms apart, until a reply has a non-zero flag. Send errors
        /// count as a failed try, and the proxy is disposed after the loop.
        /// </summary>
        void LaunchOSD_Admin()
        {
            LANTEBEX.Util.MessageMgr.MessageStruct ret = null;
            LantebexMsgProxy mmp = new LantebexMsgProxy("CmdProxy");
            mmp.Connect(false);
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    ret = mmp.SendCommandEX(LANTEBEX.Util.MessageMgr.CommandSet.RUNEXE, Path.GetDirectoryName(Application.ExecutablePath) + @"\OSD.exe");
                }
                catch { }

                if ((ret != null) && (ret.flag != 0))
                    break;
                Thread.Sleep(500);
            }
            mmp.Dispose();
        }

        #region API, DLL, Prototype, Object...

        /// <summary>
        /// A 64-bit process means a 64-bit OS. A 32-bit process asks IsWow64Process, which reports
        /// true only when running under WOW64. If that call fails, or the major version is below 5,
        /// it returns false.
        /// </summary>
        static bool Is64BitOS()
        {
            if (Environment.OSVersion.Version.Major >= 5)
            {
                if (IntPtr.Size > 4) return true;
                else
                {
                    bool isWow64;
                    if (WinAPIs.IsWow64Process(Process.GetCurrentProcess().Handle, out isWow64))
                        return isWow64;
                }
            }
            return false;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Swallows exceptions raised while processing window messages.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                base.WndProc(ref m);
            }
            catch { }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form is 10x10, borderless and kept out of the taskbar. Its back color equals
        /// TransparencyKey, so its surface is see-through. The timer starts at 3000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // timer1
            //
            this.timer1.Interval = 3000;
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(193)))), ((int)(((byte)(252)))));
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(193)))), ((int)(((byte)(252)))));
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Closes the form when it ticks. The power-mode handler stops and starts it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;

    }
    /// <summary>
    /// Holds the user32 GetSystemMetrics import and metric index constants. Only SM_MAXIMUMTOUCHES
    /// is read in this file.
    /// </summary>
    class Native
    {
        #region User32

        public static readonly int SM_MAXIMUMTOUCHES = 95;
        public static readonly int SM_CONVERTIBLESLATEMODE = 8195;
        public static readonly int SM_TABLETPC = 86;

        /// <summary>
        /// Returns the system metric for nIndex. For SM_MAXIMUMTOUCHES, that is the maximum number
        /// of touch contacts, and 0 when there is no touch input.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
        public static extern int GetSystemMetrics(int nIndex);

        #endregion
    }

}
