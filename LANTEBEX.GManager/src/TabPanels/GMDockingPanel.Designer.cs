namespace LANTEBEX.GManager.TabPanels
{
    partial class GMDockingPanel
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
            this.GroupBox_Control_Dck = new LANTEBEX.GManager.Components.GMGroupBox();
            this.CheckBox_Control_DckWarning = new System.Windows.Forms.CheckBox();
            this.Desc_Control_DckWarning = new System.Windows.Forms.Label();
            this.Button_Dck_Default = new System.Windows.Forms.Button();
            System.Windows.Forms.PictureBox PicBox_Icon;
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Control_Dck.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_docking;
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
            this.Label_Header.Size = new System.Drawing.Size(261, 37);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "Docking Station";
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
            // GroupBox_Control_Dck
            // 
            this.GroupBox_Control_Dck.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Control_Dck.Controls.Add(this.CheckBox_Control_DckWarning);
            this.GroupBox_Control_Dck.Controls.Add(this.Desc_Control_DckWarning);
            this.GroupBox_Control_Dck.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Control_Dck.Name = "GroupBox_Control_Dck";
            this.GroupBox_Control_Dck.Padding = new System.Windows.Forms.Padding(15, 8, 10, 7);
            this.GroupBox_Control_Dck.RoundCorner = 10;
            this.GroupBox_Control_Dck.SeparatorEnabled = false;
            this.GroupBox_Control_Dck.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Control_Dck.SeparatorPosition = 0;
            this.GroupBox_Control_Dck.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_Control_Dck.TabIndex = 14;
            this.GroupBox_Control_Dck.TabStop = false;
            this.GroupBox_Control_Dck.Text = "Docking Control";
            this.GroupBox_Control_Dck.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Control_Dck.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // CheckBox_Control_DckWarning
            // 
            this.CheckBox_Control_DckWarning.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_Control_DckWarning.Location = new System.Drawing.Point(18, 45);
            this.CheckBox_Control_DckWarning.Name = "CheckBox_Control_DckWarning";
            this.CheckBox_Control_DckWarning.Size = new System.Drawing.Size(258, 22);
            this.CheckBox_Control_DckWarning.TabIndex = 1;
            this.CheckBox_Control_DckWarning.Text = "Show warning message.";
            this.CheckBox_Control_DckWarning.UseVisualStyleBackColor = true;
            this.CheckBox_Control_DckWarning.CheckedChanged += new System.EventHandler(this.CheckBox_Control_CheckedChanged);
            // 
            // Desc_Control_DckWarning
            // 
            this.Desc_Control_DckWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Control_DckWarning.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Control_DckWarning.Location = new System.Drawing.Point(15, 22);
            this.Desc_Control_DckWarning.Name = "Desc_Control_DckWarning";
            this.Desc_Control_DckWarning.Size = new System.Drawing.Size(575, 20);
            this.Desc_Control_DckWarning.TabIndex = 0;
            this.Desc_Control_DckWarning.Text = "Notify message when docking station unexpectedly removed.";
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
            // GMDockingPanel
            // 
            this.Controls.Add(this.Button_Dck_Default);
            this.Controls.Add(this.GroupBox_Control_Dck);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMDockingPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Control_Dck.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Control_Dck;
        private System.Windows.Forms.Label Desc_Control_DckWarning;
        private System.Windows.Forms.CheckBox CheckBox_Control_DckWarning;
        private System.Windows.Forms.Button Button_Dck_Default;

    }
}
