/*
 * Hosts the tray-resident settings window. The constructor builds one tab page for each feature
 * switched on in the page configuration read from LantebexReg. Load connects a message proxy, adds
 * a page if a query through it succeeds, then initialises every panel with the shared buttons and
 * proxy before sending each the load notice. Panels report edits through SettingChanged and
 * SettingCleared, which drive the Apply button; OK, Cancel and tab switches also reset it. A user
 * close only hides the window, while Exit or a touch-mode request lets closing go through, notify
 * the panels and release the proxy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using Microsoft.Win32;

using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;
using LANTEBEX.Util.Mtclwcp;
using static LANTEBEX.Util.LantebexReg;

using LANTEBEX.WinAPI;

using LANTEBEX.GManager.Components;

namespace LANTEBEX.GManager
{
	public partial class GMMainForm : Form
	{
        /// <summary>
        /// Console session id read in Load; the proxy connection is named "GM-" plus this number,
        /// for example "GM-1".
        /// </summary>
        private UInt32 RunningSessionID;
        /// <summary>
        /// Proxy handed to every panel through InitTabPanel. It is null before Load and is set back
        /// to null after closing.
        /// </summary>
        private LantebexMsgProxy GarroLorMgr;
        /// <summary>
        /// While false, a user close only hides the form. The Exit menu and a touch-screen mode
        /// request set it, so the next close really ends the form.
        /// </summary>
        private bool FormCloseFlag = false;

        /// <summary>
        /// Read only in Load: when true, the touch-screen page is selected and FormCloseFlag is
        /// set.
        /// </summary>
        public Boolean RequestTSModeChange = false;
        /// <summary>
        /// Index of the page named TabPage_TouchScreen, found in Load. It keeps its default of 0
        /// when no such page exists.
        /// </summary>
        private Int32 m_tsPageIdx;

        /// <summary>
        /// Created on the first logo click and reused by later clicks.
        /// </summary>
        private AboutWindow aboutWnd;

        private Color _ctrlBgColor = Color.FromArgb(240, 240, 240);

        /// <summary>
        /// Handlers run in SystemEvents_PowerModeChanged on each resume from sleep.
        /// </summary>
        private readonly List<EventHandler> _resumeHandlers = new List<EventHandler>();
        public event EventHandler OnResumeEvents
        {
            // A delegate that is already in the list is not added again, so each handler runs at
            // most once per resume.
            add
            {
                lock (_resumeHandlers)
                    if (_resumeHandlers != null)
                        if (!_resumeHandlers.Contains(value)) _resumeHandlers.Add(value);
            }
            remove { _resumeHandlers.Remove(value); }
        }

        /// <summary>
        /// Reads the DPI from a Graphics object for this form and disposes it in finally, even if
        /// reading fails.
        /// </summary>
        private PointF GetDpi()
        {
            float dpiX = 0, dpiY = 0;
            Graphics g = CreateGraphics();
            try
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            finally
            {
                g.Dispose();
            }

            return new PointF(dpiX, dpiY);
        }

        /// <summary>
        /// Scale relative to 96 DPI. For example, at 144 DPI both axes give 144 / 96 = 1.5.
        /// </summary>
        private PointF GetDpiFactor()
        {
            float factorDefaultDPI = 96;
            PointF hostDPIs = GetDpi();
            return new PointF(hostDPIs.X / factorDefaultDPI, hostDPIs.Y / factorDefaultDPI);
        }

        #region ### Constructor ###
        public GMMainForm()
		{
			// InitializeComponent creates the fixed System page. The pages below are appended
			// after it in this order, which becomes the tab order.
			this.InitializeComponent();

            //init form layout checker
            this.SuspendLayout();

            //load configuration
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.Battery == true)
            {
                AddNewPage(new TabPanels.GMBatteryPanel(), "Battery", LANTEBEX.GManager.Lang.Strings.Tab_Battery);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.Eco == true)
            {
                AddNewPage(new TabPanels.GMEcoPanel(), "Eco", LANTEBEX.GManager.Lang.Strings.Tab_Eco);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.EEcoCfg == true)
            {
                AddNewPage(new TabPanels.GMEEcoPanel(), "EEco", LANTEBEX.GManager.Lang.Strings.Tab_EEco);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.BacklitConfig == true)
            {
                AddNewPage(new TabPanels.GMBacklitPanel(), "Backlit", LANTEBEX.GManager.Lang.Strings.Tab_Backlit);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.LightSensor == true)
            {
                AddNewPage(new TabPanels.GMLightSensorPanel(), "LightSensor", LANTEBEX.GManager.Lang.Strings.Tab_LS);
            }
            // Both light-sensor variants use the key "LightSensor", so either one gets its Tab_LS
            // title from ChangeLanguage.
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.LightSensor1 == true)
            {
                AddNewPage(new TabPanels.GMLightSensorPanel1(), "LightSensor", LANTEBEX.GManager.Lang.Strings.Tab_LS);
            }
            // Values 1 and 2 add the same page. 0 and any other value add none.
            switch (LANTEBEX.Util.LantebexReg.GManager.PageConfig.TouchScreenCfg)
            {
                case 0:
                    break;
                case 1:
                case 2:
                    AddTouchScreenPage();
                    break;
            }
            switch (LANTEBEX.Util.LantebexReg.GManager.PageConfig.UsbChargerConfig)
            {
                case 0:
                    break;
                case 1:
                    AddNewPage(new TabPanels.GMUCPanel(), "UsbCharge", LANTEBEX.GManager.Lang.Strings.Tab_UcCharging);
                    break;
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.DockingConfig == true)
            {
                AddNewPage(new TabPanels.GMDockingPanel(), "Docking", LANTEBEX.GManager.Lang.Strings.Tab_Docking);
            }
            // Each antenna variant is added under the key "Antenna", so name lookups and
            // ChangeLanguage treat all four alike. Values other than 1 to 4 add no page.
            switch (LANTEBEX.Util.LantebexReg.GManager.PageConfig.AntennaFuncType)
            {
                case 0:
                    break;

                case 1:
                    AddNewPage(new TabPanels.GMAntennaPanel(), "Antenna", LANTEBEX.GManager.Lang.Strings.Tab_Antenna);
                    break;

                case 2:
                    AddNewPage(new TabPanels.GMAntenna2Panel(), "Antenna", LANTEBEX.GManager.Lang.Strings.Tab_Antenna);
                    break;

                case 3:
                    AddNewPage(new TabPanels.GMAntenna3Panel(), "Antenna", LANTEBEX.GManager.Lang.Strings.Tab_Antenna);
                    break;

                case 4:
                    AddNewPage(new TabPanels.GMAntenna4Panel(), "Antenna", LANTEBEX.GManager.Lang.Strings.Tab_Antenna);
                    break;
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.Ignition == true)
            {
                AddNewPage(new TabPanels.GMIgnitionPanel(), "Ignition", LANTEBEX.GManager.Lang.Strings.Tab_Ignition);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.MicArray == true)
            {
                AddNewPage(new TabPanels.GMMicArrayPanel(), "Mic", LANTEBEX.GManager.Lang.Strings.Tab_Mic);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.ButtonsConfig == true)
            {
                AddNewPage(new TabPanels.GMButtonsPanel(), "Buttons", LANTEBEX.GManager.Lang.Strings.Tab_Buttons);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.BarcodeConfig == true)
            {
                AddNewPage(new TabPanels.GMBarCodePanel(), "Barcode", LANTEBEX.GManager.Lang.Strings.Tab_Barcode);
            }
            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.Monitor == true)
            {
                AddNewPage(new TabPanels.GMMonitorPanel(), "Monitor", LANTEBEX.GManager.Lang.Strings.Tab_Monitoring);
            }
            else
            {
                // Without a Monitor page the Start and Stop items are dropped from the tray menu,
                // and the menu handlers find no page index.
                this.MenuStripMain.Items.Remove(this.MenuItemStartMtr);
                this.MenuStripMain.Items.Remove(this.MenuItemStopMtr);
            }

            if (LANTEBEX.Util.LantebexReg.GManager.PageConfig.GPS == true)
            {
                AddNewPage(new TabPanels.GMGpsPanel(), "GPS", LANTEBEX.GManager.Lang.Strings.Tab_GPS);
            }

            // A failing translation is shown to the user along with its stack trace, and
            // construction then continues.
            try
            {
                ChangeLanguage();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(ex.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // At 1.5 scale the whole form is scaled, and ItemSize 105x37 becomes 157x55, because
            // 157.5 and 55.5 are truncated by the int casts.
            SizeF factor = new SizeF(GetDpiFactor());
            this.Scale(factor);
            this.AutoScaleDimensions = new SizeF(GetDpi());
            Size ss = TabControl_Main.ItemSize;
            TabControl_Main.ItemSize = new Size((int)(ss.Width * factor.Width), (int)(ss.Height * factor.Height));

            this.BackColor = this._ctrlBgColor;

            //auto-resize controls
            this.ResumeLayout();

            //set program font name
            SetProgramFontName(this, Program.FontName);
            // The context menu is not among the form's Controls, so SetProgramFontName does not
            // reach it and its font is set here.
            System.Drawing.Font f = this.MenuStripMain.Font;
            this.MenuStripMain.Font = new System.Drawing.Font(Program.FontName, f.Size, f.Style, f.Unit);

            // Debounce timer for device-change messages, restarted by WndProc and fired two
            // seconds after the last one.
            m_tDevChgLatency = new System.Windows.Forms.Timer();
            m_tDevChgLatency.Interval = 2000;
            m_tDevChgLatency.Tick += new EventHandler(m_tDevChgLatency_Tick);
        }

        /// <summary>
        /// Swaps the font family across the control tree. It recurses only into controls whose
        /// exact type is Panel; the tab control also gets its selected and unselected tab fonts
        /// rebuilt, and every other control gets only its own font changed.
        /// </summary>
        protected void SetProgramFontName(Control parent, String fontName)
        {
            foreach (System.Windows.Forms.Control c in parent.Controls)
            {
                if (c.GetType() == typeof(LANTEBEX.GManager.Components.GMTabControl))
                {
                    ChangeFontName(c, fontName);
                    LANTEBEX.GManager.Components.GMTabControl gt = (c as LANTEBEX.GManager.Components.GMTabControl);
                    gt.SelectedTabFont = new System.Drawing.Font(fontName, gt.SelectedTabFont.Size, gt.SelectedTabFont.Style, gt.SelectedTabFont.Unit);
                    gt.UnselectTabFont = new System.Drawing.Font(fontName, gt.UnselectTabFont.Size, gt.UnselectTabFont.Style, gt.UnselectTabFont.Unit);
                }
                else if (c.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    ChangeFontName(c, fontName);
                }
            }
        }

        #endregion ### Constructor ###

        #region ### UI Functions ###

        /// <summary>
        /// Keeps the control's size, style and unit and changes only the family.
        /// </summary>
        internal void ChangeFontName(System.Windows.Forms.Control c, string fontName)
        {
            System.Drawing.Font f = new System.Drawing.Font(fontName, c.Font.Size, c.Font.Style, c.Font.Unit);
            c.Font = f;
        }

        /// <summary>
        /// Appends a page whose name is "TabPage_" plus key. ChangeLanguage, RemovePage, IndexOfKey
        /// and the touch-screen lookups all rely on that name. The panel's change events are wired
        /// to enable or disable Apply.
        /// </summary>
        private void AddNewPage(GMTabPanel panel, string key, string header)
        {
            TabPage tp;
            tp = new TabPage();

            this.TabControl_Main.Controls.Add(tp);
            tp.BackColor = this._ctrlBgColor;
            tp.Controls.Add(panel);
            tp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tp.Location = new System.Drawing.Point(4, 41);
            tp.Name = "TabPage_" + key;
            tp.Padding = new System.Windows.Forms.Padding(10, 3, 10, 6);
            tp.Size = new System.Drawing.Size(616, 321);
            tp.Text = header;
            tp.UseVisualStyleBackColor = true;

            panel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = key + "Panel";
            panel.Padding = new System.Windows.Forms.Padding(10, 3, 10, 6);
            panel.Size = new System.Drawing.Size(640, 360);
            panel.TabIndex = 0;
            panel.SettingChanged += new LANTEBEX.GManager.Components.SettingChangedHandler(TabPanels_SettingChanged);
            panel.SettingCleared += new LANTEBEX.GManager.Components.SettingClearedHandler(TabPanels_SettingCleared);
        }

        /// <summary>
        /// The touch-screen panel hosts a WPF control. Mono cannot load that host, and its JIT
        /// refuses a whole method that names the panel, so the panel is named only here.
        /// </summary>
        private void AddTouchScreenPage()
        {
            AddNewPage(new TabPanels.GMTouchScreenPanel(), "TouchScreen", LANTEBEX.GManager.Lang.Strings.Tab_TouchScreen);
        }

        /// <summary>
        /// Removes only the first page with a matching name; nothing happens if none matches.
        /// </summary>
        private void RemovePage(string key) 
        {
            for (int i = 0; i < this.TabControl_Main.Controls.Count; i++)
            {
                if(TabControl_Main.Controls[i].Name.Equals("TabPage_" + key))
                {
                    TabControl_Main.Controls.RemoveAt(i);
                    return;
                }
            }
        }
        
        #endregion ### UI Functions ###

        /// <summary>
        /// Pages whose names have no case here, such as the EEco, Backlit and UsbCharge pages, keep
        /// the title given when they were added, but their panel still gets ChangeLanguage. Every
        /// page's first control is cast to GMTabPanel.
        /// </summary>
        private void ChangeLanguage()
        {
            Text = Lang.Strings.Txt_GManager;
            NotifyIcon_GM.Text = Lang.Strings.Txt_GManager;
            Button_OK.Text = Lang.Strings.Btn_OK;
            Button_Cancel.Text = Lang.Strings.Btn_Cancel;
            Button_Apply.Text = Lang.Strings.Btn_Apply;

            //Change tab pages.
            for (int i = 0; i < TabControl_Main.TabPages.Count; i++)
            {
                switch (TabControl_Main.TabPages[i].Name)
                {
                    case "TabPage_System": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_System; break;
                    case "TabPage_Battery": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Battery; break;
                    case "TabPage_Eco": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Eco; break;
                    case "TabPage_LightSensor": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_LS; break;
                    case "TabPage_Antenna": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Antenna; break;
                    case "TabPage_Ignition": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Ignition; break;
                    case "TabPage_Mic": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Mic; break;
                    case "TabPage_Monitor": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Monitoring; break;
                    case "TabPage_GPS": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_GPS; break;
                    case "TabPage_LifeSupport": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_LifeSupp; break;
                    case "TabPage_Docking": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Docking; break;
                    case "TabPage_Buttons": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Buttons; break;
                    case "TabPage_Barcode": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Barcode; break;
                    case "TabPage_TouchScreen": TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_TouchScreen; break;
                }
                (TabControl_Main.TabPages[i].Controls[0] as GMTabPanel).ChangeLanguage();
            }

            //Context Menu
            MenuItemExit.Text = Lang.Strings.Menu_Exit;
            MenuItemGMSetup.Text = Lang.Strings.Menu_GM_Setup;
            MenuItemStopMtr.Text = Lang.Strings.Menu_Stop_Monitor;
            MenuItemStartMtr.Text = Lang.Strings.Menu_Start_Monitor;
        }

        /// <summary>
        /// Runs after the constructor, so the LifeSupport page added here gets its title only from
        /// the header passed to AddNewPage.
        /// </summary>
        private void GMMainForm_Load(object sender, EventArgs e)
		{
            RunningSessionID = WinAPIs.WTSGetActiveConsoleSessionId();
			GarroLorMgr = new LantebexMsgProxy("GM-" + RunningSessionID.ToString());
			GarroLorMgr.Connect(false);
            
            //Check LifeSupport's existence
            try
            {
                // Any exception from this query is swallowed and the page is simply left out.
                MessageStruct stutLS = GarroLorMgr.SendCommandEX(CommandSet.GBATTLSUPP, new object[0]);
                if ((stutLS.flag > 0) && (stutLS.ds1 == DeviceState.ON))
                {
                    AddNewPage(new TabPanels.GMLifeSupportPanel(), "LifeSupport", LANTEBEX.GManager.Lang.Strings.Tab_LifeSupp);
                }
            }
            catch { }

            //init panels
            for (int i = 0; i < TabControl_Main.TabPages.Count; i++)
            {
                // Each panel learns its own page index i along with the shared buttons and proxy.
                // Every panel is initialised before any of them gets Process_FormLoad in the next
                // loop.
                GMTabPanel gp = TabControl_Main.TabPages[i].Controls[0] as GMTabPanel;
                gp.InitTabPanel(TabControl_Main, i, Button_Apply, Button_Cancel, Button_OK, GarroLorMgr);
            }

            //refresh UI with panel config
            for (int i = 0; i < TabControl_Main.TabPages.Count; i++)
            {
                (TabControl_Main.TabPages[i].Controls[0] as LANTEBEX.GManager.Components.GMTabPanel).Process_FormLoad(e);
            }

            //find touch screen page index
            for (int i = 0; i < this.TabControl_Main.TabPages.Count; i++)
            {
                // If several pages matched, the last one's index would be kept.
                if (this.TabControl_Main.TabPages[i].Name.Equals("TabPage_TouchScreen"))
                {
                    this.m_tsPageIdx = i;
                }
            }
            //jump to touch screen page
            if (RequestTSModeChange == true)
            {
                this.TabControl_Main.SelectedTab = this.TabControl_Main.TabPages[m_tsPageIdx];
                // A form opened for a touch-mode request closes for real instead of hiding to the
                // tray.
                this.FormCloseFlag = true;
            }
            
            // These handlers are attached after every panel's InitTabPanel, so any click handler a
            // panel adds there runs before them.
            Button_OK.Click += Button_OK_Click;
            Button_Apply.Click += Button_Apply_Click;
            Button_Cancel.Click += Button_Cancel_Click;

            WinAPIs.SetForegroundWindow(Handle);
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
        }

        void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Resume)
            {
                try
                {
                    // Handlers run in registration order. An exception stops the remaining
                    // handlers and is swallowed.
                    for (int i = 0; i < _resumeHandlers.Count; i++)
                        _resumeHandlers[i].Invoke(this, new EventArgs());
                }
                catch { }
            }
        }

        /// <summary>
        /// A user close without FormCloseFlag is cancelled and the form is hidden, so the app stays
        /// in the tray. Other close reasons, or the flag, go on to shut down panels and the proxy.
        /// </summary>
        private void GMMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason == CloseReason.UserClosing) && (this.FormCloseFlag == false))
            {
                Hide();
                e.Cancel = true;
                return;
            }

            // The tray icon is taken down while the window system is still there.
            NotifyIcon_GM.Visible = false;

            // Every panel receives the same FormClosingEventArgs.
            for (Int32 i = 0; i < TabControl_Main.TabPages.Count; i++)
            {
                (TabControl_Main.TabPages[i].Controls[0] as LANTEBEX.GManager.Components.GMTabPanel).Process_FormClosing(e);
            }

            if (GarroLorMgr != null)
            {
                //'Stop WLAN monitor
                GarroLorMgr.SendCommand2("STOPWLANMON");
                //'Release the service
                GarroLorMgr.Dispose();
                // Cleared so a later closing pass skips the proxy block.
                GarroLorMgr = null;
            }
        }

        private void TabPanels_SettingChanged()
        {
            Button_Apply.Enabled = true;
        }

        void TabPanels_SettingCleared()
        {
            Button_Apply.Enabled = false;
        }

        /// <summary>
        /// Switching tabs disables Apply, so edits left unapplied on the previous page no longer
        /// enable it.
        /// </summary>
        private void TabControl_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            Button_Apply.Enabled = false;
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            if (Button_Apply.Enabled == true)
            {
                // Raises Apply's click only when there are pending edits, so they are applied
                // before the form closes or hides.
                InvokeOnClick(Button_Apply, EventArgs.Empty);
            }
            Button_Apply.Enabled = false;

            Close();
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            Button_Apply.Enabled = false;
            Close();
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            Button_Apply.Enabled = false;
        }

        /// <summary>
        /// Leaving the GPS page while GPS is open asks for confirmation. Any answer other than Yes
        /// cancels the switch and keeps the GPS page selected.
        /// </summary>
        private void TabControl_Main_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // GPS open need confirm
            if (e.TabPage.Name == "TabPage_GPS")
            {
                if (((TabPanels.GMGpsPanel)e.TabPage.Controls[0]).IsGPSOpen())
                {
                    // Windows versions after major version 5 get a task dialog; older ones fall
                    // back to a plain Yes/No message box.
                    if ((Environment.OSVersion.Version.Major > 5))
                    {
                        WinAPI.TaskDialogResult retval = WinAPIs.TaskDialog(
                            this.Handle,
                            IntPtr.Zero,
                            LANTEBEX.GManager.Lang.Strings.Txt_GManager,
                            LANTEBEX.GManager.Lang.Strings.Txt_AYS,
                            LANTEBEX.GManager.Lang.Strings.Gps_Desc_Close,
                            WinAPI.TaskDialogButtons.Yes | WinAPI.TaskDialogButtons.No,
                            (WinAPI.TaskDialogIcon)ushort.MaxValue);
                        if (retval != TaskDialogResult.Yes)
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(LANTEBEX.GManager.Lang.Strings.Gps_Desc_Close,
                            LANTEBEX.GManager.Lang.Strings.Txt_GManager,
                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Start is enabled only when the panel allows it and its monitor form is not displayed;
        /// Stop is enabled only while that form is displayed.
        /// </summary>
        private void MenuStripMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Int32 idx = TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            if (idx > 0)
            {
                TabPanels.GMMonitorPanel mp = TabControl_Main.TabPages[idx].Controls[0] as TabPanels.GMMonitorPanel;
                this.MenuItemStartMtr.Enabled = mp.AdjustMonitorButtonEnable() && !mp.CheckMonitorFormDisplayed();
                this.MenuItemStopMtr.Enabled = mp.CheckMonitorFormDisplayed();
            }
        }

        private void MenuItemGMSetup_Click(object sender, EventArgs e)
        {
            Show();
            WinAPIs.SetForegroundWindow(Handle);
        }

        private void MenuItemStartMtr_Click(object sender, EventArgs e)
        {
            Int32 idx = TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            if (idx > 0)
            {
                TabPanels.GMMonitorPanel mp = TabControl_Main.TabPages[idx].Controls[0] as TabPanels.GMMonitorPanel;
                mp.StartMonitor();
            }
        }

        private void MenuItemStopMtr_Click(object sender, EventArgs e)
        {
            Int32 idx = TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            if (idx > 0)
            {
                TabPanels.GMMonitorPanel mp = TabControl_Main.TabPages[idx].Controls[0] as TabPanels.GMMonitorPanel;
                mp.StopMonitor();
            }
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            FormCloseFlag = true;
            Close();
        }

        private void NotifyIcon_GM_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Show();
                WinAPIs.SetForegroundWindow(Handle);
            }
        }

        private void PicBox_Help_Click(object sender, EventArgs e)
        {
            try
            {
                if (GarroLorMgr != null)
                {
                    // Asks the service through the proxy to run CmdProxy.exe with "/GMHF". This
                    // does nothing when there is no proxy, and failures are ignored.
                    GarroLorMgr.SendCommandEX(CommandSet.RUNEXE, new object[] { "CmdProxy.exe", "/GMHF" });
                }
            }
            catch { }
        }

        private void PicBox_Logo_Click(object sender, EventArgs e)
        {
            if (aboutWnd == null)
            {
                aboutWnd = new AboutWindow();
            }
            // The window's size is divided by the DPI factor before centring. For example, with a
            // 1920-wide work area, a 600-wide window and factor 1.5, x = (1920 - 400) / 2 = 760.
            PointF dpiF = GetDpiFactor();
            float x = (Screen.PrimaryScreen.WorkingArea.Width - (aboutWnd.Width / dpiF.X)) / 2;
            float y = (Screen.PrimaryScreen.WorkingArea.Height - (aboutWnd.Height / dpiF.Y)) / 2;
            aboutWnd.Location = new System.Drawing.Point((Int32)x, (Int32)y);
            aboutWnd.Show();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from WndProc, with this form as sender.
        /// </summary>
        private void TSMCHandler(Object sender, EventArgs e)
        {
            GMMainForm hostHdl = sender as GMMainForm;
            hostHdl.TabControl_Main.SelectTab(hostHdl.TabControl_Main.TabPages[hostHdl.m_tsPageIdx]);
        }

        protected override void WndProc(ref Message m)
        {
            // The two checks are independent, and every message, handled or not, is still passed
            // to base.WndProc.
            if (m.Msg == 0x7E9) //Touch sensitivity mode change
            {
                this.Invoke(new EventHandler(TSMCHandler), new Object[] { this, new EventArgs() });
            } if (m.Msg == 0x219) //Device Change
            {
                if ((int)m.WParam == 0x0007)    // Device Updated
                {
                    m_tDevChgLatency.Stop();
                    m_tDevChgLatency.Start();
                }
            }
            base.WndProc(ref m);
        }

        private void m_tDevChgLatency_Tick(object sender, EventArgs e)
        {
            // Stopped first so one burst yields one resync. The work is queued to the thread pool,
            // which hands it back to the UI thread through BeginInvoke.
            m_tDevChgLatency.Stop();
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(DeviceChangeHandler), this);
        }

        private void DeviceChangeHandler(Object sender)
        {
            GMMainForm hostHdl = sender as GMMainForm;
            if (hostHdl.InvokeRequired)
            {
                hostHdl.BeginInvoke(new WaitCallback(DeviceChangeHandler), hostHdl);
            }
            else
            {
                // Resyncs the touch-screen hardware only while the form is visible and the
                // touch-screen page is selected.
                if (hostHdl.Visible && hostHdl.TabControl_Main.SelectedTab.Name.Equals("TabPage_TouchScreen"))
                {
                    TabPanels.GMTouchScreenPanel tsPanelHdl = ((TabPanels.GMTouchScreenPanel)(hostHdl.TabControl_Main.TabPages[hostHdl.m_tsPageIdx].Controls[0]));
                    tsPanelHdl.ReSyncTsHardware();
                }
            }
        }

        System.Windows.Forms.Timer m_tDevChgLatency;
	}
}
