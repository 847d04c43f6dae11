using System;
using System.Windows.Forms;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// An Eco page item with a list of choices: the item's name on the left and a drop-down list on
    /// the right, laid out like EcoItemPanel.
    /// </summary>
    public class EcoItemComboBox : UserControl
    {
        /// <summary>
        /// Raised whenever the selected entry changes, including a change made from code.
        /// </summary>
        public event EventHandler SettingChanged;

        private System.ComponentModel.IContainer components = null;
        private ComboBox MainComboBox;
        private Label MainLabel;

        public EcoItemComboBox()
        {
            InitializeComponent();
        }

        public ComboBox.ObjectCollection Items
        {
            get
            {
                return MainComboBox.Items;
            }
        }

        public int SelectedIndex
        {
            set
            {
                MainComboBox.SelectedIndex = value;
            }
            get
            {
                return MainComboBox.SelectedIndex;
            }
        }

        public object SelectedItem
        {
            set
            {
                MainComboBox.SelectedItem = value;
            }
            get
            {
                return MainComboBox.SelectedItem;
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
        /// The entries come from the caller, so there is no text of its own to translate.
        /// </summary>
        public void ChangeLanguage()
        {
        }

        private void MainComboBox_SelectedIndexChanged(object sender, EventArgs e)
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
            this.MainComboBox = new System.Windows.Forms.ComboBox();
            this.MainLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MainComboBox
            // 
            this.MainComboBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.MainComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MainComboBox.FormattingEnabled = true;
            this.MainComboBox.Location = new System.Drawing.Point(160, 0);
            this.MainComboBox.Name = "MainComboBox";
            this.MainComboBox.Size = new System.Drawing.Size(205, 22);
            this.MainComboBox.TabIndex = 0;
            this.MainComboBox.SelectedIndexChanged += new System.EventHandler(this.MainComboBox_SelectedIndexChanged);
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
            // EcoItemComboBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.MainLabel);
            this.Controls.Add(this.MainComboBox);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EcoItemComboBox";
            this.Size = new System.Drawing.Size(365, 24);
            this.ResumeLayout(false);
        }
    }
}
