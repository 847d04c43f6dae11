namespace LANTEBEX.GManager.TabPanels
{
    partial class GMLightSensorPanel1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.GroupBox_Lux = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Txt_Bright = new System.Windows.Forms.Label();
            this.Txt_Weak = new System.Windows.Forms.Label();
            this.CheckBox_AKB = new System.Windows.Forms.CheckBox();
            this.Desc_AKB = new System.Windows.Forms.Label();
            this.ProBar_Lux = new System.Windows.Forms.ProgressBar();
            this.Label_Lux = new System.Windows.Forms.Label();
            this.GroupBox_SensorMode = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Graphic_Table = new LANTEBEX.GManager.Components.GMLSGraphic();
            this.Desc_Graphic = new System.Windows.Forms.Label();
            this.Desc_Mode3 = new System.Windows.Forms.Label();
            this.RButton_Mode3 = new System.Windows.Forms.RadioButton();
            this.Desc_Mode2 = new System.Windows.Forms.Label();
            this.RButton_Mode2 = new System.Windows.Forms.RadioButton();
            this.Desc_Mode1 = new System.Windows.Forms.Label();
            this.RButton_Mode1 = new System.Windows.Forms.RadioButton();
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox PicBox_LightSensor = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_LightSensor)).BeginInit();
            this.GroupBox_Lux.SuspendLayout();
            this.GroupBox_SensorMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_LightSensor
            // 
            PicBox_LightSensor.Image = global::LANTEBEX.GManager.Properties.Resources.icon_lightsensor;
            PicBox_LightSensor.Location = new System.Drawing.Point(13, 6);
            PicBox_LightSensor.Name = "PicBox_LightSensor";
            PicBox_LightSensor.Size = new System.Drawing.Size(94, 68);
            PicBox_LightSensor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_LightSensor.TabIndex = 8;
            PicBox_LightSensor.TabStop = false;
            // 
            // GroupBox_Lux
            // 
            this.GroupBox_Lux.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Lux.Controls.Add(this.Txt_Bright);
            this.GroupBox_Lux.Controls.Add(this.Txt_Weak);
            this.GroupBox_Lux.Controls.Add(this.CheckBox_AKB);
            this.GroupBox_Lux.Controls.Add(this.Desc_AKB);
            this.GroupBox_Lux.Controls.Add(this.ProBar_Lux);
            this.GroupBox_Lux.Controls.Add(this.Label_Lux);
            this.GroupBox_Lux.Location = new System.Drawing.Point(381, 80);
            this.GroupBox_Lux.Name = "GroupBox_Lux";
            this.GroupBox_Lux.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.GroupBox_Lux.RoundCorner = 10;
            this.GroupBox_Lux.SeparatorEnabled = false;
            this.GroupBox_Lux.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Lux.SeparatorPosition = 0;
            this.GroupBox_Lux.Size = new System.Drawing.Size(232, 242);
            this.GroupBox_Lux.TabIndex = 11;
            this.GroupBox_Lux.TabStop = false;
            this.GroupBox_Lux.Text = "Enviroment Illuminance";
            this.GroupBox_Lux.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Lux.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Txt_Bright
            // 
            this.Txt_Bright.AutoSize = true;
            this.Txt_Bright.Dock = System.Windows.Forms.DockStyle.Right;
            this.Txt_Bright.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Bright.Location = new System.Drawing.Point(183, 97);
            this.Txt_Bright.Margin = new System.Windows.Forms.Padding(3);
            this.Txt_Bright.Name = "Txt_Bright";
            this.Txt_Bright.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Txt_Bright.Size = new System.Drawing.Size(39, 18);
            this.Txt_Bright.TabIndex = 5;
            this.Txt_Bright.Text = "Bright";
            // 
            // Txt_Weak
            // 
            this.Txt_Weak.AutoSize = true;
            this.Txt_Weak.Dock = System.Windows.Forms.DockStyle.Left;
            this.Txt_Weak.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Weak.Location = new System.Drawing.Point(10, 97);
            this.Txt_Weak.Margin = new System.Windows.Forms.Padding(3);
            this.Txt_Weak.Name = "Txt_Weak";
            this.Txt_Weak.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Txt_Weak.Size = new System.Drawing.Size(38, 18);
            this.Txt_Weak.TabIndex = 4;
            this.Txt_Weak.Text = "Weak";
            // 
            // CheckBox_AKB
            // 
            this.CheckBox_AKB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CheckBox_AKB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_AKB.Location = new System.Drawing.Point(10, 121);
            this.CheckBox_AKB.Margin = new System.Windows.Forms.Padding(0);
            this.CheckBox_AKB.Name = "CheckBox_AKB";
            this.CheckBox_AKB.Size = new System.Drawing.Size(212, 40);
            this.CheckBox_AKB.TabIndex = 3;
            this.CheckBox_AKB.Text = "Automatic Keyboard Backlit";
            this.CheckBox_AKB.UseVisualStyleBackColor = true;
            this.CheckBox_AKB.CheckedChanged += new System.EventHandler(this.CheckBox_AKB_CheckedChanged);
            // 
            // Desc_AKB
            // 
            this.Desc_AKB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Desc_AKB.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_AKB.Location = new System.Drawing.Point(10, 161);
            this.Desc_AKB.Name = "Desc_AKB";
            this.Desc_AKB.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_AKB.Size = new System.Drawing.Size(212, 78);
            this.Desc_AKB.TabIndex = 2;
            this.Desc_AKB.Text = "Illuminate keyboard in low light conditions.";
            // 
            // ProBar_Lux
            // 
            this.ProBar_Lux.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProBar_Lux.Location = new System.Drawing.Point(10, 86);
            this.ProBar_Lux.Maximum = 1024;
            this.ProBar_Lux.Name = "ProBar_Lux";
            this.ProBar_Lux.Size = new System.Drawing.Size(212, 11);
            this.ProBar_Lux.TabIndex = 1;
            // 
            // Label_Lux
            // 
            this.Label_Lux.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_Lux.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Lux.Location = new System.Drawing.Point(10, 17);
            this.Label_Lux.Name = "Label_Lux";
            this.Label_Lux.Size = new System.Drawing.Size(212, 69);
            this.Label_Lux.TabIndex = 0;
            this.Label_Lux.Text = "Inactive";
            this.Label_Lux.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GroupBox_SensorMode
            // 
            this.GroupBox_SensorMode.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_SensorMode.Controls.Add(this.Graphic_Table);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Graphic);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode3);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode3);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode2);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode2);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode1);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode1);
            this.GroupBox_SensorMode.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_SensorMode.Name = "GroupBox_SensorMode";
            this.GroupBox_SensorMode.Padding = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.GroupBox_SensorMode.RoundCorner = 10;
            this.GroupBox_SensorMode.SeparatorEnabled = false;
            this.GroupBox_SensorMode.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_SensorMode.SeparatorPosition = 0;
            this.GroupBox_SensorMode.Size = new System.Drawing.Size(362, 242);
            this.GroupBox_SensorMode.TabIndex = 10;
            this.GroupBox_SensorMode.TabStop = false;
            this.GroupBox_SensorMode.Text = "Sensor Mode";
            this.GroupBox_SensorMode.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_SensorMode.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Graphic_Table
            // 
            this.Graphic_Table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Graphic_Table.BarColor = System.Drawing.Color.Green;
            this.Graphic_Table.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Graphic_Table.Location = new System.Drawing.Point(29, 161);
            this.Graphic_Table.Name = "Graphic_Table";
            this.Graphic_Table.Padding = new System.Windows.Forms.Padding(3);
            this.Graphic_Table.Size = new System.Drawing.Size(112, 71);
            this.Graphic_Table.TabIndex = 7;
            this.Graphic_Table.ValueMax = 255;
            this.Graphic_Table.Values = null;
            // 
            // Desc_Graphic
            // 
            this.Desc_Graphic.Dock = System.Windows.Forms.DockStyle.Right;
            this.Desc_Graphic.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Graphic.Location = new System.Drawing.Point(147, 161);
            this.Desc_Graphic.Name = "Desc_Graphic";
            this.Desc_Graphic.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.Desc_Graphic.Size = new System.Drawing.Size(205, 71);
            this.Desc_Graphic.TabIndex = 6;
            this.Desc_Graphic.Text = "The graph pressents the brightness variation in terms of the enviroment illuminance.";
            // 
            // Desc_Mode3
            // 
            this.Desc_Mode3.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Mode3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Mode3.Location = new System.Drawing.Point(10, 129);
            this.Desc_Mode3.Name = "Desc_Mode3";
            this.Desc_Mode3.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode3.Size = new System.Drawing.Size(342, 32);
            this.Desc_Mode3.TabIndex = 5;
            this.Desc_Mode3.Text = "Ambient light monitoring for darkly natural light and darker artifical light.";
            // 
            // RButton_Mode3
            // 
            this.RButton_Mode3.Dock = System.Windows.Forms.DockStyle.Top;
            this.RButton_Mode3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RButton_Mode3.Location = new System.Drawing.Point(10, 111);
            this.RButton_Mode3.Name = "RButton_Mode3";
            this.RButton_Mode3.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode3.TabIndex = 4;
            this.RButton_Mode3.Text = "Dark";
            this.RButton_Mode3.UseVisualStyleBackColor = true;
            this.RButton_Mode3.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Desc_Mode2
            // 
            this.Desc_Mode2.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Mode2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Mode2.Location = new System.Drawing.Point(10, 82);
            this.Desc_Mode2.Name = "Desc_Mode2";
            this.Desc_Mode2.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode2.Size = new System.Drawing.Size(342, 29);
            this.Desc_Mode2.TabIndex = 3;
            this.Desc_Mode2.Text = "Ambient light monitoring for brightly natural light and brightly artifical light.";
            // 
            // RButton_Mode2
            // 
            this.RButton_Mode2.Dock = System.Windows.Forms.DockStyle.Top;
            this.RButton_Mode2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RButton_Mode2.Location = new System.Drawing.Point(10, 64);
            this.RButton_Mode2.Name = "RButton_Mode2";
            this.RButton_Mode2.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode2.TabIndex = 2;
            this.RButton_Mode2.Text = "Bright";
            this.RButton_Mode2.UseVisualStyleBackColor = true;
            this.RButton_Mode2.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Desc_Mode1
            // 
            this.Desc_Mode1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Mode1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Mode1.Location = new System.Drawing.Point(10, 35);
            this.Desc_Mode1.Name = "Desc_Mode1";
            this.Desc_Mode1.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode1.Size = new System.Drawing.Size(342, 29);
            this.Desc_Mode1.TabIndex = 1;
            this.Desc_Mode1.Text = "Ambient light monitoring for natural light and artificial light.";
            // 
            // RButton_Mode1
            // 
            this.RButton_Mode1.Dock = System.Windows.Forms.DockStyle.Top;
            this.RButton_Mode1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RButton_Mode1.Location = new System.Drawing.Point(10, 17);
            this.RButton_Mode1.Name = "RButton_Mode1";
            this.RButton_Mode1.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode1.TabIndex = 0;
            this.RButton_Mode1.Text = "Normal";
            this.RButton_Mode1.UseVisualStyleBackColor = true;
            this.RButton_Mode1.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(213, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Light Sensor";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 12;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GMLightSensorPanel1
            // 
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(this.GroupBox_Lux);
            this.Controls.Add(this.GroupBox_SensorMode);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(PicBox_LightSensor);
            this.HasUpdateTimer = true;
            this.Name = "GMLightSensorPanel1";
            ((System.ComponentModel.ISupportInitialize)(PicBox_LightSensor)).EndInit();
            this.GroupBox_Lux.ResumeLayout(false);
            this.GroupBox_Lux.PerformLayout();
            this.GroupBox_SensorMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Lux;
        private System.Windows.Forms.Label Txt_Bright;
        private System.Windows.Forms.Label Txt_Weak;
        private System.Windows.Forms.CheckBox CheckBox_AKB;
        private System.Windows.Forms.Label Desc_AKB;
        private System.Windows.Forms.ProgressBar ProBar_Lux;
        private System.Windows.Forms.Label Label_Lux;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_SensorMode;
        private LANTEBEX.GManager.Components.GMLSGraphic Graphic_Table;
        private System.Windows.Forms.Label Desc_Graphic;
        private System.Windows.Forms.RadioButton RButton_Mode3;
        private System.Windows.Forms.Label Desc_Mode1;
        private System.Windows.Forms.RadioButton RButton_Mode1;
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private System.Windows.Forms.Label Desc_Mode2;
        private System.Windows.Forms.RadioButton RButton_Mode2;
        private System.Windows.Forms.Label Desc_Mode3;
    }
}
