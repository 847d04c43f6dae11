namespace LANTEBEX.GManager.TabPanels
{
    partial class GMAntenna3Panel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;

        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Antenna;
        private System.Windows.Forms.RadioButton RadioBtn_Ext3G;
        private System.Windows.Forms.RadioButton RadioBtn_ExtGPS;
        private System.Windows.Forms.CheckBox CheckBox_ExtAnt;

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
            this.RadioBtn_Ext3G = new System.Windows.Forms.RadioButton();
            this.RadioBtn_ExtGPS = new System.Windows.Forms.RadioButton();
            this.CheckBox_ExtAnt = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.PictureBox PicBox_Icon = new System.Windows.Forms.PictureBox();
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
            this.GroupBox_Antenna.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // RadioBtn_Ext3G
            // 
            this.RadioBtn_Ext3G.AutoCheck = false;
            this.RadioBtn_Ext3G.AutoSize = true;
            this.RadioBtn_Ext3G.CausesValidation = false;
            this.RadioBtn_Ext3G.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioBtn_Ext3G.Enabled = false;
            this.RadioBtn_Ext3G.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Ext3G.Location = new System.Drawing.Point(20, 58);
            this.RadioBtn_Ext3G.Name = "RadioBtn_Ext3G";
            this.RadioBtn_Ext3G.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_Ext3G.Size = new System.Drawing.Size(570, 18);
            this.RadioBtn_Ext3G.TabIndex = 2;
            this.RadioBtn_Ext3G.Text = "Switch to external 3G antenna signal when system is docked.";
            this.RadioBtn_Ext3G.UseVisualStyleBackColor = true;
            this.RadioBtn_Ext3G.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_ExtGPS
            // 
            this.RadioBtn_ExtGPS.AutoCheck = false;
            this.RadioBtn_ExtGPS.AutoSize = true;
            this.RadioBtn_ExtGPS.CausesValidation = false;
            this.RadioBtn_ExtGPS.Dock = System.Windows.Forms.DockStyle.Top;
            this.RadioBtn_ExtGPS.Enabled = false;
            this.RadioBtn_ExtGPS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_ExtGPS.Location = new System.Drawing.Point(20, 40);
            this.RadioBtn_ExtGPS.Name = "RadioBtn_ExtGPS";
            this.RadioBtn_ExtGPS.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.RadioBtn_ExtGPS.Size = new System.Drawing.Size(570, 18);
            this.RadioBtn_ExtGPS.TabIndex = 1;
            this.RadioBtn_ExtGPS.Text = "Switch to external GPS antenna signal when system is docked.";
            this.RadioBtn_ExtGPS.UseVisualStyleBackColor = true;
            this.RadioBtn_ExtGPS.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // CheckBox_ExtAnt
            // 
            this.CheckBox_ExtAnt.AutoSize = true;
            this.CheckBox_ExtAnt.Dock = System.Windows.Forms.DockStyle.Top;
            this.CheckBox_ExtAnt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_ExtAnt.Location = new System.Drawing.Point(20, 22);
            this.CheckBox_ExtAnt.Name = "CheckBox_ExtAnt";
            this.CheckBox_ExtAnt.Size = new System.Drawing.Size(570, 18);
            this.CheckBox_ExtAnt.TabIndex = 0;
            this.CheckBox_ExtAnt.Text = "I have external GPS antenna or 3G antenna";
            this.CheckBox_ExtAnt.UseVisualStyleBackColor = true;
            this.CheckBox_ExtAnt.CheckedChanged += new System.EventHandler(this.CheckBox_ExtAnt_CheckedChanged);
            // 
            // GMAntenna3Panel
            // 
            this.Controls.Add(this.GroupBox_Antenna);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMAntennaPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Antenna.ResumeLayout(false);
            this.GroupBox_Antenna.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
