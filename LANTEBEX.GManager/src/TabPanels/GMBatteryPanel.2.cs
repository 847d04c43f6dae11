/*
 * Shows readings for up to three battery slots and lets the user pick a slot, choose a charging
 * mode and start a gauge reset, with all device traffic going through GarroLorMgr.SendCommandEX.
 * Page selection and every update timer tick call Update_Battery_Information. It refreshes which
 * slots hold a battery, moves the focus to an existing slot if the current one is gone, then
 * requests, parses and displays a semicolon-separated reading for that slot. The charge mode is
 * read into the radio buttons by Update_Battery_ChargeMode and is only written back when Apply is
 * pressed. FocusBattery is the shared selection state, with -1 meaning no battery.
 */
using System;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using System.Management;
using LANTEBEX.WinAPI;
using LANTEBEX.Util;
using Microsoft.Win32;
using LANTEBEX.GManager.LogManager;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMBatteryPanel : GMTabPanel
    {
        /// <summary>
        /// Index of the slot on display: 0 and 1 for the two batteries, 2 for the backup, -1 when
        /// none exists; the same number is sent with MSG_BATTERY_INFORMATION.
        /// </summary>
        private int FocusBattery = 0;
        /// <summary>
        /// Existence flags are refreshed by Update_Battery_Exists at the start of every information
        /// update and drive both the button states and the fallback choice of slot.
        /// </summary>
        private bool Battery1Exists = false;
        private bool Battery2Exists = false;
        private bool BackupBatteryExists = false;

        public GMBatteryPanel()
        {
            InitializeComponent();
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

            // The error text carries a format placeholder that is filled with ModelName here.
            Desc_BattErr.Text = string.Format(Lang.Strings.Batt_Desc_BattErr, ModelName);

            base.ChangeLanguage();
        }

        /// <summary>
        /// The setter refreshes only on a real change, so clicking the button of the battery
        /// already shown does nothing; the refresh itself may move FocusBattery again if the chosen
        /// slot turns out to be empty.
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
        /// Any exception from the query marks all three slots absent, which disables both battery
        /// buttons and hides the backup button; ds1, ds2 and ds3 map to slots 0, 1 and 2.
        /// </summary>
        private void Update_Battery_Exists()
        {
            try
            {
                MessageMgr.MessageStruct ms = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.MSG_BATTERY_EXISTS);
                Battery1Exists = ms.ds1 == MessageMgr.DeviceState.On;
                Battery2Exists = ms.ds2 == MessageMgr.DeviceState.On;
                BackupBatteryExists = ms.ds3 == MessageMgr.DeviceState.On;
            }
            catch
            {
                Battery1Exists = Battery2Exists = BackupBatteryExists = false;
            }


            Button_Batt1.Enabled = Battery1Exists;
            Button_Batt2.Enabled = Battery2Exists;
            Button_BattBackup.Visible = BackupBatteryExists;
        }

        private void Update_Battery_ChargeMode()
        {
            // Re-enabled first so that a failure on an earlier call does not leave the group
            // disabled after a successful read.
            GroupBox_ChargeMode.Enabled = true;
            try
            {
                MessageMgr.MessageStruct ms = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.MSG_BATTERY_CHARGE_STATUS);

                // Setting Checked raises CheckedChanged whenever the state actually changes, so
                // RButton_ChargeMode_CheckedChanged also runs during this refresh, not only on
                // user clicks.
                switch (ms.opt)
                {
                    case MessageMgr.OptSet.BATTERY_CHARGER_FULL:
                        RButton_ChargeMode1.Checked = true;
                        Button_GaugeReset.Enabled = true;
                        break;
                    case MessageMgr.OptSet.BATTERY_CHARGER_THRESHOLD_80:
                        RButton_ChargeMode2.Checked = true;
                        Button_GaugeReset.Enabled = false;
                        break;
                    default:
                        // An unknown mode is routed into the catch, which disables the group and
                        // shows Normal mode while leaving Button_GaugeReset as it was.
                        throw new Exception("Unknow charge mode");
                }
            }
            catch
            {
                GroupBox_ChargeMode.Enabled = false;
                RButton_ChargeMode1.Checked = true;
            }

        }

        private void Update_Battery_Information()
        {
            Update_Battery_Exists();

            // If the focused slot is empty, the first present slot in the order 0, 1, 2 is chosen,
            // else -1; from -1 a slot is chosen as soon as one appears. Example: focus 0 with only
            // the backup present gives 2.
            if (FocusBattery == 0)
            {
                if (Battery1Exists == false)
                { 
                    if(Battery2Exists == true)
                    {
                        FocusBattery = 1;
                    }
                    else if (BackupBatteryExists == true)
                    {
                        FocusBattery = 2;
                    }
                    else
                    {
                        FocusBattery = -1;
                    }
                }
            }
            else if (FocusBattery == 1)
            {
                if (Battery2Exists == false)
                {
                    if (Battery1Exists == true)
                    {
                        FocusBattery = 0;
                    }
                    else if (BackupBatteryExists == true)
                    {
                        FocusBattery = 2;
                    }
                    else
                    {
                        FocusBattery = -1;
                    }
                }
            }
            else if (FocusBattery == 2)
            {
                if (BackupBatteryExists == false)
                {
                    Button_BattBackup.Visible = false;
                    if (Battery1Exists == true)
                    {
                        FocusBattery = 0;
                    }
                    else if (Battery2Exists == true)
                    {
                        FocusBattery = 1;
                    }
                    else
                    {
                        FocusBattery = -1;
                    }
                }
            }
            else if (FocusBattery == -1)
            {
                if (Battery1Exists == true)
                {
                    FocusBattery = 0;
                }
                else if (Battery2Exists == true)
                {
                    FocusBattery = 1;
                }
                else if (BackupBatteryExists == true)
                {
                    FocusBattery = 2;
                }
            }

            try
            {
                // With no battery, control goes straight to the catch, which blanks every field
                // and shows the error panel.
                if (FocusBattery < 0)
                {
                    throw new Exception("No battery selected");
                }
                MessageMgr.MessageStruct ms = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.MSG_BATTERY_INFORMATION, FocusBattery);
                // Fields 0 to 6 are design capacity, full charge capacity, remaining capacity,
                // charge rate, voltage, working status and battery status. Too few fields or a
                // non-numeric value throws and lands in the catch. Labels show the raw text plus a
                // unit.
                string[] msg = ms.msg.Split(';');

                int designCapacity, fullChargeCapacity, remainCapacity, chargeRate, voltage;
                designCapacity = Convert.ToInt32(msg[0]);
                fullChargeCapacity = Convert.ToInt32(msg[1]);
                remainCapacity = Convert.ToInt32(msg[2]);
                chargeRate = Convert.ToInt32(msg[3]);
                voltage = Convert.ToInt32(msg[4]);

                Label_Batt_DC.Text = msg[0] + " mAh";
                Label_Batt_FC.Text = msg[1] + " mAh";
                Label_Batt_RC.Text = msg[2] + " mAh";
                Label_Batt_CC.Text = msg[3] + " mA";
                Label_Batt_Vol.Text = msg[4] + " mV";
                Label_Batt_PC.Text = CalculatePowerConsumption(voltage, chargeRate);
                Label_Batt_Time.Text = CalculateTimeLeft(remainCapacity, chargeRate);

                // Codes 1 to 9 map to localized texts; 0 and any other value show dashes.
                int WorkingStatus = Convert.ToInt32(msg[5]);
                switch (WorkingStatus)
                {
                    case 0:
                        Label_Batt_WS.Text = "----";
                        break;
                    case 1:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Delay; ;
                        break;
                    case 2:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Fast;
                        break;
                    case 3:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Charging;
                        break;
                    case 4:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Stop;
                        break;
                    case 5:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Nothing;
                        break;
                    case 6:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Init;
                        break;
                    case 7:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_WaitTemp;
                        break;
                    case 8:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_Trick;
                        break;
                    case 9:
                        Label_Batt_WS.Text = LANTEBEX.GManager.Lang.Strings.Batt_WS_WaitFast;
                        break;
                    default:
                        Label_Batt_WS.Text = "----";
                        break;
                }

                int BatteryStatus = Convert.ToInt32(msg[6]);
                switch (BatteryStatus)
                {
                    case 0:
                        Label_Batt_BS.Text = LANTEBEX.GManager.Lang.Strings.Batt_BS_OnLine;
                        break;
                    case 1:
                        Label_Batt_BS.Text = LANTEBEX.GManager.Lang.Strings.Batt_BS_Charge;
                        break;
                    case 2:
                        Label_Batt_BS.Text = LANTEBEX.GManager.Lang.Strings.Batt_BS_DisCharge;
                        break;
                    default:
                        Label_Batt_BS.Text = "----";
                        break;
                }

                // Integer percentage, e.g. 2500 * 100 / 5000 = 50. A full charge capacity of 0
                // throws DivideByZeroException, and the catch then overwrites the labels already
                // filled above.
                Label_Per.Text = ((remainCapacity * 100) / fullChargeCapacity).ToString();

                // Health is full charge over design capacity, e.g. 4500 * 100 / 5000 = 90. It is
                // clamped because ProgressBar.Value throws outside its range, which by default is
                // 0 to 100; 5200 gives 104, shown as 100.
                int Percent = (fullChargeCapacity * 100) / designCapacity;
                if (Percent > 100)
                {
                    Percent = 100;
                }
                else if (Percent < 0)
                {
                    Percent = 0;
                }
                ProBar_BattHealth.Value = Percent;

                // Fixed texts, not read from the device.
                Label_Batt_Manufacture.Text = "Privobex";
                Label_Batt_DevName.Text = "Generic";
                Label_Batt_Type.Text = "Lithium Ion";

                Panel_BattErr.Visible = false;
                // A successful read re-enables GroupBox_ChargeMode even if
                // Update_Battery_ChargeMode disabled it just before.
                GroupBox_ChargeMode.Enabled = true;
                GroupBox_GaugeReset.Enabled = true;



            }
            catch(Exception)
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

                // The error state disables mode changes and gauge reset until a later read
                // succeeds.
                GroupBox_ChargeMode.Enabled = false;
                GroupBox_GaugeReset.Enabled = false;
            }
        }

        /// <summary>
        /// Power is shown only while the charge rate is negative: volts times the absolute current
        /// in amperes. For example, 12000 mV at -2000 mA gives 12 * 2 = 24 W, and zero or positive
        /// rates give 0 W. The number is formatted with the current culture.
        /// </summary>
        private static string CalculatePowerConsumption(int Voltage, int ChargeRate)
        {
            return ((ChargeRate >= 0) ? 0 : ((float)Voltage/1000f) * ((float)(ChargeRate/1000f)*-1f)).ToString() +" W";
        }

        /// <summary>
        /// Minutes left are the remaining capacity times 60 divided by the absolute current, using
        /// integer division. For example, 3000 mAh at -1500 mA gives 120 minutes, shown as "2 hr 0
        /// mins". A zero or positive rate shows placeholders.
        /// </summary>
        private static string CalculateTimeLeft(int CurrentCapacity, int ChargeRate)
        {
            if (ChargeRate >= 0)
                return "-- hr -- mins";
            var t = new TimeSpan(0, CurrentCapacity * 60 / (ChargeRate * -1), 0);
            int h = t.Hours;
            return h.ToString() + " hr " + t.Minutes.ToString() + " mins";
        }

        private void Button_Batt1_Click(object sender, EventArgs e)
        {
            // Each battery button only changes the selection; the property setter does the
            // refresh.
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
            // Major version 6 or higher uses the native task dialog; older systems fall back to a
            // message box whose default button is No. On either path the reset form opens modally
            // only after Yes.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                if ((TaskDialogResult)WinAPIs.TaskDialog(Handle, System.IntPtr.Zero,
                                                            Lang.Strings.Batt_Txt_GR, Lang.Strings.Txt_AYS, Lang.Strings.GR_Desc_Start,
                                                    TaskDialogButtons.Yes | TaskDialogButtons.No, TaskDialogIcon.Warning) == TaskDialogResult.Yes)
                {
                    GMGaugeResetForm dialog = new GMGaugeResetForm();
                    dialog.ShowDialog();
                }
            }
            else
            {
                if (MessageBox.Show(Lang.Strings.GR_Desc_Start, Lang.Strings.Batt_Txt_GR,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                    == DialogResult.Yes)
                {
                    GMGaugeResetForm dialog = new GMGaugeResetForm();
                    dialog.ShowDialog();
                }
            }



            // Whatever the answer, the radio buttons are set back to Normal mode. This can raise
            // CheckedChanged, but nothing is sent to the device until Apply.
            RButton_ChargeMode1.Checked = true;
            RButton_ChargeMode2.Checked = false;
        }

        /// <summary>
        /// Both radio buttons share this handler, and it runs for the button being unchecked as
        /// well as the one being checked.
        /// </summary>
        private void RButton_ChargeMode_CheckedChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged();
        }

        public override void Process_PageSelected(object o, EventArgs e)
        {
            // The mode is read before the information, so a successful information read has the
            // last word on whether GroupBox_ChargeMode is enabled.
            Update_Battery_ChargeMode();
            Update_Battery_Information();
            base.Process_PageSelected(o, e);
        }

        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // Only the information is polled, not the charge mode, so a radio choice that has not
            // yet been applied is not overwritten by the timer.
            Update_Battery_Information();

            base.UpdateTimer_Tick(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {

            try
            {
                // NORMAL or ECONOMY is sent to match the checked button, and gauge reset is
                // allowed only in Normal mode, the same rule Update_Battery_ChargeMode applies.
                // Send failures are swallowed, and the base handler still runs.
                if (RButton_ChargeMode1.Checked)
                {
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.MSG_BATTERY_CHARGE_INIT, "NORMAL");
                    Button_GaugeReset.Enabled = true;
                }
                else
                {
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.MSG_BATTERY_CHARGE_INIT, "ECONOMY");
                    Button_GaugeReset.Enabled = false;
                }
            }
            catch { }

            base.Process_ApplyButton(sender, e);
        }

        public override void Process_CancelButton(object sender, EventArgs e)
        {
            // Re-reading the device mode discards any radio choice that has not been applied.
            Update_Battery_ChargeMode();
            base.Process_CancelButton(sender, e);
        }
    }
}
