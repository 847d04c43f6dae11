namespace LANTEBEX.GManager.TabPanels
{
    partial class GMUCPanel
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置ands受控資源則為true，否則為false。</param>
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_Control_UC = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Desc_RichBox_PwrOffCharge = new System.Windows.Forms.RichTextBox();
            this.PicBox_Logo_PwrOffCharge = new System.Windows.Forms.PictureBox();
            this.CheckBox_Control_PwrOffCharge = new System.Windows.Forms.CheckBox();
            this.Desc_Control_PwrOffCharge = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox PicBox_Icon;
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Control_UC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Logo_PwrOffCharge)).BeginInit();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_uc001;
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
            this.Label_Header.Size = new System.Drawing.Size(231, 37);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "USB Charging";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 11;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_Control_UC
            // 
            this.GroupBox_Control_UC.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Control_UC.Controls.Add(this.Desc_RichBox_PwrOffCharge);
            this.GroupBox_Control_UC.Controls.Add(this.PicBox_Logo_PwrOffCharge);
            this.GroupBox_Control_UC.Controls.Add(this.CheckBox_Control_PwrOffCharge);
            this.GroupBox_Control_UC.Controls.Add(this.Desc_Control_PwrOffCharge);
            this.GroupBox_Control_UC.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Control_UC.Name = "GroupBox_Control_UC";
            this.GroupBox_Control_UC.Padding = new System.Windows.Forms.Padding(15, 8, 10, 7);
            this.GroupBox_Control_UC.RoundCorner = 10;
            this.GroupBox_Control_UC.SeparatorEnabled = false;
            this.GroupBox_Control_UC.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Control_UC.SeparatorPosition = 0;
            this.GroupBox_Control_UC.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_Control_UC.TabIndex = 14;
            this.GroupBox_Control_UC.TabStop = false;
            this.GroupBox_Control_UC.Text = "USB Charging Configuration";
            this.GroupBox_Control_UC.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Control_UC.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // Desc_RichBox_PwrOffCharge
            // 
            this.Desc_RichBox_PwrOffCharge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Desc_RichBox_PwrOffCharge.Location = new System.Drawing.Point(39, 125);
            this.Desc_RichBox_PwrOffCharge.Name = "Desc_RichBox_PwrOffCharge";
            this.Desc_RichBox_PwrOffCharge.ReadOnly = true;
            this.Desc_RichBox_PwrOffCharge.Size = new System.Drawing.Size(516, 107);
            this.Desc_RichBox_PwrOffCharge.TabIndex = 3;
            this.Desc_RichBox_PwrOffCharge.TabStop = false;
            this.Desc_RichBox_PwrOffCharge.Text = "Descriptions";
            // 
            // PicBox_Logo_PwrOffCharge
            // 
            this.PicBox_Logo_PwrOffCharge.Image = global::LANTEBEX.GManager.Properties.Resources.icon_uc001;
            this.PicBox_Logo_PwrOffCharge.Location = new System.Drawing.Point(39, 45);
            this.PicBox_Logo_PwrOffCharge.Name = "PicBox_Logo_PwrOffCharge";
            this.PicBox_Logo_PwrOffCharge.Size = new System.Drawing.Size(64, 46);
            this.PicBox_Logo_PwrOffCharge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Logo_PwrOffCharge.TabIndex = 2;
            this.PicBox_Logo_PwrOffCharge.TabStop = false;
            // 
            // CheckBox_Control_PwrOffCharge
            // 
            this.CheckBox_Control_PwrOffCharge.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_Control_PwrOffCharge.Location = new System.Drawing.Point(18, 97);
            this.CheckBox_Control_PwrOffCharge.Name = "CheckBox_Control_PwrOffCharge";
            this.CheckBox_Control_PwrOffCharge.Size = new System.Drawing.Size(258, 22);
            this.CheckBox_Control_PwrOffCharge.TabIndex = 1;
            this.CheckBox_Control_PwrOffCharge.Text = "Enable Power-off Charging";
            this.CheckBox_Control_PwrOffCharge.UseVisualStyleBackColor = true;
            // 
            // Desc_Control_PwrOffCharge
            // 
            this.Desc_Control_PwrOffCharge.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Control_PwrOffCharge.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Control_PwrOffCharge.Location = new System.Drawing.Point(15, 22);
            this.Desc_Control_PwrOffCharge.Name = "Desc_Control_PwrOffCharge";
            this.Desc_Control_PwrOffCharge.Size = new System.Drawing.Size(575, 20);
            this.Desc_Control_PwrOffCharge.TabIndex = 0;
            this.Desc_Control_PwrOffCharge.Text = "Power-off charging setting (only apply on designated USB port with below icon)";
            // 
            // GMUCPanel
            // 
            this.Controls.Add(this.GroupBox_Control_UC);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMUCPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Control_UC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Logo_PwrOffCharge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Control_UC;
        private System.Windows.Forms.Label Desc_Control_PwrOffCharge;
        private System.Windows.Forms.CheckBox CheckBox_Control_PwrOffCharge;
        private System.Windows.Forms.PictureBox PicBox_Logo_PwrOffCharge;
        private System.Windows.Forms.RichTextBox Desc_RichBox_PwrOffCharge;

    }
}
