using System;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// An Eco page item with a level: the item's name on the left and a slider on the right, laid
    /// out like EcoItemPanel.
    /// </summary>
    public class EcoItemTrackBar : UserControl
    {
        /// <summary>
        /// Raised whenever the value changes, including a change made from code.
        /// </summary>
        public event EventHandler SettingChanged;

        private System.ComponentModel.IContainer components = null;
        private TrackBar MainTrackBar;
        private Label MainLabel;

        public EcoItemTrackBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name label, for callers that align or restyle it.
        /// </summary>
        public Label ItemLabel
        {
            get
            {
                return MainLabel;
            }
        }

        public int Maximum
        {
            set
            {
                MainTrackBar.Maximum = value;
            }
            get
            {
                return MainTrackBar.Maximum;
            }
        }

        public int Minimum
        {
            set
            {
                MainTrackBar.Minimum = value;
            }
            get
            {
                return MainTrackBar.Minimum;
            }
        }

        /// <summary>
        /// TrackBar throws for a value outside Minimum to Maximum.
        /// </summary>
        public int Value
        {
            set
            {
                MainTrackBar.Value = value;
            }
            get
            {
                return MainTrackBar.Value;
            }
        }

        /// <summary>
        /// Text is kept in MainLabel only, as in EcoItemPanel; the caller translates it.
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

        /// <summary>
        /// The slider has no text of its own to translate.
        /// </summary>
        public void ChangeLanguage()
        {
        }

        private void MainTrackBar_ValueChanged(object sender, EventArgs e)
        {
            if (SettingChanged != null)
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
            this.MainTrackBar = new System.Windows.Forms.TrackBar();
            this.MainLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.MainTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // MainTrackBar
            // 
            this.MainTrackBar.AutoSize = false;
            this.MainTrackBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.MainTrackBar.Location = new System.Drawing.Point(160, 0);
            this.MainTrackBar.Maximum = 100;
            this.MainTrackBar.Name = "MainTrackBar";
            this.MainTrackBar.Size = new System.Drawing.Size(205, 24);
            this.MainTrackBar.TabIndex = 0;
            this.MainTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.MainTrackBar.ValueChanged += new System.EventHandler(this.MainTrackBar_ValueChanged);
            // 
            // MainLabel
            // 
            this.MainLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLabel.Location = new System.Drawing.Point(0, 0);
            this.MainLabel.Name = "MainLabel";
            this.MainLabel.Size = new System.Drawing.Size(160, 24);
            this.MainLabel.TabIndex = 1;
            this.MainLabel.Text = "Eco Item";
            this.MainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EcoItemTrackBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.MainLabel);
            this.Controls.Add(this.MainTrackBar);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EcoItemTrackBar";
            this.Size = new System.Drawing.Size(365, 24);
            ((System.ComponentModel.ISupportInitialize)(this.MainTrackBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
