namespace LANTEBEX.TestAP
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.HelloButton = new System.Windows.Forms.Button();
            this.BLUPButton = new System.Windows.Forms.Button();
            this.BLDNButton = new System.Windows.Forms.Button();
            this.BrightnessBar = new System.Windows.Forms.TrackBar();
            this.ExecButton = new System.Windows.Forms.Button();
            this.LSButton = new System.Windows.Forms.Button();
            this.SLRButton = new System.Windows.Forms.Button();
            this.RFSWButton = new System.Windows.Forms.Button();
            this.WLANButton = new System.Windows.Forms.Button();
            this.BTButton = new System.Windows.Forms.Button();
            this.WWANButton = new System.Windows.Forms.Button();
            this.CommandLabel = new System.Windows.Forms.Label();
            this.EventLabel = new System.Windows.Forms.Label();
            this.ReturnLabel = new System.Windows.Forms.Label();
            this.ReturnBox = new System.Windows.Forms.TextBox();
            this.EventBox = new System.Windows.Forms.TextBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.CommandBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessBar)).BeginInit();
            this.SuspendLayout();
            // 
            // HelloButton
            // 
            this.HelloButton.Location = new System.Drawing.Point(12, 12);
            this.HelloButton.Name = "HelloButton";
            this.HelloButton.Size = new System.Drawing.Size(100, 23);
            this.HelloButton.TabIndex = 0;
            this.HelloButton.Text = "Say Hello";
            this.HelloButton.UseVisualStyleBackColor = true;
            this.HelloButton.Click += new System.EventHandler(this.HelloButton_Click);
            // 
            // BLUPButton
            // 
            this.BLUPButton.Location = new System.Drawing.Point(141, 245);
            this.BLUPButton.Name = "BLUPButton";
            this.BLUPButton.Size = new System.Drawing.Size(100, 23);
            this.BLUPButton.TabIndex = 103;
            this.BLUPButton.Text = "Brightness Up";
            this.BLUPButton.UseVisualStyleBackColor = true;
            this.BLUPButton.Click += new System.EventHandler(this.BLUPButton_Click);
            // 
            // BLDNButton
            // 
            this.BLDNButton.Location = new System.Drawing.Point(13, 245);
            this.BLDNButton.Name = "BLDNButton";
            this.BLDNButton.Size = new System.Drawing.Size(100, 23);
            this.BLDNButton.TabIndex = 102;
            this.BLDNButton.Text = "Brightness Down";
            this.BLDNButton.UseVisualStyleBackColor = true;
            this.BLDNButton.Click += new System.EventHandler(this.BLDNButton_Click);
            // 
            // BrightnessBar
            // 
            this.BrightnessBar.BackColor = System.Drawing.SystemColors.Control;
            this.BrightnessBar.Location = new System.Drawing.Point(11, 208);
            this.BrightnessBar.Name = "BrightnessBar";
            this.BrightnessBar.Size = new System.Drawing.Size(230, 45);
            this.BrightnessBar.TabIndex = 101;
            this.BrightnessBar.TickFrequency = 100;
            this.BrightnessBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.BrightnessBar.Scroll += new System.EventHandler(this.BrightnessBar_Scroll);
            // 
            // ExecButton
            // 
            this.ExecButton.Location = new System.Drawing.Point(142, 12);
            this.ExecButton.Name = "ExecButton";
            this.ExecButton.Size = new System.Drawing.Size(99, 23);
            this.ExecButton.TabIndex = 1;
            this.ExecButton.Text = "NotePad";
            this.ExecButton.UseVisualStyleBackColor = true;
            this.ExecButton.Click += new System.EventHandler(this.ExecButton_Click);
            // 
            // LSButton
            // 
            this.LSButton.Location = new System.Drawing.Point(12, 41);
            this.LSButton.Name = "LSButton";
            this.LSButton.Size = new System.Drawing.Size(99, 23);
            this.LSButton.TabIndex = 2;
            this.LSButton.Text = "Light Sensor";
            this.LSButton.UseVisualStyleBackColor = true;
            this.LSButton.Click += new System.EventHandler(this.LSButton_Click);
            // 
            // SLRButton
            // 
            this.SLRButton.Location = new System.Drawing.Point(142, 41);
            this.SLRButton.Name = "SLRButton";
            this.SLRButton.Size = new System.Drawing.Size(99, 23);
            this.SLRButton.TabIndex = 3;
            this.SLRButton.Text = "Sunlight Readable";
            this.SLRButton.UseVisualStyleBackColor = true;
            this.SLRButton.Click += new System.EventHandler(this.SLRButton_Click);
            // 
            // RFSWButton
            // 
            this.RFSWButton.Location = new System.Drawing.Point(13, 80);
            this.RFSWButton.Name = "RFSWButton";
            this.RFSWButton.Size = new System.Drawing.Size(98, 23);
            this.RFSWButton.TabIndex = 4;
            this.RFSWButton.Text = "RF Switch";
            this.RFSWButton.UseVisualStyleBackColor = true;
            this.RFSWButton.Click += new System.EventHandler(this.RFSWButton_Click);
            // 
            // WLANButton
            // 
            this.WLANButton.Location = new System.Drawing.Point(142, 80);
            this.WLANButton.Name = "WLANButton";
            this.WLANButton.Size = new System.Drawing.Size(99, 23);
            this.WLANButton.TabIndex = 5;
            this.WLANButton.Text = "WLAN";
            this.WLANButton.UseVisualStyleBackColor = true;
            this.WLANButton.Click += new System.EventHandler(this.WLANButton_Click);
            // 
            // BTButton
            // 
            this.BTButton.Location = new System.Drawing.Point(13, 110);
            this.BTButton.Name = "BTButton";
            this.BTButton.Size = new System.Drawing.Size(98, 23);
            this.BTButton.TabIndex = 6;
            this.BTButton.Text = "BlueTooth";
            this.BTButton.UseVisualStyleBackColor = true;
            this.BTButton.Click += new System.EventHandler(this.BTButton_Click);
            // 
            // WWANButton
            // 
            this.WWANButton.Location = new System.Drawing.Point(142, 110);
            this.WWANButton.Name = "WWANButton";
            this.WWANButton.Size = new System.Drawing.Size(99, 23);
            this.WWANButton.TabIndex = 7;
            this.WWANButton.Text = "WWAN";
            this.WWANButton.UseVisualStyleBackColor = true;
            this.WWANButton.Click += new System.EventHandler(this.WWANButton_Click);
            // 
            // CommandLabel
            // 
            this.CommandLabel.AutoSize = true;
            this.CommandLabel.Location = new System.Drawing.Point(11, 153);
            this.CommandLabel.Name = "CommandLabel";
            this.CommandLabel.Size = new System.Drawing.Size(80, 12);
            this.CommandLabel.TabIndex = 104;
            this.CommandLabel.Text = "Send command:";
            // 
            // EventLabel
            // 
            this.EventLabel.AutoSize = true;
            this.EventLabel.Location = new System.Drawing.Point(285, 12);
            this.EventLabel.Name = "EventLabel";
            this.EventLabel.Size = new System.Drawing.Size(83, 12);
            this.EventLabel.TabIndex = 105;
            this.EventLabel.Text = "Received events:";
            // 
            // ReturnLabel
            // 
            this.ReturnLabel.AutoSize = true;
            this.ReturnLabel.Location = new System.Drawing.Point(12, 303);
            this.ReturnLabel.Name = "ReturnLabel";
            this.ReturnLabel.Size = new System.Drawing.Size(73, 12);
            this.ReturnLabel.TabIndex = 107;
            this.ReturnLabel.Text = "Execute result:";
            // 
            // ReturnBox
            // 
            this.ReturnBox.Location = new System.Drawing.Point(13, 318);
            this.ReturnBox.Name = "ReturnBox";
            this.ReturnBox.Size = new System.Drawing.Size(380, 22);
            this.ReturnBox.TabIndex = 108;
            // 
            // EventBox
            // 
            this.EventBox.Location = new System.Drawing.Point(287, 28);
            this.EventBox.Multiline = true;
            this.EventBox.Name = "EventBox";
            this.EventBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.EventBox.Size = new System.Drawing.Size(228, 273);
            this.EventBox.TabIndex = 109;
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(428, 307);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(75, 24);
            this.ClearButton.TabIndex = 110;
            this.ClearButton.Text = "Clear Events";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // CommandBox
            // 
            this.CommandBox.FormattingEnabled = true;
            this.CommandBox.Location = new System.Drawing.Point(14, 169);
            this.CommandBox.Name = "CommandBox";
            this.CommandBox.Size = new System.Drawing.Size(227, 20);
            this.CommandBox.TabIndex = 111;
            this.CommandBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CommandBox_KeyPress);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 352);
            this.Controls.Add(this.CommandBox);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.EventBox);
            this.Controls.Add(this.ReturnBox);
            this.Controls.Add(this.ReturnLabel);
            this.Controls.Add(this.EventLabel);
            this.Controls.Add(this.CommandLabel);
            this.Controls.Add(this.WWANButton);
            this.Controls.Add(this.BTButton);
            this.Controls.Add(this.WLANButton);
            this.Controls.Add(this.RFSWButton);
            this.Controls.Add(this.SLRButton);
            this.Controls.Add(this.LSButton);
            this.Controls.Add(this.ExecButton);
            this.Controls.Add(this.BLDNButton);
            this.Controls.Add(this.BLUPButton);
            this.Controls.Add(this.HelloButton);
            this.Controls.Add(this.BrightnessBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "TestClientAP";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.BrightnessBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button HelloButton;
        private System.Windows.Forms.Button BLUPButton;
        private System.Windows.Forms.Button BLDNButton;
        private System.Windows.Forms.TrackBar BrightnessBar;
        private System.Windows.Forms.Button ExecButton;
        private System.Windows.Forms.Button LSButton;
        private System.Windows.Forms.Button SLRButton;
        private System.Windows.Forms.Button RFSWButton;
        private System.Windows.Forms.Button WLANButton;
        private System.Windows.Forms.Button BTButton;
        private System.Windows.Forms.Button WWANButton;
        private System.Windows.Forms.Label CommandLabel;
        private System.Windows.Forms.Label EventLabel;
        private System.Windows.Forms.Label ReturnLabel;
        private System.Windows.Forms.TextBox ReturnBox;
        private System.Windows.Forms.TextBox EventBox;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.ComboBox CommandBox;
    }
}
