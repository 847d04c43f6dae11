/*
 * Runs a battery gauge reset from a fixed dialog and shows its progress as four step dots and a
 * progress bar. Load creates the log folder and picks a time-stamped log name. Shown records the
 * starting battery percentage, switches off the low and critical battery actions, tells the
 * service to start, starts the timer and writes the log header. Timer ticks poll the service,
 * append log rows, keep the system awake and redraw the steps until the mode reads 0. Any close
 * that is not cancelled sends the stop command and restores the battery actions.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using LANTEBEX.WinAPI;
using LANTEBEX.Util.Mtclwcp;
using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;

using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager
{
    public class GMGaugeResetForm : Form
    {
        #region -- General Variables --
        /// <summary>
        /// Hold what the Vista power-scheme setters return when DisableBattCriticalAction sets both
        /// actions to 0; EnableBattCriticalAction writes these values back.
        /// </summary>
        private int OriginalBattCriticalActIndex;    // From Power Scheme Setting
        private int OriginalBattLowActIndex;         // From Power Scheme Setting
        /// <summary>
        /// Set only on the Vista-and-later path, so a close before the actions were switched off
        /// does not write the default 0 into both actions.
        /// </summary>
        private bool OriginalBattActIndexesSaved;    // Set once the two above are read
        /// <summary>
        /// Created and connected in the constructor, used by Shown, the timer and FormClosing, and
        /// disposed in Dispose.
        /// </summary>
        private LantebexMsgProxy GarroLorMgr;           // Service Agent
        /// <summary>
        /// Both replies stay null until the first polling tick; the tick handler skips the display
        /// update while either is null.
        /// </summary>
        private MessageStruct cRet1;                 // Send_GetBattPercentage
        private MessageStruct cRet2;                 // Send_GetGaugeResetMode
        /// <summary>
        /// Runs 0 to 99 and wraps. With a 2000 ms interval, multiples of 5 poll every 10 s,
        /// multiples of 30 add power details, and even or odd values pick the blinking dot image.
        /// </summary>
        private int TickCount;                       // Timer Count
        /// <summary>
        /// Replaced by the service reading in Shown; it is the baseline and divisor for the first
        /// discharge step.
        /// </summary>
        private int BatteryPercentageBeforeGaugeReset = 100; // Battery Percentage before Gauge Reset

        /// <summary>
        /// Appended to the common application data folder, both for creating the folder and for
        /// building LogPath.
        /// </summary>
        private string _ProgramDataPath = @"\Privobex\Privobex Utility";
        private string _GaugeResetLogBaseName = "GaugeReset";
        private string _LogName;
        /// <summary>
        /// This starting value is overwritten by UpdateLogFileName at Load and again at Shown, so
        /// rows go to the time-stamped file.
        /// </summary>
        private string LogPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\GManager\GaugeResetLog.txt";
        #endregion
        //-----------------------------------------------------------------------------------------------------
        #region -- Win32 Service --//

        public GMGaugeResetForm()
        {
            InitializeComponent();

            // Only the form's direct child controls get the new font; see SetProgramFontName.
            SetProgramFontName(this, Program.FontName);
            // Scales the form and its children by current DPI over 96. At 144 DPI the factor is
            // 1.5, so the 394 x 254 client area grows to about 591 x 381. AutoScaleMode is None,
            // so this manual scaling is the only scaling done.
            SizeF factor = new SizeF(GetDpiFactor());
            Scale(factor);
            this.AutoScaleDimensions = new SizeF(GetDpi());

            // Connected here so the proxy is ready before Shown sends its first command.
            GarroLorMgr = new LantebexMsgProxy("GaugeReset");
            GarroLorMgr.Connect(false);
        }

        /// <summary>
        /// Set the font of controls not support Unicode
        /// </summary>
        /// <param name="parent"></param>
        protected void SetProgramFontName(Control parent, string fontName)
        {
            // Not recursive: controls nested inside containers keep their old font. Each control
            // gets a new Font with the same size, style and unit.
            foreach (Control ctl in parent.Controls)
            {
                Font ModifiedFont = new Font(fontName, ctl.Font.Size, ctl.Font.Style, ctl.Font.Unit);
                ctl.Font = ModifiedFont;
            }
        }

        /// <summary>
        /// Current Screen DPI.
        /// </summary>
        /// <returns></returns>
        private PointF GetDpi()
        {
            float _dpiX = 0;
            float _dpiY = 0;

            // CreateGraphics needs the window handle; the Graphics is disposed in finally even if
            // reading DPI throws.
            Graphics DpiPoint = CreateGraphics();
            try
            {
                _dpiX = DpiPoint.DpiX;
                _dpiY = DpiPoint.DpiY;
            }
            finally
            {
                DpiPoint.Dispose();
            }
            return new PointF(_dpiX, _dpiY);
        }

        /// <summary>
        /// 96 DPI is considered 100% scale.<br></br>
        /// You can then compare the current value to 96 to determine the scale factor.
        /// </summary>
        /// <returns></returns>
        private PointF GetDpiFactor()
        {
            // Example: at 120 DPI this returns 1.25 on each axis.
            float _defaultDpi = 96;
            PointF dpiPoint = GetDpi();
            return new PointF(dpiPoint.X / _defaultDpi, dpiPoint.Y / _defaultDpi);
        }
        #endregion
        //-----------------------------------------------------------------------------------------------------
        #region -- LogFile --

        private void GMGaugeResetForm_Load(object sender, EventArgs e)
        {
            // Check Program Data Path
            CheckGaugeResetLogEnvironment();
            // Create Log File Name with current Date-Time
            UpdateLogFileName();
        }

        /// <summary>
        /// Check if the folder exist.<br></br>
        /// Create log directory in program data directory for writing power log.
        /// </summary>
        private void CheckGaugeResetLogEnvironment()
        {
            // CreateDirectory also creates any missing parent folders of this path.
            string ProgramDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + _ProgramDataPath;
            if (!Directory.Exists(ProgramDataPath))
                Directory.CreateDirectory(ProgramDataPath);
        }

        private void UpdateLogFileName()
        {
            DateTime dt = DateTime.Now;
            // Builds a name like GaugeReset-YYYYMMDDhhmmss.log, padding every field after the year
            // to two digits. Two calls within the same second give the same name.
            _LogName = _GaugeResetLogBaseName + string.Format("-{0}{1:00}{2:00}{3:00}{4:00}{5:00}.log", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            LogPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + _ProgramDataPath + @"\" + _LogName;
        }
        #endregion
        //-----------------------------------------------------------------------------------------------------
        #region -- Win API --

        private void DisableBattCriticalAction()
        {
            // Major version above 5 means Vista or later. Each setter's return value is kept as
            // the original action, and both actions are set to 0.
            if (Environment.OSVersion.Version.Major > 5)
            {// from Windows Vista
                OriginalBattCriticalActIndex = VistaPowerScheme.SetCriticalBatteryAction(0);
                OriginalBattLowActIndex = VistaPowerScheme.SetLowBatteryAction(0);
                OriginalBattActIndexesSaved = true;
            }
            else
            {
                try
                {
                    // Two powercfg commands turn off the critical and low alarms. Neither is
                    // awaited, and any exception is swallowed so the run goes on. The original
                    // settings are not read on this path.
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = "powercfg.exe";
                    myProcess.StartInfo.Arguments = " /B critical /ACTIVATE OFF";
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                    myProcess.StartInfo.FileName = "powercfg.exe";
                    myProcess.StartInfo.Arguments = " /B low /ACTIVATE OFF";
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                }
                catch { }
            }
        }

        /// <summary>
        /// Mirrors DisableBattCriticalAction. On older systems both alarms are switched back on,
        /// whatever they were before.
        /// </summary>
        private void EnableBattCriticalAction()
        {
            if (Environment.OSVersion.Version.Major > 5)
            {// from Windows Vista
                // Nothing to hand back if they were never switched off.
                if (!OriginalBattActIndexesSaved)
                    return;
                VistaPowerScheme.SetCriticalBatteryAction(OriginalBattCriticalActIndex);
                VistaPowerScheme.SetLowBatteryAction(OriginalBattLowActIndex);
            }
            else
            {
                try
                {
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = "powercfg.exe";
                    myProcess.StartInfo.Arguments = " /B critical /ACTIVATE ON";
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                    myProcess.StartInfo.FileName = "powercfg.exe";
                    myProcess.StartInfo.Arguments = " /B low /ACTIVATE ON";
                    myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    myProcess.Start();
                }
                catch { }
            }
        }
        #endregion
        //-----------------------------------------------------------------------------------------------------
        #region -- Execution --

        private void GMGaugeResetForm_Shown(object sender, EventArgs e)
        {
            // Any failure in the start sequence is shown as two message boxes, one with the
            // message and one with the stack trace. The timer may not be running afterwards.
            try
            {
                // Remember battery status.
                MessageStruct cRet = GarroLorMgr.SendCommandEX(CommandSet.GBATTPER);
                // This reading is the baseline the first step measures its discharge against.
                BatteryPercentageBeforeGaugeReset = cRet.int1;

                // Disable Critical-Battery and Low-Battery actions to prevent system sleep while executing gauge reset.
                DisableBattCriticalAction();

                // Run service to start execution
                GarroLorMgr.SendCommandEX(CommandSet.STARTBATTLEARN);
                // The first tick comes 2000 ms later, so the header below is normally written
                // before any row. That first tick, with TickCount 0, both polls and adds power
                // details.
                UpdateTimer.Start();
                // Renames the log with the Shown time, so header and rows share this file rather
                // than the one named at Load.
                UpdateLogFileName();

                // Log File format
                try
                {
                    // Append is false, so an existing file with this name is overwritten. Header
                    // write failures are ignored.
                    StreamWriter sw = new StreamWriter(LogPath, false);
                    sw.WriteLine("-----------------------------------------------------------");
                    sw.WriteLine("G-Manager Gauge Reset Log File");
                    sw.WriteLine("Build Time: " + DateTime.Now.ToString());
                    sw.WriteLine("Battery Percentage: " + BatteryPercentageBeforeGaugeReset.ToString() + "%");
                    sw.WriteLine("-----------------------------------------------------------");
                    sw.WriteLine("Time                     L Mode  B % ");
                    sw.WriteLine("-----------------------------------------------------------");
                    sw.Flush();
                    sw.Close();
                }
                catch { };
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show(ex.StackTrace.ToString());
            }
        }

        private void GMGaugeResetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is enabled only while a run is in progress: Shown starts it and the finish
            // branch of the tick stops it. Only then is confirmation asked.
            if (UpdateTimer.Enabled)
            {
                if (Environment.OSVersion.Version.Major > 5)
                {
                    // On Vista and later a TaskDialog with OK and Cancel is shown; any result
                    // other than OK cancels the close.
                    if (WinAPIs.TaskDialog(this.Handle, IntPtr.Zero, LANTEBEX.GManager.Lang.Strings.GR_Txt_Cancel, LANTEBEX.GManager.Lang.Strings.GR_Desc_Cancel,
                        null, TaskDialogButtons.OK | TaskDialogButtons.Cancel, TaskDialogIcon.Warning) != TaskDialogResult.OK)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Older systems use a Yes/No message box; anything but Yes keeps the form
                    // open.
                    if (MessageBox.Show(LANTEBEX.GManager.Lang.Strings.GR_Desc_Cancel, LANTEBEX.GManager.Lang.Strings.GR_Txt_Cancel, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }

            try
            {  // Clear previous gauge reset mode
                // Reached on every close that is not cancelled, including after a finished run.
                // The power actions are restored even if the clear command throws.
                try
                {
                    GarroLorMgr.SendCommandEX(CommandSet.STOPBATTLEARN);
                }
                finally
                {
                    EnableBattCriticalAction();
                }
            }
            catch (Exception) { }
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the confirmation and stop command apply to the button
            // as well.
            this.Close();
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Service polling, logging and the idle-timer reset happen every fifth tick, which
                // is every 10 s.
                if (TickCount % 5 == 0)
                {
                    // Battery status
                    cRet1 = GarroLorMgr.SendCommandEX(CommandSet.GBATTPER);
                    // Gauge reset mode
                    cRet2 = GarroLorMgr.SendCommandEX(CommandSet.GBATTLEARNSTATE);

                    try
                    {
                        // Opens in append mode and closes each time, so rows are added after the
                        // header written by Shown.
                        StreamWriter sw = new StreamWriter(LogPath, true);
                        string info = "";
                        // Every 30th tick (60 s) the row also gets AC line status, the active
                        // scheme name, and the low and critical actions as read back from the
                        // active scheme. At the wrap the gap shrinks: from 90 to 0 is 10 ticks,
                        // which is 20 s.
                        if (TickCount % 30 == 0)
                        {
                            SYSTEM_POWER_STATUS sps = new SYSTEM_POWER_STATUS();
                            WinAPIs.GetSystemPowerStatus(ref sps);
                            Guid activeGuid = VistaPowerScheme.GetActiveScheme();
                            int BLA = VistaPowerScheme.GetLowBatteryAction(activeGuid);
                            int BCA = VistaPowerScheme.GetCriticalBatteryAction(activeGuid);
                            string schemeName = VistaPowerScheme.GetSchemeFriendlyName(activeGuid);
                            info = string.Format("AC:{0};{1};BLA:{2};BCA:{3}]", sps.ACLineStatus.ToString(), schemeName, BLA.ToString(), BCA.ToString());
                        }
                        // Tab-separated row: time, mode, battery percentage, then the optional
                        // power details.
                        sw.WriteLine(string.Format("{0}\t{1}\t{2}%\t{3}", DateTime.Now.ToString(), cRet2.int1.ToString(), cRet1.int1.ToString(), info));
                        sw.Flush();
                        sw.Close();
                    }
                    catch{ };

                    // Reset system idle timer
                    WinAPIs.SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_DISPLAY_REQUIRED);
                }

                // Service is not available. It could be uninitialized or service error.
                if (cRet1 == null || cRet2 == null)
                    return;

                // The display branches on the polled mode. Values 3, 7 and 9 light steps one to
                // three, and 0 marks the finish. Between polls each tick redraws from the last
                // replies, so the dots blink every 2 s while the numbers change every 10 s.
                if (cRet2.int1 == 3)
                {
                    // Example: baseline 80 and current 50 give Percentage 30. The label shows 30 *
                    // 100 / 80 = 37% and the bar 30 / 3 = 10. A current reading above the baseline
                    // is clamped to 0.
                    int Percentage = BatteryPercentageBeforeGaugeReset - cRet1.int1;
                    if (Percentage < 0) Percentage = 0;
                    
                    PicBox_Dot1.Image   = TickCount % 2 == 0 ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                    Label_Progress1.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_DisCharge, Percentage * 100 / BatteryPercentageBeforeGaugeReset);
                    ProBar_Batt.Value = Percentage / 3;
                    
                    PicBox_Dot2.Image    = Properties.Resources.light_gray;
                    Label_Progress2.Text = "";
                    PicBox_Dot3.Image    = Properties.Resources.light_gray;
                    Label_Progress3.Text = "";
                    PicBox_Dot4.Image    = Properties.Resources.light_gray;
                    Label_Progress4.Text = "";
                }
                else if (cRet2.int1 == 7)
                {
                    PicBox_Dot1.Image    = Properties.Resources.light_green_1;
                    Label_Progress1.Text = Strings.GR_Txt_DisCharge + "\r\n(100%)";
                    PicBox_Dot2.Image    = TickCount % 2 == 0 ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                    Label_Progress2.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_Charge, cRet1.int1);
                    // The second step uses the bar range 33 to 66. At 60% the bar is 33 + 60 / 3 =
                    // 53.
                    ProBar_Batt.Value    = 33 + cRet1.int1 / 3;
                    
                    PicBox_Dot3.Image    = Properties.Resources.light_gray;
                    Label_Progress3.Text = "";
                    PicBox_Dot4.Image    = Properties.Resources.light_gray;
                    Label_Progress4.Text = "";
                }
                else if (cRet2.int1 == 9)
                {
                    PicBox_Dot1.Image = PicBox_Dot2.Image = Properties.Resources.light_green_1;
                    Label_Progress1.Text = Strings.GR_Txt_DisCharge + "\r\n(100%)";
                    Label_Progress2.Text = Strings.GR_Txt_Charge + "\r\n(100%)";
                    PicBox_Dot3.Image    = TickCount % 2 == 0 ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                    Label_Progress3.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_DisCharge, 100 - cRet1.int1);
                    // The third step counts discharge from 100. At 40% the label shows 60% and the
                    // bar 66 + 60 / 3 = 86.
                    ProBar_Batt.Value = 66 + (100 - cRet1.int1) / 3;
                    PicBox_Dot4.Image    = Properties.Resources.light_gray;
                    Label_Progress4.Text = "";
                }
                else if (cRet2.int1 == 0 && UpdateTimer.Enabled)
                {   // Execution finish.
                    PicBox_Dot1.Image = PicBox_Dot2.Image = PicBox_Dot3.Image = Properties.Resources.light_green_1;
                    Label_Progress1.Text = Strings.GR_Txt_DisCharge + "\r\n(100%)";
                    Label_Progress2.Text = Strings.GR_Txt_Charge + "\r\n(100%)";
                    Label_Progress3.Text = Strings.GR_Txt_DisCharge + "\r\n(100%)";
                    PicBox_Dot4.Image    = Properties.Resources.light_green_1;
                    Label_Progress4.Text = Strings.GR_Txt_Finish;

                    ProBar_Batt.Value = 100;

                    Button_Cancel.Text = Strings.Menu_Exit;
                    UpdateTimer.Stop();
                }
            }
            catch (Exception)
            {
            }

            // Wrapping at 99 keeps the cycle at 100 ticks. Because 100 is a multiple of 5 and of
            // 2, the poll and blink cadence continue unchanged across the wrap.
            if (TickCount >= 99)
            {   // Reset counter
                TickCount = 0;
            }
            else
                TickCount++;
        }
        #endregion

        /// <summary>
        /// Also disposes the service proxy, which the designer container does not own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (GarroLorMgr != null) GarroLorMgr.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The timer interval set here (2000 ms) fixes the tick timing used throughout.
        /// AutoScaleMode None leaves DPI scaling to the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PicBox_Warning = new System.Windows.Forms.PictureBox();
            this.Txt_ACPower = new System.Windows.Forms.Label();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.ProBar_Batt = new System.Windows.Forms.ProgressBar();
            this.PicBox_Dot1 = new System.Windows.Forms.PictureBox();
            this.PicBox_Dot2 = new System.Windows.Forms.PictureBox();
            this.PicBox_Dot3 = new System.Windows.Forms.PictureBox();
            this.PicBox_Dot4 = new System.Windows.Forms.PictureBox();
            this.PicBox_Line1 = new System.Windows.Forms.PictureBox();
            this.PicBox_Line2 = new System.Windows.Forms.PictureBox();
            this.PicBox_Line3 = new System.Windows.Forms.PictureBox();
            this.Label_Progress1 = new System.Windows.Forms.Label();
            this.Label_Progress2 = new System.Windows.Forms.Label();
            this.Label_Progress3 = new System.Windows.Forms.Label();
            this.Label_Progress4 = new System.Windows.Forms.Label();
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Warning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line3)).BeginInit();
            this.SuspendLayout();
            // 
            // PicBox_Warning
            // 
            this.PicBox_Warning.Image = global::LANTEBEX.GManager.Properties.Resources.icon_warning;
            this.PicBox_Warning.Location = new System.Drawing.Point(178, 12);
            this.PicBox_Warning.Name = "PicBox_Warning";
            this.PicBox_Warning.Size = new System.Drawing.Size(38, 46);
            this.PicBox_Warning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Warning.TabIndex = 0;
            this.PicBox_Warning.TabStop = false;
            // 
            // Txt_ACPower
            // 
            this.Txt_ACPower.Location = new System.Drawing.Point(12, 61);
            this.Txt_ACPower.Name = "Txt_ACPower";
            this.Txt_ACPower.Size = new System.Drawing.Size(370, 20);
            this.Txt_ACPower.TabIndex = 1;
            this.Txt_ACPower.Text = "Do NOT unplug AC power line while executing!";
            this.Txt_ACPower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Location = new System.Drawing.Point(160, 219);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 2;
            this.Button_Cancel.Text = LANTEBEX.GManager.Lang.Strings.Txt_Cancel;
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.Button_Cancel_Click);
            // 
            // ProBar_Batt
            // 
            this.ProBar_Batt.Location = new System.Drawing.Point(37, 182);
            this.ProBar_Batt.Name = "ProBar_Batt";
            this.ProBar_Batt.Size = new System.Drawing.Size(320, 15);
            this.ProBar_Batt.TabIndex = 1;
            // 
            // PicBox_Dot1
            // 
            this.PicBox_Dot1.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot1.Location = new System.Drawing.Point(37, 100);
            this.PicBox_Dot1.Name = "PicBox_Dot1";
            this.PicBox_Dot1.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Dot1.TabIndex = 4;
            this.PicBox_Dot1.TabStop = false;
            // 
            // PicBox_Dot2
            // 
            this.PicBox_Dot2.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot2.Location = new System.Drawing.Point(135, 100);
            this.PicBox_Dot2.Name = "PicBox_Dot2";
            this.PicBox_Dot2.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Dot2.TabIndex = 5;
            this.PicBox_Dot2.TabStop = false;
            // 
            // PicBox_Dot3
            // 
            this.PicBox_Dot3.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot3.Location = new System.Drawing.Point(233, 100);
            this.PicBox_Dot3.Name = "PicBox_Dot3";
            this.PicBox_Dot3.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Dot3.TabIndex = 6;
            this.PicBox_Dot3.TabStop = false;
            // 
            // PicBox_Dot4
            // 
            this.PicBox_Dot4.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot4.Location = new System.Drawing.Point(331, 100);
            this.PicBox_Dot4.Name = "PicBox_Dot4";
            this.PicBox_Dot4.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Dot4.TabIndex = 7;
            this.PicBox_Dot4.TabStop = false;
            // 
            // PicBox_Line1
            // 
            this.PicBox_Line1.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line1.Location = new System.Drawing.Point(63, 112);
            this.PicBox_Line1.Name = "PicBox_Line1";
            this.PicBox_Line1.Size = new System.Drawing.Size(72, 3);
            this.PicBox_Line1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Line1.TabIndex = 8;
            this.PicBox_Line1.TabStop = false;
            // 
            // PicBox_Line2
            // 
            this.PicBox_Line2.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line2.Location = new System.Drawing.Point(161, 112);
            this.PicBox_Line2.Name = "PicBox_Line2";
            this.PicBox_Line2.Size = new System.Drawing.Size(72, 3);
            this.PicBox_Line2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Line2.TabIndex = 9;
            this.PicBox_Line2.TabStop = false;
            // 
            // PicBox_Line3
            // 
            this.PicBox_Line3.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line3.Location = new System.Drawing.Point(259, 112);
            this.PicBox_Line3.Name = "PicBox_Line3";
            this.PicBox_Line3.Size = new System.Drawing.Size(72, 3);
            this.PicBox_Line3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Line3.TabIndex = 10;
            this.PicBox_Line3.TabStop = false;
            // 
            // Label_Progress1
            // 
            this.Label_Progress1.Location = new System.Drawing.Point(12, 129);
            this.Label_Progress1.Name = "Label_Progress1";
            this.Label_Progress1.Size = new System.Drawing.Size(78, 32);
            this.Label_Progress1.TabIndex = 11;
            this.Label_Progress1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Progress2
            // 
            this.Label_Progress2.Location = new System.Drawing.Point(110, 129);
            this.Label_Progress2.Name = "Label_Progress2";
            this.Label_Progress2.Size = new System.Drawing.Size(78, 32);
            this.Label_Progress2.TabIndex = 12;
            this.Label_Progress2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Progress3
            // 
            this.Label_Progress3.Location = new System.Drawing.Point(208, 129);
            this.Label_Progress3.Name = "Label_Progress3";
            this.Label_Progress3.Size = new System.Drawing.Size(78, 32);
            this.Label_Progress3.TabIndex = 13;
            this.Label_Progress3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label_Progress4
            // 
            this.Label_Progress4.Location = new System.Drawing.Point(304, 129);
            this.Label_Progress4.Name = "Label_Progress4";
            this.Label_Progress4.Size = new System.Drawing.Size(78, 32);
            this.Label_Progress4.TabIndex = 14;
            this.Label_Progress4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 2000;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // GMGaugeResetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 254);
            this.Controls.Add(this.Label_Progress4);
            this.Controls.Add(this.Label_Progress3);
            this.Controls.Add(this.Label_Progress2);
            this.Controls.Add(this.Label_Progress1);
            this.Controls.Add(this.PicBox_Line3);
            this.Controls.Add(this.PicBox_Line2);
            this.Controls.Add(this.PicBox_Line1);
            this.Controls.Add(this.PicBox_Dot4);
            this.Controls.Add(this.PicBox_Dot3);
            this.Controls.Add(this.PicBox_Dot2);
            this.Controls.Add(this.PicBox_Dot1);
            this.Controls.Add(this.ProBar_Batt);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Txt_ACPower);
            this.Controls.Add(this.PicBox_Warning);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GMGaugeResetForm";
            this.ShowInTaskbar = false;
            this.Text = "Executing Gauge Reset";
            this.Load += new System.EventHandler(this.GMGaugeResetForm_Load);
            this.Shown += new System.EventHandler(this.GMGaugeResetForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GMGaugeResetForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Warning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Dot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Line3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox PicBox_Warning;
        private System.Windows.Forms.Label Txt_ACPower;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.ProgressBar ProBar_Batt;
        private System.Windows.Forms.PictureBox PicBox_Dot1;
        private System.Windows.Forms.PictureBox PicBox_Dot2;
        private System.Windows.Forms.PictureBox PicBox_Dot3;
        private System.Windows.Forms.PictureBox PicBox_Dot4;
        private System.Windows.Forms.PictureBox PicBox_Line1;
        private System.Windows.Forms.PictureBox PicBox_Line2;
        private System.Windows.Forms.PictureBox PicBox_Line3;
        private System.Windows.Forms.Label Label_Progress1;
        private System.Windows.Forms.Label Label_Progress2;
        private System.Windows.Forms.Label Label_Progress3;
        private System.Windows.Forms.Label Label_Progress4;
        /// <summary>
        /// Its Enabled state marks a run in progress for FormClosing and the finish branch of the
        /// tick.
        /// </summary>
        private System.Windows.Forms.Timer UpdateTimer;
    }
}
