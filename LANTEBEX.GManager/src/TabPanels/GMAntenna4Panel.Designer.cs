namespace LANTEBEX.GManager.TabPanels
{
    partial class GMAntenna4Panel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.PictureBox PicBox_Icon;
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_Antenna = new LANTEBEX.GManager.Components.GMGroupBox();
            this.RadioBtn_ExtWlan = new System.Windows.Forms.CheckBox();
            this.RadioBtn_PtWlan = new System.Windows.Forms.CheckBox();
            this.RadioBtn_Pt3G = new System.Windows.Forms.CheckBox();
            this.RadioBtn_PtGPS = new System.Windows.Forms.CheckBox();
            this.CheckBox_PtAnt = new System.Windows.Forms.CheckBox();
            this.RadioBtn_Ext3G = new System.Windows.Forms.CheckBox();
            this.RadioBtn_ExtGPS = new System.Windows.Forms.CheckBox();
            this.CheckBox_ExtAnt = new System.Windows.Forms.CheckBox();
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Antenna.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_antenna;
            PicBox_Icon.Location = new System.Drawing.Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new System.Drawing.Size(94, 68);
            PicBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Icon.TabIndex = 10;
            PicBox_Icon.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(144, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Antenna";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 8;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_Antenna
            // 
            this.GroupBox_Antenna.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_ExtWlan);
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_PtWlan);
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_Pt3G);
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_PtGPS);
            this.GroupBox_Antenna.Controls.Add(this.CheckBox_PtAnt);
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_Ext3G);
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_ExtGPS);
            this.GroupBox_Antenna.Controls.Add(this.CheckBox_ExtAnt);
            this.GroupBox_Antenna.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Antenna.Name = "GroupBox_Antenna";
            this.GroupBox_Antenna.Padding = new System.Windows.Forms.Padding(20, 8, 10, 8);
            this.GroupBox_Antenna.RoundCorner = 10;
            this.GroupBox_Antenna.SeparatorEnabled = false;
            this.GroupBox_Antenna.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Antenna.SeparatorPosition = 0;
            this.GroupBox_Antenna.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_Antenna.TabIndex = 11;
            this.GroupBox_Antenna.TabStop = false;
            this.GroupBox_Antenna.Text = "Antenna Settings";
            this.GroupBox_Antenna.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Antenna.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // RadioBtn_ExtWlan
            // 
            this.RadioBtn_ExtWlan.AutoCheck = false;
            this.RadioBtn_ExtWlan.AutoSize = true;
            this.RadioBtn_ExtWlan.CausesValidation = false;
            this.RadioBtn_ExtWlan.Enabled = false;
            this.RadioBtn_ExtWlan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_ExtWlan.Location = new System.Drawing.Point(20, 175);
            this.RadioBtn_ExtWlan.Name = "RadioBtn_ExtWlan";
            this.RadioBtn_ExtWlan.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_ExtWlan.Size = new System.Drawing.Size(362, 18);
            this.RadioBtn_ExtWlan.TabIndex = 7;
            this.RadioBtn_ExtWlan.Text = "Switch to external WLAN antenna signal when system is docked.";
            this.RadioBtn_ExtWlan.UseVisualStyleBackColor = true;
            this.RadioBtn_ExtWlan.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_PtWlan
            // 
            this.RadioBtn_PtWlan.AutoCheck = false;
            this.RadioBtn_PtWlan.AutoSize = true;
            this.RadioBtn_PtWlan.CausesValidation = false;
            this.RadioBtn_PtWlan.Enabled = false;
            this.RadioBtn_PtWlan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_PtWlan.Location = new System.Drawing.Point(20, 82);
            this.RadioBtn_PtWlan.Name = "RadioBtn_PtWlan";
            this.RadioBtn_PtWlan.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_PtWlan.Size = new System.Drawing.Size(284, 18);
            this.RadioBtn_PtWlan.TabIndex = 6;
            this.RadioBtn_PtWlan.Text = "Always switch to external WLAN antenna signal.";
            this.RadioBtn_PtWlan.UseVisualStyleBackColor = true;
            this.RadioBtn_PtWlan.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_Pt3G
            // 
            this.RadioBtn_Pt3G.AutoCheck = false;
            this.RadioBtn_Pt3G.AutoSize = true;
            this.RadioBtn_Pt3G.CausesValidation = false;
            this.RadioBtn_Pt3G.Enabled = false;
            this.RadioBtn_Pt3G.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Pt3G.Location = new System.Drawing.Point(20, 64);
            this.RadioBtn_Pt3G.Name = "RadioBtn_Pt3G";
            this.RadioBtn_Pt3G.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_Pt3G.Size = new System.Drawing.Size(288, 18);
            this.RadioBtn_Pt3G.TabIndex = 5;
            this.RadioBtn_Pt3G.Text = "Always switch to external WWAN antenna signal.";
            this.RadioBtn_Pt3G.UseVisualStyleBackColor = true;
            this.RadioBtn_Pt3G.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_PtGPS
            // 
            this.RadioBtn_PtGPS.AutoCheck = false;
            this.RadioBtn_PtGPS.AutoSize = true;
            this.RadioBtn_PtGPS.CausesValidation = false;
            this.RadioBtn_PtGPS.Enabled = false;
            this.RadioBtn_PtGPS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_PtGPS.Location = new System.Drawing.Point(20, 46);
            this.RadioBtn_PtGPS.Name = "RadioBtn_PtGPS";
            this.RadioBtn_PtGPS.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_PtGPS.Size = new System.Drawing.Size(274, 18);
            this.RadioBtn_PtGPS.TabIndex = 4;
            this.RadioBtn_PtGPS.Text = "Always switch to external GPS antenna signal.";
            this.RadioBtn_PtGPS.UseVisualStyleBackColor = true;
            this.RadioBtn_PtGPS.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // CheckBox_PtAnt
            // 
            this.CheckBox_PtAnt.AutoSize = true;
            this.CheckBox_PtAnt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_PtAnt.Location = new System.Drawing.Point(20, 25);
            this.CheckBox_PtAnt.Name = "CheckBox_PtAnt";
            this.CheckBox_PtAnt.Size = new System.Drawing.Size(345, 18);
            this.CheckBox_PtAnt.TabIndex = 3;
            this.CheckBox_PtAnt.Text = "I have external antenna through system's pass-through connector";
            this.CheckBox_PtAnt.UseVisualStyleBackColor = true;
            this.CheckBox_PtAnt.CheckedChanged += new System.EventHandler(this.CheckBox_PtAnt_CheckedChanged);
            this.CheckBox_PtAnt.Click += new System.EventHandler(this.CheckBox_Click);
            // 
            // RadioBtn_Ext3G
            // 
            this.RadioBtn_Ext3G.AutoCheck = false;
            this.RadioBtn_Ext3G.AutoSize = true;
            this.RadioBtn_Ext3G.CausesValidation = false;
            this.RadioBtn_Ext3G.Enabled = false;
            this.RadioBtn_Ext3G.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Ext3G.Location = new System.Drawing.Point(20, 157);
            this.RadioBtn_Ext3G.Name = "RadioBtn_Ext3G";
            this.RadioBtn_Ext3G.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_Ext3G.Size = new System.Drawing.Size(366, 18);
            this.RadioBtn_Ext3G.TabIndex = 2;
            this.RadioBtn_Ext3G.Text = "Switch to external WWAN antenna signal when system is docked.";
            this.RadioBtn_Ext3G.UseVisualStyleBackColor = true;
            this.RadioBtn_Ext3G.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_ExtGPS
            // 
            this.RadioBtn_ExtGPS.AutoCheck = false;
            this.RadioBtn_ExtGPS.AutoSize = true;
            this.RadioBtn_ExtGPS.CausesValidation = false;
            this.RadioBtn_ExtGPS.Enabled = false;
            this.RadioBtn_ExtGPS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_ExtGPS.Location = new System.Drawing.Point(20, 139);
            this.RadioBtn_ExtGPS.Name = "RadioBtn_ExtGPS";
            this.RadioBtn_ExtGPS.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_ExtGPS.Size = new System.Drawing.Size(352, 18);
            this.RadioBtn_ExtGPS.TabIndex = 1;
            this.RadioBtn_ExtGPS.Text = "Switch to external GPS antenna signal when system is docked.";
            this.RadioBtn_ExtGPS.UseVisualStyleBackColor = true;
            this.RadioBtn_ExtGPS.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // CheckBox_ExtAnt
            // 
            this.CheckBox_ExtAnt.AutoSize = true;
            this.CheckBox_ExtAnt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_ExtAnt.Location = new System.Drawing.Point(20, 118);
            this.CheckBox_ExtAnt.Name = "CheckBox_ExtAnt";
            this.CheckBox_ExtAnt.Size = new System.Drawing.Size(254, 18);
            this.CheckBox_ExtAnt.TabIndex = 0;
            this.CheckBox_ExtAnt.Text = "I have external antenna through docking station";
            this.CheckBox_ExtAnt.UseVisualStyleBackColor = true;
            this.CheckBox_ExtAnt.CheckedChanged += new System.EventHandler(this.CheckBox_ExtAnt_CheckedChanged);
            this.CheckBox_ExtAnt.Click += new System.EventHandler(this.CheckBox_Click);
            // 
            // GMAntenna4Panel
            // 
            this.Controls.Add(this.GroupBox_Antenna);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMAntenna4Panel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Antenna.ResumeLayout(false);
            this.GroupBox_Antenna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Antenna;
        private System.Windows.Forms.CheckBox RadioBtn_Ext3G;
        private System.Windows.Forms.CheckBox RadioBtn_ExtGPS;
        private System.Windows.Forms.CheckBox CheckBox_ExtAnt;
        private System.Windows.Forms.CheckBox RadioBtn_Pt3G;
        private System.Windows.Forms.CheckBox RadioBtn_PtGPS;
        private System.Windows.Forms.CheckBox CheckBox_PtAnt;
        private System.Windows.Forms.CheckBox RadioBtn_ExtWlan;
        private System.Windows.Forms.CheckBox RadioBtn_PtWlan;
    }
}
