namespace LANTEBEX.GManager.TabPanels
{
    partial class GMEcoPanel
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Label_Header;        
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_ECO;
        private System.Windows.Forms.ListBox ListBox_Profile;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Setting;
        private System.Windows.Forms.CheckBox CheckBox_UMode;
        private System.Windows.Forms.Label Desc_ECO;
        private System.Windows.Forms.Button Button_Default;
        private Components.EcoItemPanel Panel_WWAN;
        private Components.EcoItemPanel Panel_BT;
        private Components.EcoItemPanel Panel_ODD;
        private Components.EcoItemPanel Panel_LAN;
        private Components.EcoItemPanel Panel_WLAN;
        private Components.EcoItemPanel Panel_TS;
        private Components.EcoItemTrackBar Panel_Brightness;
        private Components.EcoItemComboBox Panel_PwrScheme;
        private System.Windows.Forms.PictureBox PicBox_EcoMode;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_ECO = new LANTEBEX.GManager.Components.GMGroupBox();
            this.ListBox_Profile = new System.Windows.Forms.ListBox();
            this.Desc_ECO = new System.Windows.Forms.Label();
            this.GroupBox_Setting = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Panel_PwrScheme = new LANTEBEX.GManager.Components.EcoItemComboBox();
            this.Panel_Brightness = new LANTEBEX.GManager.Components.EcoItemTrackBar();
            this.Panel_ODD = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.Panel_LAN = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.Panel_WLAN = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.Panel_TS = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.Panel_BT = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.Panel_WWAN = new LANTEBEX.GManager.Components.EcoItemPanel();
            this.CheckBox_UMode = new System.Windows.Forms.CheckBox();
            this.Button_Default = new System.Windows.Forms.Button();
            this.PicBox_EcoMode = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_EcoMode)).BeginInit();
            this.GroupBox_ECO.SuspendLayout();
            this.GroupBox_Setting.SuspendLayout();
            this.SuspendLayout();            
            //                   
            // PicBox_EcoMode
            //                       
            this.PicBox_EcoMode.Image = global::LANTEBEX.GManager.Properties.Resources.icon_ECO;
            this.PicBox_EcoMode.Location = new System.Drawing.Point(13, 6);
            this.PicBox_EcoMode.Name = "PicBox_Eco";
            this.PicBox_EcoMode.Size = new System.Drawing.Size(94, 68);
            this.PicBox_EcoMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_EcoMode.TabIndex = 7;
            this.PicBox_EcoMode.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(85, 37);
            this.Label_Header.TabIndex = 1;
            this.Label_Header.Text = "ECO";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 0;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_ECO
            // 
            this.GroupBox_ECO.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_ECO.Controls.Add(this.ListBox_Profile);
            this.GroupBox_ECO.Controls.Add(this.Desc_ECO);
            this.GroupBox_ECO.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_ECO.Name = "GroupBox_ECO";
            this.GroupBox_ECO.Padding = new System.Windows.Forms.Padding(10, 5, 10, 7);
            this.GroupBox_ECO.RoundCorner = 10;
            this.GroupBox_ECO.SeparatorEnabled = false;
            this.GroupBox_ECO.SeparatorOrientation = Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_ECO.SeparatorPosition = 0;
            this.GroupBox_ECO.Size = new System.Drawing.Size(218, 242);
            this.GroupBox_ECO.TabIndex = 2;
            this.GroupBox_ECO.TabStop = false;
            this.GroupBox_ECO.Text = "ECO Information";
            this.GroupBox_ECO.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_ECO.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // ListBox_Profile
            // 
            this.ListBox_Profile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBox_Profile.FormattingEnabled = true;
            this.ListBox_Profile.ItemHeight = 14;
            this.ListBox_Profile.Location = new System.Drawing.Point(13, 78);
            this.ListBox_Profile.Name = "ListBox_Profile";
            this.ListBox_Profile.Size = new System.Drawing.Size(192, 116);
            this.ListBox_Profile.TabIndex = 1;
            this.ListBox_Profile.SelectedIndexChanged += new System.EventHandler(this.ListBox_Profile_SelectedIndexChanged);
            // 
            // Desc_ECO
            // 
            this.Desc_ECO.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_ECO.Location = new System.Drawing.Point(13, 19);
            this.Desc_ECO.Name = "Desc_ECO";
            this.Desc_ECO.Size = new System.Drawing.Size(192, 56);
            this.Desc_ECO.TabIndex = 0;
            this.Desc_ECO.Text = "Select or customize a profile to manage the device power consumption.";
            // 
            // GroupBox_Setting
            // 
            this.GroupBox_Setting.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Setting.Controls.Add(this.Panel_PwrScheme);
            this.GroupBox_Setting.Controls.Add(this.Panel_Brightness);
            this.GroupBox_Setting.Controls.Add(this.Panel_ODD);
            this.GroupBox_Setting.Controls.Add(this.Panel_LAN);
            this.GroupBox_Setting.Controls.Add(this.Panel_WLAN);
            this.GroupBox_Setting.Controls.Add(this.Panel_TS);
            this.GroupBox_Setting.Controls.Add(this.Panel_BT);
            this.GroupBox_Setting.Controls.Add(this.Panel_WWAN);
            this.GroupBox_Setting.Controls.Add(this.CheckBox_UMode);
            this.GroupBox_Setting.Location = new System.Drawing.Point(240, 80);
            this.GroupBox_Setting.Name = "GroupBox_Setting";
            this.GroupBox_Setting.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.GroupBox_Setting.RoundCorner = 10;
            this.GroupBox_Setting.SeparatorEnabled = false;
            this.GroupBox_Setting.SeparatorOrientation = Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Setting.SeparatorPosition = 0;
            this.GroupBox_Setting.Size = new System.Drawing.Size(375, 242);
            this.GroupBox_Setting.TabIndex = 3;
            this.GroupBox_Setting.TabStop = false;
            this.GroupBox_Setting.Text = "Profile Settings";
            this.GroupBox_Setting.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Setting.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            //
            // Panel_PwrScheme
            //
            this.Panel_PwrScheme.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_PwrScheme.Location = new System.Drawing.Point(13, 161);
            this.Panel_PwrScheme.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_PwrScheme.Name = "Panel_PwrScheme";
            this.Panel_PwrScheme.SelectedIndex = -1;
            this.Panel_PwrScheme.SelectedItem = null;
            this.Panel_PwrScheme.Size = new System.Drawing.Size(352, 24);
            this.Panel_PwrScheme.TabIndex = 16;
            this.Panel_PwrScheme.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_Brightness
            //
            this.Panel_Brightness.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_Brightness.Location = new System.Drawing.Point(13, 185);
            this.Panel_Brightness.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_Brightness.Maximum = 100;
            this.Panel_Brightness.Minimum = 0;
            this.Panel_Brightness.Name = "Panel_Brightness";
            this.Panel_Brightness.Size = new System.Drawing.Size(352, 24);
            this.Panel_Brightness.TabIndex = 15;
            this.Panel_Brightness.Value = 0;
            this.Panel_Brightness.Visible = false;
            this.Panel_Brightness.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_ODD
            //
            this.Panel_ODD.Checked = true;
            this.Panel_ODD.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_ODD.Location = new System.Drawing.Point(13, 137);
            this.Panel_ODD.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_ODD.Name = "Panel_ODD";
            this.Panel_ODD.Size = new System.Drawing.Size(352, 24);
            this.Panel_ODD.TabIndex = 14;
            this.Panel_ODD.Visible = false;
            this.Panel_ODD.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_LAN
            //
            this.Panel_LAN.Checked = true;
            this.Panel_LAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_LAN.Location = new System.Drawing.Point(13, 113);
            this.Panel_LAN.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_LAN.Name = "Panel_LAN";
            this.Panel_LAN.Size = new System.Drawing.Size(352, 24);
            this.Panel_LAN.TabIndex = 13;
            this.Panel_LAN.Visible = false;
            this.Panel_LAN.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_WLAN
            //
            this.Panel_WLAN.Checked = true;
            this.Panel_WLAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_WLAN.Location = new System.Drawing.Point(13, 89);
            this.Panel_WLAN.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_WLAN.Name = "Panel_WLAN";
            this.Panel_WLAN.Size = new System.Drawing.Size(352, 24);
            this.Panel_WLAN.TabIndex = 12;
            this.Panel_WLAN.Visible = false;
            this.Panel_WLAN.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_TS
            //
            this.Panel_TS.Checked = true;
            this.Panel_TS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_TS.Location = new System.Drawing.Point(13, 65);
            this.Panel_TS.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_TS.Name = "Panel_TS";
            this.Panel_TS.Size = new System.Drawing.Size(352, 24);
            this.Panel_TS.TabIndex = 11;
            this.Panel_TS.Visible = false;
            this.Panel_TS.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_BT
            //
            this.Panel_BT.Checked = true;
            this.Panel_BT.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_BT.Location = new System.Drawing.Point(13, 41);
            this.Panel_BT.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_BT.Name = "Panel_BT";
            this.Panel_BT.Size = new System.Drawing.Size(352, 24);
            this.Panel_BT.TabIndex = 10;
            this.Panel_BT.Visible = false;
            this.Panel_BT.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            //
            // Panel_WWAN
            //
            this.Panel_WWAN.Checked = true;
            this.Panel_WWAN.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel_WWAN.Location = new System.Drawing.Point(13, 19);
            this.Panel_WWAN.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_WWAN.Name = "Panel_WWAN";
            this.Panel_WWAN.Size = new System.Drawing.Size(352, 24);
            this.Panel_WWAN.TabIndex = 9;
            this.Panel_WWAN.Visible = false;
            this.Panel_WWAN.SettingChanged += new System.EventHandler(this.EcoItemPanel_SettingChanged);
            // 
            // CheckBox_UMode
            // 
            this.CheckBox_UMode.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_UMode.Location = new System.Drawing.Point(13, 209);
            this.CheckBox_UMode.Margin = new System.Windows.Forms.Padding(0);
            this.CheckBox_UMode.Name = "CheckBox_UMode";
            this.CheckBox_UMode.Size = new System.Drawing.Size(352, 24);
            this.CheckBox_UMode.TabIndex = 8;
            this.CheckBox_UMode.Text = "Ultra Power-Saving";
            this.CheckBox_UMode.UseVisualStyleBackColor = true;
            this.CheckBox_UMode.Visible = false;
            this.CheckBox_UMode.CheckedChanged += new System.EventHandler(this.CheckBox_UMode_CheckedChanged);
            // 
            // Button_Default
            // 
            this.Button_Default.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Default.Location = new System.Drawing.Point(415, 28);
            this.Button_Default.Name = "Button_Default";
            this.Button_Default.Size = new System.Drawing.Size(190, 37);
            this.Button_Default.TabIndex = 4;
            this.Button_Default.Text = "Default";
            this.Button_Default.UseVisualStyleBackColor = true;
            this.Button_Default.Click += new System.EventHandler(this.Button_Default_Click);
            // 
            // GMEcoPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.Button_Default);
            this.Controls.Add(this.GroupBox_Setting);
            this.Controls.Add(this.GroupBox_ECO);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(this.PicBox_EcoMode);
            this.Name = "GMEcoPanel";
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_EcoMode)).EndInit();
            this.GroupBox_ECO.ResumeLayout(false);
            this.GroupBox_Setting.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion        

        
    }
}
