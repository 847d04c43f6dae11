/*
 * Edits the external antenna settings. When the page is selected, the panel loads four flags from
 * LantebexReg into a master checkbox and three per-antenna checkboxes. The master checkbox enables
 * or disables the three others, and every user change calls InvokeSettingChanged. Apply writes the
 * flags back and then sends an antenna configuration command.
 */
using System;
using LANTEBEX.GManager.Components;
using LANTEBEX.Util;
using System.Drawing;
using System.Windows.Forms;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMAntennaPanel : GMTabPanel
    {
        public GMAntennaPanel()
        {
            this.InitializeComponent();

            this.SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Walks the control tree. GMGroupBox and plain Panel children are recursed into, and a
        /// group box's title font is rebuilt with the new family while keeping its size, style and
        /// unit. The type checks are exact, so subclasses of Panel go to the else branch.
        /// </summary>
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
            this.CheckBox_ExtAnt.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_ExtAnt;
            this.RadioBtn_Ext3G.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_3GAnt;
            this.RadioBtn_ExtGPS.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_GPSAnt;
            this.RadioBtn_ExtWlan.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_WLANAnt;

            base.ChangeLanguage();
        }

        /// <summary>
        /// The three antenna boxes have AutoCheck off, so the click toggles Checked here. They stay
        /// disabled until the master box is checked, so clicks only arrive in that state.
        /// </summary>
        private void RadioBtn_Click(object sender, EventArgs e)
        {
            ((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
            this.InvokeSettingChanged();
        }

        private void CheckBox_ExtAnt_CheckedChanged(object sender, EventArgs e)
        {
            // Only Enabled changes here. The three boxes keep their Checked values while disabled,
            // so Apply still stores them.
            if ((sender as CheckBox).Checked)
            {
                this.RadioBtn_Ext3G.Enabled = true;
                this.RadioBtn_ExtGPS.Enabled = true;
                this.RadioBtn_ExtWlan.Enabled = true;
            }
            else
            {
                this.RadioBtn_Ext3G.Enabled = false;
                this.RadioBtn_ExtGPS.Enabled = false;
                this.RadioBtn_ExtWlan.Enabled = false;
            }
            this.InvokeSettingChanged();
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // The master box is set first. If its value changes, CheckedChanged fires, which sets
            // the three boxes' Enabled state and calls InvokeSettingChanged.
            this.CheckBox_ExtAnt.Checked= LantebexReg.GManager.ExternalAntenna.Enabled;
            this.RadioBtn_ExtGPS.Checked= LantebexReg.GManager.ExternalAntenna.AntennaGPS;
            this.RadioBtn_Ext3G.Checked= LantebexReg.GManager.ExternalAntenna.Antenna3G;
            this.RadioBtn_ExtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            LantebexReg.GManager.ExternalAntenna.Enabled=this.CheckBox_ExtAnt.Checked;
            LantebexReg.GManager.ExternalAntenna.AntennaGPS= this.RadioBtn_ExtGPS.Checked;
            LantebexReg.GManager.ExternalAntenna.Antenna3G=this.RadioBtn_Ext3G.Checked;
            LantebexReg.GManager.ExternalAntenna.AntennaWlan=this.RadioBtn_ExtWlan.Checked;

            // The registry values are already written at this point. Any exception from sending
            // the command is discarded, so base.Process_ApplyButton still runs.
            try
            {
                GarroLorMgr.SendCommandEX((MessageMgr.CommandSet)((byte)MessageMgr.CommandSet.APPANTCONF), new object[] { });
            }
            catch { }

            base.Process_ApplyButton(sender, e);
        }
    }
}
