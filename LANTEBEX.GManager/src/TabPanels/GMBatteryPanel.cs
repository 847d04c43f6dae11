/*
 * Drives a battery status tab: it asks the device manager for which batteries are present, reads
 * the focused one's figures and shows them as capacities, percentage, health bar, power draw and
 * time left, and gets or sets the charging mode. Control comes from the tab framework: page
 * selection, the update timer tick, Apply and Cancel. Each pass first refreshes the battery
 * information, which updates the presence flags, and then recomputes the flags that block the
 * gauge reset button. Model-specific flags set in the constructor hide some batteries or block
 * gauge reset. Failed device queries reset the labels to dashes and show the error panel.
 */
using System;
using System.Management;
using System.Windows.Forms;

using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;
using LANTEBEX.WinAPI;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMBatteryPanel : Components.GMTabPanel
    {
        /// <summary>
        /// Index of the battery whose details are shown: 0 is the first battery, 1 the second, 2
        /// the backup, and -1 means none is present.
        /// </summary>
        private int FocusBattery = 0;
        private bool Battery1Exists = false;
        private bool Battery2Exists = false;
        private bool BackupBatteryExists = false;

        //special case flag
        private bool _battGaugeResetLimit = false;
        /// <summary>
        /// Set while economy charging is active or applied; either this or the model flag below
        /// disables the gauge reset button.
        /// </summary>
        private bool _battGaugeResetLimitByChargeMode = false;
        /// <summary>
        /// Set from the second battery's presence when the model patch flag below is on.
        /// </summary>
        private bool _battGaugeResetLimitByConditionModel = false;
        private bool _T800_bettGeugeResetPatchRequired = false;
        /// <summary>
        /// 0 shows all batteries; 1 hides the second and backup batteries; 2 hides only the backup.
        /// Applied after every presence query.
        /// </summary>
        private int _battLimitShown = 0;

        /// <summary>
        /// Records the gauge reset button's enabled state each time it is recomputed.
        /// </summary>
        private bool _lastGaugeResetButtonEnabled = true;
        /// <summary>
        /// Shown as the battery type; replaced once by the chemistry query in the constructor.
        /// </summary>
        private string _battChemistry = "Lithium ion";//Lithium ion, Lithium Polymer
        private Button Button_Batt2;
        private Button Button_Batt1;
        private Label Label_Per;
        private PictureBox PicBox_Battery;
        private Components.GMGroupBox GroupBox_BattInfo;
        private Label Txt_Batt_Manufacturer;
        private Label Txt_Batt_DevName;
        private Label Txt_Batt_Type;
        private Label Txt_Batt_DC;
        private Label Txt_Batt_FC;
        private Label Txt_Batt_RC;
        private Label Label_Batt_Manufacture;
        private Label Label_Batt_DevName;
        private Label Label_Batt_Type;
        private Label Label_Batt_DC;
        private Label Label_Batt_FC;
        private Label Label_Batt_RC;
        private Label Txt_Batt_Vol;
        private Label Txt_Batt_CC;
        private Label Txt_Batt_PC;
        private Label Txt_Batt_Time;
        private Label Txt_Batt_WS;
        private Label Txt_Batt_BS;
        private Label Label_Batt_Vol;
        private Label Label_Batt_CC;
        private Label Label_Batt_PC;
        private Label Label_Batt_Time;
        private Label Label_Batt_WS;
        private Label Label_Batt_BS;
        private Components.GMGroupBox GroupBox_GaugeReset;
        private Label Desc_GaugeReset2;
        private Label Desc_GaugeReset1;
        private ProgressBar ProBar_BattHealth;
        private Button Button_GaugeReset;
        private Components.GMGroupBox GroupBox_ChargeMode;
        private Label Desc_ChargeMode2;
        private RadioButton RButton_ChargeMode2;
        private Label Desc_ChargeMode1;
        private RadioButton RButton_ChargeMode1;
        private Label Txt_Batt_Per;
        private Panel Panel_BattErr;
        private PictureBox PicBox_BattErr;
        private Label Desc_BattErr;
        private Button Button_BattBackup;

        public GMBatteryPanel()
        {
            // Controls must exist before their fonts are replaced and before the model checks
            // below.
            InitializeComponent();

            SetProgramFontName(this, Program.FontName);
            
            //special case 
            if (string.Compare(ModelName, 0, "T800", 0, 4, true) == 0)
            {
                _T800_bettGeugeResetPatchRequired = true;
            }
            if (string.Compare(ModelName, 0, "H100", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4, true) == 0)
            {
                _battLimitShown = 1;
            }

            // Runs the chemistry query once; later refreshes reuse the cached string.
            SpecificInfoUpdate();
        }

        /// <summary>
        /// Walks the control tree: group boxes and plain panels are searched recursively, and a
        /// group box's title font is rebuilt with the new family but keeps its size, style and
        /// unit. Each other control causes the parent to be handed to the base implementation.
        /// Matching uses the exact type, so subclasses of Panel are not recursed into.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(Components.GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    var tempControl = c as Components.GMGroupBox;
                    tempControl.TitleFont = new System.Drawing.Font(fontName, tempControl.TitleFont.Size,
                        tempControl.TitleFont.Style, tempControl.TitleFont.Unit);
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

        private void SpecificInfoUpdate()
        {
            try
            {
                //Query battery chemistry
                ManagementObjectSearcher ms = new ManagementObjectSearcher("SELECT * from Win32_PortableBattery");
                // Only the first battery record is read, because both branches break out of the
                // loop. With no records, or if the query throws, the default chemistry string
                // stays.
                ManagementObjectCollection moCol = ms.Get();
                foreach (ManagementObject moRec in moCol)
                {
                    var Chemistry = (ushort)moRec["Chemistry"];
                    // The code maps a chemistry code of 8 to the polymer label and every other
                    // code to the ion label.
                    if (Chemistry == 0x08)
                    {
                        _battChemistry = "Lithium Polymer";
                        break;
                    }
                    else
                    {
                        _battChemistry = "Lithium ion";
                        break;
                    }

                }
                moCol.Dispose();
                ms.Dispose();
            }
            catch { }
        }

        public override void ChangeLanguage()
        {
            Button_GaugeReset.Text = Lang.Strings.Btn_Start;
            Button_Batt1.Text = string.Format(Lang.Strings.Batt_Btn_Battery, 1);
            Button_Batt2.Text = string.Format(Lang.Strings.Batt_Btn_Battery, 2);
            GroupBox_BattInfo.Text = Lang.Strings.Batt_Txt_BattInfo;
            GroupBox_GaugeReset.Text = Lang.Strings.Batt_Txt_GR;
            GroupBox_ChargeMode.Text = Lang.Strings.Batt_Txt_ChargeMode;

            Txt_Batt_CC.Text = Lang.Strings.Batt_Item_CC;
            Txt_Batt_PC.Text = Lang.Strings.Batt_Item_PS;
            Txt_Batt_DC.Text = Lang.Strings.Batt_Item_DC;
            Txt_Batt_FC.Text = Lang.Strings.Batt_Item_FC;
            Txt_Batt_RC.Text = Lang.Strings.Batt_Item_RC;
            Txt_Batt_WS.Text = Lang.Strings.Batt_Item_WS;
            Txt_Batt_BS.Text = Lang.Strings.Batt_Item_BS;
            Txt_Batt_Vol.Text = Lang.Strings.Batt_Item_Vol;
            Txt_Batt_Type.Text = Lang.Strings.Batt_Item_Type;
            Txt_Batt_Time.Text = Lang.Strings.Batt_Item_TimeLeft;
            Txt_Batt_DevName.Text = Lang.Strings.Batt_Item_DevName;
            Txt_Batt_Manufacturer.Text = Lang.Strings.Batt_Item_Manufacture;

            Desc_GaugeReset1.Text = Lang.Strings.Batt_Desc_GR1;
            Desc_GaugeReset2.Text = Lang.Strings.Batt_Desc_GR2;
            Desc_ChargeMode1.Text = Lang.Strings.Batt_Desc_Mode1;
            Desc_ChargeMode2.Text = Lang.Strings.Batt_Desc_Mode2;
            RButton_ChargeMode1.Text = Lang.Strings.Batt_Opt_Mode1;
            RButton_ChargeMode2.Text = Lang.Strings.Batt_Opt_Mode2;

            // The model name fills the {0} slot in the localized error text.
            Desc_BattErr.Text = string.Format(Lang.Strings.Batt_Desc_BattErr, ModelName);

            base.ChangeLanguage();
        }

        /// <summary>
        /// Changing the selection through this setter triggers a full refresh only when the index
        /// actually changes, so clicking the button of the battery already shown does nothing.
        /// </summary>
        private int SelectedBattery
        {
            get { return FocusBattery; }
            set
            {
                if (FocusBattery != value)
                {
                    FocusBattery = value;
                    Update_Battery_Information();
                }
            }
        }

        /// <summary>
        /// Sets the three presence flags from the device states in the reply. The model patch is
        /// applied before the buttons are updated, so hidden batteries also get disabled buttons.
        /// Any failure marks all batteries absent.
        /// </summary>
        private void Update_Battery_Exists()
        {
            try
            {
                MessageStruct returnMsg = GarroLorMgr.SendCommandEX(CommandSet.GBATTEXISTS);
                Battery1Exists = (returnMsg.ds1 == DeviceState.ON) ? true : false;
                Battery2Exists = (returnMsg.ds2 == DeviceState.ON) ? true : false;
                BackupBatteryExists = (returnMsg.ds3 == DeviceState.ON) ? true : false;
                //special case
                BatterySpecialCasePatch();
            }
            catch
            {
                Battery1Exists = Battery2Exists = BackupBatteryExists = false;
            }
            Button_Batt1.Enabled = Battery1Exists;
            Button_Batt2.Enabled = Battery2Exists;
            Button_BattBackup.Visible = BackupBatteryExists;
        }

        /// <summary>
        /// The unknown-mode throw lands in the catch, which disables the group and falls back to
        /// Normal. Setting Checked raises CheckedChanged when the value changes, which reports a
        /// setting change. The economy flag keeps its old value on failure.
        /// </summary>
        private void Update_Battery_ChargeMode()
        {
            GroupBox_ChargeMode.Enabled = true;
            try
            {
                MessageStruct returnMsg = GarroLorMgr.SendCommandEX(CommandSet.GCHARGEMODE);
                switch (returnMsg.opt)
                {
                    case OptSet.NORMAL:
                        RButton_ChargeMode1.Checked = true;
                        _battGaugeResetLimitByChargeMode = false;
                        break;
                    case OptSet.ECONOMY:
                        RButton_ChargeMode2.Checked = true;
                        _battGaugeResetLimitByChargeMode = true;
                        break;
                    default:
                        throw new Exception("Unknow charge mode");
                }
            }
            catch
            {
                GroupBox_ChargeMode.Enabled = false;
                RButton_ChargeMode1.Checked = true;
            }
        }

        /// <summary>
        /// Refreshes presence first, then moves the focus if the focused battery has disappeared.
        /// Example: focus 0 with battery 1 gone but battery 2 present becomes 1. It writes the
        /// field directly, not the property, so the setter does not trigger another refresh.
        /// </summary>
        private void Update_Battery_Information()
        {
            Update_Battery_Exists();
            if (FocusBattery == 0)
            {
                if (!Battery1Exists)
                {
                    if (Battery2Exists)
                        FocusBattery = 1;
                    else if (BackupBatteryExists)
                        FocusBattery = 2;
                    else
                        FocusBattery = -1;
                }
            }
            else if (FocusBattery == 1)
            {
                if (!Battery2Exists)
                {
                    if (Battery1Exists)
                        FocusBattery = 0;
                    else if (BackupBatteryExists)
                        FocusBattery = 2;
                    else
                        FocusBattery = -1;
                }
            }
            else if (FocusBattery == 2)
            {
                // The backup button is hidden here as well as in the presence update.
                if (!BackupBatteryExists)
                {
                    Button_BattBackup.Visible = false;
                    if (Battery1Exists)
                        FocusBattery = 0;
                    else if (Battery2Exists)
                        FocusBattery = 1;
                    else
                        FocusBattery = -1;
                }
            }
            else if (FocusBattery == -1)
            {
                if (Battery1Exists)
                    FocusBattery = 0;
                else if (Battery2Exists)
                    FocusBattery = 1;
                else if (BackupBatteryExists)
                    FocusBattery = 2;
            }

            try
            {
                // Throwing here routes the no-battery case into the same reset path as a failed
                // query.
                if (FocusBattery < 0)
                    throw new Exception("No battery selected");

                MessageStruct returnMsg = GarroLorMgr.SendCommandEX(CommandSet.GBATTINFO, FocusBattery);
                // The reply is seven semicolon-separated integers: design, full-charge and
                // remaining capacity, charge rate, voltage, working status and battery status. A
                // missing or non-numeric field throws and resets the display.
                string[] bufMsg = returnMsg.msg.Split(';');

                int DesignCapacity = Convert.ToInt32(bufMsg[0]);
                int FullChargeCapacity = Convert.ToInt32(bufMsg[1]);
                int RemainCapacity = Convert.ToInt32(bufMsg[2]);
                int ChargeRate = Convert.ToInt32(bufMsg[3]);
                int Voltage = Convert.ToInt32(bufMsg[4]);

                Label_Batt_DC.Text = bufMsg[0] + " mAh";
                Label_Batt_FC.Text = bufMsg[1] + " mAh";
                Label_Batt_RC.Text = bufMsg[2] + " mAh";
                Label_Batt_CC.Text = bufMsg[3] + " mA";
                Label_Batt_Vol.Text = bufMsg[4] + " mV";
                Label_Batt_PC.Text = CalculatePowerConsumption(Voltage, ChargeRate);
                Label_Batt_Time.Text = CalculateTimeLeft(RemainCapacity, ChargeRate);

                int BatteryHealthValue;
                var iWorkingStatus = Convert.ToInt32(bufMsg[5]);
                switch (iWorkingStatus)
                {
                    case 0: Label_Batt_WS.Text = "----"; break;
                    case 1: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Delay; break;
                    case 2: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Fast; break;
                    case 3: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Charging; break;
                    case 4: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Stop; break;
                    case 5: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Nothing; break;
                    case 6: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Init; break;
                    case 7: Label_Batt_WS.Text = Lang.Strings.Batt_WS_WaitTemp; break;
                    case 8: Label_Batt_WS.Text = Lang.Strings.Batt_WS_Trick; break;
                    case 9: Label_Batt_WS.Text = Lang.Strings.Batt_WS_WaitFast; break;
                    default: Label_Batt_WS.Text = "----"; break;
                }
                var iBatteryStatus = Convert.ToInt32(bufMsg[6]);
                switch (iBatteryStatus)
                {
                    case 0: Label_Batt_BS.Text = Lang.Strings.Batt_BS_OnLine; break;
                    case 1: Label_Batt_BS.Text = Lang.Strings.Batt_BS_Charge; break;
                    case 2: Label_Batt_BS.Text = Lang.Strings.Batt_BS_DisCharge; break;
                    default: Label_Batt_BS.Text = "----"; break;
                }

                // Integer percentage, truncated: 2500 remaining of 5000 full gives 50. A
                // full-charge capacity of 0 throws DivideByZeroException, which the catch handles.
                Label_Per.Text = ((RemainCapacity * 100) / FullChargeCapacity).ToString();

                // Health is full-charge capacity over design capacity: 4500 of 5000 gives 90. It
                // is clamped because ProgressBar.Value throws outside its 0 to 100 default range.
                BatteryHealthValue = (FullChargeCapacity * 100) / DesignCapacity;
                if (BatteryHealthValue > 100) BatteryHealthValue = 100;
                if (BatteryHealthValue < 0) BatteryHealthValue = 0;
                ProBar_BattHealth.Value = BatteryHealthValue;

                Label_Batt_Manufacture.Text = "Contoso";
                Label_Batt_DevName.Text = "Generic";
                Label_Batt_Type.Text = _battChemistry;

                // Success hides the error panel and re-enables the groups that a previous failure
                // disabled.
                Panel_BattErr.Visible = false;

                GroupBox_ChargeMode.Enabled = true;
                GroupBox_GaugeReset.Enabled = true;
            }
            catch (Exception e)
            {
                Label_Batt_DC.Text = "----";
                Label_Batt_FC.Text = "----";
                Label_Batt_RC.Text = "----";
                Label_Batt_CC.Text = "----";
                Label_Batt_Vol.Text = "----";
                Label_Batt_PC.Text = "----";
                Label_Batt_Time.Text = "----";
                Label_Batt_WS.Text = "----";
                Label_Batt_BS.Text = "----";
                Label_Per.Text = "---";
                ProBar_BattHealth.Value = 0;
                Label_Batt_Manufacture.Text = "----";
                Label_Batt_DevName.Text = "----";
                Label_Batt_Type.Text = "----";

                Panel_BattErr.Visible = true;

                GroupBox_ChargeMode.Enabled = false;
                GroupBox_GaugeReset.Enabled = false;
            }
        }

        /// <summary>
        /// Only discharge, a negative rate, draws power: volts times amps, so 11100 mV at -1500 mA
        /// gives about 16.65 W. A zero or positive rate reports 0 W.
        /// </summary>
        private string CalculatePowerConsumption(int Voltage, int ChargeRate)
        {
            float PowerConsumption = (ChargeRate >= 0) ? 0 : (((Voltage / 1000.0f) * ((ChargeRate / 1000.0f) * -1.0f)));
            return PowerConsumption.ToString() + " W";
        }

        /// <summary>
        /// Minutes left are the remaining capacity divided by the discharge rate. For example, 3000
        /// mAh at -1500 mA gives 120 minutes, shown as "2 hr 0 mins". A zero or positive rate
        /// returns the placeholder, which also avoids dividing by zero.
        /// </summary>
        private string CalculateTimeLeft(int CurrentCapacity, int ChargeRate)
        {
            if (ChargeRate >= 0)
                return ("-- hr -- mins");

            TimeSpan TimeLeft = new TimeSpan(0, (CurrentCapacity * 60) / (ChargeRate * -1), 0);
            int TimeLeftHour = TimeLeft.Hours;
            return (TimeLeftHour.ToString() + " hr " + TimeLeft.Minutes.ToString() + " mins");
        }

        private void Button_Batt1_Click(object sender, EventArgs e)
        {
            SelectedBattery = 0;
        }

        private void Button_Batt2_Click(object sender, EventArgs e)
        {
            SelectedBattery = 1;
        }

        private void Button_BattBackup_Click(object sender, EventArgs e)
        {
            SelectedBattery = 2;
        }

        private void Button_GaugeReset_Click(object sender, EventArgs e)
        {
            // A major version of 6 or higher selects TaskDialog; older systems get a MessageBox
            // whose default button is No.
            if (Environment.OSVersion.Version.Major >= 6) //only Vista and later generically use TaskDialog
            {
                if (WinAPIs.TaskDialog(Handle, IntPtr.Zero,
                    Lang.Strings.Batt_Txt_GR, Lang.Strings.Txt_AYS, Lang.Strings.GR_Desc_Start,
                    TaskDialogButtons.YesNo, TaskDialogIcon.Warning) ==
                    TaskDialogResult.Yes)
                {
                    GMGaugeResetForm PSForm = new GMGaugeResetForm();
                    PSForm.ShowDialog();
                }
            }
            else
            {
                if (MessageBox.Show(Lang.Strings.GR_Desc_Start,
                    Lang.Strings.Batt_Txt_GR, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    GMGaugeResetForm PSForm = new GMGaugeResetForm();
                    PSForm.ShowDialog();
                }
            }
            // The radios are set back to Normal whatever the dialog answer was, which raises
            // CheckedChanged if the mode was Economy.
            RButton_ChargeMode1.Checked = true;
            RButton_ChargeMode2.Checked = false;
        }

        private void RButton_ChargeMode_CheckedChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged();
        }

        /// <summary>
        /// The order matters: presence is refreshed before the model patch reads the second battery
        /// flag, and the charge mode is read before the button state combines both limit flags.
        /// </summary>
        public override void Process_PageSelected(object o, EventArgs e)
        {
            Update_Battery_Information();
            SpecialCasePatch();
            Update_Battery_ChargeMode();
            UpdateGaugeResetButtonControl();

            base.Process_PageSelected(o, e);
        }

        /// <summary>
        /// The charge mode is not re-read here, so an unapplied radio choice survives timer
        /// refreshes.
        /// </summary>
        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            Update_Battery_Information();
            //special case
            SpecialCasePatch();
            UpdateGaugeResetButtonControl();

            base.UpdateTimer_Tick(sender, e);
        }

        /// <summary>
        /// Writes the selected mode and updates the economy limit at once, so the gauge reset
        /// button follows the applied mode. A failed send is swallowed and leaves the flag
        /// unchanged, but the base handler still runs.
        /// </summary>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            try
            {
                if (RButton_ChargeMode1.Checked)
                {
                    GarroLorMgr.SendCommandEX(CommandSet.SCHARGEMODE, "NORMAL");
                    _battGaugeResetLimitByChargeMode = false;
                }
                else
                {
                    GarroLorMgr.SendCommandEX(CommandSet.SCHARGEMODE, "ECONOMY");
                    _battGaugeResetLimitByChargeMode = true;
                }
                UpdateGaugeResetButtonControl();
            }
            catch
            {
            }
            base.Process_ApplyButton(sender, e);
        }

        public override void Process_CancelButton(object sender, EventArgs e)
        {
            // Re-reading the device mode discards an unapplied radio choice.
            Update_Battery_ChargeMode();
            base.Process_CancelButton(sender, e);
        }
        
        //special case 
        private void SpecialCasePatch()
        {
            // For the patched model, gauge reset is blocked while a second battery is reported
            // present.
            if (_T800_bettGeugeResetPatchRequired)
            {
                _battGaugeResetLimitByConditionModel = Battery2Exists;
            }
        }

        private void UpdateGaugeResetButtonControl()
        {
            // Either limit disables the button; both flags must be clear for gauge reset to be
            // enabled.
            _battGaugeResetLimit = _battGaugeResetLimitByChargeMode || _battGaugeResetLimitByConditionModel;
            Button_GaugeReset.Enabled = !_battGaugeResetLimit;
            _lastGaugeResetButtonEnabled = Button_GaugeReset.Enabled;
        }

        private void BatterySpecialCasePatch()
        {
            // Masks the presence flags from the device reply, so hidden batteries can never
            // receive focus.
            switch (_battLimitShown)
            {
                case 1:
                    Battery2Exists = false;
                    BackupBatteryExists = false;
                    break;
                case 2:
                    BackupBatteryExists = false;
                    break;
                default: break;
            }
        }
    }
}
