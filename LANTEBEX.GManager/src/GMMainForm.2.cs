/*
 * Builds a settings window that sits behind a tray icon. The System tab is created first, so it is
 * always at index 0. The constructor adds more tab panels according to the flags in
 * LantebexReg.GManager.PageConfig, and a LifeSupport tab can be added at load. Every tab page
 * holds its panel as Controls[0], and the form drives all panels through it: ChangeLanguage on
 * construction, InitTabPanel then Process_FormLoad at load, and Process_FormClosing at shutdown.
 * Panels raise SettingChanged and SettingCleared to toggle the shared Apply button. A user close
 * only hides the form; Exit sets a flag so the next close runs cleanup.
 */
namespace LANTEBEX.GManager
{
    using LANTEBEX.GManager.Components;
    using LANTEBEX.GManager.Lang;
    using LANTEBEX.GManager.Properties;
    using LANTEBEX.GManager.TabPanels;
    using LANTEBEX.Util;
    using LANTEBEX.WinAPI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GMMainForm : Form
    {
        private IContainer components;
        /// <summary>
        /// Set only by the tray menu's Exit. While false, a UserClosing close hides the form
        /// instead of closing it.
        /// </summary>
        private bool FormCloseFlag;
        /// <summary>
        /// Console session id read at load. It is used to name the GarroLorMgr instance, so session
        /// 1 gives "Gm1".
        /// </summary>
        private uint RunningSessionID;
        /// <summary>
        /// Created in Load and handed to every panel through InitTabPanel. It is disposed and set
        /// to null in the closing branch, which is why Help checks it for null.
        /// </summary>
        private MessageMgr GarroLorMgr;
        /// <summary>
        /// Created on the first logo click and reused on later clicks.
        /// </summary>
        private AboutWindow aboutWnd;
        private Button Button_Apply;
        private Button Button_Cancel;
        private Button Button_OK;
        private ContextMenuStrip MenuStripMain;
        private ToolStripMenuItem MenuItemExit;
        private ToolStripMenuItem MenuItemGMSetup;
        private ToolStripMenuItem MenuItemStartMtr;
        private ToolStripMenuItem MenuItemStopMtr;
        private NotifyIcon NotifyIcon_GM;
        private PictureBox PicBox_Help;
        private PictureBox PicBox_Logo;
        private ToolTip ToolTip_GM;
        private GMTabControl TabControl_Main;
        private TabPage TabPage_System;
        private GMSystemPanel SystemPanel;

        public GMMainForm()
        {
            this.InitializeComponent();

            // The order of these calls is the tab order after System. Antenna and Antenna2 both
            // use the key "Antenna", so either one ends up named TabPage_Antenna.
            if (LantebexReg.GManager.PageConfig.Battery) this.AddNewPage(new GMBatteryPanel(), "Battery", Lang.Strings.Tab_Battery);
            if (LantebexReg.GManager.PageConfig.Eco) this.AddNewPage(new GMEcoPanel(), "Eco", Lang.Strings.Tab_Eco);
            if (LantebexReg.GManager.PageConfig.LightSensor) this.AddNewPage(new GMLightSensorPanel(), "LightSensor", Lang.Strings.Tab_LS);
            if (LantebexReg.GManager.PageConfig.DockingConfig) this.AddNewPage(new GMDockingPanel(), "Docking", Lang.Strings.Tab_Docking);
            if (LantebexReg.GManager.PageConfig.Antenna) this.AddNewPage(new GMAntennaPanel(), "Antenna", Lang.Strings.Tab_Antenna);
            if (LantebexReg.GManager.PageConfig.Antenna2) this.AddNewPage(new GMAntenna2Panel(), "Antenna", Lang.Strings.Tab_Antenna);
            if (LantebexReg.GManager.PageConfig.Ignition) this.AddNewPage(new GMIgnitionPanel(), "Ignition", Lang.Strings.Tab_Ignition);
            if (LantebexReg.GManager.PageConfig.MicArray) this.AddNewPage(new GMMicArrayPanel(), "Mic", Lang.Strings.Tab_Mic);
            if (LantebexReg.GManager.PageConfig.ButtonsConfig) this.AddNewPage(new GMButtonsPanel(), "Buttons", Lang.Strings.Tab_Buttons);
            if (LantebexReg.GManager.PageConfig.BarcodeConfig) this.AddNewPage(new GMBarCodePanel(), "Barcode", Lang.Strings.Tab_Barcode);

            if (LantebexReg.GManager.PageConfig.Monitor)
            {
                this.AddNewPage(new GMMonitorPanel(), "Monitor", Lang.Strings.Tab_Monitoring);
            }
            else
            {
                // With no Monitor page, the start and stop items are removed from the tray menu.
                // The Opening handler then finds no TabPage_Monitor and changes nothing.
                this.MenuStripMain.Items.Remove(this.MenuItemStartMtr);
                this.MenuStripMain.Items.Remove(this.MenuItemStopMtr);
            }

            if (LantebexReg.GManager.PageConfig.GPS) this.AddNewPage(new GMGpsPanel(), "GPS", Lang.Strings.Tab_GPS);

            try
            {
                // Runs after all constructor pages are added, so each one gets its header and its
                // panel's ChangeLanguage call. A failure here shows the message and the stack
                // trace as two separate boxes, and the form is still built.
                this.ChangeLanguage();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(e.StackTrace, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The key is the join between pages and the rest of the form. For example, "Monitor" names
        /// the page "TabPage_Monitor", which is the name ChangeLanguage switches on and IndexOfKey
        /// looks up.
        /// </summary>
        private void AddNewPage(GMTabPanel panel, string key, string header)
        {
            var page = new TabPage();
            // The page is attached to the tab control before it is configured. The panel is its
            // only child, which keeps the Controls[0] casts elsewhere valid.
            this.TabControl_Main.Controls.Add(page);
            page.BackColor = Color.FromArgb(240, 240, 240);
            page.Controls.Add(panel);
            page.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            page.Location = new Point(4, 0x29);
            page.Name = "TabPage_" + key;
            page.Padding = new Padding(10, 3, 10, 6);
            page.Size = new Size(0x268, 0x141);
            page.Text = header;
            page.UseVisualStyleBackColor = true;

            panel.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            panel.Location = new Point(0, 0);
            panel.Name = key + "Panel";
            panel.Padding = new Padding(10, 3, 10, 6);
            panel.TabIndex = 0;
            // These two subscriptions are the only path from a panel's edits to the Apply button's
            // enabled state.
            panel.SettingChanged += new SettingChangedHandler(this.TabPanels_SettingChanged);
            panel.SettingCleared += new SettingClearedHandler(this.TabPanels_SettingCleared);
        }

        private void ChangeLanguage()
        {
            this.Text = Lang.Strings.Txt_GManager;
            this.NotifyIcon_GM.Text = Lang.Strings.Txt_GManager;
            this.Button_OK.Text = Lang.Strings.Btn_OK;
            this.Button_Cancel.Text = Lang.Strings.Btn_Cancel;
            this.Button_Apply.Text = Lang.Strings.Btn_Apply;

            // Page names with no matching case keep their current text, but their panel's
            // ChangeLanguage is still called. Every page's first control must be a GMTabPanel or
            // the cast throws.
            for (int i = 0; i < this.TabControl_Main.TabPages.Count; i++)
            {
                switch (this.TabControl_Main.TabPages[i].Name)
                {
                    case "TabPage_System":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_System;
                        break;

                    case "TabPage_Battery":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Battery;
                        break;

                    case "TabPage_Eco":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Eco;
                        break;

                    case "TabPage_LightSensor":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_LS;
                        break;

                    case "TabPage_Antenna":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Antenna;
                        break;

                    case "TabPage_Ignition":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Ignition;
                        break;

                    case "TabPage_Mic":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Mic;
                        break;

                    case "TabPage_Monitor":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Monitoring;
                        break;

                    case "TabPage_GPS":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_GPS;
                        break;

                    case "TabPage_LifeSupport":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_LifeSupp;
                        break;

                    case "TabPage_Docking":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Docking;
                        break;

                    case "TabPage_Buttons":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Buttons;
                        break;

                    case "TabPage_Barcode":
                        this.TabControl_Main.TabPages[i].Text = Lang.Strings.Tab_Barcode;
                        break;
                }
                ((GMTabPanel)this.TabControl_Main.TabPages[i].Controls[0]).ChangeLanguage();
            }
            this.MenuItemExit.Text = Lang.Strings.Menu_Exit;
            this.MenuItemGMSetup.Text = Lang.Strings.Menu_GM_Setup;
            this.MenuItemStopMtr.Text = Lang.Strings.Menu_Stop_Monitor;
            this.MenuItemStartMtr.Text = Lang.Strings.Menu_Start_Monitor;
        }

        private void GMMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close() from OK or Cancel also reports UserClosing, so those buttons hide the window
            // as well. Only Exit, or a reason other than UserClosing, reaches the cleanup branch.
            if ((e.CloseReason == CloseReason.UserClosing) && !this.FormCloseFlag)
            {
                base.Hide();
                e.Cancel = true;
            }
            else
            {
                // Each panel sees the same event args before the manager is stopped, so panels can
                // still use it while they close.
                for (int i = 0; i < this.TabControl_Main.TabPages.Count; i++)
                {
                    ((GMTabPanel)this.TabControl_Main.TabPages[i].Controls[0]).Process_FormClosing(e);
                }

                if (this.GarroLorMgr != null)
                {
                    // Sends the stop command before disposal. Setting the field to null then keeps
                    // later Help clicks from using the disposed instance.
                    this.GarroLorMgr.SendCommand2("STOPWLANMON");
                    this.GarroLorMgr.Dispose();
                    this.GarroLorMgr = null;
                }
            }
        }

        private void GMMainForm_Load(object sender, EventArgs e)
        {
            this.RunningSessionID = WinAPIs.WTSGetActiveConsoleSessionId();
            this.GarroLorMgr = new MessageMgr("Gm" + this.RunningSessionID.ToString(), false);

            // Enable Life menu when critical system support on FW level.
            try
            {
                // Any exception from this query is swallowed, so the LifeSupport tab is left out.
                // The tab is added only when flag is positive and ds1 equals DS1.
                var ret = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GET_CRITICAL_SUPPORT);
                if(ret.flag > 0)
                {
                    if (ret.ds1 == MessageMgr.DeviceState.DS1)
                    {
                        this.AddNewPage(new GMLifeSupportPanel(), "LifeSupport", Lang.Strings.Tab_LifeSupp);
                    }
                }
            }
            catch { }

            // This loop runs after the optional LifeSupport page is added, so that page also gets
            // its index and the shared buttons. Every panel is initialised before any panel's
            // Process_FormLoad runs in the second loop.
            for (int i = 0; i < this.TabControl_Main.TabPages.Count; i++)
            {
                var tab = (GMTabPanel)this.TabControl_Main.TabPages[i].Controls[0];
                tab.InitTabPanel(this.TabControl_Main, i, this.Button_Apply, this.Button_Cancel, this.Button_OK, this.GarroLorMgr);

            }
            for (int i = 0; i < this.TabControl_Main.TabPages.Count; i++)
            {
                ((GMTabPanel)this.TabControl_Main.TabPages[i].Controls[0]).Process_FormLoad(e);
            }
            this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
            this.Button_Apply.Click += new EventHandler(this.Button_Apply_Click);
            this.Button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);

            // Brings the form to the front once it has loaded.
            WinAPIs.SetForegroundWindow(base.Handle);
        }

        private void TabPanels_SettingChanged()
        {
            this.Button_Apply.Enabled = true;
        }

        private void TabPanels_SettingCleared()
        {
            this.Button_Apply.Enabled = false;
        }

        /// <summary>
        /// Switching tabs turns Apply off even if the tab that was left had pending edits.
        /// </summary>
        private void TabControl_Main_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Button_Apply.Enabled = false;
        }

        private void Button_OK_Click(object sender, EventArgs e)
        {
            // If there are pending edits, raises the Apply button's Click event so every handler
            // attached to it runs as if the button were pressed. The form is then closed, which
            // hides it.
            if (this.Button_Apply.Enabled)
            {
                base.InvokeOnClick(this.Button_Apply, EventArgs.Empty);
            }
            this.Button_Apply.Enabled = false;
            base.Close();
        }

        private void Button_Cancel_Click(object sender, EventArgs e)
        {
            this.Button_Apply.Enabled = false;
            base.Close();
        }

        private void Button_Apply_Click(object sender, EventArgs e)
        {
            this.Button_Apply.Enabled = false;
        }

        private void TabControl_Main_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Only the GPS tab can veto leaving. It does so when IsGPSOpen is true and the user
            // answers anything but Yes, and setting e.Cancel keeps that tab selected.
            if ((e.TabPage.Name == "TabPage_GPS") && ((GMGpsPanel)e.TabPage.Controls[0]).IsGPSOpen())
            {
                // Major versions above 5 use TaskDialog. Older systems fall back to a plain Yes/No
                // MessageBox showing the same description.
                if (Environment.OSVersion.Version.Major > 5) // Windows Vista later
                {
                    if (WinAPIs.TaskDialog(base.Handle, IntPtr.Zero, Lang.Strings.Txt_GManager, Lang.Strings.Txt_AYS, Lang.Strings.Gps_Desc_Close, TaskDialogButtons.YesNo, TaskDialogIcon.Warning) != TaskDialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    if (MessageBox.Show(Lang.Strings.Gps_Desc_Close, Lang.Strings.Txt_GManager, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void MenuStripMain_Opening(object sender, CancelEventArgs e)
        {
            int index = this.TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            // A result of -1 means there is no Monitor page. Index 0 is always the System page, so
            // any Monitor page has an index of 1 or more.
            if (index > 0)
            {
                var monitorPanel = (GMMonitorPanel)this.TabControl_Main.TabPages[index].Controls[0];
                // Start is enabled only when the panel allows it and no monitor form is shown.
                // Stop is enabled exactly when a monitor form is shown.
                this.MenuItemStartMtr.Enabled = monitorPanel.AdjustMonitorButtonEnable() && !monitorPanel.CheckMonitorFormDisplayed();
                this.MenuItemStopMtr.Enabled = monitorPanel.CheckMonitorFormDisplayed();
            }
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
        {
            // Sets the flag before Close so FormClosing takes the cleanup branch instead of hiding
            // the form.
            this.FormCloseFlag = true;
            base.Close();
        }

        private void MenuItemGMSetup_Click(object sender, EventArgs e)
        {
            base.Show();
            WinAPIs.SetForegroundWindow(base.Handle);
        }

        private void MenuItemStartMtr_Click(object sender, EventArgs e)
        {
            // Uses the same lookup and index > 0 rule as the menu Opening handler.
            int index = this.TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            if (index > 0)
            {
                ((GMMonitorPanel)this.TabControl_Main.TabPages[index].Controls[0]).StartMonitor();
            }
        }

        private void MenuItemStopMtr_Click(object sender, EventArgs e)
        {
            int index = this.TabControl_Main.TabPages.IndexOfKey("TabPage_Monitor");
            if (index > 0)
            {
                ((GMMonitorPanel)this.TabControl_Main.TabPages[index].Controls[0]).StopMonitor();
            }
        }

        private void NotifyIcon_GM_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click reopens the window. A right click shows the context menu attached
            // to the tray icon.
            if (e.Button == MouseButtons.Left)
            {
                base.Show();
                WinAPIs.SetForegroundWindow(base.Handle);
            }
        }

        private void PicBox_Help_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.GarroLorMgr != null)
                {
                    // Asks the manager to launch CmdProxy.exe with /GMHF. Any failure is ignored.
                    this.GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.LAUNCH_APP, "CmdProxy.exe", "/GMHF");
                }
            }
            catch
            {
            }
        }

        private void PicBox_Logo_Click(object sender, EventArgs e)
        {
            if (this.aboutWnd == null)
            {
                this.aboutWnd = new AboutWindow();
            }
            // Centres the window on the primary screen using integer division. For example, a
            // screen 1920 wide and a window 400 wide give x = (1920 - 400) / 2 = 760.
            this.aboutWnd.Location = new Point(
                (Screen.PrimaryScreen.Bounds.Width - this.aboutWnd.Width) / 2,
                (Screen.PrimaryScreen.Bounds.Height - this.aboutWnd.Height) / 2
                );
            this.aboutWnd.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tray icon, the context menu and the tooltip, so disposing it
            // releases them with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the System page and SystemPanel here, which fixes them at index 0. Apply and the
        /// two monitor menu items start disabled until a panel edit or the menu's Opening handler
        /// turns them on. Layout is suspended for the whole build and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var panel = new Panel();

            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GMMainForm));

            this.Button_Apply = new Button();
            this.Button_Cancel = new Button();
            this.Button_OK = new Button();
            this.PicBox_Help = new PictureBox();
            this.PicBox_Logo = new PictureBox();
            this.NotifyIcon_GM = new NotifyIcon(this.components);
            this.MenuStripMain = new ContextMenuStrip(this.components);
            this.MenuItemGMSetup = new ToolStripMenuItem();
            this.MenuItemStartMtr = new ToolStripMenuItem();
            this.MenuItemStopMtr = new ToolStripMenuItem();
            this.MenuItemExit = new ToolStripMenuItem();
            this.ToolTip_GM = new ToolTip(this.components);
            this.TabControl_Main = new GMTabControl();

            this.SystemPanel = new GMSystemPanel();
            this.TabPage_System = new TabPage();

            panel.SuspendLayout();
            ((ISupportInitialize)this.PicBox_Help).BeginInit();
            ((ISupportInitialize)this.PicBox_Logo).BeginInit();
            this.MenuStripMain.SuspendLayout();
            this.TabControl_Main.SuspendLayout();
            this.TabPage_System.SuspendLayout();
            base.SuspendLayout();

            panel.BackgroundImage = Resources.bottom_BG;
            panel.BackgroundImageLayout = ImageLayout.Stretch;
            panel.Controls.Add(this.Button_Apply);
            panel.Controls.Add(this.Button_Cancel);
            panel.Controls.Add(this.Button_OK);
            panel.Controls.Add(this.PicBox_Help);
            panel.Controls.Add(this.PicBox_Logo);
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0x178);
            panel.Name = "Panel_Bottom";
            panel.Size = new Size(0x27A, 0x26);
            panel.TabIndex = 1;

            this.Button_Apply.Enabled = false;
            this.Button_Apply.Font = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.Button_Apply.Location = new Point(0x211, 6);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new Size(0x51, 0x19);
            this.Button_Apply.TabIndex = 4;
            this.Button_Apply.Text = "&Apply";
            this.Button_Apply.UseVisualStyleBackColor = true;
            this.Button_Apply.Click += new EventHandler(this.Button_Apply_Click);
            this.Button_Cancel.Font = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.Button_Cancel.Location = new Point(0x1ba, 6);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new Size(0x51, 0x19);
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "&Cancel";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new EventHandler(this.Button_Cancel_Click);
            this.Button_OK.Font = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.Button_OK.Location = new Point(0x163, 6);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new Size(0x51, 0x19);
            this.Button_OK.TabIndex = 2;
            this.Button_OK.Text = "&OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            this.Button_OK.Click += new EventHandler(this.Button_OK_Click);
            this.PicBox_Help.BackColor = Color.Transparent;
            this.PicBox_Help.Image = Resources.icon_help;
            this.PicBox_Help.Location = new Point(0x146, 6);
            this.PicBox_Help.Name = "PicBox_Help";
            this.PicBox_Help.Size = new Size(0x17, 0x19);
            this.PicBox_Help.TabIndex = 1;
            this.PicBox_Help.TabStop = false;
            this.PicBox_Help.Click += new EventHandler(this.PicBox_Help_Click);
            this.PicBox_Logo.BackColor = Color.Transparent;
            this.PicBox_Logo.Image = Resources.logo;
            this.PicBox_Logo.Location = new Point(0x16, 7);
            this.PicBox_Logo.Name = "PicBox_Logo";
            this.PicBox_Logo.Size = new Size(80, 0x19);
            this.PicBox_Logo.TabIndex = 0;
            this.PicBox_Logo.TabStop = false;
            this.ToolTip_GM.SetToolTip(this.PicBox_Logo, "(C)2010 PRIVOBEX INC. ALL RIGHTS RESERVED.");
            this.PicBox_Logo.Click += new EventHandler(this.PicBox_Logo_Click);

            this.NotifyIcon_GM.ContextMenuStrip = this.MenuStripMain;
            this.NotifyIcon_GM.Icon = (Icon)resources.GetObject("NotifyIcon_GM.Icon");
            this.NotifyIcon_GM.Text = "G-Manager";
            this.NotifyIcon_GM.Visible = true;
            this.NotifyIcon_GM.MouseClick += new MouseEventHandler(this.NotifyIcon_GM_MouseClick);
            this.MenuStripMain.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.MenuStripMain.Items.AddRange(new ToolStripItem[] { this.MenuItemGMSetup, this.MenuItemStartMtr, this.MenuItemStopMtr, this.MenuItemExit });
            this.MenuStripMain.Name = "MenuStripMain";
            this.MenuStripMain.Size = new Size(0xab, 0x5c);
            this.MenuStripMain.Opening += new CancelEventHandler(this.MenuStripMain_Opening);
            this.MenuItemGMSetup.Name = "MenuItemGMSetup";
            this.MenuItemGMSetup.Size = new Size(170, 0x16);
            this.MenuItemGMSetup.Text = "G-Manager Setup";
            this.MenuItemGMSetup.Click += new EventHandler(this.MenuItemGMSetup_Click);
            this.MenuItemStartMtr.Enabled = false;
            this.MenuItemStartMtr.Name = "MenuItemStartMtr";
            this.MenuItemStartMtr.Size = new Size(170, 0x16);
            this.MenuItemStartMtr.Text = "Start Monitor";
            this.MenuItemStartMtr.Click += new EventHandler(this.MenuItemStartMtr_Click);
            this.MenuItemStopMtr.Enabled = false;
            this.MenuItemStopMtr.Name = "MenuItemStopMtr";
            this.MenuItemStopMtr.Size = new Size(170, 0x16);
            this.MenuItemStopMtr.Text = "Stop Monitor";
            this.MenuItemStopMtr.Click += new EventHandler(this.MenuItemStopMtr_Click);
            this.MenuItemExit.Name = "MenuItemExit";
            this.MenuItemExit.Size = new Size(170, 0x16);
            this.MenuItemExit.Text = "Exit";
            this.MenuItemExit.Click += new EventHandler(this.MenuItemExit_Click);
            this.ToolTip_GM.IsBalloon = true;
            this.ToolTip_GM.ToolTipIcon = ToolTipIcon.Info;

            this.TabControl_Main.Controls.Add(this.TabPage_System);
            this.TabControl_Main.Dock = DockStyle.Top;
            this.TabControl_Main.Font = new Font("Arial", 13f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.TabControl_Main.ItemSize = new Size(0x69, 0x25);
            this.TabControl_Main.Location = new Point(0, 0);
            this.TabControl_Main.Name = "TabControl_Main";
            this.TabControl_Main.SelectedFontColor = Color.Black;
            this.TabControl_Main.SelectedIndex = 0;
            this.TabControl_Main.SelectedTabFont = new Font("Arial", 13f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.TabControl_Main.Size = new Size(0x27A, 0x178);
            this.TabControl_Main.SizeMode = TabSizeMode.Fixed;
            this.TabControl_Main.TabIndex = 0;
            this.TabControl_Main.UnselectFontColor = Color.Black;
            this.TabControl_Main.UnselectTabFont = new Font("Arial", 11f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.TabControl_Main.Deselecting += new TabControlCancelEventHandler(this.TabControl_Main_Deselecting);
            this.TabControl_Main.SelectedIndexChanged += new EventHandler(this.TabControl_Main_SelectedIndexChanged);

            this.TabPage_System.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.TabPage_System.Controls.Add(this.SystemPanel);
            this.TabPage_System.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.TabPage_System.Location = new Point(4, 0x29);
            this.TabPage_System.Name = "TabPage_System";
            this.TabPage_System.Padding = new Padding(10, 3, 10, 6);
            this.TabPage_System.Size = new Size(0x272, 0x14b);
            this.TabPage_System.TabIndex = 0;
            this.TabPage_System.Text = "System";

            this.SystemPanel.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.SystemPanel.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.SystemPanel.HasUpdateTimer = true;
            this.SystemPanel.Location = new Point(0, 0);
            this.SystemPanel.Name = "SystemPanel";
            this.SystemPanel.Padding = new Padding(10, 3, 10, 6);
            this.SystemPanel.Size = new Size(0x272, 0x14b);
            this.SystemPanel.TabIndex = 0;

            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(240, 240, 240);
            base.ClientSize = new Size(0x27A, 0x19e);
            base.Controls.Add(panel);
            base.Controls.Add(this.TabControl_Main);
            this.DoubleBuffered = true;
            this.Font = new Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel, 0x88);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "GMMainForm";
            base.ShowInTaskbar = false;
            this.Text = "G-Manager";
            base.Load += new EventHandler(this.GMMainForm_Load);
            base.FormClosing += new FormClosingEventHandler(this.GMMainForm_FormClosing);
            panel.ResumeLayout(false);
            ((ISupportInitialize)this.PicBox_Help).EndInit();
            ((ISupportInitialize)this.PicBox_Logo).EndInit();
            this.MenuStripMain.ResumeLayout(false);
            this.TabControl_Main.ResumeLayout(false);
            this.TabPage_System.ResumeLayout(false);
            base.ResumeLayout(false);
        }

    }
}
