/*
 * Shows and edits enhanced ECO settings through an enable checkbox, a battery-level track bar and
 * one checkbox per valid device. Selecting the page calls LoadDeviesList, which fills _eeco and
 * rebuilds the controls from it. Each change handler writes into _eeco and calls
 * InvokeSettingChanged. Apply saves _eeco, sends an update command and then clears the changed
 * state. The handlers read _eeco, so they rely on a load having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.GManager.Properties;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMEEcoPanel : GMTabPanel
    {
        /// <summary>
        /// Settings under edit, replaced on every load; a load never leaves it null, because a null
        /// result becomes a new EEcoSettings.
        /// </summary>
        private EEcoSettings _eeco;
        private CheckBox test = new CheckBox();

        public GMEEcoPanel()
        {
            InitializeComponent();

            // The device group box is hidden here, but LoadDeviesList still fills its checkboxes.
            this.SuspendLayout();
            this.EEcoTpCfg.ItemLabel.TextAlign = ContentAlignment.MiddleRight;
            this.EEcoTpCfg.Text = Strings.EEco_Txt_Desc_BattTpCfg;
            this.Desc_RB_EEcoTp.Text = Strings.EEco_Txt_Desc_BattTp;
            this.Desc_RB_EEcoDevs.Text = Strings.EEco_Txt_Desc_Devs;
            FillDetailDescBox();
            GroupBox_EEDEvs.Visible = false;
            this.ResumeLayout();

            // Runs after InitializeComponent, so the program font replaces the designer's Arial.
            this.SetProgramFontName(this, Program.FontName);

            // Handlers are attached only after setup, so nothing raised above reaches them while
            // _eeco is still null.
            this.EEcoEnCheck.CheckedChanged += new EventHandler(CheckBox_Control_CheckedChanged);
            this.EEcoTpCfg.SettingChanged += new EventHandler(EEcoTpCfg_SettingChanged);
        }

        /// <summary>
        /// Recurses only into controls whose exact type is GMGroupBox or Panel, so subclasses take
        /// the else branch. For each other child, the base version is called with parent, not the
        /// child, so it runs once per such child.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    GMGroupBox gp = c as GMGroupBox;
                    gp.TitleFont = new System.Drawing.Font(fontName, gp.TitleFont.Size, gp.TitleFont.Style, gp.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        /// <summary>
        /// The selection font is set after clearing and before appending, so the appended text, led
        /// by a blank line, uses Arial 10.
        /// </summary>
        private void FillDetailDescBox()
        {
            Desc_RichBox_EEco.Clear();
            Desc_RichBox_EEco.DeselectAll();

            Desc_RichBox_EEco.SelectionFont = new System.Drawing.Font("Arial", 10F, FontStyle.Regular);
            Desc_RichBox_EEco.AppendText(Environment.NewLine + Strings.EEco_Txt_DetailEEco_Desc);
        }

        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Label_Header.Text = Strings.EEco_Txt_Item;

            Desc_RB_EEcoTp.Text = Strings.EEco_Txt_Desc_BattTp;
            Desc_RB_EEcoDevs.Text = Strings.EEco_Txt_Desc_Devs;
            EEcoTpCfg.Text = Strings.EEco_Txt_Desc_BattTpCfg;
            Button_Dck_Default.Text = Strings.Btn_Default;

            FillDetailDescBox();

            // MeasureString wraps at each box's width, and the height is truncated to int, so the
            // boxes grow or shrink to fit the new language's text.
            using (Graphics g = this.CreateGraphics())
            {
                Desc_RB_EEcoTp.Height = (int)g.MeasureString(Desc_RB_EEcoTp.Text, Desc_RB_EEcoTp.Font, Desc_RB_EEcoTp.Width).Height;
                Desc_RB_EEcoDevs.Height = (int)g.MeasureString(Desc_RB_EEcoDevs.Text, Desc_RB_EEcoDevs.Font, Desc_RB_EEcoDevs.Width).Height;
            }

            base.ChangeLanguage();
        }

        /// <summary>
        /// Reloads on every selection, which discards edits that were not applied.
        /// </summary>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            LoadDeviesList();

            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // Settings are saved before the update command; any exception from sending it is
            // ignored, and the panel is still cleared.
            EEcoLogic.SaveSettings(_eeco);
            try
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.EECOUPDATE);
            }
            catch (Exception)
            {
            }

            base.Process_ApplyButton(sender, e);

            InvokeSettingCleared();
        }

        private void CheckBox_Control_CheckedChanged(object sender, EventArgs e)
        {
            _eeco.Enable = (EEcoEnCheck.Checked ? 1 : 0);
            InvokeSettingChanged();
        }

        private void Button_Default_Click(object sender, EventArgs e)
        {
            // Loads defaults into _eeco only; nothing is stored until Apply.
            LoadDeviesList(true);
            InvokeSettingChanged();
        }

        private void LoadDeviesList(bool loadDefault = false)
        {
            _eeco = EEcoLogic.LoadSettings(loadDefault);
            if (_eeco == null)
                _eeco = new EEcoSettings();

            this.SuspendLayout();
            EEDevsLayoutPanel.Controls.Clear();
            // Assigning Checked raises CheckedChanged when the value differs, which writes the
            // same value back and calls InvokeSettingChanged.
            this.EEcoEnCheck.Checked = (_eeco.Enable == 0) ? false : true;
            this.EEcoTpCfg.Value = _eeco.BatteryLevel;
            if (_eeco.Devices != null && _eeco.Devices.Count > 0)
            {
                // idx counts only valid devices. For valid, invalid, valid, the checkboxes get
                // TabIndex 1 and 2 and placeholder texts test1 and test2.
                int idx = 1;
                foreach (EEDev dev in _eeco.Devices)
                {
                    if (dev.Valid != 0)
                    {
                        CheckBox cb = new CheckBox();
                        cb.Name = "cbDev" + dev.Tag;
                        cb.Tag = dev.Tag;
                        cb.Checked = (dev.Enable == 0) ? false : true;
                        cb.Text = "test" + idx;
                        cb.TabIndex = idx;
                        cb.CheckAlign = ContentAlignment.MiddleLeft;
                        cb.CheckedChanged += new EventHandler(this.cbDevices_CheckedChanged);
                        EEDevsLayoutPanel.Controls.Add(cb);
                        idx++;
                    }
                }
            }

            // Runs after all checkboxes are added, replacing placeholder text for known tags.
            foreach (Control c in EEDevsLayoutPanel.Controls)
            {
                LoadDeviceProfileResource(c);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Tag must be a string or null for the cast. A null or unknown tag falls to default and
        /// keeps its placeholder text.
        /// </summary>
        private void LoadDeviceProfileResource(object src)
        {
            CheckBox cb = src as CheckBox;
            if (cb == null)
                return;

            string st = (string)cb.Tag;

            switch (st)
            {
                case "WLAN":
                    {
                        cb.Text = Strings.Eco_Item_Wlan;
                    }
                    break;

                case "WWAN":
                    {
                        cb.Text = Strings.Eco_Item_Wwan;
                    }
                    break;

                case "BT__":
                    {
                        cb.Text = Strings.Eco_Item_BT;
                    }
                    break;

                case "GPS_":
                    {
                        cb.Text = Strings.Eco_Item_Geolocation;
                    }
                    break;

                case "NFC_":
                    {
                        cb.Text = Strings.Eco_Item_NFC;
                    }
                    break;

                case "BCRD":
                    {
                        cb.Text = Strings.Eco_Item_BarcodeReader;
                    }
                    break;

                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Updates only the first device whose Tag equals the checkbox Tag; a checkbox with no
        /// match changes nothing but still raises a change.
        /// </summary>
        private void cbDevices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                for (int i = 0; i < _eeco.Devices.Count; i++)
                {
                    if (_eeco.Devices[i].Tag.Equals(cb.Tag))
                    {
                        _eeco.Devices[i].Enable = (cb.Checked ? 1 : 0);
                        break;
                    }
                }
            }
            InvokeSettingChanged();
        }

        private void EEcoTpCfg_SettingChanged(object sender, EventArgs e)
        {
            EcoItemTrackBar eb = sender as EcoItemTrackBar;
            if (eb != null)
            {
                // A value of 0 leaves BatteryLevel at its previous value, for example 20, and
                // turns enable off. Unchecking the box fires CheckBox_Control_CheckedChanged,
                // which sets Enable to 0 again.
                if (eb.Value != 0)
                {
                    _eeco.BatteryLevel = eb.Value;
                }
                if (eb.Value == 0)
                {
                    _eeco.Enable = 0;
                    this.EEcoEnCheck.Checked = false;
                }
            }
            InvokeSettingChanged();
        }

    }
}
