/*
 * Shows a settings page where the user picks one of two button configurations with two radio
 * buttons. What each button stands for depends on _uiMode, read from PageConfig.ButtonsCfgType on
 * page selection, which maps the pair to two BmConfig.BTN_CFG values. Process_PageSelected queries
 * the current configuration through a BmConfig created on first selection, then checks or disables
 * the buttons. RadioBtn_Click records a new choice in _type and raises InvokeSettingChanged, and
 * Process_ApplyButton hands _type to ProceedConfiguration. Process_PageDeselected only raises
 * InvokeSettingCleared, and the next selection reloads _type from the query.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.GManager.Bm;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.Util;


namespace LANTEBEX.GManager.TabPanels
{
    public class GMButtonsPanel : GMTabPanel
    {
        /// <summary>
        /// Layout from 1 to 5 that picks which pair of BTN_CFG values the buttons stand for; other
        /// values leave the buttons untouched on selection and make every click resolve to Unknown.
        /// </summary>
        private int _uiMode = 1;

        //Attributes
        private bool _settingChanged = false;
        /// <summary>
        /// Created on the first page selection and reused afterwards; while it is null, Apply saves
        /// nothing.
        /// </summary>
        private BmConfig _bmCfg = null;
        /// <summary>
        /// Configuration last queried or chosen; Apply passes it on, and each page selection
        /// overwrites it from QueryConfiguration.
        /// </summary>
        private BmConfig.BTN_CFG _type;

        /// <summary>
        /// Constructor
        /// </summary>
        public GMButtonsPanel()
        {
            InitializeComponent();

            // Layout is suspended while the texts are set, so it runs once on ResumeLayout;
            // ChangeLanguage sets the same texts again.
            this.SuspendLayout();

            //Setting language
            this.RadioBtn_CfgType1.Text = String.Format(Strings.BtnCfg_Desc_Type, 1);
            // Both buttons share one format string, with the number 1 or 2 passed as its argument.
            this.RadioBtn_CfgType2.Text = String.Format(Strings.BtnCfg_Desc_Type, 2);

            this.ResumeLayout();
            this.SetProgramFontName(this, Program.FontName);
        }


        /// <summary>
        /// Set font for program.
        /// </summary>
        /// <param name="parent">Font apply to parent</param>
        /// <param name="fontName">Name of font</param>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            // Same walk as in the bar code panel: group boxes and exact Panel instances are
            // entered, and for any other child the base version runs on the parent.
            foreach (Control ctrl in parent.Controls)
            {
                //Aplly for group box controls; but due to group box uses special font name 
                //so we must set its font name separatedly.
                if (ctrl.GetType() == typeof(GMGroupBox))
                {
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
            this.Txt_SelItem.Text = Strings.Txt_SelectedItem;
            this.Label_Header.Text = Strings.BtnCfg_Txt_Buttons;

            this.GroupBox_Buttons.Text = Strings.BtnCfg_Txt_Settings;

            this.Label_TypeTitle.Text = Strings.BtnCfg_Desc_TypeTitle;
            this.RadioBtn_CfgType1.Text = String.Format(Strings.BtnCfg_Desc_Type, 1);
            this.RadioBtn_CfgType2.Text = String.Format(Strings.BtnCfg_Desc_Type, 2);

            base.ChangeLanguage();
        }

        /// <summary>
        /// User click type selection; they can select only one type to apply so uncheck
        /// is not allow by RadioButton control class. But our system should have none
        /// type selected because of user not change setting or system just start up so
        /// we must code more for 2 type selections to complete all situation.
        /// </summary>
        /// <param name="sender">Control that call this method</param>
        /// <param name="e">Event arguments</param>
        private void RadioBtn_Click(object sender, EventArgs e)
        {
            // Starts at Unknown rather than the current _type, so a click in a layout outside 1 to
            // 5, or with neither or both buttons checked, records Unknown as a change if _type
            // held any other value.
            BmConfig.BTN_CFG type = BmConfig.BTN_CFG.Unknown;

            //Look for user select panel type
            if (_uiMode == 1)
            {
                // First and second button map as: layout 1 to MODE_1/MODE_2, 2 to MODE_3/MODE_4, 3
                // to MODE_5/MODE_6, 4 to MODE_7/MODE_6, 5 to MODE_5/MODE_9; Process_PageSelected
                // uses the same table, so both must be changed together.
                if ((RadioBtn_CfgType1.Checked == true) && (RadioBtn_CfgType2.Checked == false))
                    type = BmConfig.BTN_CFG.MODE_1;

                else if ((RadioBtn_CfgType1.Checked == false) && (RadioBtn_CfgType2.Checked == true))
                    type = BmConfig.BTN_CFG.MODE_2;
            }

            else if (_uiMode == 2)
            {
                if ((RadioBtn_CfgType1.Checked == true) && (RadioBtn_CfgType2.Checked == false))
                    type = BmConfig.BTN_CFG.MODE_3;

                else if ((RadioBtn_CfgType1.Checked == false) && (RadioBtn_CfgType2.Checked == true))
                    type = BmConfig.BTN_CFG.MODE_4;
            }

            else if (_uiMode == 3)
            {
                if ((RadioBtn_CfgType1.Checked == true) && (RadioBtn_CfgType2.Checked == false))
                    type = BmConfig.BTN_CFG.MODE_5;

                else if ((RadioBtn_CfgType1.Checked == false) && (RadioBtn_CfgType2.Checked == true))
                    type = BmConfig.BTN_CFG.MODE_6;
            }

            else if (_uiMode == 4)
            {
                // Layouts 3 and 4 share MODE_6 for the second button, and layouts 3 and 5 share
                // MODE_5 for the first.
                if ((RadioBtn_CfgType1.Checked == true) && (RadioBtn_CfgType2.Checked == false))
                    type = BmConfig.BTN_CFG.MODE_7;

                else if ((RadioBtn_CfgType1.Checked == false) && (RadioBtn_CfgType2.Checked == true))
                    type = BmConfig.BTN_CFG.MODE_6;
            }

            else if (_uiMode == 5)
            {
                if ((RadioBtn_CfgType1.Checked == true) && (RadioBtn_CfgType2.Checked == false))
                    type = BmConfig.BTN_CFG.MODE_5;

                else if ((RadioBtn_CfgType1.Checked == false) && (RadioBtn_CfgType2.Checked == true))
                    type = BmConfig.BTN_CFG.MODE_9;
            }

            //If user type set, set type for sequent action
            if (type != _type)
            {
                // Example: in layout 2 with _type MODE_3, a click on the second button gives
                // MODE_4, which differs, so the page is marked changed and listeners are told;
                // clicking the checked first button again gives MODE_3 and nothing happens.
                _settingChanged = true;
                _type = type;
                this.InvokeSettingChanged();
            }
        }

        /// <summary>
        /// When select this page; load config and set initial state.
        /// </summary>
        /// <param name="sender">Control called this method</param>
        /// <param name="e">Arguments</param>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Reread on every selection, so what the buttons stand for can differ between visits.
            this._uiMode = LantebexReg.GManager.PageConfig.ButtonsCfgType;
            
            //Program select type first
            if(_bmCfg == null)
                _bmCfg = new BmConfig();

            // Queried on every selection, replacing any choice made before leaving the page
            // without Apply.
            _type = _bmCfg.QueryConfiguration();

            //Set initial mode
            if (_uiMode == 1)
            {
                if (_type == BmConfig.BTN_CFG.MODE_1)
                {
                    RadioBtn_CfgType1.Checked = true;
                    RadioBtn_CfgType2.Checked = false;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else if (_type == BmConfig.BTN_CFG.MODE_2)
                {
                    RadioBtn_CfgType1.Checked = false;
                    RadioBtn_CfgType2.Checked = true;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else
                {
                    // The queried value matches neither button of this layout, so both are cleared
                    // and disabled; the chained assignment sets Enabled to false, then Checked to
                    // false. No click can then change _type, so Apply passes the queried value
                    // back unchanged.
                    RadioBtn_CfgType1.Checked = RadioBtn_CfgType1.Enabled = false;
                    RadioBtn_CfgType2.Checked = RadioBtn_CfgType2.Enabled = false;
                }
            }

            else if (_uiMode == 2)
            {
                if (_type == BmConfig.BTN_CFG.MODE_3)
                {
                    RadioBtn_CfgType1.Checked = true;
                    RadioBtn_CfgType2.Checked = false;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else if (_type == BmConfig.BTN_CFG.MODE_4)
                {
                    RadioBtn_CfgType1.Checked = false;
                    RadioBtn_CfgType2.Checked = true;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else
                {
                    RadioBtn_CfgType1.Checked = RadioBtn_CfgType1.Enabled = false;
                    RadioBtn_CfgType2.Checked = RadioBtn_CfgType2.Enabled = false;
                }
            }

            else if (_uiMode == 3)
            {
                if (_type == BmConfig.BTN_CFG.MODE_5)
                {
                    RadioBtn_CfgType1.Checked = true;
                    RadioBtn_CfgType2.Checked = false;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else if (_type == BmConfig.BTN_CFG.MODE_6)
                {
                    RadioBtn_CfgType1.Checked = false;
                    RadioBtn_CfgType2.Checked = true;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else
                {
                    RadioBtn_CfgType1.Checked = RadioBtn_CfgType1.Enabled = false;
                    RadioBtn_CfgType2.Checked = RadioBtn_CfgType2.Enabled = false;
                }
            }

            else if (_uiMode == 4)
            {
                // Layout 4 checks the second button for MODE_6, as in the click mapping.
                if (_type == BmConfig.BTN_CFG.MODE_7)
                {
                    RadioBtn_CfgType1.Checked = true;
                    RadioBtn_CfgType2.Checked = false;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else if (_type == BmConfig.BTN_CFG.MODE_6)
                {
                    RadioBtn_CfgType1.Checked = false;
                    RadioBtn_CfgType2.Checked = true;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else
                {
                    RadioBtn_CfgType1.Checked = RadioBtn_CfgType1.Enabled = false;
                    RadioBtn_CfgType2.Checked = RadioBtn_CfgType2.Enabled = false;
                }
            }

            else if (_uiMode == 5)
            {
                if (_type == BmConfig.BTN_CFG.MODE_5)
                {
                    RadioBtn_CfgType1.Checked = true;
                    RadioBtn_CfgType2.Checked = false;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else if (_type == BmConfig.BTN_CFG.MODE_9)
                {
                    RadioBtn_CfgType1.Checked = false;
                    RadioBtn_CfgType2.Checked = true;
                    RadioBtn_CfgType1.Enabled = true;
                    RadioBtn_CfgType2.Enabled = true;
                }

                else
                {
                    RadioBtn_CfgType1.Checked = RadioBtn_CfgType1.Enabled = false;
                    RadioBtn_CfgType2.Checked = RadioBtn_CfgType2.Enabled = false;
                }
            }

            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// When deselect this page; revert all changes; set change to none.
        /// </summary>
        /// <param name="sender">Control called this method</param>
        /// <param name="e">Arguments</param>
        public override void Process_PageDeselected(object sender, EventArgs e)
        {
            // Only raises InvokeSettingCleared; _settingChanged and _type are left as they are,
            // and the next Process_PageSelected replaces _type with the queried configuration.
            if (_settingChanged)
                this.InvokeSettingCleared();

            base.Process_PageDeselected(sender, e);
        }

        /// <summary>
        /// Save all changes to register.
        /// </summary>
        /// <param name="sender">Control called this method</param>
        /// <param name="e">Arguments</param>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            //Save configuration
            if (_bmCfg != null)
            {
                // Runs on every Apply once the page has been selected, whether or not a click
                // changed _type, so an unchanged configuration is passed to ProceedConfiguration
                // again; the base method runs in either case.
                _bmCfg.ProceedConfiguration(_type);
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
            this.GroupBox_Buttons = new LANTEBEX.GManager.Components.GMGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Label_TypeTitle = new System.Windows.Forms.Label();
            this.RadioBtn_CfgType2 = new System.Windows.Forms.RadioButton();
            this.RadioBtn_CfgType1 = new System.Windows.Forms.RadioButton();
            PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_Buttons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_button;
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
            this.Label_Header.Size = new System.Drawing.Size(136, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Buttons";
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
            // GroupBox_Buttons
            // 
            this.GroupBox_Buttons.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Buttons.Controls.Add(this.panel1);
            this.GroupBox_Buttons.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_Buttons.Name = "GroupBox_Buttons";
            this.GroupBox_Buttons.Padding = new System.Windows.Forms.Padding(20, 8, 10, 8);
            this.GroupBox_Buttons.RoundCorner = 10;
            this.GroupBox_Buttons.SeparatorEnabled = false;
            this.GroupBox_Buttons.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Buttons.SeparatorPosition = 0;
            this.GroupBox_Buttons.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_Buttons.TabIndex = 11;
            this.GroupBox_Buttons.TabStop = false;
            this.GroupBox_Buttons.Text = "Button Configurations";
            this.GroupBox_Buttons.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Buttons.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Label_TypeTitle);
            this.panel1.Controls.Add(this.RadioBtn_CfgType2);
            this.panel1.Controls.Add(this.RadioBtn_CfgType1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(20, 22);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(402, 212);
            this.panel1.TabIndex = 3;
            // 
            // Label_TypeTitle
            // 
            this.Label_TypeTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Label_TypeTitle.Location = new System.Drawing.Point(8, 8);
            this.Label_TypeTitle.Name = "Label_TypeTitle";
            this.Label_TypeTitle.Size = new System.Drawing.Size(321, 21);
            this.Label_TypeTitle.TabIndex = 0;
            this.Label_TypeTitle.Text = "Set buttons in selected function type";
            // 
            // RadioBtn_CfgType2
            // 
            this.RadioBtn_CfgType2.AutoSize = true;
            this.RadioBtn_CfgType2.CausesValidation = false;
            this.RadioBtn_CfgType2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_CfgType2.Location = new System.Drawing.Point(12, 56);
            this.RadioBtn_CfgType2.Name = "RadioBtn_CfgType2";
            this.RadioBtn_CfgType2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_CfgType2.Size = new System.Drawing.Size(62, 18);
            this.RadioBtn_CfgType2.TabIndex = 2;
            this.RadioBtn_CfgType2.Text = "Type 2";
            this.RadioBtn_CfgType2.UseVisualStyleBackColor = true;
            this.RadioBtn_CfgType2.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_CfgType1
            // 
            this.RadioBtn_CfgType1.AutoSize = true;
            this.RadioBtn_CfgType1.CausesValidation = false;
            this.RadioBtn_CfgType1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_CfgType1.Location = new System.Drawing.Point(12, 32);
            this.RadioBtn_CfgType1.Name = "RadioBtn_CfgType1";
            this.RadioBtn_CfgType1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_CfgType1.Size = new System.Drawing.Size(62, 18);
            this.RadioBtn_CfgType1.TabIndex = 1;
            this.RadioBtn_CfgType1.Text = "Type 1";
            this.RadioBtn_CfgType1.UseVisualStyleBackColor = true;
            this.RadioBtn_CfgType1.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // GMButtonsPanel
            // 
            this.Controls.Add(this.GroupBox_Buttons);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMButtonsPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_Buttons.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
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
        private LANTEBEX.GManager.Components.GMGroupBox GroupBox_Buttons;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton RadioBtn_CfgType2;
        private System.Windows.Forms.RadioButton RadioBtn_CfgType1;
        private System.Windows.Forms.Label Label_TypeTitle;
    }
}
