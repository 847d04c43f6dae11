/*
 * Provides the ignition settings page: a checkbox for ignition power-on and a combo box of five
 * fixed delay times, both mirrored from LantebexReg.GManager.Ignition. Page selection loads the
 * stored values into the controls. Edits and the Default button only raise InvokeSettingChanged,
 * while Apply writes the values back and then sends the APPIGNCONF command. The MyTimeSpan items
 * carry the delay, which is stored as whole seconds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using LANTEBEX.Util;

using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// Orders strings by length first and alphabetically only among equal lengths, so "9" sorts
    /// before "10". Both arguments must be non-null strings, because Length is read straight after
    /// the as-casts.
    /// </summary>
    public class StringComparer : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(object x,
            object y)
        {
            string sx = x as string;
            string sy = y as string;

            if (sx.Length == sy.Length)
            {
                return string.Compare(sx, sy);
            }
            else if (sx.Length >= sy.Length)
            {
                return 1;
            }
            else
            {
                return -1;
            } 
        }
    }

    public class GMIgnitionPanel : GMTabPanel
    {
        #region Component

        private System.ComponentModel.IContainer components;

        private Label Label_Header;
        private Label Txt_SelItem;
        private GMGroupBox GroupBox_Control;
        private GMGroupBox GroupBox_Delay;

        private Label Desc_Control;
        private Label Desc_Delay;

        private CheckBox CheckBox_Control;
        private ComboBox ComboBox_Delay;

        private Button Button_Default; 
        /// <summary>
        /// Wraps a TimeSpan built from minutes and seconds. Page selection depends on two instances
        /// with the same span being equal, so a newly built value can select an existing combo
        /// item.
        /// </summary>
        private struct MyTimeSpan : IEquatable<MyTimeSpan>
        {
            private TimeSpan timeSpan;

            public MyTimeSpan(int min, int sec)
            {
                timeSpan = new TimeSpan(0, min, sec);
            }

            public bool Equals(MyTimeSpan other)
            {
                return this.timeSpan == other.timeSpan;
            }

            /// <summary>
            /// Shows minutes when the minutes part is non-zero, otherwise seconds: (0,45) shows "45
            /// sec" and (1,0) shows "1 min". Leftover seconds and any hours are not shown.
            /// </summary>
            public override string ToString()
            {
                if (timeSpan.Minutes == 0)
                { 
                    return timeSpan.Seconds + " sec";
                }
                else
                { 
                    return timeSpan.Minutes + " min";
                }
            }

            public int TotalSeconds
            {
                // Converts back to the stored unit; (2,0) gives 120.
                get { return (int)timeSpan.TotalSeconds; } 
            }
        }
         
        #endregion
        
        #region Constructor, Destructor
        /// <summary>
        /// Items are added in ascending order after InitializeComponent. Index 0 (20 sec) is the
        /// one Button_Default selects.
        /// </summary>
        public GMIgnitionPanel()
        {
            InitializeComponent();

            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 20)); 
            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 30)); 
            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 45)); 
            ComboBox_Delay.Items.Add(new MyTimeSpan(1, 0)); 
            ComboBox_Delay.Items.Add(new MyTimeSpan(2, 0));

            SetProgramFontName(this, Program.FontName); 
        }

        /// <summary>
        /// Recurses through exact GMGroupBox and Panel children and renames group box title fonts
        /// to fontName. Other children hand the parent to the base version.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            GMGroupBox groupBox;
            foreach (Control ctl in parent.Controls)
            {
                if (ctl.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(ctl, fontName);
                    groupBox = ctl as GMGroupBox;
                    groupBox.TitleFont = new System.Drawing.Font(fontName,
                        groupBox.TitleFont.Size,
                        groupBox.TitleFont.Style,
                        groupBox.TitleFont.Unit);
                }
                else if (ctl.GetType() == typeof(Panel))
                {
                    SetProgramFontName(ctl, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Starter Method + ChangeLanguage
         
        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = LANTEBEX.GManager.Lang.Strings.Txt_SelectedItem; 
            Label_Header.Text = Lang.Strings.Ign_Txt_Ignition;
            GroupBox_Control.Text = Lang.Strings.Ign_Txt_Control;
            GroupBox_Delay.Text = Lang.Strings.Ign_Txt_DelayTime;

            Desc_Control.Text = Lang.Strings.Ign_Desc_Ignition;
            Desc_Delay.Text = Lang.Strings.Ign_Desc_DelayTime;

            CheckBox_Control.Text = Lang.Strings.Ign_Txt_PowerOn;

            Button_Default.Text = Lang.Strings.Btn_Default; 

            base.ChangeLanguage();
        }

        #endregion

        #region Event Handler
         
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // The stored Enabled flag sets both the checkbox and whether the delay list can be
            // used. Toggling the checkbox later does not change the list; the list follows the
            // checkbox only here and on Apply.
            CheckBox_Control.Checked = ComboBox_Delay.Enabled = LantebexReg.GManager.Ignition.Enabled;
            // DelayTime is in seconds and the TimeSpan constructor normalises it, so 120 becomes 2
            // min and matches the fifth item.
            ComboBox_Delay.SelectedItem = new MyTimeSpan(0, LantebexReg.GManager.Ignition.DelayTime);

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // Any exception from the writes or the send is discarded. Later steps in the block are
            // skipped, but base.Process_ApplyButton still runs.
            try
            {
                // Enabled is saved before the delay. If nothing is selected, the stored delay is
                // kept as it is.
                LantebexReg.GManager.Ignition.Enabled = ComboBox_Delay.Enabled = CheckBox_Control.Checked;
                if (ComboBox_Delay.SelectedItem != null)
                    LantebexReg.GManager.Ignition.DelayTime = ((MyTimeSpan)ComboBox_Delay.SelectedItem).TotalSeconds;
                // Sent only after both values are stored.
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.APPIGNCONF);
            }
            catch { }

            base.Process_ApplyButton(sender, e);
        }
        
        /// <summary>
        /// Any toggle counts as a change, with no comparison against the stored flag.
        /// </summary>
        private void CheckBox_Control_CheckedChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged(); 
        }

        private void ComboBox_Delay_SelectedIndexChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged(); 
        }

        /// <summary>
        /// Resets the controls only, and nothing is stored until Apply. The delay list's Enabled
        /// state is left as it is.
        /// </summary>
        private void Button_Default_Click(object sender, EventArgs e)
        {
            CheckBox_Control.Checked = false;
            ComboBox_Delay.SelectedIndex = 0;

            InvokeSettingChanged();
        }

        #endregion
         
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_Control = new LANTEBEX.GManager.Components.GMGroupBox();
            this.CheckBox_Control = new System.Windows.Forms.CheckBox();
            this.Desc_Control = new System.Windows.Forms.Label();
            this.GroupBox_Delay = new LANTEBEX.GManager.Components.GMGroupBox();
            this.ComboBox_Delay = new System.Windows.Forms.ComboBox();
            this.Desc_Delay = new System.Windows.Forms.Label();
            this.Button_Default = new System.Windows.Forms.Button();
            System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            this.GroupBox_Control.SuspendLayout();
            this.GroupBox_Delay.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            pictureBox.Image = global::LANTEBEX.GManager.Properties.Resources.icon_ignition;
            pictureBox.Location = new System.Drawing.Point(13, 6);
            pictureBox.Name = "PicBox_Icon";
            pictureBox.Size = new System.Drawing.Size(94, 68);
            pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox.TabIndex = 13;
            pictureBox.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(132, 37);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "Ignition";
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
            // GroupBox_Control
            // 
            this.GroupBox_Control.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Control.Controls.Add(this.CheckBox_Control);
            this.GroupBox_Control.Controls.Add(this.Desc_Control);
            this.GroupBox_Control.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Control.Name = "GroupBox_Control";
            this.GroupBox_Control.Padding = new System.Windows.Forms.Padding(15, 8, 10, 7);
            this.GroupBox_Control.RoundCorner = 10;
            this.GroupBox_Control.SeparatorEnabled = false;
            this.GroupBox_Control.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Control.SeparatorPosition = 0;
            this.GroupBox_Control.Size = new System.Drawing.Size(298, 242);
            this.GroupBox_Control.TabIndex = 14;
            this.GroupBox_Control.TabStop = false;
            this.GroupBox_Control.Text = "Ignition Control";
            this.GroupBox_Control.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Control.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // CheckBox_Control
            // 
            this.CheckBox_Control.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CheckBox_Control.Location = new System.Drawing.Point(17, 67);
            this.CheckBox_Control.Name = "CheckBox_Control";
            this.CheckBox_Control.Size = new System.Drawing.Size(258, 22);
            this.CheckBox_Control.TabIndex = 1;
            this.CheckBox_Control.Text = "Ignition Power On";
            this.CheckBox_Control.UseVisualStyleBackColor = true;
            this.CheckBox_Control.CheckedChanged += new System.EventHandler(this.CheckBox_Control_CheckedChanged);
            // 
            // Desc_Control
            // 
            this.Desc_Control.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Control.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Control.Location = new System.Drawing.Point(15, 22);
            this.Desc_Control.Name = "Desc_Control";
            this.Desc_Control.Size = new System.Drawing.Size(273, 42);
            this.Desc_Control.TabIndex = 0;
            this.Desc_Control.Text = "Set if the unit is powered on by the vehicle\'s ignition system.";
            // 
            // GroupBox_Delay
            // 
            this.GroupBox_Delay.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Delay.Controls.Add(this.ComboBox_Delay);
            this.GroupBox_Delay.Controls.Add(this.Desc_Delay);
            this.GroupBox_Delay.Location = new System.Drawing.Point(320, 80);
            this.GroupBox_Delay.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.GroupBox_Delay.Name = "GroupBox_Delay";
            this.GroupBox_Delay.Padding = new System.Windows.Forms.Padding(15, 8, 10, 7);
            this.GroupBox_Delay.RoundCorner = 10;
            this.GroupBox_Delay.SeparatorEnabled = false;
            this.GroupBox_Delay.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Delay.SeparatorPosition = 0;
            this.GroupBox_Delay.Size = new System.Drawing.Size(293, 242);
            this.GroupBox_Delay.TabIndex = 15;
            this.GroupBox_Delay.TabStop = false;
            this.GroupBox_Delay.Text = "Delay Time";
            this.GroupBox_Delay.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Delay.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // ComboBox_Delay
            // 
            this.ComboBox_Delay.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComboBox_Delay.FormattingEnabled = true;
            this.ComboBox_Delay.Location = new System.Drawing.Point(18, 67);
            this.ComboBox_Delay.Name = "ComboBox_Delay";
            this.ComboBox_Delay.Size = new System.Drawing.Size(186, 22);
            this.ComboBox_Delay.TabIndex = 1;
            this.ComboBox_Delay.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Delay_SelectedIndexChanged);
            // 
            // Desc_Delay
            // 
            this.Desc_Delay.Dock = System.Windows.Forms.DockStyle.Top;
            this.Desc_Delay.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Desc_Delay.Location = new System.Drawing.Point(15, 22);
            this.Desc_Delay.Name = "Desc_Delay";
            this.Desc_Delay.Size = new System.Drawing.Size(268, 42);
            this.Desc_Delay.TabIndex = 0;
            this.Desc_Delay.Text = "Set the shut down delay time when vehicle battery is low.";
            // 
            // Button_Default
            // 
            this.Button_Default.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Default.Location = new System.Drawing.Point(503, 42);
            this.Button_Default.Name = "Button_Default";
            this.Button_Default.Size = new System.Drawing.Size(100, 23);
            this.Button_Default.TabIndex = 16;
            this.Button_Default.Text = "Default";
            this.Button_Default.UseVisualStyleBackColor = true;
            this.Button_Default.Click += new System.EventHandler(this.Button_Default_Click);
            // 
            // GMIgnitionPanel
            // 
            this.Controls.Add(this.Button_Default);
            this.Controls.Add(this.GroupBox_Delay);
            this.Controls.Add(this.GroupBox_Control);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(pictureBox);
            this.Name = "GMIgnitionPanel";
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            this.GroupBox_Control.ResumeLayout(false);
            this.GroupBox_Delay.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
