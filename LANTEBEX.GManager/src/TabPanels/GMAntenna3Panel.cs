/*
 * A tab panel for the external antenna setting, where one check box unlocks two independently
 * toggled options, one for GPS and one for 3G. Process_PageSelected loads the three values from
 * LantebexReg, and every user edit calls InvokeSettingChanged. Process_ApplyButton writes the
 * values back and then sends the APPANTCONF command.
 */
using System;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMAntenna3Panel : LANTEBEX.GManager.Components.GMTabPanel
    {
        public GMAntenna3Panel()
        {
            InitializeComponent();
            this.SetProgramFontName(this, Program.FontName);
        }

        protected override void SetProgramFontName(System.Windows.Forms.Control parent, string fontName)
        {
            // Children of GMGroupBox or plain Panel type are walked recursively. For any other
            // child, the whole parent is passed to the base implementation.
            foreach (System.Windows.Forms.Control cn in parent.Controls)
            {
                // 자식 컨트롤이 있으면 Recurcive함수 Call
                if (cn.GetType() == typeof(LANTEBEX.GManager.Components.GMGroupBox))
                {
                    this.SetProgramFontName(cn, fontName);

                    var gb = cn as LANTEBEX.GManager.Components.GMGroupBox;
                    // The title font is rebuilt with the new family, keeping its size, style and
                    // unit, so a 9pt bold title stays 9pt bold.
                    gb.TitleFont = new System.Drawing.Font(fontName, gb.TitleFont.Size, gb.TitleFont.Style, gb.TitleFont.Unit);
                }
                else if (cn.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    this.SetProgramFontName(cn, fontName);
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
            this.CheckBox_ExtAnt.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_ExtAnt1;
            this.RadioBtn_Ext3G.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_Ant2;
            this.RadioBtn_ExtGPS.Text = LANTEBEX.GManager.Lang.Strings.Ant_Desc_Ant1;            
            base.ChangeLanguage();
        }

        /// <summary>
        ///  Private Methods
        /// </summary>

        private void RadioBtn_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.RadioButton)sender).Checked = !((System.Windows.Forms.RadioButton)sender).Checked;

            this.InvokeSettingChanged();
        }

        private void CheckBox_ExtAnt_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the radio buttons leaves their Checked state unchanged, so that state is
            // still saved on apply.
            if (this.CheckBox_ExtAnt.Checked)
            {
                this.RadioBtn_Ext3G.Enabled = true;
                this.RadioBtn_ExtGPS.Enabled = true;
            }
            else
            {
                this.RadioBtn_Ext3G.Enabled = false;
                this.RadioBtn_ExtGPS.Enabled = false;
            }
            
            this.InvokeSettingChanged();
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Setting Checked here raises CheckedChanged whenever the value differs, so loading
            // the page can also call InvokeSettingChanged.
            this.CheckBox_ExtAnt.Checked = LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.Enabled;
            this.RadioBtn_ExtGPS.Checked = LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.AntennaGPS;
            this.RadioBtn_Ext3G.Checked = LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.Antenna3G;
            
            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.Enabled = this.CheckBox_ExtAnt.Checked;
            LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.AntennaGPS = this.RadioBtn_ExtGPS.Checked;
            LANTEBEX.Util.LantebexReg.GManager.ExternalAntenna.Antenna3G = this.RadioBtn_Ext3G.Checked;

            // Any failure from SendCommandEX is swallowed, so the values already stored above
            // persist and the base apply still runs.
            try
            {
                GarroLorMgr.SendCommandEX(LANTEBEX.Util.MessageMgr.CommandSet.APPANTCONF);
            }
            catch { }
            
            base.Process_ApplyButton(sender, e);
        }
    }
}
