using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using Microsoft.Win32;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMUCPanel : GMTabPanel
    {
        private bool _ucPwrOffChargeEn;

        /// <summary>
        /// save the value general current settings
        /// </summary>
        private int _ucSettings;

        public GMUCPanel()
        {
            InitializeComponent();

            // The handler is attached here, after InitializeComponent, so every later Checked
            // assignment, including the one in Process_PageSelected, runs it.
            this.SuspendLayout();
            CheckBox_Control_PwrOffCharge.CheckedChanged += new EventHandler(CheckBox_Ctrl_PwrOffCharge_CheckedChanged);

            FillDetailDescBox();
            this.ResumeLayout();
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

        private void FillDetailDescBox()
        {
            Desc_RichBox_PwrOffCharge.Clear();
            // Clear then DeselectAll puts the caret at the end, so each SelectionFont below
            // applies to the text appended right after it: title bold, content regular.
            Desc_RichBox_PwrOffCharge.DeselectAll();
            Desc_RichBox_PwrOffCharge.SelectionFont = new System.Drawing.Font("Arial",10, System.Drawing.FontStyle.Bold);
            Desc_RichBox_PwrOffCharge.AppendText(Strings.Uc_Txt_DetailPwrOffChargeT);
            Desc_RichBox_PwrOffCharge.SelectionFont = new System.Drawing.Font("Arial",10, System.Drawing.FontStyle.Regular);
            Desc_RichBox_PwrOffCharge.AppendText(Environment.NewLine +Strings.Uc_Txt_DetailPwrOffChargeC);

            
        }

        /// <summary>
        /// Change the language when language setting button pressed or
        /// the language setting is cancled
        /// </summary>
        public override void ChangeLanguage()
        {
            //all of those texts are not the formcore language file
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Label_Header.Text = Strings.Uc_Txt_UcCharging;
            GroupBox_Control_UC.Text = Strings.Uc_Txt_settings;
            Desc_Control_PwrOffCharge.Text = Strings.Uc_Txt_Desc_OffChargOption;
            CheckBox_Control_PwrOffCharge.Text = Strings.Uc_Txt_Desc_OffChargChkBox;
            
            // The rich box holds formatted text with no single Text property, so it is rebuilt
            // whole.
            FillDetailDescBox();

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
            // A nonzero flag means the service answered, and int1 carries the feature mask.
            MessageMgr.MessageStruct serRet = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETUCCFG);
            if(serRet.flag !=0)
            {
                _ucSettings = serRet.int1;
                // Bit 0x40 is power-off charging on, and bit 0x80 marks it as supported. For
                // example, 0xC0 gives supported and on, and 0x80 gives supported and off.
                _ucPwrOffChargeEn =   ((_ucSettings & 0x40) ==0)? false : true;
                CheckBox_Control_PwrOffCharge.Enabled = ((_ucSettings &0x80)==0)? false:true;
                // The handler then writes bit 0x40 back from this same state, so the mask stays as
                // queried.
                CheckBox_Control_PwrOffCharge.Checked = _ucPwrOffChargeEn? true:false;
            }
            else // fail to get the USB charging information
            {
                // On failure _ucSettings keeps its previous value (0 before any success); with
                // the box disabled, Apply does not send it.
                CheckBox_Control_PwrOffCharge.Enabled = false;
            }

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
            // save the power-off-charge. The box is enabled only when the last query answered
            // and the feature is supported, so a mask that was not read is never sent.
            try
            {
                // The whole mask goes as a decimal string, not just the bit, so the other bits go
                // back as queried. 0xC0 is sent as "192".
                if (CheckBox_Control_PwrOffCharge.Enabled)
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETUCCFG, _ucSettings.ToString());
            }
            catch
            { }

            base.Process_ApplyButton(sender, e);
        }


        /// <summary>
        /// CheckBox for power-off-Charge
        /// </summary>
        private void CheckBox_Ctrl_PwrOffCharge_CheckedChanged(object sender, EventArgs e)
        {

            CheckBox chk = (CheckBox)sender;

            _ucPwrOffChargeEn = chk.Checked ? true : false;

            // Only bit 0x40 is cleared and then set again from the checkbox. Other bits are kept,
            // so 0x80 with the box checked becomes 0xC0.
            _ucSettings &= ~0x40;
            _ucSettings |= (_ucPwrOffChargeEn) ? 0x40 : 0x0;

            InvokeSettingChanged();
        }

        
        
    }
}
