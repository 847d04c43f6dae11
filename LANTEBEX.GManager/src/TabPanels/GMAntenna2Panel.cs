using System;
using LANTEBEX.GManager.Components;
using LANTEBEX.Util;
using System.Drawing;
using System.Windows.Forms;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// Antenna page of type 2: the external antenna switch with the WWAN and WLAN antennas (no
    /// GPS antenna). Same registry values and service notice as the type 1 page.
    /// </summary>
    public partial class GMAntenna2Panel : GMTabPanel
    {
        public GMAntenna2Panel()
        {
            this.InitializeComponent();

            this.SetProgramFontName(this, Program.FontName);
        }

        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    this.SetProgramFontName(c, fontName);
                    GMGroupBox g = c as GMGroupBox;
                    g.TitleFont = new System.Drawing.Font(fontName, g.TitleFont.Size, g.TitleFont.Style, g.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    this.SetProgramFontName(c, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            this.Txt_SelItem.Text = LANTEBEX.GManager.Lang.Strings.Txt_SelectedItem;
            this.Label_Header.Text = LANTEBEX.GManager.Lang.Strings.Ant_Txt_Antenna;
            this.GroupBox_Antenna.Text = LANTEBEX.GManager.Lang.Strings.Ant_Txt_Setting;
            this.Desc_Antenna.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_Ant2;
            this.CheckBox_ExtAnt.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_ExtAnt;
            this.RadioBtn_Ext3G.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_3GAnt;
            this.RadioBtn_ExtWlan.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_WLANAnt;

            base.ChangeLanguage();
        }

        /// <summary>
        /// The options have AutoCheck turned off; a click flips the state here.
        /// </summary>
        private void RadioBtn_Click(object sender, EventArgs e)
        {
            ((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
            this.InvokeSettingChanged();
        }

        private void CheckBox_ExtAnt_CheckedChanged(object sender, EventArgs e)
        {
            this.RadioBtn_Ext3G.Enabled = this.CheckBox_ExtAnt.Checked;
            this.RadioBtn_ExtWlan.Enabled = this.CheckBox_ExtAnt.Checked;
            this.InvokeSettingChanged();
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            this.CheckBox_ExtAnt.Checked = LantebexReg.GManager.ExternalAntenna.Enabled;
            this.RadioBtn_Ext3G.Checked = LantebexReg.GManager.ExternalAntenna.Antenna3G;
            this.RadioBtn_ExtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // The registry is written first; the service applies what it reads there.
            LantebexReg.GManager.ExternalAntenna.Enabled = this.CheckBox_ExtAnt.Checked;
            LantebexReg.GManager.ExternalAntenna.Antenna3G = this.RadioBtn_Ext3G.Checked;
            LantebexReg.GManager.ExternalAntenna.AntennaWlan = this.RadioBtn_ExtWlan.Checked;

            try
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.APPANTCONF);
            }
            catch { }

            base.Process_ApplyButton(sender, e);
        }
    }
}
