using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using Microsoft.Win32;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMDockingPanel : GMTabPanel
    {
        /// <summary>
        /// True means the warning is suppressed, so this is always the inverse of the checkbox
        /// state.
        /// </summary>
        private bool _dckNoWarningMsg;

        public GMDockingPanel()
        {
            InitializeComponent();

            SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Update the program font of the controls in parent
        /// </summary>
        /// <param name="parent"></param>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            //update the control's font
            foreach (Control c in parent.Controls)
            {
                //use recursion for child controls
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    GMGroupBox gmGrp = (GMGroupBox)c as GMGroupBox;
                    gmGrp.TitleFont = new System.Drawing.Font(fontName, gmGrp.TitleFont.Size, gmGrp.TitleFont.Style, gmGrp.TitleFont.Unit);

                }
                else if (c.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                    base.SetProgramFontName(parent, fontName);
            }
        }

        public override void ChangeLanguage()
        {
            //all of those texts are not the formcore language file
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Label_Header.Text = Strings.DckCfg_Txt_Docking;
            GroupBox_Control_Dck.Text = Strings.DckCfg_Txt_Settings;
            Desc_Control_DckWarning.Text = Strings.DckCfg_Desc_DckWarningOption;
            CheckBox_Control_DckWarning.Text = Strings.DckCfg_Desc_DckWarningCheckBox;

            Button_Dck_Default.Text = Strings.Btn_Default;

            //do the control's base ChangeLanguage() to update the change for sub items.
            base.ChangeLanguage();
        }

        /// <summary>
        /// 讀配置檔案設定這一頁的內容
        /// </summary>
        /// <param name="sender">This.</param>
        /// <param name="e">Event arguments.</param>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Re-read on every page visit, so a change that was never applied is dropped when the
            // page is shown again.
            _dckNoWarningMsg = LantebexReg.Osd.NoShowDockingWarningUser;
            // Assigning Checked raises CheckedChanged only when the state differs; the handler
            // then recomputes the same flag and calls InvokeSettingChanged.
            CheckBox_Control_DckWarning.Checked = _dckNoWarningMsg ? false : true;

            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// 讀畫面按鈕   
        //     把每個設定項目的更改寫到配置檔案中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // save the user setting
            try
            {
                // Only the user value is written; the default read by the Default button stays
                // untouched. A failed write is swallowed so the base apply still runs.
                LantebexReg.Osd.NoShowDockingWarningUser = _dckNoWarningMsg;
            }
            catch
            { }
            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// CheckBox for the device notify event
        /// </summary>
        private void CheckBox_Control_CheckedChanged(object sender, EventArgs e)
        {
            
            CheckBox thisChkBox = (CheckBox)sender;
            // Checked means "show warning", so the stored flag is its inverse.
            _dckNoWarningMsg = thisChkBox.Checked ? false : true;

            InvokeSettingChanged();
        }

        private void Button_Default_Click(object sender, EventArgs e)
        {
            // The default comes from a separate value, not the user one. Nothing is saved until
            // Apply.
            _dckNoWarningMsg = LantebexReg.Osd.NoShowDockingWarning;
            CheckBox_Control_DckWarning.Checked = _dckNoWarningMsg ? false : true;

            InvokeSettingChanged();
        }

    }
}
