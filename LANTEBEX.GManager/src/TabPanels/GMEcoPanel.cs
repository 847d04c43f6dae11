/*
 * Lists the eco profiles held in `Eco.Modes` and shows the per-device settings of the selected
 * profile (WWAN, Bluetooth, touch screen, WLAN, LAN, ODD, power scheme, brightness and the ultra
 * mode checkbox). When Apply is pressed it writes the edited values back into that profile object.
 * At load it asks `GarroLorMgr` about the hardware, fills the profile list, and stacks only the
 * item panels the first valid profile supports. Selecting a profile, pressing Default or toggling
 * ultra mode all redraw through `DisplayEcoSettings`. While the code itself changes controls,
 * `IgnoreChangedEvents` is raised so those changes are not reported as user edits. The power
 * scheme list holds `VistaPS` objects when the OS major version is above 5 and plain strings
 * otherwise, and every method that reads it repeats the same version test.
 */
using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Lang;
using LANTEBEX.GManager.Components;
using LANTEBEX.Util;
using LANTEBEX.WinAPI;
using static LANTEBEX.Util.LantebexReg;
using PowerSchemeClass;
using CMode = LANTEBEX.Util.LantebexReg.Eco.CMode;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMEcoPanel : GMTabPanel
    {
        /// <summary>
        /// Raised while the panel itself pushes values into controls, so the `CheckedChanged` and
        /// `SettingChanged` handlers skip those programmatic changes; every place that raises it
        /// lowers it again afterwards.
        /// </summary>
        private bool IgnoreChangedEvents = false;
        public GMEcoPanel()
        {
            this.InitializeComponent();
            // Must run after `InitializeComponent`, because it fills `Panel_PwrScheme`, which is
            // only created there.
            this.InitializeComponent2();

            SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Walks the children of `parent`, recursing into controls whose exact type is `GMGroupBox`
        /// or `Panel`. For any other child it hands the whole parent to the base implementation.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                // The exact type comparison means a subclass of `GMGroupBox` or `Panel` falls
                // through to the base call instead of being recursed into.
                if (c.GetType() == typeof(GMGroupBox))
                {
                    this.SetProgramFontName(c, fontName);
                    GMGroupBox gmBox = c as GMGroupBox;
                    // `Font` objects can't be edited in place, so a new one is built that keeps
                    // the old size, style and unit and swaps only the family.
                    gmBox.TitleFont = new System.Drawing.Font(fontName, gmBox.TitleFont.Size, gmBox.TitleFont.Style, gmBox.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(Panel))
                {
                    this.SetProgramFontName(c, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }
        

        /// <summary>
        /// On connected standby platforms the power scheme panel is hidden and left empty; later
        /// layout and display code also skips it there. Otherwise the panel is filled with
        /// `VistaPS` entries on major version 6 and up, or with scheme name strings on older
        /// systems.
        /// </summary>
        private void InitializeComponent2()
        {
            if (Program.IsConnectStandbyPlatform)
            {
                this.Panel_PwrScheme.Visible = false;
                return;
            }

            this.Panel_PwrScheme.Items.Clear();
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                VistaPS[] items = VistaPowerScheme.EnumPowerScheme();
                this.Panel_PwrScheme.Items.AddRange(items);
            }
            else
            {
                PowerScheme ps = new PowerScheme();
                string[] items = ps.EnumPwrShemes();
                this.Panel_PwrScheme.Items.AddRange(items);
            }
        }

        #region ChangeLanguage
        /// <summary>
        /// Applies the current language to the headers, the item panels and the profile list.
        /// Profile names are chosen by a case-insensitive match on `RegistryKeyName`, with both
        /// "Quick" and "Quick Mode" (and both "Work" and "Work Mode") mapping to the same text. A
        /// key that matches none of these keeps its existing `DisplayName`.
        /// </summary>
        public override void ChangeLanguage()
        {
            this.Label_Header.Text = Strings.Tab_Eco;
            this.GroupBox_ECO.Text = Strings.Eco_Txt_EcoInfo;

            this.GroupBox_Setting.Text = Strings.Txt_Profile_Setting;
            this.Txt_SelItem.Text = Strings.Txt_SelectedItem;

            this.Desc_ECO.Text = Strings.Eco_Desc_SelProfile;

            // This mapping duplicates the one in `Process_FormLoad`; both must be kept in step
            // when a profile key is added.
            foreach (CMode cmode in this.ListBox_Profile.Items)
            {
                if (String.Compare(cmode.RegistryKeyName, "Off", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_OFF;
                }
                else if (String.Compare(cmode.RegistryKeyName, "Power Saving", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_POWER;
                }
                else if (String.Compare(cmode.RegistryKeyName, "Quick Mode", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_QUICK;
                }
                else if (String.Compare(cmode.RegistryKeyName, "Quick", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_QUICK;
                }
                else if (String.Compare(cmode.RegistryKeyName, "Work Mode", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_WORK;                    
                }
                else if (String.Compare(cmode.RegistryKeyName, "Work", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_WORK;  
                }
                else if (String.Compare(cmode.RegistryKeyName, "Performance", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_PERFORMANCE;
                }
                else if (String.Compare(cmode.RegistryKeyName, "Mobility", true) == 0)
                {
                    cmode.DisplayName = Strings.ST_ECOMODE_MOBILITY;
                }
            }

            this.Panel_WWAN.Text = Strings.Eco_Item_Wwan;
            this.Panel_WWAN.ChangeLanguage();

            this.Panel_BT.Text = Strings.Eco_Item_BT;
            this.Panel_BT.ChangeLanguage();

            this.Panel_LAN.Text = Strings.Eco_Item_LAN;
            this.Panel_LAN.ChangeLanguage();

            this.Panel_ODD.Text = Strings.Eco_Item_ODD;
            this.Panel_ODD.ChangeLanguage();

            this.Panel_TS.Text = Strings.Eco_Item_TS;
            this.Panel_TS.ChangeLanguage();

            this.Panel_WLAN.Text = Strings.Eco_Item_Wlan;
            this.Panel_WLAN.ChangeLanguage();

            this.Panel_Brightness.Text = Strings.Eco_Item_Brightness;
            this.Panel_Brightness.ChangeLanguage();

            this.Panel_PwrScheme.Text = Strings.Eco_Item_PS;
            this.Panel_PwrScheme.ChangeLanguage();

            this.CheckBox_UMode.Text = Strings.Eco_Item_UMode;            
            this.Button_Default.Text = Strings.Btn_Default;

            base.ChangeLanguage();
        }
        #endregion

        /// <summary>
        /// Stacks a panel at `YOffset` and advances the offset by the panel's height, e.g. offset
        /// 17 with height 24 becomes 41. Invalid panels are left untouched and take no space; the
        /// designer starts every item panel except the power scheme hidden.
        /// </summary>
        private void DisplayOptionPanel(Control panel, ref int YOffset, bool valid)
        {
            if (valid)
            {
                panel.SuspendLayout();
                panel.Visible = true;
                panel.Top = YOffset;
                panel.ResumeLayout();
                YOffset += panel.Height;
            }
        }

        /// <summary>
        /// Returns the screen DPI as a ratio to the 96 DPI baseline, e.g. 144 DPI gives 1.5. The
        /// `Graphics` object is disposed in `finally`, so a failed read doesn't leak it.
        /// </summary>
        private System.Drawing.PointF GetDpiFactor()
        {
            const float BaseDpi = 96;            
            float xDpi = 0;
            float yDpi = 0;

            System.Drawing.Graphics g = this.CreateGraphics();
            try
            {
                xDpi = g.DpiX;
                yDpi = g.DpiY;
            }
            finally
            {
                g.Dispose();
            }            

            return new System.Drawing.PointF((float)xDpi / BaseDpi, (float)yDpi / BaseDpi);
        }

        public override void Process_FormLoad(EventArgs e)
        {
            try
            {
                // `int1` carries the number of brightness steps, and the track bar runs from 0, so
                // e.g. 64 steps gives a maximum of 63.
                MessageMgr.MessageStruct ret =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GBLSTEPS);
                this.Panel_Brightness.Maximum = ret.int1 - 1;

                // Make sure that WLAN functions is present
                ret = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.HASWLAN);
                this.Panel_WLAN.Enable(ret.int1 == 1);
                ret = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.HASBT);
                this.Panel_BT.Enable(ret.int1 == 1);
                ret = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.HASWWAN);
                this.Panel_WWAN.Enable(ret.int1 == 1);
            }
            catch
            {
                // If any command throws, the maximum falls back to 63. The `Enable` calls after
                // the failing command are then skipped, so those panels keep their designer state.
                this.Panel_Brightness.Maximum = 63;
            }

            // Clearing the list makes it report index -1, which the selection handler ignores.
            this.ListBox_Profile.Items.Clear();
            this.ListBox_Profile.SelectedIndex = -1;

            // Layout is computed only once, from the first valid profile. The `ItemValid` flags of
            // later profiles don't change which panels are shown.
            bool YOffsetInitialized = false;
            for (int i = 0; i < Eco.MaxProfile; i++)
            {                
                if (Eco.Modes[i].ProfileValid)
                {
                    if (String.Compare(Eco.Modes[i].RegistryKeyName, "Off", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_OFF;
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Power Saving", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_POWER;
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Quick Mode", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_QUICK;                        
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Quick", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_QUICK;                        
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Work Mode", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_WORK;
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Work", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_WORK;
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Performance", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_PERFORMANCE;
                        
                    }
                    else if (String.Compare(Eco.Modes[i].RegistryKeyName, "Mobility", true) == 0)
                    {
                        Eco.Modes[i].DisplayName = Strings.ST_ECOMODE_MOBILITY;
                    }
                    this.ListBox_Profile.Items.Add(Eco.Modes[i]);                

                    if (!YOffsetInitialized)
                    {
                        System.Drawing.PointF DpiFactor = GetDpiFactor();
                        // A 17-pixel top margin scaled for DPI, e.g. a factor of 1.25 at 120 DPI
                        // gives 21.
                        int YOffset = (int)(17 * DpiFactor.Y);

                        CMode ItemMode = Eco.Modes[i];
                        // The order of these calls fixes the top-to-bottom order of the panels on
                        // screen.
                        DisplayOptionPanel(this.Panel_WWAN, ref YOffset, ItemMode.WWan.ItemValid);
                        DisplayOptionPanel(this.Panel_BT, ref YOffset, ItemMode.Bluetooth.ItemValid);
                        DisplayOptionPanel(this.Panel_TS, ref YOffset, ItemMode.TouchScreen.ItemValid);
                        DisplayOptionPanel(this.Panel_WLAN, ref YOffset, ItemMode.WLan.ItemValid);
                        DisplayOptionPanel(this.Panel_LAN, ref YOffset, ItemMode.Lan.ItemValid);
                        DisplayOptionPanel(this.Panel_ODD, ref YOffset, ItemMode.ODD.ItemValid);
                        if (!Program.IsConnectStandbyPlatform)
                        {
                            DisplayOptionPanel(this.Panel_PwrScheme, ref YOffset, ItemMode.PowerScheme.ItemValid);
                        }
                        // Brightness is shown only on OS major version 5 or below, even when the
                        // profile marks it valid.
                        DisplayOptionPanel(this.Panel_Brightness, ref YOffset, 
                            ItemMode.Brightness.ItemValid && (System.Environment.OSVersion.Version.Major <= 5));
                        
                        YOffsetInitialized = true;
                    }
                }
            }

            // Setting the index raises `SelectedIndexChanged`, which loads that profile's values
            // into the controls.
            this.ListBox_Profile.SelectedIndex = Eco.SettingProfile;                        

            base.Process_FormLoad(e);
        }               

        /// <summary>
        /// Loads the selected profile into the controls with the change flag raised, so neither the
        /// ultra mode confirmation dialog nor item change events fire.
        /// </summary>
        private void ListBox_Profile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs while the list is cleared or reset, and there is no profile to show.
            if (this.ListBox_Profile.SelectedIndex < 0) return;
            this.IgnoreChangedEvents = true;                
            CMode ECOMode = (CMode)this.ListBox_Profile.SelectedItem;

            this.CheckBox_UMode.SuspendLayout();
            this.CheckBox_UMode.Visible = ECOMode.UModeValid;            
            this.CheckBox_UMode.Checked = ECOMode.UModeEnabled;            
            this.CheckBox_UMode.ResumeLayout();

            this.DisplayEcoSettings(ECOMode, false);

            // Switching profiles overwrites any unsaved edits on screen, so the base class is told
            // via `InvokeSettingCleared` rather than `InvokeSettingChanged`.
            this.InvokeSettingCleared();
            // Stored so that `Process_PageSelected` and later loads return to this profile.
            Eco.SettingProfile = this.ListBox_Profile.SelectedIndex;
            this.IgnoreChangedEvents = false;
        }        
        
        /// <summary>
        /// A panel is disabled when ultra mode is checked or the profile is read-only. For
        /// `EcoItemPanel` the stored setting is still shown as-is; ultra mode only disables it.
        /// </summary>
        private void UpdateBoolPanel(Control panel, bool setting, bool ReadOnly)
        {
            panel.SuspendLayout();
            panel.Enabled = !this.CheckBox_UMode.Checked && !ReadOnly;
            if (panel.GetType() == typeof(EcoItemPanel))
            {
                ((EcoItemPanel)panel).Checked = setting;
            }
            else
            {
                ((RadioButton)panel.Controls[1]).Checked = CheckBox_UMode.Checked ? false : setting;
                ((RadioButton)panel.Controls[0]).Checked = CheckBox_UMode.Checked ? true : !setting;
            }
            panel.ResumeLayout();
        }

        /// <summary>
        /// From major version 6, the matching scheme is found by GUID; ultra mode forces
        /// `GUID_MAX_POWER_SAVINGS`. If no item matches, the previous selection stays. On older
        /// systems the index is used directly.
        /// </summary>
        private void UpdatePowerSchemeSetting(int idx, Guid guid, bool ReadOnly)
        {
            this.Panel_PwrScheme.SuspendLayout();
            if (System.Environment.OSVersion.Version.Major > 5)
            {
                for (int i = 0; i < this.Panel_PwrScheme.Items.Count; i++)
                {
                    if (CheckBox_UMode.Checked && ((VistaPS)this.Panel_PwrScheme.Items[i]).guid == Consts.GUID_MAX_POWER_SAVINGS)
                    {
                        this.Panel_PwrScheme.SelectedIndex = i;
                        break;
                    }
                    else if ((!CheckBox_UMode.Checked) && ((VistaPS)this.Panel_PwrScheme.Items[i]).guid == guid)
                    {
                        this.Panel_PwrScheme.SelectedIndex = i;
                        break;
                    }                   
                }
            }
            else
            {
                // Ultra mode or an out-of-range index selects the last scheme, e.g. 3 items with
                // idx 5 selects index 2. An empty list yields -1, which clears the selection.
                this.Panel_PwrScheme.SelectedIndex = CheckBox_UMode.Checked ||
                                            (idx > this.Panel_PwrScheme.Items.Count - 1) ?
                                             this.Panel_PwrScheme.Items.Count - 1 : idx;
            }
            this.Panel_PwrScheme.Enabled = !CheckBox_UMode.Checked && !ReadOnly;
            this.Panel_PwrScheme.ResumeLayout();
        }

        /// <summary>
        /// Pushes one profile's values into the visible controls, taking `DefaultSetting` values
        /// when `setdefault` is true, and skips items the profile marks invalid. Callers raise
        /// `IgnoreChangedEvents` first.
        /// </summary>
        private void DisplayEcoSettings(CMode mode, bool setdefault)
        {           
            if (mode.WWan.ItemValid)
                this.UpdateBoolPanel(this.Panel_WWAN,
                    setdefault ? mode.WWan.DefaultSetting : mode.WWan.Setting, mode.ReadOnly);

            if (mode.Bluetooth.ItemValid)
                this.UpdateBoolPanel(this.Panel_BT,
                    setdefault ? mode.Bluetooth.DefaultSetting : mode.Bluetooth.Setting, mode.ReadOnly);

            if (mode.TouchScreen.ItemValid)
                this.UpdateBoolPanel(Panel_TS,
                    setdefault ? mode.TouchScreen.DefaultSetting : mode.TouchScreen.Setting, mode.ReadOnly);

            if (mode.WLan.ItemValid)
                this.UpdateBoolPanel(Panel_WLAN,
                    setdefault ? mode.WLan.DefaultSetting : mode.WLan.Setting, mode.ReadOnly);

            if (mode.Lan.ItemValid)
                this.UpdateBoolPanel(Panel_LAN,
                    setdefault ? mode.Lan.DefaultSetting : mode.Lan.Setting, mode.ReadOnly);

            if (mode.ODD.ItemValid)
                this.UpdateBoolPanel(Panel_ODD,
                    setdefault ? mode.ODD.DefaultSetting : mode.ODD.Setting, mode.ReadOnly);

            // Both the index and the GUID string are passed, and `UpdatePowerSchemeSetting` picks
            // one by OS version. `new Guid` throws if the stored string is not a valid GUID.
            if (mode.PowerScheme.ItemValid && !Program.IsConnectStandbyPlatform)
                this.UpdatePowerSchemeSetting(
                    setdefault ? mode.PowerScheme.DefaultSetting : mode.PowerScheme.Setting,
                    new Guid(setdefault ? mode.PowerScheme.DefaultSettingGuid : mode.PowerScheme.SettingGuid), mode.ReadOnly);

            if (mode.Brightness.ItemValid)
            {
                this.Panel_Brightness.Enabled = !CheckBox_UMode.Checked && !mode.ReadOnly;
                // Ultra mode forces brightness to 0 regardless of the stored value.
                Panel_Brightness.Value = this.CheckBox_UMode.Checked ? 0 :
                    (setdefault ? mode.Brightness.DefaultSetting : mode.Brightness.Setting);
            }
            
        }

        /// <summary>
        /// Ticking the box asks for confirmation, with a task dialog from major version 6 and a
        /// message box on older systems. Cancelling unticks it again with the flag raised so this
        /// handler doesn't re-enter. In every case the controls are then redrawn and one change is
        /// reported, even after a cancel.
        /// </summary>
        private void CheckBox_UMode_CheckedChanged(object sender, EventArgs e)
        {            
            if (!IgnoreChangedEvents)
            {
                if (this.CheckBox_UMode.Checked)
                {
                    if (System.Environment.OSVersion.Version.Major >= 6)
                    {
                        if (WinAPIs.TaskDialog(Handle, IntPtr.Zero, Strings.Eco_Item_UMode, Strings.Txt_AYS, Strings.Eco_Desc_Eco_Umode, TaskDialogButtons.OK | TaskDialogButtons.Cancel, TaskDialogIcon.Warning) != TaskDialogResult.OK)
                        {
                            IgnoreChangedEvents = true;
                            this.CheckBox_UMode.Checked = false;
                            IgnoreChangedEvents = false;
                        }
                    }
                    else
                    {
                        if (MessageBox.Show(Strings.Eco_Desc_Eco_Umode, Strings.Txt_AYS, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.OK)
                        {
                            IgnoreChangedEvents = true;
                            this.CheckBox_UMode.Checked = false;
                            IgnoreChangedEvents = false;
                        }
                    }
                }
                // The flag suppresses the item panels' `SettingChanged` events during the redraw,
                // so exactly one `InvokeSettingChanged` follows.
                IgnoreChangedEvents = true;
                this.DisplayEcoSettings((CMode)this.ListBox_Profile.SelectedItem, false);
                IgnoreChangedEvents = false;
                InvokeSettingChanged();
            }
        }

        /// <summary>
        /// Shared by all item panels, this forwards only changes made by the user.
        /// </summary>
        private void EcoItemPanel_SettingChanged(object sender, EventArgs e)
        {
            if (!IgnoreChangedEvents)
                this.InvokeSettingChanged();
        }

        /// <summary>
        /// Resets ultra mode and every valid item to the profile's default values on screen only;
        /// nothing is written to the profile until Apply. The change is reported because the screen
        /// now differs from the stored values.
        /// </summary>
        private void Button_Default_Click(object sender, EventArgs e)
        {
            IgnoreChangedEvents = true;
            CMode ECOMode = (CMode)this.ListBox_Profile.SelectedItem;

            this.CheckBox_UMode.SuspendLayout();
            this.CheckBox_UMode.Checked = ECOMode.UModeDefault;
            this.CheckBox_UMode.Visible = ECOMode.UModeValid;
            // Passing false skips an immediate layout pass; the checkbox is laid out on the next
            // one.
            this.CheckBox_UMode.ResumeLayout(false);

            this.DisplayEcoSettings(ECOMode, true);

            this.InvokeSettingChanged();

            IgnoreChangedEvents = false;


        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Resetting to -1 first makes the next assignment raise `SelectedIndexChanged` even
            // when the index is unchanged, so the stored values are reloaded and unsaved edits are
            // discarded.
            this.ListBox_Profile.SelectedIndex = -1;
            this.ListBox_Profile.SelectedIndex = Eco.SettingProfile;
            
            base.Process_PageSelected(sender, e);
        }

		/// <summary>
		/// Copies control values into the selected profile, but only for panels that are visible.
		/// While ultra mode is checked, the item settings are left as they were and only
		/// `UModeEnabled` is saved. The base class runs last, after the profile object is updated.
		/// </summary>
		public override void Process_ApplyButton(object sender, EventArgs e)
		{
            CMode ECOMode = (CMode)this.ListBox_Profile.SelectedItem;
            if (!this.CheckBox_UMode.Checked)
            {
				if (this.Panel_WWAN.Visible)
					ECOMode.WWan.Setting = this.Panel_WWAN.Checked;

				if (this.Panel_BT.Visible)
					ECOMode.Bluetooth.Setting = this.Panel_BT.Checked;

				if (this.Panel_TS.Visible)
                    ECOMode.TouchScreen.Setting = Panel_TS.Checked;

                if (this.Panel_WLAN.Visible)
                    ECOMode.WLan.Setting = Panel_WLAN.Checked;

                if (this.Panel_LAN.Visible)
                    ECOMode.Lan.Setting = Panel_LAN.Checked;

                if (this.Panel_ODD.Visible)
                    ECOMode.ODD.Setting = Panel_ODD.Checked;

                if (this.Panel_Brightness.Visible)
                    ECOMode.Brightness.Setting = Panel_Brightness.Value;

                // Newer systems store the scheme GUID as a string; older ones store the list
                // index.
                if (this.Panel_PwrScheme.Visible)
                {
                    if (System.Environment.OSVersion.Version.Major > 5)
                    {
                        // The selection is null when no scheme matched the profile's GUID, in
                        // which case the stored GUID stays.
                        if (this.Panel_PwrScheme.SelectedItem != null)
                            ECOMode.PowerScheme.SettingGuid = ((VistaPS)this.Panel_PwrScheme.SelectedItem).guid.ToString();
                    }
                    else
                    {
                        ECOMode.PowerScheme.Setting = this.Panel_PwrScheme.SelectedIndex;
                    }

                }
            }

            // `UModeEnabled` is saved only when the profile offers ultra mode, since the checkbox
            // is hidden otherwise.
            if (this.CheckBox_UMode.Visible)
                ECOMode.UModeEnabled = this.CheckBox_UMode.Checked;

            base.Process_ApplyButton(sender, e);
		}
    }
}
