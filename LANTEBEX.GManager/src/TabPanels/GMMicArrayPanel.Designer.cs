namespace LANTEBEX.GManager.TabPanels
{
    partial class GMMicArrayPanel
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
            this.GroupBox_Mic = new LANTEBEX.GManager.Components.GMGroupBox();
            this.RadioBtn_Beamforming = new System.Windows.Forms.RadioButton();
            this.RadioBtn_Conference = new System.Windows.Forms.RadioButton();
            this.Desc_Beamforming = new System.Windows.Forms.Label();
            this.Desc_Conference = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox PicBox_Icon = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Beamforming = new System.Windows.Forms.PictureBox();
            System.Windows.Forms.PictureBox PicBox_Conference = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Beamforming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Conference)).BeginInit();
            this.GroupBox_Mic.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_MIC;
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
            this.Label_Header.Size = new System.Drawing.Size(290, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Microphone Array";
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
            // GroupBox_Mic
            // 
            this.GroupBox_Mic.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Mic.Controls.Add(this.RadioBtn_Beamforming);
            this.GroupBox_Mic.Controls.Add(PicBox_Beamforming);
            this.GroupBox_Mic.Controls.Add(this.Desc_Beamforming);
            this.GroupBox_Mic.Controls.Add(this.RadioBtn_Conference);
            this.GroupBox_Mic.Controls.Add(PicBox_Conference);
            this.GroupBox_Mic.Controls.Add(this.Desc_Conference);
            this.GroupBox_Mic.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Mic.Name = "GroupBox_Mic";
            this.GroupBox_Mic.Padding = new System.Windows.Forms.Padding(20, 8, 10, 8);
            this.GroupBox_Mic.RoundCorner = 10;
            this.GroupBox_Mic.SeparatorEnabled = true;
            this.GroupBox_Mic.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Mic.SeparatorPosition = 300;
            this.GroupBox_Mic.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_Mic.TabIndex = 11;
            this.GroupBox_Mic.TabStop = false;
            this.GroupBox_Mic.Text = "Scenario Setting";
            this.GroupBox_Mic.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Mic.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // RadioBtn_Beamforming
            // 
            this.RadioBtn_Beamforming.AutoSize = true;
            this.RadioBtn_Beamforming.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Beamforming.Location = new System.Drawing.Point(20, 28);
            this.RadioBtn_Beamforming.Name = "RadioBtn_Beamforming";
            this.RadioBtn_Beamforming.Size = new System.Drawing.Size(90, 18);
            this.RadioBtn_Beamforming.TabIndex = 0;
            this.RadioBtn_Beamforming.Text = "Beamforming";
            this.RadioBtn_Beamforming.UseVisualStyleBackColor = true;
            this.RadioBtn_Beamforming.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
            // 
            // PicBox_Beamforming
            // 
            PicBox_Beamforming.Image = global::LANTEBEX.GManager.Properties.Resources.MIC_beamforming;
            PicBox_Beamforming.Location = new System.Drawing.Point(40, 52);
            PicBox_Beamforming.Name = "PicBox_Beamforming";
            PicBox_Beamforming.Size = new System.Drawing.Size(120, 90);
            PicBox_Beamforming.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Beamforming.TabIndex = 1;
            PicBox_Beamforming.TabStop = false;
            // 
            // Desc_Beamforming
            // 
            this.Desc_Beamforming.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Beamforming.Location = new System.Drawing.Point(40, 148);
            this.Desc_Beamforming.Name = "Desc_Beamforming";
            this.Desc_Beamforming.Size = new System.Drawing.Size(245, 84);
            this.Desc_Beamforming.TabIndex = 2;
            this.Desc_Beamforming.Text = "Beamforming";
            // 
            // RadioBtn_Conference
            // 
            this.RadioBtn_Conference.AutoSize = true;
            this.RadioBtn_Conference.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_Conference.Location = new System.Drawing.Point(315, 28);
            this.RadioBtn_Conference.Name = "RadioBtn_Conference";
            this.RadioBtn_Conference.Size = new System.Drawing.Size(85, 18);
            this.RadioBtn_Conference.TabIndex = 3;
            this.RadioBtn_Conference.Text = "Conference";
            this.RadioBtn_Conference.UseVisualStyleBackColor = true;
            this.RadioBtn_Conference.CheckedChanged += new System.EventHandler(this.RadioBtn_CheckedChanged);
            // 
            // PicBox_Conference
            // 
            PicBox_Conference.Image = global::LANTEBEX.GManager.Properties.Resources.MIC_conference;
            PicBox_Conference.Location = new System.Drawing.Point(335, 52);
            PicBox_Conference.Name = "PicBox_Conference";
            PicBox_Conference.Size = new System.Drawing.Size(120, 90);
            PicBox_Conference.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Conference.TabIndex = 4;
            PicBox_Conference.TabStop = false;
            // 
            // Desc_Conference
            // 
            this.Desc_Conference.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Conference.Location = new System.Drawing.Point(335, 148);
            this.Desc_Conference.Name = "Desc_Conference";
            this.Desc_Conference.Size = new System.Drawing.Size(250, 84);
            this.Desc_Conference.TabIndex = 5;
            this.Desc_Conference.Text = "Conference";
            // 
            // GMMicArrayPanel
            // 
            this.Controls.Add(this.GroupBox_Mic);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMMicArrayPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Beamforming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Conference)).EndInit();
            this.GroupBox_Mic.ResumeLayout(false);
            this.GroupBox_Mic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Mic;
        private System.Windows.Forms.RadioButton RadioBtn_Beamforming;
        private System.Windows.Forms.RadioButton RadioBtn_Conference;
        private System.Windows.Forms.Label Desc_Beamforming;
        private System.Windows.Forms.Label Desc_Conference;
    }
}
