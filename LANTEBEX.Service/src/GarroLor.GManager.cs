using System;
using System.ServiceProcess;
using LANTEBEX.Util;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        #region GBATTLSUPP service command
        /// <summary>
        /// ON when the machine supports battery life support (the main battery may be swapped while
        /// it runs); GManager then shows its Life Support page.
        /// </summary>
        string Handle_GBATTLSUPP_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTLSUPP);

            ret.ds1 = LantebexDriver.Ec.IsBatteryLifeSupport() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GBATTLSUPP service command


        #region Battery learn service commands
        /// <summary>
        /// Gauge reset: the device runs the battery learn cycle. int1 answers the stage the device
        /// reports: 3 first discharge, 7 charge, 9 second discharge, 0 none or finished.
        /// </summary>
        string Handle_STARTBATTLEARN_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.STARTBATTLEARN);

            if (LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QMainBattery) == false)
            {
                ret.flag = 0x0000;
                ret.msg = "No battery detected";
                return MessageMgr.GenReturnStr(ret);
            }

            LantebexDriver.Ec.StartBatteryLearn();
            ret.int1 = LantebexDriver.Ec.GetBatteryLearnState();

            return MessageMgr.GenReturnStr(ret);
        }

        string Handle_GBATTLEARNSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTLEARNSTATE);

            ret.int1 = LantebexDriver.Ec.GetBatteryLearnState();

            return MessageMgr.GenReturnStr(ret);
        }

        string Handle_STOPBATTLEARN_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.STOPBATTLEARN);

            LantebexDriver.Ec.StopBatteryLearn();
            ret.int1 = LantebexDriver.Ec.GetBatteryLearnState();

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region Battery learn service commands


        #region GAUTOKEYBLIT/SAUTOKEYBLIT service command
        /// <summary>
        /// Keyboard backlight switched by the light sensor: ds1 ON or OFF.
        /// </summary>
        string Handle_GAUTOKEYBLIT_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GAUTOKEYBLIT);

            ret.ds1 = LantebexDriver.Bios.IsAutoKeyBacklitOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(ret);
        }

        string Handle_SAUTOKEYBLIT_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SAUTOKEYBLIT);

            switch (tokens.Length < 2 ? MessageMgr.DeviceState.ERR : MessageMgr.GetDevicState(tokens[1].Trim()))
            {
                case MessageMgr.DeviceState.ON:
                    LantebexDriver.Bios.SetAutoKeyBacklit(1);
                    break;
                case MessageMgr.DeviceState.OFF:
                    LantebexDriver.Bios.SetAutoKeyBacklit(0);
                    break;
                default:
                    ret.flag = 0x0000;
                    ret.msg = "Wrong parameter";
                    return MessageMgr.GenReturnStr(ret);
            }

            ret.ds1 = LantebexDriver.Bios.IsAutoKeyBacklitOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GAUTOKEYBLIT/SAUTOKEYBLIT service command


        #region GETUCCFG/SETUCCFG service command
        /// <summary>
        /// USB charger configuration mask: bit 0x80 power-off charging supported, bit 0x40
        /// power-off charging on. SETUCCFG takes the whole mask as a decimal number and answers
        /// the mask the device then holds.
        /// </summary>
        string Handle_GETUCCFG_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GETUCCFG);

            ret.int1 = LantebexDriver.Ec.GetUsbChargeConfig();

            return MessageMgr.GenReturnStr(ret);
        }

        string Handle_SETUCCFG_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SETUCCFG);

            if (tokens.Length >= 2 && tokens[1].Trim().Length > 0)
            {
                LantebexDriver.Ec.SetUsbChargeConfig(Convert.ToInt32(tokens[1].Trim()));
                ret.int1 = LantebexDriver.Ec.GetUsbChargeConfig();
            }
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GETUCCFG/SETUCCFG service command


        #region E-Eco settings and EECOUPDATE service command
        /// <summary>
        /// The E-Eco settings in use (off until they are loaded) and whether E-Eco is on.
        /// </summary>
        private EEcoSettings _eecoSettings = new EEcoSettings();
        private bool _isEEcoActive;
        private event EEcoTriggerEventHandler EEcoTrigger;

        /// <summary>
        /// GManager saved new E-Eco settings (EEco.xml beside the programs): they are loaded and
        /// applied before the answer; a file that cannot be read answers an error.
        /// </summary>
        string Handle_EECOUPDATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.EECOUPDATE);

            if (LoadEEcoSettings() == false)
            {
                ret.flag = 0x0000;
                ret.msg = "E-Eco settings unreadable";
                return MessageMgr.GenReturnStr(ret);
            }

            ret.msg = "E-Eco settings updated";
            LogInfo("EECOUPDATE: " + ret.msg);

            return MessageMgr.GenReturnStr(ret);
        }

        private bool LoadEEcoSettings()
        {
            EEcoSettings tSettings = EEcoLogic.LoadSettings(false);
            if (tSettings == null)
            {
                return false;
            }

            _eecoSettings = tSettings;
            CheckEEco();
            return true;
        }

        /// <summary>
        /// E-Eco is on while it is enabled and the battery percentage (as GBATTPER answers it) is
        /// at or below its battery level; a change raises EEcoTrigger.
        /// </summary>
        private void CheckEEco()
        {
            MessageMgr.MessageStruct tBattery = MessageMgr.ReturnStringParser(Handle_GBATTPER_Command());
            bool tActive = _eecoSettings.Enable == 1 && tBattery.flag != 0 && tBattery.int1 <= _eecoSettings.BatteryLevel;
            if (tActive != _isEEcoActive)
            {
                _isEEcoActive = tActive;
                LogInfo("E-Eco: " + (tActive ? "on" : "off"));
                EEcoTrigger(this, new EEcoTriggerEventArgs(tActive));
            }
        }

        /// <summary>
        /// E-Eco on turns off each device the settings choose (V and E 1) that the machine has;
        /// clients are told that E-Eco is on or off.
        /// </summary>
        private void GarroLor_EEcoTrigger(object sender, EEcoTriggerEventArgs e)
        {
            if (e.State)
            {
                foreach (EEDev tDev in _eecoSettings.Devices)
                {
                    if (tDev.Valid != 1 || tDev.Enable != 1)
                    {
                        continue;
                    }

                    switch (tDev.Tag)
                    {
                        case "WLAN":
                            if (hasWLAN) _radioLogic.SwitchWlanState(false);
                            break;
                        case "WWAN":
                            if (hasWWAN) _radioLogic.SwitchWwanState(false);
                            break;
                        case "BT__":
                            if (hasBT) _radioLogic.SwitchBtState(false);
                            break;
                        case "GPS_":
                            if (hasGPS) LantebexDriver.Bios.SetGpsState(false);
                            break;
                        case "NFC_":
                            if (hasNfc) LantebexDriver.Bios.SetNfcState(false);
                            break;
                        case "BCRD":
                            // Bit 9 of the device power word is the scanner power bit.
                            int tSysDevPowerStatus = 0;
                            if (hasBarCodeScanner && LantebexDriver.Bios.GetSysDevicePowerState(ref tSysDevPowerStatus))
                            {
                                LantebexDriver.Bios.SetSysDevicePowerState(tSysDevPowerStatus & ~0x0200);
                            }
                            break;
                    }
                }
            }

            PostMessageToClients(MsgMgrEvent.EventID.EEcoActived, e.State ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }
        #endregion //#region E-Eco settings and EECOUPDATE service command
    }
}
