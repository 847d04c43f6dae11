/*
 * Shows the settings page for the bar code scanner power mode as a pair of radio buttons.
 * Process_PageSelected reads the layout and stored mode from LantebexReg.GManager and checks the
 * matching button. RadioBtn_Click turns a click into a pending mode and raises
 * InvokeSettingChanged. Process_ApplyButton writes that mode back and raises InvokeSettingCleared.
 * _uiMode, _powerMode and _settingChanged carry the state between these calls.
 */
using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Bm;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.Util;


namespace LANTEBEX.GManager.TabPanels
{
    public class GMBarCodePanel : GMTabPanel
    {
        /// <summary>
        /// Layout read from PageConfig.BarcodeCfgType on each selection; only the value 1 lets
        /// clicks or selection touch the radio buttons, and any other value leaves them as they
        /// are.
        /// </summary>
        private int _uiMode = 1;

        #region Define Attributes

        /// <summary>
        /// Set by a click that changes _powerMode and cleared only by Process_ApplyButton; while it
        /// is false, Apply writes nothing.
        /// </summary>
        private bool _settingChanged = false;
        /// <summary>
        /// Pending mode: 1 for RadioBtn_CfgPwr1, 2 for RadioBtn_CfgPwr2; it is 0 until the page is
        /// first selected.
        /// </summary>
        private int _powerMode = 0;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public GMBarCodePanel()
        {
            InitializeComponent();
            this.SetProgramFontName(this, Program.FontName);
        }


        /// <summary>
        /// Set font for program.
        /// </summary>
        /// <param name="parent">Font apply to parent</param>
        /// <param name="fontName">Name of font</param>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            // Walks direct children only: group boxes and controls whose exact type is Panel are
            // entered recursively, so Panel subclasses are not; for any other child the base
            // version is run on the parent itself.
            foreach (Control ctrl in parent.Controls)
            {
                //Aplly for group box controls; but due to group box uses special font name 
                //so we must set its font name separatedly.
                if (ctrl.GetType() == typeof(LANTEBEX.GManager.Components.GMGroupBox))
                {
                    // Children first, then the title font is rebuilt in the new family with its
                    // size, style and unit kept, e.g. 9pt bold stays 9pt bold.
                    this.SetProgramFontName(ctrl, fontName);

                    ((GMGroupBox)ctrl).TitleFont = new System.Drawing.Font(fontName, ((GMGroupBox)ctrl).TitleFont.Size, ((GMGroupBox)ctrl).TitleFont.Style, ((GMGroupBox)ctrl).TitleFont.Unit);
                }

                //Aplly for panel controls
                else if (ctrl.GetType() == typeof(Panel))
                    this.SetProgramFontName(ctrl, fontName);

                else
                    base.SetProgramFontName(parent, fontName);
            }
        }


        /// <summary>
        /// This method will be call when application setup or change language.
        /// </summary>
        public override void ChangeLanguage()
        {
            //Change text form screen
            this.Txt_SelItem.Text = Strings.Txt_SelectedItem;
            this.Label_Header.Text = Strings.BarCfg_Txt_Barcode;

            this.GroupBox_BarSettings.Text = Strings.BarCfg_Txt_Settings;

            //BarCode Power Mode group
            this.Label_PowerModeTitle.Text = Strings.BarCfg_Desc_PwrMode;
            this.RadioBtn_CfgPwr1.Text = Strings.BarCfg_Desc_PwrActOn;
            this.RadioBtn_CfgPwr2.Text = Strings.BarCfg_Desc_PwrOn;

            base.ChangeLanguage();
        }

        /// <summary>
        /// radio button click
        /// </summary>
        /// <param name="sender">caller control</param>
        /// <param name="e">Click arguments</param>
        private void RadioBtn_Click(object sender, EventArgs e)
        {
            // Starts from the current mode, so a click that leaves neither or both buttons
            // checked, or any click when _uiMode is not 1, yields no change and raises no event.
            int tusPwrMode = _powerMode;

            //User click type selection; they can select only one type to apply so uncheck
            //is not allow by RadioButton control class. But our system should have none
            //type selected because of user not change setting or system just start up so
            //we must code more for 2 type selections to complete all situation.
            if (_uiMode == 1)
            {
                //Check if setting type is type 1
                if ((RadioBtn_CfgPwr1.Checked == true) && (RadioBtn_CfgPwr2.Checked == false))
                    tusPwrMode = 1;

                //Check if setting type is type 2
                else if ((RadioBtn_CfgPwr1.Checked == false) && (RadioBtn_CfgPwr2.Checked == true))
                    tusPwrMode = 2;
            }

            //If user type set, set type for sequent action
            if (tusPwrMode != _powerMode)
            {
                // Example: with _powerMode 1, a click on RadioBtn_CfgPwr2 gives 2, so the mode is
                // stored, the page is marked changed and listeners are told; clicking the already
                // checked RadioBtn_CfgPwr1 gives 1 again and skips this block.
                _powerMode = tusPwrMode;
                _settingChanged = true;
                this.InvokeSettingChanged();
            }
        }

        /// <summary>
        /// when select this page; load config and set initial state
        /// </summary>
        /// <param name="sender">caller control</param>
        /// <param name="e">event arguments</param>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Read again on every selection, which overwrites any pending mode not yet applied;
            // _settingChanged is not reset here.
            _uiMode = LantebexReg.GManager.PageConfig.BarcodeCfgType;
            
            _powerMode = LantebexReg.GManager.Barcode.PowerMode;

            //Set initial mode
            if (_uiMode == 1)
            {
                //User select type first, update screen
                if (_powerMode == 1)
                {
                    RadioBtn_CfgPwr1.Checked = true;
                    RadioBtn_CfgPwr2.Checked = false;
                }

                else if (_powerMode == 2)
                {
                    RadioBtn_CfgPwr1.Checked = false;
                    RadioBtn_CfgPwr2.Checked = true;
                }

                else
                {
                    // A stored value other than 1 or 2 is replaced by 1 both here and in
                    // LantebexReg.GManager at once, without Apply, without marking a change and
                    // without checking either button.
                    _powerMode = 1;
                    LantebexReg.GManager.Barcode.PowerMode = 1;
                }
            }

            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// when deselect this page
        /// </summary>
        /// <param name="sender">caller control</param>
        /// <param name="e">event arguments</param>
        public override void Process_PageDeselected(object sender, EventArgs e)
        {
            base.Process_PageDeselected(sender, e);
        }

        /// <summary>
        /// save changes
        /// </summary>
        /// <param name="sender">caller control</param>
        /// <param name="e">event arguments</param>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            //Save all changes
            if (this._settingChanged)
            {
                // Reached only when a click changed the mode since the last Apply; the base method
                // runs either way.
                LantebexReg.GManager.Barcode.PowerMode = this._powerMode;

                _settingChanged = false;
                this.InvokeSettingCleared();
            }

            //Call base method
            base.Process_ApplyButton(sender, e);
        }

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.PictureBox PicBox_Icon;
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_BarSettings = new LANTEBEX.GManager.Components.GMGroupBox();
            this.panel_pwrMode = new System.Windows.Forms.Panel();
            this.Label_PowerModeTitle = new System.Windows.Forms.Label();
            this.RadioBtn_CfgPwr2 = new System.Windows.Forms.RadioButton();
            this.RadioBtn_CfgPwr1 = new System.Windows.Forms.RadioButton();
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_BarSettings.SuspendLayout();
            this.panel_pwrMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_barcode;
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
            this.Label_Header.Size = new System.Drawing.Size(279, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Barcode Scanner";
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
            // GroupBox_BarSettings
            // 
            this.GroupBox_BarSettings.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_BarSettings.Controls.Add(this.panel_pwrMode);
            this.GroupBox_BarSettings.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_BarSettings.Name = "GroupBox_BarSettings";
            this.GroupBox_BarSettings.Padding = new System.Windows.Forms.Padding(20, 8, 10, 8);
            this.GroupBox_BarSettings.RoundCorner = 10;
            this.GroupBox_BarSettings.SeparatorEnabled = false;
            this.GroupBox_BarSettings.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_BarSettings.SeparatorPosition = 0;
            this.GroupBox_BarSettings.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_BarSettings.TabIndex = 11;
            this.GroupBox_BarSettings.TabStop = false;
            this.GroupBox_BarSettings.Text = "Scanner Configurations";
            this.GroupBox_BarSettings.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_BarSettings.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // panel_pwrMode
            // 
            this.panel_pwrMode.Controls.Add(this.Label_PowerModeTitle);
            this.panel_pwrMode.Controls.Add(this.RadioBtn_CfgPwr2);
            this.panel_pwrMode.Controls.Add(this.RadioBtn_CfgPwr1);
            this.panel_pwrMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_pwrMode.Location = new System.Drawing.Point(20, 22);
            this.panel_pwrMode.Name = "panel_pwrMode";
            this.panel_pwrMode.Padding = new System.Windows.Forms.Padding(8);
            this.panel_pwrMode.Size = new System.Drawing.Size(479, 212);
            this.panel_pwrMode.TabIndex = 4;
            // 
            // Label_PowerModeTitle
            // 
            this.Label_PowerModeTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_PowerModeTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Label_PowerModeTitle.Location = new System.Drawing.Point(8, 8);
            this.Label_PowerModeTitle.Name = "Label_PowerModeTitle";
            this.Label_PowerModeTitle.Size = new System.Drawing.Size(463, 21);
            this.Label_PowerModeTitle.TabIndex = 0;
            this.Label_PowerModeTitle.Text = "Select scanner power mode";
            // 
            // RadioBtn_CfgPwr2
            // 
            this.RadioBtn_CfgPwr2.AutoSize = true;
            this.RadioBtn_CfgPwr2.CausesValidation = false;
            this.RadioBtn_CfgPwr2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_CfgPwr2.Location = new System.Drawing.Point(11, 56);
            this.RadioBtn_CfgPwr2.Name = "RadioBtn_CfgPwr2";
            this.RadioBtn_CfgPwr2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_CfgPwr2.Size = new System.Drawing.Size(226, 18);
            this.RadioBtn_CfgPwr2.TabIndex = 2;
            this.RadioBtn_CfgPwr2.Text = "Always turn on scanner at system start.";
            this.RadioBtn_CfgPwr2.UseVisualStyleBackColor = true;
            this.RadioBtn_CfgPwr2.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_CfgPwr1
            // 
            this.RadioBtn_CfgPwr1.AutoSize = true;
            this.RadioBtn_CfgPwr1.CausesValidation = false;
            this.RadioBtn_CfgPwr1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_CfgPwr1.Location = new System.Drawing.Point(11, 32);
            this.RadioBtn_CfgPwr1.Name = "RadioBtn_CfgPwr1";
            this.RadioBtn_CfgPwr1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_CfgPwr1.Size = new System.Drawing.Size(183, 18);
            this.RadioBtn_CfgPwr1.TabIndex = 1;
            this.RadioBtn_CfgPwr1.Text = "Turn on scanner at first activity.";
            this.RadioBtn_CfgPwr1.UseVisualStyleBackColor = true;
            this.RadioBtn_CfgPwr1.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // GMBarCodePanel
            // 
            this.Controls.Add(this.GroupBox_BarSettings);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMBarCodePanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_BarSettings.ResumeLayout(false);
            this.panel_pwrMode.ResumeLayout(false);
            this.panel_pwrMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Never assigned in InitializeComponent, so the null check in Dispose skips it unless
        /// something else fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_BarSettings;
        private System.Windows.Forms.Panel panel_pwrMode;
        private System.Windows.Forms.Label Label_PowerModeTitle;
        private System.Windows.Forms.RadioButton RadioBtn_CfgPwr2;
        private System.Windows.Forms.RadioButton RadioBtn_CfgPwr1;
    }
}
