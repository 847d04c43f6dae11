/*
 * Builds the fixed parts of the settings window: a tab control holding only the System page, a
 * bottom panel with the OK, Cancel and Apply buttons plus help and logo pictures, and a tray icon
 * whose context menu offers Setup, Start Monitor, Stop Monitor and Exit. Apply and both monitor
 * items start disabled until code in GMMainForm enables them, and the form has a fixed border and
 * no taskbar button.
 */
namespace LANTEBEX.GManager
{
    partial class GMMainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tray icon, context menu and tooltip created with it, so
            // disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GMMainForm));
            this.Button_Apply = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_OK = new System.Windows.Forms.Button();
            this.PicBox_Help = new System.Windows.Forms.PictureBox();
            this.PicBox_Logo = new System.Windows.Forms.PictureBox();
            this.NotifyIcon_GM = new System.Windows.Forms.NotifyIcon(this.components);
            this.MenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemGMSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemStartMtr = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemStopMtr = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolTip_GM = new System.Windows.Forms.ToolTip(this.components);
            this.TabControl_Main = new LANTEBEX.GManager.Components.GMTabControl();
            this.TabPage_System = new System.Windows.Forms.TabPage();
            this.SystemPanel = new LANTEBEX.GManager.TabPanels.GMSystemPanel();
            System.Windows.Forms.Panel Panel_Bottom;
            Panel_Bottom = new System.Windows.Forms.Panel();
            Panel_Bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Help)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Logo)).BeginInit();
            this.MenuStripMain.SuspendLayout();
            this.TabControl_Main.SuspendLayout();
            this.TabPage_System.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel_Bottom
            // 
            Panel_Bottom.BackgroundImage = global::LANTEBEX.GManager.Properties.Resources.bottom_BG;
            Panel_Bottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            Panel_Bottom.Controls.Add(this.Button_Apply);
            Panel_Bottom.Controls.Add(this.Button_Cancel);
            Panel_Bottom.Controls.Add(this.Button_OK);
            Panel_Bottom.Controls.Add(this.PicBox_Help);
            Panel_Bottom.Controls.Add(this.PicBox_Logo);
            Panel_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel_Bottom.Location = new System.Drawing.Point(0, 376);
            Panel_Bottom.Name = "Panel_Bottom";
            Panel_Bottom.Size = new System.Drawing.Size(634, 38);
            Panel_Bottom.TabIndex = 1;
            // 
            // Button_Apply
            // 
            this.Button_Apply.Enabled = false;
            this.Button_Apply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Apply.Location = new System.Drawing.Point(529, 6);
            this.Button_Apply.Margin = new System.Windows.Forms.Padding(5);
            this.Button_Apply.Name = "Button_Apply";
            this.Button_Apply.Size = new System.Drawing.Size(80, 25);
            this.Button_Apply.TabIndex = 4;
            this.Button_Apply.Text = "&Apply";
            this.Button_Apply.UseVisualStyleBackColor = true;
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Cancel.Location = new System.Drawing.Point(442, 6);
            this.Button_Cancel.Margin = new System.Windows.Forms.Padding(5);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(80, 25);
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "&Cancel";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Button_OK
            // 
            this.Button_OK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_OK.Location = new System.Drawing.Point(355, 6);
            this.Button_OK.Margin = new System.Windows.Forms.Padding(5);
            this.Button_OK.Name = "Button_OK";
            this.Button_OK.Size = new System.Drawing.Size(80, 25);
            this.Button_OK.TabIndex = 2;
            this.Button_OK.Text = "&OK";
            this.Button_OK.UseVisualStyleBackColor = true;
            // 
            // PicBox_Help
            // 
            this.PicBox_Help.BackColor = System.Drawing.Color.Transparent;
            this.PicBox_Help.Image = global::LANTEBEX.GManager.Properties.Resources.icon_help;
            this.PicBox_Help.Location = new System.Drawing.Point(325, 6);
            this.PicBox_Help.Margin = new System.Windows.Forms.Padding(5);
            this.PicBox_Help.Name = "PicBox_Help";
            this.PicBox_Help.Size = new System.Drawing.Size(25, 25);
            this.PicBox_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Help.TabIndex = 1;
            this.PicBox_Help.TabStop = false;
            this.PicBox_Help.Click += new System.EventHandler(this.PicBox_Help_Click);
            // 
            // PicBox_Logo
            // 
            this.PicBox_Logo.BackColor = System.Drawing.Color.Transparent;
            this.PicBox_Logo.Image = global::LANTEBEX.GManager.Properties.Resources.logo;
            this.PicBox_Logo.Location = new System.Drawing.Point(22, 6);
            this.PicBox_Logo.Margin = new System.Windows.Forms.Padding(5);
            this.PicBox_Logo.Name = "PicBox_Logo";
            this.PicBox_Logo.Size = new System.Drawing.Size(80, 25);
            this.PicBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Logo.TabIndex = 0;
            this.PicBox_Logo.TabStop = false;
            this.ToolTip_GM.SetToolTip(this.PicBox_Logo, "(C)CONTOSO. ALL RIGHTS RESERVED.");
            this.PicBox_Logo.Click += new System.EventHandler(this.PicBox_Logo_Click);
            // 
            // NotifyIcon_GM
            // 
            this.NotifyIcon_GM.ContextMenuStrip = this.MenuStripMain;
            this.NotifyIcon_GM.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon_GM.Icon")));
            this.NotifyIcon_GM.Text = "G-Manager";
            this.NotifyIcon_GM.Visible = true;
            this.NotifyIcon_GM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon_GM_MouseClick);
            // 
            // MenuStripMain
            // 
            this.MenuStripMain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemGMSetup,
            this.MenuItemStartMtr,
            this.MenuItemStopMtr,
            this.MenuItemExit});
            this.MenuStripMain.Name = "MenuStripMain";
            this.MenuStripMain.Size = new System.Drawing.Size(342, 164);
            this.MenuStripMain.Opening += new System.ComponentModel.CancelEventHandler(this.MenuStripMain_Opening);
            // 
            // MenuItemGMSetup
            // 
            this.MenuItemGMSetup.Name = "MenuItemGMSetup";
            this.MenuItemGMSetup.Size = new System.Drawing.Size(341, 40);
            this.MenuItemGMSetup.Text = "G-Manager Setup";
            this.MenuItemGMSetup.Click += new System.EventHandler(this.MenuItemGMSetup_Click);
            // 
            // MenuItemStartMtr
            // 
            this.MenuItemStartMtr.Enabled = false;
            this.MenuItemStartMtr.Name = "MenuItemStartMtr";
            this.MenuItemStartMtr.Size = new System.Drawing.Size(341, 40);
            this.MenuItemStartMtr.Text = "Start Monitor";
            this.MenuItemStartMtr.Click += new System.EventHandler(this.MenuItemStartMtr_Click);
            // 
            // MenuItemStopMtr
            // 
            this.MenuItemStopMtr.Enabled = false;
            this.MenuItemStopMtr.Name = "MenuItemStopMtr";
            this.MenuItemStopMtr.Size = new System.Drawing.Size(341, 40);
            this.MenuItemStopMtr.Text = "Stop Monitor";
            this.MenuItemStopMtr.Click += new System.EventHandler(this.MenuItemStopMtr_Click);
            // 
            // MenuItemExit
            // 
            this.MenuItemExit.Name = "MenuItemExit";
            this.MenuItemExit.Size = new System.Drawing.Size(341, 40);
            this.MenuItemExit.Text = "Exit";
            this.MenuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
            // 
            // ToolTip_GM
            // 
            this.ToolTip_GM.IsBalloon = true;
            this.ToolTip_GM.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // TabControl_Main
            // 
            this.TabControl_Main.Controls.Add(this.TabPage_System);
            this.TabControl_Main.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabControl_Main.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabControl_Main.ItemSize = new System.Drawing.Size(105, 37);
            this.TabControl_Main.Location = new System.Drawing.Point(0, 0);
            this.TabControl_Main.Margin = new System.Windows.Forms.Padding(5);
            this.TabControl_Main.Name = "TabControl_Main";
            this.TabControl_Main.SelectedFontColor = System.Drawing.Color.Black;
            this.TabControl_Main.SelectedIndex = 0;
            this.TabControl_Main.SelectedTabFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.TabControl_Main.Size = new System.Drawing.Size(634, 376);
            this.TabControl_Main.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControl_Main.TabIndex = 0;
            this.TabControl_Main.UnselectFontColor = System.Drawing.Color.Black;
            this.TabControl_Main.UnselectTabFont = new System.Drawing.Font("Arial", 8.25F);
            this.TabControl_Main.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.TabControl_Main_Deselecting);
            this.TabControl_Main.SelectedIndexChanged += new System.EventHandler(this.TabControl_Main_SelectedIndexChanged);
            // 
            // TabPage_System
            // 
            this.TabPage_System.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.TabPage_System.Controls.Add(this.SystemPanel);
            this.TabPage_System.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabPage_System.Location = new System.Drawing.Point(4, 41);
            this.TabPage_System.Margin = new System.Windows.Forms.Padding(5);
            this.TabPage_System.Name = "TabPage_System";
            this.TabPage_System.Padding = new System.Windows.Forms.Padding(10, 3, 10, 6);
            this.TabPage_System.Size = new System.Drawing.Size(626, 331);
            this.TabPage_System.TabIndex = 0;
            this.TabPage_System.Text = "System";
            // 
            // SystemPanel
            // 
            this.SystemPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.SystemPanel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SystemPanel.HasUpdateTimer = true;
            this.SystemPanel.Location = new System.Drawing.Point(0, 0);
            this.SystemPanel.Margin = new System.Windows.Forms.Padding(5);
            this.SystemPanel.Name = "SystemPanel";
            this.SystemPanel.Padding = new System.Windows.Forms.Padding(10, 3, 10, 6);
            this.SystemPanel.Size = new System.Drawing.Size(626, 332);
            this.SystemPanel.TabIndex = 0;
            // 
            // GMMainForm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(634, 414);
            this.Controls.Add(Panel_Bottom);
            this.Controls.Add(this.TabControl_Main);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GMMainForm";
            this.ShowInTaskbar = false;
            this.Text = "G-Manager";
            this.Load += new System.EventHandler(this.GMMainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GMMainForm_FormClosing);
            Panel_Bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Help)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Logo)).EndInit();
            this.MenuStripMain.ResumeLayout(false);
            this.TabControl_Main.ResumeLayout(false);
            this.TabPage_System.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PicBox_Help;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_OK;
        private System.Windows.Forms.ToolTip ToolTip_GM;
        private System.Windows.Forms.PictureBox PicBox_Logo;
        private System.Windows.Forms.Button Button_Apply;
        private System.Windows.Forms.TabPage TabPage_System;
        private TabPanels.GMSystemPanel SystemPanel;
        private Components.GMTabControl TabControl_Main;
        private System.Windows.Forms.NotifyIcon NotifyIcon_GM;
        private System.Windows.Forms.ContextMenuStrip MenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem MenuItemGMSetup;
        private System.Windows.Forms.ToolStripMenuItem MenuItemStartMtr;
        private System.Windows.Forms.ToolStripMenuItem MenuItemStopMtr;
        private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
    }
}
