namespace LANTEBEX.GManager.TabPanels
{
    partial class GMEEcoPanel
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_Control_EEco = new LANTEBEX.GManager.Components.GMGroupBox();
            this.EEcoCfgPanel = new System.Windows.Forms.Panel();
            this.Desc_RichBox_EEco = new System.Windows.Forms.RichTextBox();
            this.EEcoTpCfg = new LANTEBEX.GManager.Components.EcoItemTrackBar();
            this.Desc_RB_EEcoTp = new System.Windows.Forms.RichTextBox();
            this.EEcoEnCheck = new System.Windows.Forms.CheckBox();
            this.Desc_RB_EEcoDevs = new System.Windows.Forms.RichTextBox();
            this.Button_Dck_Default = new System.Windows.Forms.Button();
            this.GroupBox_EEDEvs = new LANTEBEX.GManager.Components.GMGroupBox();
            this.EEDevsLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.PictureBox PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Control_EEco.SuspendLayout();
            this.EEcoCfgPanel.SuspendLayout();
            this.GroupBox_EEDEvs.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_ECO_plus;
            PicBox_Icon.Location = new System.Drawing.Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new System.Drawing.Size(94, 68);
            PicBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Icon.TabIndex = 13;
            PicBox_Icon.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(304, 46);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "Enhanced ECO";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(109, 18);
            this.Txt_SelItem.TabIndex = 11;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_Control_EEco
            // 
            this.GroupBox_Control_EEco.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Control_EEco.Controls.Add(this.EEcoCfgPanel);
            this.GroupBox_Control_EEco.Controls.Add(this.EEcoEnCheck);
            this.GroupBox_Control_EEco.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Control_EEco.Name = "GroupBox_Control_EEco";
            this.GroupBox_Control_EEco.Padding = new System.Windows.Forms.Padding(15, 8, 10, 7);
            this.GroupBox_Control_EEco.RoundCorner = 10;
            this.GroupBox_Control_EEco.SeparatorEnabled = false;
            this.GroupBox_Control_EEco.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Control_EEco.SeparatorPosition = 0;
            this.GroupBox_Control_EEco.Size = new System.Drawing.Size(343, 242);
            this.GroupBox_Control_EEco.TabIndex = 14;
            this.GroupBox_Control_EEco.TabStop = false;
            this.GroupBox_Control_EEco.Text = "Enhanced ECO Configuration";
            this.GroupBox_Control_EEco.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Control_EEco.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // EEcoCfgPanel
            // 
            this.EEcoCfgPanel.Controls.Add(this.Desc_RichBox_EEco);
            this.EEcoCfgPanel.Controls.Add(this.EEcoTpCfg);
            this.EEcoCfgPanel.Controls.Add(this.Desc_RB_EEcoTp);
            this.EEcoCfgPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.EEcoCfgPanel.Location = new System.Drawing.Point(15, 47);
            this.EEcoCfgPanel.Name = "EEcoCfgPanel";
            this.EEcoCfgPanel.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.EEcoCfgPanel.Size = new System.Drawing.Size(318, 182);
            this.EEcoCfgPanel.TabIndex = 0;
            // 
            // Desc_RichBox_EEco
            // 
            this.Desc_RichBox_EEco.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Desc_RichBox_EEco.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_RichBox_EEco.Location = new System.Drawing.Point(18, 46);
            this.Desc_RichBox_EEco.Name = "Desc_RichBox_EEco";
            this.Desc_RichBox_EEco.ReadOnly = true;
            this.Desc_RichBox_EEco.Size = new System.Drawing.Size(300, 133);
            this.Desc_RichBox_EEco.TabIndex = 7;
            this.Desc_RichBox_EEco.TabStop = false;
            this.Desc_RichBox_EEco.Text = "";
            // 
            // EEcoTpCfg
            // 
            this.EEcoTpCfg.Dock = System.Windows.Forms.DockStyle.Top;
            this.EEcoTpCfg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EEcoTpCfg.Location = new System.Drawing.Point(18, 22);
            this.EEcoTpCfg.Maximum = 100;
            this.EEcoTpCfg.Minimum = 0;
            this.EEcoTpCfg.Name = "EEcoTpCfg";
            this.EEcoTpCfg.Size = new System.Drawing.Size(300, 24);
            this.EEcoTpCfg.TabIndex = 0;
            this.EEcoTpCfg.Value = 0;
            // 
            // Desc_RB_EEcoTp
            // 
            this.Desc_RB_EEcoTp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Desc_RB_EEcoTp.DetectUrls = false;
            this.Desc_RB_EEcoTp.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_RB_EEcoTp.Location = new System.Drawing.Point(18, 0);
            this.Desc_RB_EEcoTp.Name = "Desc_RB_EEcoTp";
            this.Desc_RB_EEcoTp.ReadOnly = true;
            this.Desc_RB_EEcoTp.Size = new System.Drawing.Size(300, 22);
            this.Desc_RB_EEcoTp.TabIndex = 6;
            this.Desc_RB_EEcoTp.TabStop = false;
            this.Desc_RB_EEcoTp.Text = "Descriptions";
            // 
            // EEcoEnCheck
            // 
            this.EEcoEnCheck.AutoSize = true;
            this.EEcoEnCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.EEcoEnCheck.Location = new System.Drawing.Point(15, 26);
            this.EEcoEnCheck.Name = "EEcoEnCheck";
            this.EEcoEnCheck.Size = new System.Drawing.Size(318, 21);
            this.EEcoEnCheck.TabIndex = 0;
            this.EEcoEnCheck.Text = "Enable Enhanced ECO";
            this.EEcoEnCheck.UseVisualStyleBackColor = true;
            // 
            // Desc_RB_EEcoDevs
            // 
            this.Desc_RB_EEcoDevs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Desc_RB_EEcoDevs.DetectUrls = false;
            this.Desc_RB_EEcoDevs.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_RB_EEcoDevs.Location = new System.Drawing.Point(10, 21);
            this.Desc_RB_EEcoDevs.Name = "Desc_RB_EEcoDevs";
            this.Desc_RB_EEcoDevs.ReadOnly = true;
            this.Desc_RB_EEcoDevs.Size = new System.Drawing.Size(231, 24);
            this.Desc_RB_EEcoDevs.TabIndex = 7;
            this.Desc_RB_EEcoDevs.TabStop = false;
            this.Desc_RB_EEcoDevs.Text = "Descriptions";
            // 
            // Button_Dck_Default
            // 
            this.Button_Dck_Default.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Dck_Default.Location = new System.Drawing.Point(415, 28);
            this.Button_Dck_Default.Name = "Button_Dck_Default";
            this.Button_Dck_Default.Size = new System.Drawing.Size(190, 37);
            this.Button_Dck_Default.TabIndex = 16;
            this.Button_Dck_Default.Text = "Default";
            this.Button_Dck_Default.UseVisualStyleBackColor = true;
            this.Button_Dck_Default.Click += new System.EventHandler(this.Button_Default_Click);
            // 
            // GroupBox_EEDEvs
            // 
            this.GroupBox_EEDEvs.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_EEDEvs.Controls.Add(this.EEDevsLayoutPanel);
            this.GroupBox_EEDEvs.Controls.Add(this.Desc_RB_EEcoDevs);
            this.GroupBox_EEDEvs.Location = new System.Drawing.Point(362, 80);
            this.GroupBox_EEDEvs.Name = "GroupBox_EEDEvs";
            this.GroupBox_EEDEvs.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.GroupBox_EEDEvs.RoundCorner = 10;
            this.GroupBox_EEDEvs.SeparatorEnabled = false;
            this.GroupBox_EEDEvs.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_EEDEvs.SeparatorPosition = 0;
            this.GroupBox_EEDEvs.Size = new System.Drawing.Size(251, 242);
            this.GroupBox_EEDEvs.TabIndex = 17;
            this.GroupBox_EEDEvs.TabStop = false;
            this.GroupBox_EEDEvs.Text = "Profile";
            this.GroupBox_EEDEvs.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_EEDEvs.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // EEDevsLayoutPanel
            // 
            this.EEDevsLayoutPanel.AutoScroll = true;
            this.EEDevsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.EEDevsLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.EEDevsLayoutPanel.Location = new System.Drawing.Point(10, 45);
            this.EEDevsLayoutPanel.Name = "EEDevsLayoutPanel";
            this.EEDevsLayoutPanel.Size = new System.Drawing.Size(231, 182);
            this.EEDevsLayoutPanel.TabIndex = 8;
            // 
            // GMEEcoPanel
            // 
            this.Controls.Add(this.GroupBox_EEDEvs);
            this.Controls.Add(this.Button_Dck_Default);
            this.Controls.Add(this.GroupBox_Control_EEco);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMEEcoPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Control_EEco.ResumeLayout(false);
            this.GroupBox_Control_EEco.PerformLayout();
            this.EEcoCfgPanel.ResumeLayout(false);
            this.GroupBox_EEDEvs.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Control_EEco;
        private System.Windows.Forms.Button Button_Dck_Default;
        private System.Windows.Forms.CheckBox EEcoEnCheck;
        private System.Windows.Forms.Panel EEcoCfgPanel;
        private LANTEBEX.GManager.Components.EcoItemTrackBar EEcoTpCfg;
        private System.Windows.Forms.RichTextBox Desc_RB_EEcoTp;
        private System.Windows.Forms.RichTextBox Desc_RB_EEcoDevs;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_EEDEvs;
        private System.Windows.Forms.FlowLayoutPanel EEDevsLayoutPanel;
        private System.Windows.Forms.RichTextBox Desc_RichBox_EEco;
    }
}
