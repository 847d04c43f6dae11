/*
 * Lets the user choose where an external antenna is connected, through the docking station or the
 * pass-through connector, and which of the GPS, WWAN and WLAN signals switch to it. The two mode
 * checkboxes act as a pair. Checking one unchecks the other through the CheckedChanged handlers.
 * The same handlers enable the chosen group's three options and load them from the stored antenna
 * flags, while the other group is cleared and disabled. Process_PageSelected loads the stored mode
 * and flags into the controls, and Process_ApplyButton writes them back and sends the matching
 * command.
 */
using System;
using System.Windows.Forms;

using LANTEBEX.Util;
using LANTEBEX.GManager.Lang;

using LANTEBEX.GManager.Components;
using static LANTEBEX.Util.MessageMgr;
using System.Drawing;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMAntenna4Panel : GMTabPanel
    {
        #region Cosntructors
        public GMAntenna4Panel()
            : base()
        {
            // The controls must exist before their fonts can be replaced below.
            InitializeComponent();
            this.SetProgramFontName(this, Program.FontName);
        }
        #endregion

        #region Overrides.
        /// <summary>
        /// Recurses only into controls whose exact type is GMGroupBox or Panel, so subclasses of
        /// Panel fall to the else branch. A group box's title font is rebuilt with the program font
        /// name but keeps its size, style and unit.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);

                    GMGroupBox l_GmP = c as GMGroupBox;
                    l_GmP.TitleFont = new Font(fontName, l_GmP.TitleFont.Size, l_GmP.TitleFont.Style, l_GmP.TitleFont.Unit);
                }

                else if (c.GetType() == typeof(Panel))
                {
                    SetProgramFontName(c, fontName);
                }

                else
                {
                    // Any other control is handed to the base implementation, which receives the
                    // parent rather than the control itself.
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            // Replaces the designer texts with the current language's strings before the base
            // class updates its own parts.
            this.Txt_SelItem.Text = Strings.Txt_SelectedItem;
            this.Label_Header.Text = Strings.Ant_Txt_Antenna;
            this.GroupBox_Antenna.Text = Strings.Ant_Txt_Setting;
            this.CheckBox_ExtAnt.Text = Strings.Ant2_Desc_ExtAnt;
            this.CheckBox_PtAnt.Text = Strings.Ant2_Desc_PtAnt;
            this.RadioBtn_Ext3G.Text = Strings.Ant2_Desc_Ext3G;
            this.RadioBtn_ExtGPS.Text = Strings.Ant2_Desc_ExtGPS;
            this.RadioBtn_ExtWlan.Text = Strings.Ant2_Desc_ExtWLAN;
            this.RadioBtn_Pt3G.Text = Strings.Ant2_Desc_Pt3G;
            this.RadioBtn_PtGPS.Text = Strings.Ant2_Desc_PtGPS;
            this.RadioBtn_PtWlan.Text = Strings.Ant2_Desc_PtWLAN;

            base.ChangeLanguage();
        }

        /// <summary>
        /// The option boxes have AutoCheck off, so a click changes nothing until this handler flips
        /// the state. Disabled options get no clicks, so only the active group can change.
        /// </summary>
        private void RadioBtn_Click(object sender, EventArgs e)
        {
            ((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
            InvokeSettingChanged();
        }

        private void CheckBox_ExtAnt_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_ExtAnt.Checked)
            {
                // Unchecking the other mode fires its handler, which clears and disables the
                // pass-through options and raises a setting change of its own.
                this.CheckBox_PtAnt.Checked = false;

                RadioBtn_Ext3G.Enabled = true;
                RadioBtn_ExtGPS.Enabled = true;
                RadioBtn_ExtWlan.Enabled = true;
                
                // The options are loaded from the stored flags, not from what was on screen, so
                // choices made before switching modes are lost. Both groups read the same three
                // flags.
                this.RadioBtn_ExtGPS.Checked = LantebexReg.GManager.ExternalAntenna.AntennaGPS;
                this.RadioBtn_Ext3G.Checked = LantebexReg.GManager.ExternalAntenna.Antenna3G;
                this.RadioBtn_ExtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;
            }
            else
            {
                RadioBtn_Ext3G.Enabled = false;
                RadioBtn_ExtGPS.Enabled = false;
                RadioBtn_ExtWlan.Enabled = false;

                RadioBtn_ExtGPS.Checked = false;
                RadioBtn_Ext3G.Checked = false;
                RadioBtn_ExtWlan.Checked = false;
            }

            InvokeSettingChanged();
        }

        /// <summary>
        /// Mirrors CheckBox_ExtAnt_CheckedChanged for the pass-through group. Each handler unchecks
        /// the other mode.
        /// </summary>
        private void CheckBox_PtAnt_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBox_PtAnt.Checked)
            {
                this.CheckBox_ExtAnt.Checked = false;

                RadioBtn_Pt3G.Enabled = true;
                RadioBtn_PtGPS.Enabled = true;
                RadioBtn_PtWlan.Enabled = true;
                
                this.RadioBtn_PtGPS.Checked = LantebexReg.GManager.ExternalAntenna.AntennaGPS;
                this.RadioBtn_Pt3G.Checked = LantebexReg.GManager.ExternalAntenna.Antenna3G;
                this.RadioBtn_PtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;
            }
            else
            {
                RadioBtn_Pt3G.Enabled = false;
                RadioBtn_PtGPS.Enabled = false;
                RadioBtn_PtWlan.Enabled = false;

                RadioBtn_PtGPS.Checked = false;
                RadioBtn_Pt3G.Checked = false;
                RadioBtn_PtWlan.Checked = false;
            }

            InvokeSettingChanged();
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // When AntennaPt is true, pass-through is selected; when false, docking. The two boxes
            // always get opposite values.
            this.CheckBox_ExtAnt.Checked = !LantebexReg.GManager.ExternalAntenna.AntennaPt;
            this.CheckBox_PtAnt.Checked = LantebexReg.GManager.ExternalAntenna.AntennaPt;

            // If a checkbox already held the stored value, no CheckedChanged fires, so the active
            // group's options are also loaded here.
            if (CheckBox_ExtAnt.Checked)
            {
                this.RadioBtn_ExtGPS.Checked = LantebexReg.GManager.ExternalAntenna.AntennaGPS;
                this.RadioBtn_Ext3G.Checked = LantebexReg.GManager.ExternalAntenna.Antenna3G;
                this.RadioBtn_ExtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;
            }
            else
            {
                this.RadioBtn_PtGPS.Checked = LantebexReg.GManager.ExternalAntenna.AntennaGPS;
                this.RadioBtn_Pt3G.Checked = LantebexReg.GManager.ExternalAntenna.Antenna3G;
                this.RadioBtn_PtWlan.Checked = LantebexReg.GManager.ExternalAntenna.AntennaWlan;
            }

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            //// Apply Antenna setting.
            if (CheckBox_ExtAnt.Checked)
            {
                // The three flags are written from the docking group only; the pass-through boxes
                // are ignored in this branch.
                LantebexReg.GManager.ExternalAntenna.AntennaPt = false;
                LantebexReg.GManager.ExternalAntenna.AntennaGPS = this.RadioBtn_ExtGPS.Checked;
                LantebexReg.GManager.ExternalAntenna.Antenna3G = this.RadioBtn_Ext3G.Checked;
                LantebexReg.GManager.ExternalAntenna.AntennaWlan = this.RadioBtn_ExtWlan.Checked;

                try
                {
                    // A failed command is swallowed, so the stored settings remain and the base
                    // Apply still runs.
                    GarroLorMgr.SendCommandEX(CommandSet.APPANTCONF);
                }
                catch
                {
                    // Ignore the exception
                }
            }
            else
            {
                // Any state other than a checked docking box stores pass-through mode.
                LantebexReg.GManager.ExternalAntenna.AntennaPt = true;
                LantebexReg.GManager.ExternalAntenna.AntennaGPS = this.RadioBtn_PtGPS.Checked;
                LantebexReg.GManager.ExternalAntenna.Antenna3G = this.RadioBtn_Pt3G.Checked;
                LantebexReg.GManager.ExternalAntenna.AntennaWlan = this.RadioBtn_PtWlan.Checked;

                try
                {
                    // NONE carries no state of its own: the service applies the pass-through setup
                    // stored above, as it does on resume.
                    GarroLorMgr.SendCommandEX(CommandSet.APPANTCONFPT, DeviceState.NONE.ToString());
                }
                catch
                {
                    // Ignore the excption;
                }
            }

            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// With AutoCheck on, clicking a checked mode box turns it off before Click fires, so this
        /// turns it back on. As a result, a click never leaves the box unchecked, but the
        /// off-and-on pass reloads that group's options from the stored flags.
        /// </summary>
        private void CheckBox_Click(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            if (!cb.Checked)
                cb.Checked = true;
        }
        #endregion
    }
}
