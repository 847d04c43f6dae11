/*
 * A settings page for ignition behaviour. When the page is selected, it loads an enabled flag and
 * a delay in seconds from Util.LantebexReg.GManager.Ignition into a checkbox and a combo box. On
 * Apply, it writes both back and sends CMD_SET_IGNITION. The delay combo offers a fixed list of
 * MyTimeSpan values. StringComparer orders strings by length first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace LANTEBEX.GManager.TabPanels
{
    public class StringComparer : IComparer
    {
        /// <summary>
        /// Shorter strings sort first whatever their content, so "9" comes before "10". Strings of
        /// equal length fall back to String.Compare.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            string s1 = x as string;
            string s2 = y as string;
            if (s1.Length == s2.Length)
            {
                return (String.Compare(s1, s2));
            }
            if (s1.Length > s2.Length)
            {
                return 1;
            }
            return -1;
        }
    }

    public class GMIgnitionPanel : Components.GMTabPanel
    {
        private IContainer components;
        private Label Label_Header;
        private Label Txt_SelItem;
        private Components.GMGroupBox GroupBox_Control;
        private Components.GMGroupBox GroupBox_Delay;
        private Label Desc_Control;
        private Label Desc_Delay;
        private CheckBox CheckBox_Control;
        private ComboBox ComboBox_Delay;
        private Button Button_Default;

        /// <summary>
        /// Two instances with the same duration compare equal, which lets Process_PageSelected pick
        /// a list item from a freshly built value.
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
                return timeSpan == other.timeSpan;
            }
            /// <summary>
            /// Shows either minutes or seconds, never both, so 1 min 30 s would display as "1 min".
            /// </summary>
            public override string ToString()
            {
                if (timeSpan.Minutes == 0)
                    return timeSpan.Seconds + " sec";
                else
                    return timeSpan.Minutes + " min";
            }
            /// <summary>
            /// The stored delay unit, for example 2 min gives 120.
            /// </summary>
            public int TotalSeconds
            {
                get { return (int)timeSpan.TotalSeconds; }
            }
        }

        /// <summary>
        /// Item order matters, because Button_Default selects index 0, the 20-second entry.
        /// </summary>
        public GMIgnitionPanel()
        {
            InitializeComponent();

            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 20));
            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 30));
            ComboBox_Delay.Items.Add(new MyTimeSpan(0, 45));
            ComboBox_Delay.Items.Add(new MyTimeSpan(1, 0));
            ComboBox_Delay.Items.Add(new MyTimeSpan(2, 0));
        }

        public override void ChangeLanguage()
        {
            this.Txt_SelItem.Text = Lang.Strings.Txt_SelectedItem;
            Label_Header.Text = Lang.Strings.Ign_Txt_Ignition;
            GroupBox_Control.Text = Lang.Strings.Ign_Txt_Control;
            GroupBox_Delay.Text = Lang.Strings.Ign_Txt_DelayTime;
            Desc_Control.Text = Lang.Strings.Ign_Desc_Ignition;
            Desc_Delay.Text = Lang.Strings.Ign_Desc_DelayTime;
            CheckBox_Control.Text = Lang.Strings.Ign_Txt_PowerOn;
            Button_Default.Text = Lang.Strings.Btn_Default;
            base.ChangeLanguage();


        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // The combo is usable only while ignition control is on, and both take the stored
            // flag.
            CheckBox_Control.Checked = ComboBox_Delay.Enabled = Util.LantebexReg.GManager.Ignition.Enabled;
            // Seconds are rebuilt into a span, so a stored 60 becomes 0:01:00 and matches the "1
            // min" item.
            ComboBox_Delay.SelectedItem = new MyTimeSpan(0, Util.LantebexReg.GManager.Ignition.DelayTime);
            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            try
            {
                // Also enables or disables the combo here, keeping it in step with the checkbox.
                Util.LantebexReg.GManager.Ignition.Enabled = ComboBox_Delay.Enabled = CheckBox_Control.Checked;
                // Stored in seconds, so 2 min becomes 120. If no item is selected, the stored
                // delay is kept as it is.
                if (ComboBox_Delay.SelectedItem != null)
                    Util.LantebexReg.GManager.Ignition.DelayTime = ((MyTimeSpan)ComboBox_Delay.SelectedItem).TotalSeconds;

                // Runs only after the stored values are updated. Any exception in this block is
                // caught, and the base apply still runs.
                GarroLorMgr.SendCommandEX(Util.MessageMgr.CommandSet.CMD_SET_IGNITION);
            }
            catch { }
            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// Also fires when the check state changes in code, as in Process_PageSelected and
        /// Button_Default.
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
        /// Resets to ignition control off with a 20-second delay. The combo's enabled state changes
        /// only on Apply or on reselecting the page.
        /// </summary>
        private void Button_Default_Click(object sender, EventArgs e)
        {
            CheckBox_Control.Checked = false;
            ComboBox_Delay.SelectedIndex = 0;
            InvokeSettingChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended until all children are added. PicBox_Icon is a local, reachable
        /// afterwards only through Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new Label();
            this.Txt_SelItem = new Label();
            this.GroupBox_Control = new Components.GMGroupBox();
            this.CheckBox_Control = new CheckBox();
            this.Desc_Control = new Label();
            this.GroupBox_Delay = new Components.GMGroupBox();
            this.ComboBox_Delay = new ComboBox();
            this.Desc_Delay = new Label();
            this.Button_Default = new Button();
            PictureBox PicBox_Icon = new PictureBox();
            ((ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Control.SuspendLayout();
            this.GroupBox_Delay.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = Properties.Resources.icon_ignition;
            PicBox_Icon.Location = new Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new Size(94, 68);
            PicBox_Icon.TabIndex = 13;
            PicBox_Icon.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new Font("Arial", 32F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Header.Location = new Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new Size(132, 37);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "Ignition";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_SelItem.Location = new Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new Size(88, 15);
            this.Txt_SelItem.TabIndex = 11;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_Control
            // 
            this.GroupBox_Control.BorderColor = Color.Gray;
            this.GroupBox_Control.Controls.Add(this.CheckBox_Control);
            this.GroupBox_Control.Controls.Add(this.Desc_Control);
            this.GroupBox_Control.Location = new Point(13, 80);
            this.GroupBox_Control.Name = "GroupBox_Control";
            this.GroupBox_Control.Padding = new Padding(15, 8, 10, 7);
            this.GroupBox_Control.RoundCorner = 10;
            this.GroupBox_Control.SeparatorEnabled = false;
            this.GroupBox_Control.SeparatorOrientation = Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Control.SeparatorPosition = 0;
            this.GroupBox_Control.Size = new Size(298, 242);
            this.GroupBox_Control.TabIndex = 14;
            this.GroupBox_Control.TabStop = false;
            this.GroupBox_Control.Text = "Ignition Control";
            this.GroupBox_Control.TitleColor = Color.Black;
            this.GroupBox_Control.TitleFont = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            // 
            // CheckBox_Control
            // 
            this.CheckBox_Control.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.CheckBox_Control.Location = new Point(17, 67);
            this.CheckBox_Control.Name = "CheckBox_Control";
            this.CheckBox_Control.Size = new Size(258, 22);
            this.CheckBox_Control.TabIndex = 1;
            this.CheckBox_Control.Text = "Ignition Power On";
            this.CheckBox_Control.UseVisualStyleBackColor = true;
            this.CheckBox_Control.CheckedChanged += new EventHandler(this.CheckBox_Control_CheckedChanged);
            // 
            // Desc_Control
            // 
            this.Desc_Control.Dock = DockStyle.Top;
            this.Desc_Control.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Control.Location = new Point(15, 22);
            this.Desc_Control.Name = "Desc_Control";
            this.Desc_Control.Size = new Size(273, 42);
            this.Desc_Control.TabIndex = 0;
            this.Desc_Control.Text = "Set if the unit is powered on by the vehicle's ignition system.";
            // 
            // GroupBox_Delay
            // 
            this.GroupBox_Delay.BorderColor = Color.Gray;
            this.GroupBox_Delay.Controls.Add(this.ComboBox_Delay);
            this.GroupBox_Delay.Controls.Add(this.Desc_Delay);
            this.GroupBox_Delay.Location = new Point(320, 80);
            this.GroupBox_Delay.Margin = new Padding(6, 3, 3, 3);
            this.GroupBox_Delay.Name = "GroupBox_Delay";
            this.GroupBox_Delay.Padding = new Padding(15, 8, 10, 7);
            this.GroupBox_Delay.RoundCorner = 10;
            this.GroupBox_Delay.SeparatorEnabled = false;
            this.GroupBox_Delay.SeparatorOrientation = Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Delay.SeparatorPosition = 0;
            this.GroupBox_Delay.Size = new Size(293, 242);
            this.GroupBox_Delay.TabIndex = 15;
            this.GroupBox_Delay.TabStop = false;
            this.GroupBox_Delay.Text = "Delay Time";
            this.GroupBox_Delay.TitleColor = Color.Black;
            this.GroupBox_Delay.TitleFont = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            // 
            // ComboBox_Delay
            // 
            this.ComboBox_Delay.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.ComboBox_Delay.FormattingEnabled = true;
            this.ComboBox_Delay.Location = new Point(18, 67);
            this.ComboBox_Delay.Name = "ComboBox_Delay";
            this.ComboBox_Delay.Size = new Size(186, 22);
            this.ComboBox_Delay.TabIndex = 1;
            this.ComboBox_Delay.SelectedIndexChanged += new EventHandler(this.ComboBox_Delay_SelectedIndexChanged);
            // 
            // Desc_Delay
            // 
            this.Desc_Delay.Dock = DockStyle.Top;
            this.Desc_Delay.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Delay.Location = new Point(15, 22);
            this.Desc_Delay.Name = "Desc_Delay";
            this.Desc_Delay.Size = new Size(268, 42);
            this.Desc_Delay.TabIndex = 0;
            this.Desc_Delay.Text = "Set the shut down delay time when vehicle battery is low.";
            // 
            // Button_Default
            // 
            this.Button_Default.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.Button_Default.Location = new Point(503, 42);
            this.Button_Default.Name = "Button_Default";
            this.Button_Default.Size = new Size(100, 23);
            this.Button_Default.TabIndex = 16;
            this.Button_Default.Text = "Default";
            this.Button_Default.UseVisualStyleBackColor = true;
            this.Button_Default.Click += new EventHandler(this.Button_Default_Click);
            // 
            // GMIgnitionPanel
            // 
            this.Controls.Add(this.Button_Default);
            this.Controls.Add(this.GroupBox_Delay);
            this.Controls.Add(this.GroupBox_Control);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMIgnitionPanel";
            ((ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Control.ResumeLayout(false);
            this.GroupBox_Delay.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
