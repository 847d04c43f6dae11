namespace LANTEBEX.GManager.TabPanels
{
    partial class GMBatteryPanel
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
            this.ProBar_BattHealth = new System.Windows.Forms.ProgressBar();
            this.Button_GaugeReset = new System.Windows.Forms.Button();
            this.Button_Batt2 = new System.Windows.Forms.Button();
            this.Button_Batt1 = new System.Windows.Forms.Button();
            this.Label_Per = new System.Windows.Forms.Label();
            this.GroupBox_BattInfo = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Panel_BattErr = new System.Windows.Forms.Panel();
            this.Desc_BattErr = new System.Windows.Forms.Label();
            this.PicBox_BattErr = new System.Windows.Forms.PictureBox();
            this.Label_Batt_Vol = new System.Windows.Forms.Label();
            this.Label_Batt_CC = new System.Windows.Forms.Label();
            this.Label_Batt_PC = new System.Windows.Forms.Label();
            this.Label_Batt_Time = new System.Windows.Forms.Label();
            this.Label_Batt_WS = new System.Windows.Forms.Label();
            this.Label_Batt_BS = new System.Windows.Forms.Label();
            this.Txt_Batt_Vol = new System.Windows.Forms.Label();
            this.Txt_Batt_CC = new System.Windows.Forms.Label();
            this.Txt_Batt_PC = new System.Windows.Forms.Label();
            this.Txt_Batt_Time = new System.Windows.Forms.Label();
            this.Txt_Batt_WS = new System.Windows.Forms.Label();
            this.Txt_Batt_BS = new System.Windows.Forms.Label();
            this.Label_Batt_Manufacture = new System.Windows.Forms.Label();
            this.Label_Batt_DevName = new System.Windows.Forms.Label();
            this.Label_Batt_Type = new System.Windows.Forms.Label();
            this.Label_Batt_DC = new System.Windows.Forms.Label();
            this.Label_Batt_FC = new System.Windows.Forms.Label();
            this.Label_Batt_RC = new System.Windows.Forms.Label();
            this.Txt_Batt_Manufacturer = new System.Windows.Forms.Label();
            this.Txt_Batt_DevName = new System.Windows.Forms.Label();
            this.Txt_Batt_Type = new System.Windows.Forms.Label();
            this.Txt_Batt_DC = new System.Windows.Forms.Label();
            this.Txt_Batt_FC = new System.Windows.Forms.Label();
            this.Txt_Batt_RC = new System.Windows.Forms.Label();
            this.GroupBox_GaugeReset = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Desc_GaugeReset2 = new System.Windows.Forms.Label();
            this.Desc_GaugeReset1 = new System.Windows.Forms.Label();
            this.GroupBox_ChargeMode = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Desc_ChargeMode2 = new System.Windows.Forms.Label();
            this.RButton_ChargeMode2 = new System.Windows.Forms.RadioButton();
            this.Desc_ChargeMode1 = new System.Windows.Forms.Label();
            this.RButton_ChargeMode1 = new System.Windows.Forms.RadioButton();
            this.Txt_Batt_Per = new System.Windows.Forms.Label();
            this.PicBox_Battery = new System.Windows.Forms.PictureBox();
            this.Button_BattBackup = new System.Windows.Forms.Button();
            System.Windows.Forms.Panel panel_GaugeReset;
            System.Windows.Forms.Label Txt_0_Percent;
            System.Windows.Forms.Label Txt_100_Percent;
            panel_GaugeReset = new System.Windows.Forms.Panel();
            Txt_0_Percent = new System.Windows.Forms.Label();
            Txt_100_Percent = new System.Windows.Forms.Label();
            panel_GaugeReset.SuspendLayout();
            this.GroupBox_BattInfo.SuspendLayout();
            this.Panel_BattErr.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_BattErr)).BeginInit();
            this.GroupBox_GaugeReset.SuspendLayout();
            this.GroupBox_ChargeMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Battery)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_GaugeReset
            // 
            panel_GaugeReset.Controls.Add(Txt_100_Percent);
            panel_GaugeReset.Controls.Add(Txt_0_Percent);
            panel_GaugeReset.Controls.Add(this.ProBar_BattHealth);
            panel_GaugeReset.Controls.Add(this.Button_GaugeReset);
            panel_GaugeReset.Dock = System.Windows.Forms.DockStyle.Top;
            panel_GaugeReset.Location = new System.Drawing.Point(10, 14);
            panel_GaugeReset.Name = "Panel_GaugeReset";
            panel_GaugeReset.Size = new System.Drawing.Size(314, 37);
            panel_GaugeReset.TabIndex = 0;
            // 
            // Txt_100_Percent
            // 
            Txt_100_Percent.AutoSize = true;
            Txt_100_Percent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Txt_100_Percent.Location = new System.Drawing.Point(147, 4);
            Txt_100_Percent.Name = "Txt_100_Percent";
            Txt_100_Percent.Size = new System.Drawing.Size(34, 14);
            Txt_100_Percent.TabIndex = 3;
            Txt_100_Percent.Text = "100%";
            // 
            // Txt_0_Percent
            // 
            Txt_0_Percent.AutoSize = true;
            Txt_0_Percent.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Txt_0_Percent.Location = new System.Drawing.Point(2, 4);
            Txt_0_Percent.Name = "Txt_0_Percent";
            Txt_0_Percent.Size = new System.Drawing.Size(22, 14);
            Txt_0_Percent.TabIndex = 2;
            Txt_0_Percent.Text = "0%";
            // 
            // ProBar_BattHealth
            // 
            this.ProBar_BattHealth.Location = new System.Drawing.Point(5, 18);
            this.ProBar_BattHealth.Name = "ProBar_BattHealth";
            this.ProBar_BattHealth.Size = new System.Drawing.Size(176, 12);
            this.ProBar_BattHealth.TabIndex = 1;
            // 
            // Button_GaugeReset
            // 
            this.Button_GaugeReset.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_GaugeReset.Location = new System.Drawing.Point(203, 4);
            this.Button_GaugeReset.Name = "Button_GaugeReset";
            this.Button_GaugeReset.Size = new System.Drawing.Size(97, 26);
            this.Button_GaugeReset.TabIndex = 0;
            this.Button_GaugeReset.Text = "&Perform";
            this.Button_GaugeReset.UseVisualStyleBackColor = true;
            this.Button_GaugeReset.Click += new System.EventHandler(this.Button_GaugeReset_Click);
            // 
            // Button_Batt2
            // 
            this.Button_Batt2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Batt2.Location = new System.Drawing.Point(506, 18);
            this.Button_Batt2.Name = "Button_Batt2";
            this.Button_Batt2.Size = new System.Drawing.Size(97, 34);
            this.Button_Batt2.TabIndex = 11;
            this.Button_Batt2.Text = "Battery 2";
            this.Button_Batt2.UseVisualStyleBackColor = true;
            this.Button_Batt2.Click += new System.EventHandler(this.Button_Batt2_Click);
            // 
            // Button_Batt1
            // 
            this.Button_Batt1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Batt1.Location = new System.Drawing.Point(403, 18);
            this.Button_Batt1.Name = "Button_Batt1";
            this.Button_Batt1.Size = new System.Drawing.Size(97, 34);
            this.Button_Batt1.TabIndex = 10;
            this.Button_Batt1.Text = "Battery 1";
            this.Button_Batt1.UseVisualStyleBackColor = true;
            this.Button_Batt1.Click += new System.EventHandler(this.Button_Batt1_Click);
            // 
            // Label_Per
            // 
            this.Label_Per.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Per.Location = new System.Drawing.Point(110, 6);
            this.Label_Per.Margin = new System.Windows.Forms.Padding(0);
            this.Label_Per.Name = "Label_Per";
            this.Label_Per.Size = new System.Drawing.Size(106, 46);
            this.Label_Per.TabIndex = 9;
            this.Label_Per.Text = "----";
            this.Label_Per.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox_BattInfo
            // 
            this.GroupBox_BattInfo.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_BattInfo.Controls.Add(this.Panel_BattErr);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_Vol);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_CC);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_PC);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_Time);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_WS);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_BS);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_Vol);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_CC);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_PC);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_Time);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_WS);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_BS);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_Manufacture);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_DevName);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_Type);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_DC);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_FC);
            this.GroupBox_BattInfo.Controls.Add(this.Label_Batt_RC);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_Manufacturer);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_DevName);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_Type);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_DC);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_FC);
            this.GroupBox_BattInfo.Controls.Add(this.Txt_Batt_RC);
            this.GroupBox_BattInfo.Location = new System.Drawing.Point(13, 58);
            this.GroupBox_BattInfo.Name = "GroupBox_BattInfo";
            this.GroupBox_BattInfo.Padding = new System.Windows.Forms.Padding(10, 5, 10, 6);
            this.GroupBox_BattInfo.RoundCorner = 10;
            this.GroupBox_BattInfo.SeparatorEnabled = false;
            this.GroupBox_BattInfo.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_BattInfo.SeparatorPosition = 0;
            this.GroupBox_BattInfo.Size = new System.Drawing.Size(600, 147);
            this.GroupBox_BattInfo.TabIndex = 12;
            this.GroupBox_BattInfo.TabStop = false;
            this.GroupBox_BattInfo.Text = "Battery Information";
            this.GroupBox_BattInfo.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_BattInfo.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Panel_BattErr
            // 
            this.Panel_BattErr.BackColor = System.Drawing.SystemColors.Control;
            this.Panel_BattErr.Controls.Add(this.Desc_BattErr);
            this.Panel_BattErr.Controls.Add(this.PicBox_BattErr);
            this.Panel_BattErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_BattErr.Location = new System.Drawing.Point(10, 19);
            this.Panel_BattErr.Name = "Panel_BattErr";
            this.Panel_BattErr.Size = new System.Drawing.Size(580, 122);
            this.Panel_BattErr.TabIndex = 30;
            this.Panel_BattErr.Visible = false;
            // 
            // Desc_BattErr
            // 
            this.Desc_BattErr.Location = new System.Drawing.Point(206, 6);
            this.Desc_BattErr.Name = "Desc_BattErr";
            this.Desc_BattErr.Size = new System.Drawing.Size(345, 110);
            this.Desc_BattErr.TabIndex = 1;
            this.Desc_BattErr.Text = "Unable to retrive battery informtion. Please refer to {0} product manual for inst" +
    "ructions on how to solve this issue.";
            this.Desc_BattErr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PicBox_BattErr
            // 
            this.PicBox_BattErr.Image = global::LANTEBEX.GManager.Properties.Resources.battery_error;
            this.PicBox_BattErr.Location = new System.Drawing.Point(56, 6);
            this.PicBox_BattErr.Name = "PicBox_BattErr";
            this.PicBox_BattErr.Size = new System.Drawing.Size(130, 110);
            this.PicBox_BattErr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_BattErr.TabIndex = 0;
            this.PicBox_BattErr.TabStop = false;
            // 
            // Label_Batt_Vol
            // 
            this.Label_Batt_Vol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_Vol.Location = new System.Drawing.Point(478, 79);
            this.Label_Batt_Vol.Name = "Label_Batt_Vol";
            this.Label_Batt_Vol.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_Vol.TabIndex = 24;
            this.Label_Batt_Vol.Text = "----";
            this.Label_Batt_Vol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_CC
            // 
            this.Label_Batt_CC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_CC.Location = new System.Drawing.Point(478, 99);
            this.Label_Batt_CC.Name = "Label_Batt_CC";
            this.Label_Batt_CC.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_CC.TabIndex = 25;
            this.Label_Batt_CC.Text = "----";
            this.Label_Batt_CC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_PC
            // 
            this.Label_Batt_PC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_PC.Location = new System.Drawing.Point(478, 119);
            this.Label_Batt_PC.Name = "Label_Batt_PC";
            this.Label_Batt_PC.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_PC.TabIndex = 26;
            this.Label_Batt_PC.Text = "----";
            this.Label_Batt_PC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_Time
            // 
            this.Label_Batt_Time.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_Time.Location = new System.Drawing.Point(478, 19);
            this.Label_Batt_Time.Name = "Label_Batt_Time";
            this.Label_Batt_Time.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_Time.TabIndex = 27;
            this.Label_Batt_Time.Text = "----";
            this.Label_Batt_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_WS
            // 
            this.Label_Batt_WS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_WS.Location = new System.Drawing.Point(478, 39);
            this.Label_Batt_WS.Name = "Label_Batt_WS";
            this.Label_Batt_WS.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_WS.TabIndex = 28;
            this.Label_Batt_WS.Text = "----";
            this.Label_Batt_WS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_BS
            // 
            this.Label_Batt_BS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_BS.Location = new System.Drawing.Point(478, 59);
            this.Label_Batt_BS.Name = "Label_Batt_BS";
            this.Label_Batt_BS.Size = new System.Drawing.Size(98, 20);
            this.Label_Batt_BS.TabIndex = 29;
            this.Label_Batt_BS.Text = "----";
            this.Label_Batt_BS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_Vol
            // 
            this.Txt_Batt_Vol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_Vol.Location = new System.Drawing.Point(313, 79);
            this.Txt_Batt_Vol.Name = "Txt_Batt_Vol";
            this.Txt_Batt_Vol.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_Vol.TabIndex = 18;
            this.Txt_Batt_Vol.Text = "Voltage:";
            this.Txt_Batt_Vol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_CC
            // 
            this.Txt_Batt_CC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_CC.Location = new System.Drawing.Point(313, 99);
            this.Txt_Batt_CC.Name = "Txt_Batt_CC";
            this.Txt_Batt_CC.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_CC.TabIndex = 19;
            this.Txt_Batt_CC.Text = "Charge Current:";
            this.Txt_Batt_CC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_PC
            // 
            this.Txt_Batt_PC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_PC.Location = new System.Drawing.Point(313, 119);
            this.Txt_Batt_PC.Name = "Txt_Batt_PC";
            this.Txt_Batt_PC.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_PC.TabIndex = 20;
            this.Txt_Batt_PC.Text = "Power Consumption:";
            this.Txt_Batt_PC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_Time
            // 
            this.Txt_Batt_Time.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_Time.Location = new System.Drawing.Point(313, 19);
            this.Txt_Batt_Time.Name = "Txt_Batt_Time";
            this.Txt_Batt_Time.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_Time.TabIndex = 21;
            this.Txt_Batt_Time.Text = "Time Left:";
            this.Txt_Batt_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_WS
            // 
            this.Txt_Batt_WS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_WS.Location = new System.Drawing.Point(313, 39);
            this.Txt_Batt_WS.Name = "Txt_Batt_WS";
            this.Txt_Batt_WS.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_WS.TabIndex = 22;
            this.Txt_Batt_WS.Text = "Working Status:";
            this.Txt_Batt_WS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_BS
            // 
            this.Txt_Batt_BS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_BS.Location = new System.Drawing.Point(313, 59);
            this.Txt_Batt_BS.Name = "Txt_Batt_BS";
            this.Txt_Batt_BS.Size = new System.Drawing.Size(159, 20);
            this.Txt_Batt_BS.TabIndex = 23;
            this.Txt_Batt_BS.Text = "Battery Status:";
            this.Txt_Batt_BS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_Manufacture
            // 
            this.Label_Batt_Manufacture.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_Manufacture.Location = new System.Drawing.Point(213, 79);
            this.Label_Batt_Manufacture.Name = "Label_Batt_Manufacture";
            this.Label_Batt_Manufacture.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_Manufacture.TabIndex = 12;
            this.Label_Batt_Manufacture.Text = "----";
            this.Label_Batt_Manufacture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_DevName
            // 
            this.Label_Batt_DevName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_DevName.Location = new System.Drawing.Point(213, 99);
            this.Label_Batt_DevName.Name = "Label_Batt_DevName";
            this.Label_Batt_DevName.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_DevName.TabIndex = 13;
            this.Label_Batt_DevName.Text = "----";
            this.Label_Batt_DevName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_Type
            // 
            this.Label_Batt_Type.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_Type.Location = new System.Drawing.Point(213, 119);
            this.Label_Batt_Type.Name = "Label_Batt_Type";
            this.Label_Batt_Type.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_Type.TabIndex = 14;
            this.Label_Batt_Type.Text = "----";
            this.Label_Batt_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_DC
            // 
            this.Label_Batt_DC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_DC.Location = new System.Drawing.Point(213, 19);
            this.Label_Batt_DC.Name = "Label_Batt_DC";
            this.Label_Batt_DC.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_DC.TabIndex = 15;
            this.Label_Batt_DC.Text = "----";
            this.Label_Batt_DC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_FC
            // 
            this.Label_Batt_FC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_FC.Location = new System.Drawing.Point(213, 39);
            this.Label_Batt_FC.Name = "Label_Batt_FC";
            this.Label_Batt_FC.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_FC.TabIndex = 16;
            this.Label_Batt_FC.Text = "----";
            this.Label_Batt_FC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Batt_RC
            // 
            this.Label_Batt_RC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Batt_RC.Location = new System.Drawing.Point(213, 59);
            this.Label_Batt_RC.Name = "Label_Batt_RC";
            this.Label_Batt_RC.Size = new System.Drawing.Size(94, 20);
            this.Label_Batt_RC.TabIndex = 17;
            this.Label_Batt_RC.Text = "----";
            this.Label_Batt_RC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_Manufacturer
            // 
            this.Txt_Batt_Manufacturer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_Manufacturer.Location = new System.Drawing.Point(13, 79);
            this.Txt_Batt_Manufacturer.Name = "Txt_Batt_Manufacturer";
            this.Txt_Batt_Manufacturer.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_Manufacturer.TabIndex = 6;
            this.Txt_Batt_Manufacturer.Text = "Manufacturer:";
            this.Txt_Batt_Manufacturer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_DevName
            // 
            this.Txt_Batt_DevName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_DevName.Location = new System.Drawing.Point(13, 99);
            this.Txt_Batt_DevName.Name = "Txt_Batt_DevName";
            this.Txt_Batt_DevName.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_DevName.TabIndex = 7;
            this.Txt_Batt_DevName.Text = "Device Name:";
            this.Txt_Batt_DevName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_Type
            // 
            this.Txt_Batt_Type.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_Type.Location = new System.Drawing.Point(13, 119);
            this.Txt_Batt_Type.Name = "Txt_Batt_Type";
            this.Txt_Batt_Type.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_Type.TabIndex = 8;
            this.Txt_Batt_Type.Text = "Type:";
            this.Txt_Batt_Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_DC
            // 
            this.Txt_Batt_DC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_DC.Location = new System.Drawing.Point(13, 19);
            this.Txt_Batt_DC.Name = "Txt_Batt_DC";
            this.Txt_Batt_DC.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_DC.TabIndex = 9;
            this.Txt_Batt_DC.Text = "Design Capacity:";
            this.Txt_Batt_DC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_FC
            // 
            this.Txt_Batt_FC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_FC.Location = new System.Drawing.Point(13, 39);
            this.Txt_Batt_FC.Name = "Txt_Batt_FC";
            this.Txt_Batt_FC.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_FC.TabIndex = 10;
            this.Txt_Batt_FC.Text = "Full Charge Capacity:";
            this.Txt_Batt_FC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Txt_Batt_RC
            // 
            this.Txt_Batt_RC.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_RC.Location = new System.Drawing.Point(13, 59);
            this.Txt_Batt_RC.Name = "Txt_Batt_RC";
            this.Txt_Batt_RC.Size = new System.Drawing.Size(194, 20);
            this.Txt_Batt_RC.TabIndex = 11;
            this.Txt_Batt_RC.Text = "Remain Capacity:";
            this.Txt_Batt_RC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox_GaugeReset
            // 
            this.GroupBox_GaugeReset.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_GaugeReset.Controls.Add(this.Desc_GaugeReset2);
            this.GroupBox_GaugeReset.Controls.Add(this.Desc_GaugeReset1);
            this.GroupBox_GaugeReset.Controls.Add(panel_GaugeReset);
            this.GroupBox_GaugeReset.Location = new System.Drawing.Point(279, 211);
            this.GroupBox_GaugeReset.Name = "GroupBox_GaugeReset";
            this.GroupBox_GaugeReset.Padding = new System.Windows.Forms.Padding(10, 5, 10, 3);
            this.GroupBox_GaugeReset.RoundCorner = 10;
            this.GroupBox_GaugeReset.SeparatorEnabled = false;
            this.GroupBox_GaugeReset.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_GaugeReset.SeparatorPosition = 0;
            this.GroupBox_GaugeReset.Size = new System.Drawing.Size(334, 111);
            this.GroupBox_GaugeReset.TabIndex = 14;
            this.GroupBox_GaugeReset.TabStop = false;
            this.GroupBox_GaugeReset.Text = "Gauge Reset";
            this.GroupBox_GaugeReset.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_GaugeReset.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Desc_GaugeReset2
            // 
            this.Desc_GaugeReset2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Desc_GaugeReset2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_GaugeReset2.Location = new System.Drawing.Point(10, 65);
            this.Desc_GaugeReset2.Name = "Desc_GaugeReset2";
            this.Desc_GaugeReset2.Size = new System.Drawing.Size(314, 43);
            this.Desc_GaugeReset2.TabIndex = 2;
            this.Desc_GaugeReset2.Text = "Perform gauge reset helps to calibrate battery capacity and improve battery per" +
    "formance.";
            // 
            // Desc_GaugeReset1
            // 
            this.Desc_GaugeReset1.AutoSize = true;
            this.Desc_GaugeReset1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_GaugeReset1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_GaugeReset1.Location = new System.Drawing.Point(10, 51);
            this.Desc_GaugeReset1.MaximumSize = new System.Drawing.Size(314, 0);
            this.Desc_GaugeReset1.Name = "Desc_GaugeReset1";
            this.Desc_GaugeReset1.Size = new System.Drawing.Size(260, 14);
            this.Desc_GaugeReset1.TabIndex = 1;
            this.Desc_GaugeReset1.Text = "The Progress bar indicates the battery health status.";
            // 
            // GroupBox_ChargeMode
            // 
            this.GroupBox_ChargeMode.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_ChargeMode.Controls.Add(this.Desc_ChargeMode2);
            this.GroupBox_ChargeMode.Controls.Add(this.RButton_ChargeMode2);
            this.GroupBox_ChargeMode.Controls.Add(this.Desc_ChargeMode1);
            this.GroupBox_ChargeMode.Controls.Add(this.RButton_ChargeMode1);
            this.GroupBox_ChargeMode.Location = new System.Drawing.Point(13, 211);
            this.GroupBox_ChargeMode.Name = "GroupBox_ChargeMode";
            this.GroupBox_ChargeMode.Padding = new System.Windows.Forms.Padding(10, 8, 10, 3);
            this.GroupBox_ChargeMode.RoundCorner = 10;
            this.GroupBox_ChargeMode.SeparatorEnabled = false;
            this.GroupBox_ChargeMode.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_ChargeMode.SeparatorPosition = 0;
            this.GroupBox_ChargeMode.Size = new System.Drawing.Size(260, 111);
            this.GroupBox_ChargeMode.TabIndex = 13;
            this.GroupBox_ChargeMode.TabStop = false;
            this.GroupBox_ChargeMode.Text = "Charging Mode";
            this.GroupBox_ChargeMode.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_ChargeMode.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Desc_ChargeMode2
            // 
            this.Desc_ChargeMode2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Desc_ChargeMode2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_ChargeMode2.Location = new System.Drawing.Point(10, 68);
            this.Desc_ChargeMode2.Name = "Desc_ChargeMode2";
            this.Desc_ChargeMode2.Padding = new System.Windows.Forms.Padding(23, 0, 0, 0);
            this.Desc_ChargeMode2.Size = new System.Drawing.Size(240, 42);
            this.Desc_ChargeMode2.TabIndex = 3;
            this.Desc_ChargeMode2.Text = "Battery charge kept at 80% to prolong battery life.\r\n";
            // 
            // RButton_ChargeMode2
            // 
            this.RButton_ChargeMode2.Dock = System.Windows.Forms.DockStyle.Top;
            this.RButton_ChargeMode2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RButton_ChargeMode2.Location = new System.Drawing.Point(10, 49);
            this.RButton_ChargeMode2.Margin = new System.Windows.Forms.Padding(2);
            this.RButton_ChargeMode2.Name = "RButton_ChargeMode2";
            this.RButton_ChargeMode2.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RButton_ChargeMode2.Size = new System.Drawing.Size(240, 19);
            this.RButton_ChargeMode2.TabIndex = 2;
            this.RButton_ChargeMode2.TabStop = true;
            this.RButton_ChargeMode2.Text = "Economy Mode";
            this.RButton_ChargeMode2.UseVisualStyleBackColor = true;
            this.RButton_ChargeMode2.CheckedChanged += new System.EventHandler(this.RButton_ChargeMode_CheckedChanged);
            // 
            // Desc_ChargeMode1
            // 
            this.Desc_ChargeMode1.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_ChargeMode1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_ChargeMode1.Location = new System.Drawing.Point(10, 35);
            this.Desc_ChargeMode1.Name = "Desc_ChargeMode1";
            this.Desc_ChargeMode1.Padding = new System.Windows.Forms.Padding(23, 0, 0, 0);
            this.Desc_ChargeMode1.Size = new System.Drawing.Size(240, 14);
            this.Desc_ChargeMode1.TabIndex = 1;
            this.Desc_ChargeMode1.Text = "The battery is fully charged.";
            // 
            // RButton_ChargeMode1
            // 
            this.RButton_ChargeMode1.Dock = System.Windows.Forms.DockStyle.Top;
            this.RButton_ChargeMode1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RButton_ChargeMode1.Location = new System.Drawing.Point(10, 17);
            this.RButton_ChargeMode1.Margin = new System.Windows.Forms.Padding(2);
            this.RButton_ChargeMode1.Name = "RButton_ChargeMode1";
            this.RButton_ChargeMode1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RButton_ChargeMode1.Size = new System.Drawing.Size(240, 18);
            this.RButton_ChargeMode1.TabIndex = 0;
            this.RButton_ChargeMode1.TabStop = true;
            this.RButton_ChargeMode1.Text = "Normal Mode";
            this.RButton_ChargeMode1.UseVisualStyleBackColor = true;
            this.RButton_ChargeMode1.CheckedChanged += new System.EventHandler(this.RButton_ChargeMode_CheckedChanged);
            // 
            // Txt_Batt_Per
            // 
            this.Txt_Batt_Per.AutoSize = true;
            this.Txt_Batt_Per.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_Batt_Per.Location = new System.Drawing.Point(212, 35);
            this.Txt_Batt_Per.Name = "Txt_Batt_Per";
            this.Txt_Batt_Per.Size = new System.Drawing.Size(41, 15);
            this.Txt_Batt_Per.TabIndex = 15;
            this.Txt_Batt_Per.Text = "% Left";
            // 
            // PicBox_Battery
            // 
            this.PicBox_Battery.Image = global::LANTEBEX.GManager.Properties.Resources.icon_battery;
            this.PicBox_Battery.Location = new System.Drawing.Point(13, 6);
            this.PicBox_Battery.Name = "PicBox_Battery";
            this.PicBox_Battery.Size = new System.Drawing.Size(94, 46);
            this.PicBox_Battery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PicBox_Battery.TabIndex = 8;
            this.PicBox_Battery.TabStop = false;
            // 
            // Button_BattBackup
            // 
            this.Button_BattBackup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_BattBackup.Location = new System.Drawing.Point(300, 18);
            this.Button_BattBackup.Name = "Button_BattBackup";
            this.Button_BattBackup.Size = new System.Drawing.Size(97, 34);
            this.Button_BattBackup.TabIndex = 16;
            this.Button_BattBackup.Text = "Backup";
            this.Button_BattBackup.UseVisualStyleBackColor = true;
            this.Button_BattBackup.Visible = false;
            this.Button_BattBackup.Click += new System.EventHandler(this.Button_BattBackup_Click);
            // 
            // GMBatteryPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.Button_BattBackup);
            this.Controls.Add(this.Txt_Batt_Per);
            this.Controls.Add(this.GroupBox_GaugeReset);
            this.Controls.Add(this.GroupBox_ChargeMode);
            this.Controls.Add(this.GroupBox_BattInfo);
            this.Controls.Add(this.Button_Batt2);
            this.Controls.Add(this.Button_Batt1);
            this.Controls.Add(this.Label_Per);
            this.Controls.Add(this.PicBox_Battery);
            this.HasUpdateTimer = true;
            this.Name = "GMBatteryPanel";
            panel_GaugeReset.ResumeLayout(false);
            panel_GaugeReset.PerformLayout();
            this.GroupBox_BattInfo.ResumeLayout(false);
            this.Panel_BattErr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_BattErr)).EndInit();
            this.GroupBox_GaugeReset.ResumeLayout(false);
            this.GroupBox_GaugeReset.PerformLayout();
            this.GroupBox_ChargeMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicBox_Battery)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
