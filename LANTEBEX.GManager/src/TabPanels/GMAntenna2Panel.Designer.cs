namespace LANTEBEX.GManager.TabPanels
{
    partial class GMAntenna2Panel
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
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_Antenna = new LANTEBEX.GManager.Components.GMGroupBox();
            this.RadioBtn_ExtWlan = new System.Windows.Forms.CheckBox();
            this.RadioBtn_Ext3G = new System.Windows.Forms.CheckBox();
            this.CheckBox_ExtAnt = new System.Windows.Forms.CheckBox();
            this.Desc_Antenna = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            this.GroupBox_Antenna.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            pictureBox1.Image = global::LANTEBEX.GManager.Properties.Resources.icon_antenna;
            pictureBox1.Location = new System.Drawing.Point(13, 6);
            pictureBox1.Name = "PicBox_Icon";
            pictureBox1.Size = new System.Drawing.Size(94, 68);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 10;
            pictureBox1.TabStop = false;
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
            this.GroupBox_Antenna.Controls.Add(this.RadioBtn_Ext3G);
            this.GroupBox_Antenna.Controls.Add(this.CheckBox_ExtAnt);
            this.GroupBox_Antenna.Controls.Add(this.Desc_Antenna);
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
            this.RadioBtn_ExtWlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioBtn_ExtWlan.Enabled = false;
            this.RadioBtn_ExtWlan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_ExtWlan.Location = new System.Drawing.Point(20, 94);
            this.RadioBtn_ExtWlan.Name = "RadioBtn_ExtWlan";
            this.RadioBtn_ExtWlan.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_ExtWlan.Size = new System.Drawing.Size(570, 18);
            this.RadioBtn_ExtWlan.TabIndex = 3;
            this.RadioBtn_ExtWlan.Text = "Tool to Enable or Disable Mobile WLAN";
            this.RadioBtn_ExtWlan.UseVisualStyleBackColor = true;
            this.RadioBtn_ExtWlan.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_Ext3G
            // 
            this.RadioBtn_Ext3G.AutoCheck = false;
            this.RadioBtn_Ext3G.AutoSize = true;
            this.RadioBtn_Ext3G.CausesValidation = false;
            this.RadioBtn_Ext3G.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioBtn_Ext3G.Enabled = false;
            this.RadioBtn_Ext3G.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Ext3G.Location = new System.Drawing.Point(20, 76);
            this.RadioBtn_Ext3G.Name = "RadioBtn_Ext3G";
            this.RadioBtn_Ext3G.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_Ext3G.Size = new System.Drawing.Size(570, 18);
            this.RadioBtn_Ext3G.TabIndex = 2;
            this.RadioBtn_Ext3G.Text = "Tool to Enable or Disable Mobile Antenna";
            this.RadioBtn_Ext3G.UseVisualStyleBackColor = true;
            this.RadioBtn_Ext3G.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // CheckBox_ExtAnt
            // 
            this.CheckBox_ExtAnt.AutoSize = true;
            this.CheckBox_ExtAnt.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBox_ExtAnt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_ExtAnt.Location = new System.Drawing.Point(20, 58);
            this.CheckBox_ExtAnt.Name = "CheckBox_ExtAnt";
            this.CheckBox_ExtAnt.Size = new System.Drawing.Size(570, 18);
            this.CheckBox_ExtAnt.TabIndex = 1;
            this.CheckBox_ExtAnt.Text = "Built-in External antenna can be disabled here.";
            this.CheckBox_ExtAnt.UseVisualStyleBackColor = true;
            this.CheckBox_ExtAnt.CheckedChanged += new System.EventHandler(this.CheckBox_ExtAnt_CheckedChanged);
            // 
            // Desc_Antenna
            // 
            this.Desc_Antenna.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Antenna.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Antenna.Location = new System.Drawing.Point(20, 22);
            this.Desc_Antenna.Name = "Desc_Antenna";
            this.Desc_Antenna.Size = new System.Drawing.Size(570, 36);
            this.Desc_Antenna.TabIndex = 0;
            this.Desc_Antenna.Text = "Built-in Wi-Fi antenna and mobile broadband antenna can be disabled here.";
            // 
            // GMAntenna2Panel
            // 
            this.Controls.Add(this.GroupBox_Antenna);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(pictureBox1);
            this.Name = "GMAntenna2Panel";
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            this.GroupBox_Antenna.ResumeLayout(false);
            this.GroupBox_Antenna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Antenna;
        private System.Windows.Forms.Label Desc_Antenna;
        private System.Windows.Forms.CheckBox CheckBox_ExtAnt;
        private System.Windows.Forms.CheckBox RadioBtn_Ext3G;
        private System.Windows.Forms.CheckBox RadioBtn_ExtWlan;
    }
}
