/*
 * Shows one on/off choice backed by LantebexReg.Osd.SwapBatteryMessage. When the page is selected
 * or the edit is cancelled, the stored flag is copied into the Enable/Disable radio pair. Each
 * change of the Enable button compares the pair with the stored flag and raises either
 * InvokeSettingChanged or InvokeSettingCleared. Only Apply writes the Enable state back to the
 * stored flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANTEBEX.Util;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager.TabPanels
{
    public class GMLifeSupportPanel : GMTabPanel
    {
        #region Component

        private System.ComponentModel.IContainer components;
        private Label Label_Header;
        private Label Txt_SelItem;
        private GMGroupBox GroupBox_FSelect;
        private GMGroupBox GroupBox_Desc;
        private Label FS_Header_Label;
        private RadioButton Disable_RadioButton;
        private RadioButton Enable_RadioButton;
        /// <summary>
        /// Visible only while Enable_RadioButton is checked.
        /// </summary>
        private Label EnableDesc_Label; 
        #endregion
        #region Constructor, Destructor
        public GMLifeSupportPanel()
        {
            InitializeComponent();

            SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Walks the child controls recursively. Children whose exact type is GMGroupBox or Panel
        /// are descended into, since the GetType test does not match subclasses. Group boxes also
        /// get a new TitleFont in fontName that keeps the old size, style and unit. For every other
        /// child, the base version is called with the parent.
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
            Label_Header.Text = Lang.Strings.LifeSupp_Header;
            GroupBox_FSelect.Text = Lang.Strings.FunctionSelect;
            GroupBox_Desc.Text = Lang.Strings.Description; 
            FS_Header_Label.Text = Lang.Strings.LifeSupp_FS_Header;
            Enable_RadioButton.Text = Lang.Strings.Enable;
            Disable_RadioButton.Text = Lang.Strings.Disable;
            EnableDesc_Label.Text = Lang.Strings.LifeSupp_Desc;
            base.ChangeLanguage();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Runs when Enable is checked or unchecked, so it also covers picking Disable. XOR is true
        /// only when the buttons differ from the stored flag: with the flag true, choosing Disable
        /// gives false ^ true = true and flags a change; choosing Enable again gives true ^ true =
        /// false and clears it.
        /// </summary>
        private void Enable_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableDesc_Label.Visible = Enable_RadioButton.Checked;

            if (Enable_RadioButton.Checked ^ LantebexReg.Osd.SwapBatteryMessage)
            {
                InvokeSettingChanged(); 
            }
            else
            {
                InvokeSettingCleared(); 
            }
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Both buttons are set explicitly. If this flips Enable, the handler above sees the
            // buttons match the stored flag and reports the setting as cleared.
            if (LantebexReg.Osd.SwapBatteryMessage)
            {
                Enable_RadioButton.Checked = true;
                Disable_RadioButton.Checked = false;
            }
            else
            {
                Enable_RadioButton.Checked = false;
                Disable_RadioButton.Checked = true;
            }

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            LantebexReg.Osd.SwapBatteryMessage = Enable_RadioButton.Checked;

            base.Process_ApplyButton(sender, e);
        }

        public override void Process_CancelButton(object sender, EventArgs e)
        {
            // Restores the buttons from the stored flag, discarding any choice that was not
            // applied.
            if (LantebexReg.Osd.SwapBatteryMessage)
            {
                Enable_RadioButton.Checked = true;
                Disable_RadioButton.Checked = false;
            }
            else
            {
                Enable_RadioButton.Checked = false;
                Disable_RadioButton.Checked = true;
            }

            base.Process_CancelButton(sender, e);
        }

        #endregion
         

        /// <summary>
        /// Enable starts checked, and only Enable has a CheckedChanged handler. Disable shares
        /// GroupBox_FSelect with it, so every Disable change also changes Enable.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_FSelect = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Disable_RadioButton = new System.Windows.Forms.RadioButton();
            this.Enable_RadioButton = new System.Windows.Forms.RadioButton();
            this.FS_Header_Label = new System.Windows.Forms.Label();
            this.GroupBox_Desc = new LANTEBEX.GManager.Components.GMGroupBox();
            this.EnableDesc_Label = new System.Windows.Forms.Label();
            System.Windows.Forms.PictureBox pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
            this.GroupBox_FSelect.SuspendLayout();
            this.GroupBox_Desc.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            pictureBox.Image = global::LANTEBEX.GManager.Properties.Resources.icon_lifesupport;
            pictureBox.Location = new System.Drawing.Point(13, 6);
            pictureBox.Name = "PicBox_Icon";
            pictureBox.Size = new System.Drawing.Size(94, 68);
            pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox.TabIndex = 6;
            pictureBox.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(470, 29);
            this.Label_Header.TabIndex = 3;
            this.Label_Header.Text = "Life Support Battery Swappable Module";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 2;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_FSelect
            // 
            this.GroupBox_FSelect.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_FSelect.Controls.Add(this.Disable_RadioButton);
            this.GroupBox_FSelect.Controls.Add(this.Enable_RadioButton);
            this.GroupBox_FSelect.Controls.Add(this.FS_Header_Label);
            this.GroupBox_FSelect.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_FSelect.Name = "GroupBox_FSelect";
            this.GroupBox_FSelect.Padding = new System.Windows.Forms.Padding(10, 5, 10, 7);
            this.GroupBox_FSelect.RoundCorner = 10;
            this.GroupBox_FSelect.SeparatorEnabled = false;
            this.GroupBox_FSelect.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_FSelect.SeparatorPosition = 0;
            this.GroupBox_FSelect.Size = new System.Drawing.Size(290, 242);
            this.GroupBox_FSelect.TabIndex = 4;
            this.GroupBox_FSelect.TabStop = false;
            this.GroupBox_FSelect.Text = "Function Select";
            this.GroupBox_FSelect.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_FSelect.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Disable_RadioButton
            // 
            this.Disable_RadioButton.AutoSize = true;
            this.Disable_RadioButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Disable_RadioButton.Location = new System.Drawing.Point(16, 134);
            this.Disable_RadioButton.Name = "Disable_RadioButton";
            this.Disable_RadioButton.Size = new System.Drawing.Size(68, 19);
            this.Disable_RadioButton.TabIndex = 2;
            this.Disable_RadioButton.Text = "Disable";
            this.Disable_RadioButton.UseVisualStyleBackColor = true;
            // 
            // Enable_RadioButton
            // 
            this.Enable_RadioButton.AutoSize = true;
            this.Enable_RadioButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Enable_RadioButton.Checked = true;
            this.Enable_RadioButton.Location = new System.Drawing.Point(16, 93);
            this.Enable_RadioButton.Name = "Enable_RadioButton";
            this.Enable_RadioButton.Size = new System.Drawing.Size(64, 19);
            this.Enable_RadioButton.TabIndex = 1;
            this.Enable_RadioButton.TabStop = true;
            this.Enable_RadioButton.Text = "Enable";
            this.Enable_RadioButton.UseVisualStyleBackColor = true;
            this.Enable_RadioButton.CheckedChanged += new System.EventHandler(this.Enable_RadioButton_CheckedChanged);
            // 
            // FS_Header_Label
            // 
            this.FS_Header_Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FS_Header_Label.Location = new System.Drawing.Point(13, 32);
            this.FS_Header_Label.Name = "FS_Header_Label";
            this.FS_Header_Label.Size = new System.Drawing.Size(264, 47);
            this.FS_Header_Label.TabIndex = 0;
            this.FS_Header_Label.Text = "Battery Hot-Swappable Module";
            this.FS_Header_Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GroupBox_Desc
            // 
            this.GroupBox_Desc.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Desc.Controls.Add(this.EnableDesc_Label);
            this.GroupBox_Desc.Location = new System.Drawing.Point(323, 80);
            this.GroupBox_Desc.Name = "GroupBox_Desc";
            this.GroupBox_Desc.Padding = new System.Windows.Forms.Padding(10, 5, 10, 7);
            this.GroupBox_Desc.RoundCorner = 10;
            this.GroupBox_Desc.SeparatorEnabled = false;
            this.GroupBox_Desc.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Desc.SeparatorPosition = 0;
            this.GroupBox_Desc.Size = new System.Drawing.Size(290, 242);
            this.GroupBox_Desc.TabIndex = 5;
            this.GroupBox_Desc.TabStop = false;
            this.GroupBox_Desc.Text = "Description";
            this.GroupBox_Desc.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Desc.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // EnableDesc_Label
            // 
            this.EnableDesc_Label.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.EnableDesc_Label.Location = new System.Drawing.Point(13, 32);
            this.EnableDesc_Label.Name = "EnableDesc_Label";
            this.EnableDesc_Label.Size = new System.Drawing.Size(264, 191);
            this.EnableDesc_Label.Text = Lang.Strings.LifeSupp_Desc;
            this.EnableDesc_Label.TabIndex = 0;
            // 
            // GMLifeSupportPanel
            // 
            this.Controls.Add(pictureBox);
            this.Controls.Add(this.GroupBox_Desc);
            this.Controls.Add(this.GroupBox_FSelect);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Name = "GMLifeSupportPanel";
            ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
            this.GroupBox_FSelect.ResumeLayout(false);
            this.GroupBox_FSelect.PerformLayout();
            this.GroupBox_Desc.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
