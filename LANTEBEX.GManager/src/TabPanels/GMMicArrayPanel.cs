using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// Microphone array page: the scenario the array is tuned for, Beamforming (MicMode 0) or
    /// Conference (MicMode 1). The choice is kept in GManager\MicArray and the service is told to
    /// apply it.
    /// </summary>
    public partial class GMMicArrayPanel : GMTabPanel
    {
        const int MicModeBeamforming = 0;
        const int MicModeConference = 1;

        public GMMicArrayPanel()
        {
            InitializeComponent();

            SetProgramFontName(this, Program.FontName);
        }

        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    GMGroupBox g = c as GMGroupBox;
                    g.TitleFont = new System.Drawing.Font(fontName, g.TitleFont.Size, g.TitleFont.Style, g.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Label_Header.Text = Strings.Mic_Txt_MicArray;
            GroupBox_Mic.Text = Strings.Mic_Txt_Setting;
            RadioBtn_Beamforming.Text = Strings.Mic_Opt_Beamforming;
            RadioBtn_Conference.Text = Strings.Mic_Opt_Conference;
            Desc_Beamforming.Text = Strings.Mic_Desc_Beamforming;
            Desc_Conference.Text = Strings.Mic_Desc_Conference;

            base.ChangeLanguage();
        }

        /// <summary>
        /// Both buttons are wired here, so a switch runs this for each of them.
        /// </summary>
        private void RadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged();
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Any stored value other than Conference shows Beamforming.
            if (LantebexReg.GManager.MicArray.MicMode == MicModeConference)
                RadioBtn_Conference.Checked = true;
            else
                RadioBtn_Beamforming.Checked = true;

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            try
            {
                LantebexReg.GManager.MicArray.MicMode = RadioBtn_Conference.Checked ? MicModeConference : MicModeBeamforming;
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.APPMICCONF);
            }
            catch { }

            base.Process_ApplyButton(sender, e);
        }
    }
}
