/*
 * Runs a battery gauge reset through a background service and shows its progress. When the form is
 * first shown, it reads the current battery percentage, turns off the low and critical battery
 * actions, sends the reset command, starts a two-second timer and writes a log header. Each timer
 * tick polls the service every fifth tick and appends a log line. It then maps the last returned
 * stage code to four step lights, labels and a progress bar, and stage 0 stops the timer. Closing
 * while the timer runs asks for confirmation; any close that goes ahead sends an exit command and
 * restores the battery actions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.Util;
using System.IO;
using LANTEBEX.WinAPI;
using Microsoft.Win32;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager
{
    public class GMGaugeResetForm : Form
    {
        /// <summary>
        /// Percentage read from the service before the reset starts; progress in the discharge step
        /// is measured against it.
        /// </summary>
        int BatteryPercentageBeforeGaugeReset = 100;

        /// <summary>
        /// Battery action values returned when the actions were set to 0, handed back on restore.
        /// They are filled only on the Version.Major above 5 path, which is what
        /// OriginalBattActIndexesSaved records.
        /// </summary>
        int OriginalBattCriticalActIndex;
        int OriginalBattLowActIndex;
        bool OriginalBattActIndexesSaved = false;
        MessageMgr GarroLorMgr;
        /// <summary>
        /// Latest results of the two polling commands, kept between polls so that ticks which do
        /// not poll redraw from the last values. Both stay null until the first poll.
        /// </summary>
        MessageMgr.MessageStruct cRet1;
        MessageMgr.MessageStruct cRet2;

        /// <summary>
        /// Tick counter cycling 0 to 99; its remainders by 5, 30 and 2 choose polling, the extra
        /// power details and the blink frame.
        /// </summary>
        int TickCount = 0;

        string _ProgramDataPath = @"\Privobex\Privobex Utility";
        string _LogName;
        string _GaugeResetLogBaseName = "GaugeReset";
        /// <summary>
        /// Replaced by UpdateLogFileName in Load and again in Shown, so log writes go to the
        /// time-stamped file under _ProgramDataPath.
        /// </summary>
        string LogPath = (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\GManager\GaugeResetLog.txt");

        public GMGaugeResetForm()
        {
            InitializeComponent();
            // The one message manager used by every handler below; Dispose releases it.
            GarroLorMgr = new MessageMgr("GaugeReset", false);
        }

        private void GMGaugeResetForm_Load(object sender, EventArgs e)
        {
            CheckGaugeResetLogEnvironment();
            UpdateLogFileName();
        }

        /// <summary>
        /// Creates the folder under the common application data directory that the log files are
        /// written into; CreateDirectory also creates any missing parent folders.
        /// </summary>
        private void CheckGaugeResetLogEnvironment()
        {
            string Env = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + _ProgramDataPath;
            if (!Directory.Exists(Env))
            {
                Directory.CreateDirectory(Env);
            }
        }

        private void UpdateLogFileName()
        {
            DateTime DT = DateTime.Now;
            // The name is the base name, a dash, the year, then month, day, hour, minute and
            // second as two digits each, then .log. Each call makes a new name, so a later call
            // starts a different file.
            _LogName = _GaugeResetLogBaseName
                        + string.Format("-{0}{1:00}{2:00}{3:00}{4:00}{5:00}.log", DT.Year, DT.Month, DT.Day, DT.Hour, DT.Minute, DT.Second);
            LogPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + _ProgramDataPath + @"\" + _LogName;
        }

        private void DisableBattCriticalAction()
        {
            // Version.Major above 5 uses the power scheme calls and keeps the old values. Older
            // systems run powercfg.exe twice in a hidden window, and any failure to start it is
            // ignored.
            if (Environment.OSVersion.Version.Major > 5)
            {
                OriginalBattCriticalActIndex = VistaPowerScheme.SetCriticalBatteryAction(0);
                OriginalBattLowActIndex = VistaPowerScheme.SetLowBatteryAction(0);
                OriginalBattActIndexesSaved = true;
            }
            else
            {
                try
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = "powercfg.exe";
                    p.StartInfo.Arguments = " /B critical /ACTIVATE OFF";
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                    p.StartInfo.FileName = "powercfg.exe";
                    p.StartInfo.Arguments = " /B low /ACTIVATE OFF";
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Mirror of DisableBattCriticalAction. On the newer path it returns early when nothing was
        /// saved, so a close before the reset began does not write the fields' default zeros back.
        /// </summary>
        private void EnableBattCriticalAction()
        {
            if (Environment.OSVersion.Version.Major > 5)
            {
                if (!OriginalBattActIndexesSaved)
                    return;
                VistaPowerScheme.SetCriticalBatteryAction(OriginalBattCriticalActIndex);
                VistaPowerScheme.SetLowBatteryAction(OriginalBattLowActIndex);
            }
            else
            {
                try
                {
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = "powercfg.exe";
                    p.StartInfo.Arguments = " /B critical /ACTIVATE ON";
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                    p.StartInfo.FileName = "powercfg.exe";
                    p.StartInfo.Arguments = " /B low /ACTIVATE ON";
                    p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    p.Start();
                }
                catch
                { }
            }
        }

        private void GMGaugeResetForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The starting percentage is read first, because progress in the discharge step is
                // computed against it.
                MessageMgr.MessageStruct _retStruct = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.CmdServiceDBGetProp);
                BatteryPercentageBeforeGaugeReset = _retStruct.int1;

                // The battery actions are turned off before the reset command goes out;
                // FormClosing turns them back on.
                DisableBattCriticalAction();
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.CmdGaugeReset);

                UpdateTimer.Start();
                // A fresh name here stamps the log with the time the reset began. The header is
                // written with append false, replacing any file of that name.
                UpdateLogFileName();
                try
                {
                    StreamWriter sr = new StreamWriter(LogPath, false);
                    sr.WriteLine("-----------------------------------------------------------");
                    sr.WriteLine("G-Manager Gauge Reset Log File");
                    sr.WriteLine("Build Time: " + DateTime.Now.ToString());
                    sr.WriteLine("Battery Percentage: " + BatteryPercentageBeforeGaugeReset.ToString() + "%");
                    sr.WriteLine("-----------------------------------------------------------");
                    sr.WriteLine("Time                     L Mode  B % ");
                    sr.WriteLine("-----------------------------------------------------------");
                    sr.Flush();
                    sr.Close();
                }
                catch
                { }
            }
            catch (Exception exc)
            {
                // Any failure in the steps above shows the message and stack trace, and the timer
                // only starts if every step before it succeeded.
                MessageBox.Show(exc.Message);
                MessageBox.Show(exc.StackTrace.ToString());
            }
        }

        private void GMGaugeResetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer runs only while the reset is in progress, so confirmation is asked only
            // then. On newer systems the task dialog must return Ok, and on older ones the message
            // box must return Yes. Anything else cancels the close and leaves the reset running.
            if (UpdateTimer.Enabled)
            {
                if (Environment.OSVersion.Version.Major > 5)
                {
                    if (LANTEBEX.WinAPI.WinAPIs.TaskDialog(this.Handle, IntPtr.Zero,
                                                        Strings.GR_Txt_Cancel,
                                                        Strings.GR_Desc_Cancel,
                                                        null, LANTEBEX.WinAPI.TaskDialogButtons.Ok | LANTEBEX.WinAPI.TaskDialogButtons.Cancel, LANTEBEX.WinAPI.TaskDialogIcon.Warning)
                                                     != LANTEBEX.WinAPI.TaskDialogResult.Ok)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (MessageBox.Show(Strings.GR_Desc_Cancel,
                                        Strings.GR_Txt_Cancel,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }

            try
            {
                // Runs on every close that is not cancelled, finished or not. Exceptions are
                // swallowed so closing is never blocked; the power actions are restored even if
                // the service call throws.
                try
                {
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.CmdExitProcess);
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
            Close();
        }

        /// <summary>
        /// Fires every 2000 ms. Every fifth tick, about every 10 seconds, it polls the service,
        /// appends a log line and keeps the system awake. Every thirtieth tick, about once a
        /// minute, the line also gets AC status, plan name and both battery actions. The lights,
        /// labels and bar are redrawn on each tick from the last results.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // TickCount 0 passes this test too, so the first tick polls right away.
                if ((TickCount % 5) == 0) // Check Charge Status
                {
                    cRet1 = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.CmdServiceDBGetProp);
                    cRet2 = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.CmdGetGaugeStatus);

                    try
                    {
                        StreamWriter sr = new StreamWriter(LogPath, true);
                        string ACstr = "";
                        if ((TickCount % 30) == 0)
                        {
                            SYSTEM_POWER_STATUS ps = new SYSTEM_POWER_STATUS();
                            WinAPIs.GetSystemPowerStatus(ref ps);
                            Guid ActiveGuid = VistaPowerScheme.GetActiveScheme();
                            int LAct = VistaPowerScheme.GetLowBatteryAction(ActiveGuid);
                            int CAct = VistaPowerScheme.GetCriticalBatteryAction(ActiveGuid);
                            string PlanName = VistaPowerScheme.GetSchemeFriendlyName(ActiveGuid);
                            ACstr = string.Format("AC:{0};{1};BLA:{2};BCA:{3}]", ps.ACLineStatus.ToString(), PlanName, LAct.ToString(), CAct.ToString());
                        }

                        // Log columns are time, stage code, percentage and the optional power
                        // details, separated by tabs.
                        sr.WriteLine(string.Format("{0}\t{1}\t{2}%\t{3}", DateTime.Now.ToString(), cRet2.int1.ToString(), cRet1.int1.ToString(), ACstr));
                        sr.Flush();
                        sr.Close();
                    }
                    catch
                    { }

                    // ES_SYSTEM_REQUIRED without ES_CONTINUOUS only resets the system idle timer
                    // once, so it is repeated here on every poll.
                    WinAPIs.SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED);
                }

                if ((cRet1 != null) && (cRet2 != null))
                {
                    // Stage code 3 drives the first step. For example, starting at 80 and now at
                    // 20 gives Left_Most 60, a label of 60*100/80 = 75% and a bar of 20. A
                    // starting percentage of 0 makes the division throw, and the outer catch skips
                    // the rest of this update.
                    if (cRet2.int1 == 3)
                    { // < 1/3
                        int Left_Most = BatteryPercentageBeforeGaugeReset - cRet1.int1;
                        if (Left_Most < 0)
                            Left_Most = 0;
                        // Swapping images on even and odd ticks makes the current step's light
                        // blink.
                        PicBox_Dot1.Image = ((TickCount % 2) == 0) ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                        Label_Progress1.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_DisCharge, Left_Most * 100 / BatteryPercentageBeforeGaugeReset);
                        ProBar_Batt.Value = Left_Most / 3;
                        PicBox_Dot2.Image = Properties.Resources.light_gray;
                        Label_Progress2.Text = "";
                        PicBox_Dot3.Image = Properties.Resources.light_gray;
                        Label_Progress3.Text = "";
                        PicBox_Dot4.Image = Properties.Resources.light_gray;
                        Label_Progress4.Text = "";
                    }
                    else if (cRet2.int1 == 7)
                    { // 1/3 < and < 2/3
                        PicBox_Dot1.Image = Properties.Resources.light_green_1;
                        Label_Progress1.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_DisCharge);
                        PicBox_Dot2.Image = ((TickCount % 2) == 0) ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                        Label_Progress2.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_Charge, cRet1.int1);
                        ProBar_Batt.Value = 33 + (cRet1.int1 / 3);
                        PicBox_Dot3.Image = Properties.Resources.light_gray;
                        Label_Progress3.Text = "";
                        PicBox_Dot4.Image = Properties.Resources.light_gray;
                        Label_Progress4.Text = "";
                    }
                    else if (cRet2.int1 == 9)
                    { // 2/3 < and < 3/3
                        PicBox_Dot1.Image = PicBox_Dot2.Image = Properties.Resources.light_green_1;
                        Label_Progress1.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_DisCharge);
                        Label_Progress2.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_Charge);
                        PicBox_Dot3.Image = ((TickCount % 2) == 0) ? Properties.Resources.light_green_1 : Properties.Resources.light_green_2;
                        Label_Progress3.Text = string.Format("{0}\r\n({1}%)", Strings.GR_Txt_DisCharge, 100 - cRet1.int1);
                        ProBar_Batt.Value = 66 + (100 - cRet1.int1) / 3;
                        PicBox_Dot4.Image = Properties.Resources.light_gray;
                        Label_Progress4.Text = "";
                    }
                    else if ((cRet2.int1 == 0) && (UpdateTimer.Enabled == true))
                    { // 3/3
                        PicBox_Dot1.Image = PicBox_Dot2.Image = PicBox_Dot3.Image = Properties.Resources.light_green_1;
                        Label_Progress1.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_DisCharge);
                        Label_Progress2.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_Charge);
                        Label_Progress3.Text = string.Format("{0}\r\n(100%)", Strings.GR_Txt_DisCharge);
                        PicBox_Dot4.Image = Properties.Resources.light_green_1;
                        Label_Progress4.Text = Strings.GR_Txt_Finish;
                        ProBar_Batt.Value = 100;
                        Button_Cancel.Text = Strings.Menu_Exit;
                        UpdateTimer.Stop();
                    }
                }
            }
            catch (Exception) { }

            // The counter wraps after 99, so around the wrap the gap between power-detail lines,
            // from 90 back to 0, is ten ticks instead of thirty.
            if (TickCount >= 99)
                TickCount = 0;
            else
                TickCount++;
        }

        /// <summary>
        /// Besides the designer components, this also disposes the message manager created in the
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (GarroLorMgr != null)
            {
                GarroLorMgr.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.Button_Cancel.Text = Strings.Txt_Cancel;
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
            this.PicBox_Dot1.TabIndex = 4;
            this.PicBox_Dot1.TabStop = false;
            // 
            // PicBox_Dot2
            // 
            this.PicBox_Dot2.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot2.Location = new System.Drawing.Point(135, 100);
            this.PicBox_Dot2.Name = "PicBox_Dot2";
            this.PicBox_Dot2.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot2.TabIndex = 5;
            this.PicBox_Dot2.TabStop = false;
            // 
            // PicBox_Dot3
            // 
            this.PicBox_Dot3.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot3.Location = new System.Drawing.Point(233, 100);
            this.PicBox_Dot3.Name = "PicBox_Dot3";
            this.PicBox_Dot3.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot3.TabIndex = 6;
            this.PicBox_Dot3.TabStop = false;
            // 
            // PicBox_Dot4
            // 
            this.PicBox_Dot4.Image = global::LANTEBEX.GManager.Properties.Resources.light_gray;
            this.PicBox_Dot4.Location = new System.Drawing.Point(331, 100);
            this.PicBox_Dot4.Name = "PicBox_Dot4";
            this.PicBox_Dot4.Size = new System.Drawing.Size(26, 26);
            this.PicBox_Dot4.TabIndex = 7;
            this.PicBox_Dot4.TabStop = false;
            // 
            // PicBox_Line1
            // 
            this.PicBox_Line1.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line1.Location = new System.Drawing.Point(63, 112);
            this.PicBox_Line1.Name = "PicBox_Line1";
            this.PicBox_Line1.Size = new System.Drawing.Size(72, 3);
            this.PicBox_Line1.TabIndex = 8;
            this.PicBox_Line1.TabStop = false;
            // 
            // PicBox_Line2
            // 
            this.PicBox_Line2.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line2.Location = new System.Drawing.Point(161, 112);
            this.PicBox_Line2.Name = "PicBox_Line2";
            this.PicBox_Line2.Size = new System.Drawing.Size(72, 3);
            this.PicBox_Line2.TabIndex = 9;
            this.PicBox_Line2.TabStop = false;
            // 
            // PicBox_Line3
            // 
            this.PicBox_Line3.Image = global::LANTEBEX.GManager.Properties.Resources.graybar;
            this.PicBox_Line3.Location = new System.Drawing.Point(259, 112);
            this.PicBox_Line3.Name = "PicBox_Line3";
            this.PicBox_Line3.Size = new System.Drawing.Size(72, 3);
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
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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

        #region Windows Form Designer generated object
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
        private System.Windows.Forms.Timer UpdateTimer;

        private System.ComponentModel.IContainer components;
        #endregion
    }
}
