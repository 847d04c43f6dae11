/*
 * Shows a labelled On/Off choice as two radio buttons docked to the right of a label. It exposes
 * the choice as a bool through Checked and raises SettingChanged whenever the On button's checked
 * state flips, whether the user clicks or code sets Checked.
 */
using System;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    public class EcoItemPanel : UserControl
    {
        /// <summary>
        /// Raised only from RadioBtnOn_CheckedChanged. The two buttons share a parent, so choosing
        /// Off also unchecks On, and both directions raise it.
        /// </summary>
        public event EventHandler SettingChanged;

        private System.ComponentModel.IContainer components = null;
        private RadioButton RadioBtnOff;
        private RadioButton RadioBtnOn;
        private Label MainLabel;

        public EcoItemPanel()
        {
            InitializeComponent();
        }

        public bool Checked
        {
            set
            {
                // mutually exclusive
                RadioBtnOn.Checked = value;
                // Setting On alone would leave Off checked when value is false. A real change here
                // raises SettingChanged through the On button's handler.
                RadioBtnOff.Checked = !value;
            }
            get
            {
                return RadioBtnOn.Checked;
            }
        }

        public void Enable(bool enable)
        {
            this.Enabled = enable;
            RadioBtnOn.Enabled = enable;
            RadioBtnOff.Enabled = enable;
        }

        /// <summary>
        /// Routes Text to the label, so the caption callers set is the one shown.
        /// </summary>
        public override string Text
        {
            set
            {
                MainLabel.Text = value;
            }
            get
            {
                return MainLabel.Text;
            }
        }

        public void ChangeLanguage()
        {
            RadioBtnOn.Text = GManager.Lang.Strings.Eco_Opt_On;
            RadioBtnOff.Text = GManager.Lang.Strings.Eco_Opt_Off;
        }

        private void RadioBtnOn_CheckedChanged(object sender, EventArgs e)
        {
            if(SettingChanged != null)
                SettingChanged(this, EventArgs.Empty);
        }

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
            this.RadioBtnOff = new System.Windows.Forms.RadioButton();
            this.RadioBtnOn = new System.Windows.Forms.RadioButton();
            this.MainLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // RadioBtnOff
            // 
            this.RadioBtnOff.Dock = System.Windows.Forms.DockStyle.Right;
            this.RadioBtnOff.Location = new System.Drawing.Point(260, 5);
            this.RadioBtnOff.Name = "RadioBtnOff";
            this.RadioBtnOff.Size = new System.Drawing.Size(100, 14);
            this.RadioBtnOff.TabIndex = 0;
            this.RadioBtnOff.TabStop = true;
            this.RadioBtnOff.Text = "Off";
            this.RadioBtnOff.UseVisualStyleBackColor = true;
            // 
            // RadioBtnOn
            // 
            this.RadioBtnOn.Checked = true;
            this.RadioBtnOn.Dock = System.Windows.Forms.DockStyle.Right;
            this.RadioBtnOn.Location = new System.Drawing.Point(160, 5);
            this.RadioBtnOn.Name = "RadioBtnOn";
            this.RadioBtnOn.Size = new System.Drawing.Size(100, 14);
            this.RadioBtnOn.TabIndex = 1;
            this.RadioBtnOn.TabStop = true;
            this.RadioBtnOn.Text = "On";
            this.RadioBtnOn.UseVisualStyleBackColor = true;
            this.RadioBtnOn.CheckedChanged += new System.EventHandler(this.RadioBtnOn_CheckedChanged);
            // 
            // MainLabel
            // 
            this.MainLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLabel.Location = new System.Drawing.Point(5, 5);
            this.MainLabel.Name = "MainLabel";
            this.MainLabel.Size = new System.Drawing.Size(155, 14);
            this.MainLabel.TabIndex = 2;
            this.MainLabel.Text = "Eco Item";
            this.MainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EcoItemPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.MainLabel);
            this.Controls.Add(this.RadioBtnOn);
            this.Controls.Add(this.RadioBtnOff);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EcoItemPanel";
            this.Size = new System.Drawing.Size(365, 24);
            this.ResumeLayout(false);
        }
    }
}
