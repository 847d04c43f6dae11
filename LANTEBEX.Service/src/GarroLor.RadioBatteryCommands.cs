/*
 * Answers text commands for the radios (Bluetooth, WLAN, WWAN, GPS, NFC and the RF switch), the
 * WLAN signal monitor, and battery, charge mode, temperature, fan and CPU voltage queries. Each
 * handler builds a fresh MessageMgr.MessageStruct and stamps its flag with GetCommandFlag for its
 * own command. It then fills some of the ds1–ds4, int1/int2, double1, opt and msg slots and
 * returns the text from MessageMgr.GenReturnStr. Failures reset flag to 0 and put a reason in msg,
 * so a zero flag is how a client tells an error from a result. The handlers share capability
 * fields (hasBT, hasWLAN, hasWWAN, hasGPS, hasNfc, hasRFSwitch), the
 * functionOverwriteRfSwitchToNone switch, _radioLogic, and the WLAN signal values guarded by
 * WSSLock. Setters check their argument, then module presence, then the RF switch, and only then
 * act, reading the real state back from the BIOS afterwards.
 */
using System;
using System.ServiceProcess;
using System.Management;
using LANTEBEX.Util;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        /// <summary>
        /// Reports Bluetooth state, but the slot depends on the model: M230 answers go in ds3, all
        /// other models and the no-Bluetooth case use ds1. A client must read the slot that matches
        /// the model.
        /// </summary>
        private string Handle_GBTSTATE_Command()
        {
            // A fresh struct per call, so no slot carries over from an earlier command; slots not
            // set here keep their default values.
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBTSTATE);

            // Without a Bluetooth module no hardware is queried and ds1 reports NONE.
            if (hasBT)
            {
                // M230 model needs special care
                if (string.Compare(ModelName, 0, "M230", 0, 4) == 0)
                {
                    // hasM230BT picks how the state is found: the Toshiba value queries the
                    // device, and any other value reports a fixed ON.
                    if (hasM230BT == M230BTState.Toshiba)
                    {
                        // Queries the device by the Toshiba Bluetooth class and M230BTHWID: a
                        // result of 1 maps to ON, 0 to OFF, and any other value to ERR. The class
                        // is passed by ref, so the call may write back into that shared static.
                        switch (MiscAPI.GetDeviceStatus(ref MiscAPI.TOSHIBA_BLUETOOTH_CLASS, M230BTHWID))
                        {
                            case 1:
                                msgStruct.ds3 = MessageMgr.DeviceState.ON;
                                break;
                            case 0:
                                msgStruct.ds3 = MessageMgr.DeviceState.OFF;
                                break;
                            default:
                                msgStruct.ds3 = MessageMgr.DeviceState.ERR;
                                break;
                        }
                    }
                    else
                    {
                        // It's always on.
                        msgStruct.ds3 = MessageMgr.DeviceState.ON;
                    }
                }
                else
                {
                    // Non-M230 models take the state straight from the BIOS, with no device
                    // lookup.
                    msgStruct.ds1 = LantebexDriver.Bios.IsBtOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
                }

            }
            else
            {
                msgStruct.ds1 = MessageMgr.DeviceState.NONE;
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Composite radio report: ds1 holds the RF switch, ds2 WLAN, ds3 Bluetooth, ds4 WWAN, and
        /// int1 the raw device status word. Absent modules report NONE in their slot.
        /// </summary>
        private string Handle_GRFSTATE_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GRFSTATE);

            // Due to firmware's default behavior is indeterminated, we need to use our way to get RFSwitch state
            if (functionOverwriteRfSwitchToNone)
            {
                // With the override set, the RF switch state is derived from airplane mode and
                // inverted: airplane on reports the switch OFF, airplane off reports it ON. The
                // hardware switch is not read at all.
                msgStruct.ds1 = _radioLogic.IsAirplaneOn ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;
            }
            else if (hasRFSwitch)
                msgStruct.ds1 = LantebexDriver.Bios.IsRfSwitchOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                msgStruct.ds1 = MessageMgr.DeviceState.NONE;

            // The status is read once, and the three IsXOn(deviceStatus) overloads decode it, so
            // WLAN, Bluetooth and WWAN all come from the same snapshot. The raw value also goes to
            // the client in int1.
            int deviceStatus = LantebexDriver.Bios.GetRfDeviceStaus();
            msgStruct.int1 = deviceStatus;

            // Only modules the model has are decoded; a missing WLAN reports NONE even if bits in
            // deviceStatus are set.
            if (hasWLAN)
                msgStruct.ds2 = LantebexDriver.Bios.IsWlanOn(deviceStatus) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                msgStruct.ds2 = MessageMgr.DeviceState.NONE;

            // Unlike GBTSTATE, Bluetooth here always lands in ds3 and takes no M230 path.
            if (hasBT)
            {
                msgStruct.ds3 = LantebexDriver.Bios.IsBtOn(deviceStatus) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            }
            else
            {
                msgStruct.ds3 = MessageMgr.DeviceState.NONE;
            }

            if (hasWWAN)
                msgStruct.ds4 = LantebexDriver.Bios.IsWwanOn(deviceStatus) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                msgStruct.ds4 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Same RF switch rule as ds1 of GRFSTATE, sent alone: airplane mode inverted under the
        /// override, otherwise the BIOS switch, otherwise NONE.
        /// </summary>
        private string Handle_GRFSWSTATE_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GRFSWSTATE);

            // Due to firmware's default behavior is indeterminated, we need to use our way to get RFSwitch state
            if (functionOverwriteRfSwitchToNone)
            {
                msgStruct.ds1 = _radioLogic.IsAirplaneOn ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;
            }
            else if (hasRFSwitch)
                msgStruct.ds1 = LantebexDriver.Bios.IsRfSwitchOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                msgStruct.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Sets WLAN on or off from tokens[1], where tokens[0] is the command word. Checks run in
        /// order (argument, module, RF switch) and each failure returns at once with flag 0, so no
        /// radio call is made.
        /// </summary>
        private string Handle_SWLANSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SWLANSTATE);

            // Check for correct parameters
            if (tokens.Length < 2 || tokens[1] == null)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!hasWLAN)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No WLAN module";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            // Under the override the hardware switch is not consulted, so the request goes ahead
            // even if the BIOS would report the switch off.
            if (!functionOverwriteRfSwitchToNone)
            {
                // Only models with a switch are blocked; on models without one, hasRFSwitch false
                // lets the request through.
                if (hasRFSwitch && !LantebexDriver.Bios.IsRfSwitchOn())
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "RF switch off";
                    return MessageMgr.GenReturnStr(msgStruct);
                }
            }

            // The match is exact and case-sensitive after Trim: " ON " works, but "on" falls to
            // default.
            switch (tokens[1].Trim())
            {
                case "ON":
                    LogInfo("SWLANSTATE: Set Wlan on");
                    _radioLogic.SwitchWlanState(true);
                    break;
                case "OFF":
                    LogInfo("SWLANSTATE: Set Wlan off");
                    _radioLogic.SwitchWlanState(false);
                    break;
                // An unknown value clears the flag without returning, so the reply still carries
                // the current WLAN state in ds1 alongside the error text.
                default:
                    msgStruct.flag = 0;
                    msgStruct.msg = "Invalidated Paramter";
                    break;
            }

            // The state is read back from the BIOS rather than echoed from the request, so a
            // switch that did not take effect shows its real state.
            msgStruct.ds1 = LantebexDriver.Bios.IsWlanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Bluetooth counterpart of SWLANSTATE with the same check order. The resulting state goes
        /// in ds1, not in the ds3 slot GRFSTATE uses.
        /// </summary>
        private string Handle_SBTSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SBTSTATE);

            // Check for correct parameters
            if (tokens.Length < 2 || tokens[1] == null)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!hasBT)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No Bluetooth module";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!functionOverwriteRfSwitchToNone)
            {
                if (hasRFSwitch && !LantebexDriver.Bios.IsRfSwitchOn())
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "RF switch off";
                    return MessageMgr.GenReturnStr(msgStruct);
                }
            }

            switch (tokens[1].Trim())
            {
                case "ON":
                    LogInfo("SBTSTATE: Set BT on.");
                    _radioLogic.SwitchBtState(true);
                    break;
                case "OFF":
                    LogInfo("SBTSTATE: Set BT off.");
                    _radioLogic.SwitchBtState(false);
                    break;
                default:
                    msgStruct.flag = 0;
                    msgStruct.msg = "Invalidated Paramter";
                    break;
            }

            // The read-back always uses the BIOS, on M230 models too, where GBTSTATE would query
            // the Toshiba device instead.
            msgStruct.ds1 = LantebexDriver.Bios.IsBtOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// WWAN counterpart of SWLANSTATE: same checks, with the change routed through _radioLogic
        /// and the result read back into ds1.
        /// </summary>
        private string Handle_SWWANSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SWWANSTATE);

            // Check for correct parameters
            if (tokens.Length < 2 || tokens[1] == null)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!hasWWAN)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No WWAN module";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!functionOverwriteRfSwitchToNone)
            {
                if (hasRFSwitch && !LantebexDriver.Bios.IsRfSwitchOn())
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "RF switch off";
                    return MessageMgr.GenReturnStr(msgStruct);
                }
            }

            switch (tokens[1].Trim())
            {
                case "ON":
                    LogInfo("SWWANSTATE: Set WWan on.");
                    _radioLogic.SwitchWwanState(true);
                    break;
                case "OFF":
                    LogInfo("SWWANSTATE: Set WWan off.");
                    _radioLogic.SwitchWwanState(false);
                    break;
                default:
                    msgStruct.flag = 0;
                    msgStruct.msg = "Invalidated Paramter";
                    break;
            }

            msgStruct.ds1 = LantebexDriver.Bios.IsWwanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// GPS setter with the same checks as the other radios, but it calls
        /// LantebexDriver.Bios.SetGpsState directly instead of going through _radioLogic.
        /// </summary>
        private string Handle_SGPSSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SGPSSTATE);

            // Check for correct parameters
            if (tokens.Length < 2 || tokens[1] == null)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!hasGPS)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No GPS module";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!functionOverwriteRfSwitchToNone)
            {
                if (hasRFSwitch && !LantebexDriver.Bios.IsRfSwitchOn())
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "RF switch off";
                    return MessageMgr.GenReturnStr(msgStruct);
                }
            }

            // As in the other setters, only the exact texts "ON" and "OFF" act. Anything else
            // clears the flag but still reports the current GPS state.
            switch (tokens[1].Trim())
            {
                case "ON":
                    LogInfo("SGPSSTATE: Set GPS on.");
                    LantebexDriver.Bios.SetGpsState(true);
                    break;
                case "OFF":
                    LogInfo("SGPSSTATE: Set GPS off.");
                    LantebexDriver.Bios.SetGpsState(false);
                    break;
                default:
                    msgStruct.flag = 0;
                    msgStruct.msg = "Invalidated Paramter";
                    break;
            }

            msgStruct.ds1 = LantebexDriver.Bios.IsGpsOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// NFC setter shaped like SGPSSTATE: the BIOS is called directly, and the state read back
        /// from IsNfcOn goes in ds1.
        /// </summary>
        private string Handle_SNFCSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SNFCSTATE);

            // Check for correct parameters
            if (tokens.Length < 2 || tokens[1] == null)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!hasNfc)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No NFC module";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            if (!functionOverwriteRfSwitchToNone)
            {
                if (hasRFSwitch && !LantebexDriver.Bios.IsRfSwitchOn())
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "RF switch off";
                    return MessageMgr.GenReturnStr(msgStruct);
                }
            }

            switch (tokens[1].Trim())
            {
                case "ON":
                    LogInfo("SNFCSTATE: Set NFC on.");
                    LantebexDriver.Bios.SetNfcState(true);
                    break;
                case "OFF":
                    LogInfo("SNFCSTATE: Set NFC off.");
                    LantebexDriver.Bios.SetNfcState(false);
                    break;
                default:
                    msgStruct.flag = 0;
                    msgStruct.msg = "Invalidated Paramter";
                    break;
            }

            msgStruct.ds1 = LantebexDriver.Bios.IsNfcOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Sets the hardware RF switch. It is refused outright under the override, even though
        /// GRFSWSTATE still reports a derived state in that mode.
        /// </summary>
        private string Handle_SRFSWSTATE_Command(string[] tokens)
        {
            bool flipRFSwitch;
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SRFSWSTATE);

            // Due to firmware's default behavior is indeterminated, we need to use our way to get RFSwitch state
            if (functionOverwriteRfSwitchToNone)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No RF Switch";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            // The argument is checked only once a switch is known to exist, so a model without one
            // answers "No RF Switch" even for a malformed command.
            if (hasRFSwitch)
            {
                if (tokens.Length < 2 || tokens[1] == null)
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "Wrong Paramter";
                    return MessageMgr.GenReturnStr(msgStruct);
                }

                switch (tokens[1].Trim())
                {
                    case "ON":
                        // ToggleRFSwitch returns whether the operation succeeded. On success the
                        // real switch state is read back; if it disagrees with the request, flag
                        // is cleared and msg holds the actual state text, e.g. asking ON but
                        // reading off gives msg "OFF".
                        flipRFSwitch = ToggleRFSwitch(true);
                        if (flipRFSwitch == true)
                        {
                            LogInfo("SRFSWSTATE: Set RFSwitch on.");
                            bool realState = LantebexDriver.Bios.IsRfSwitchOn();
                            if (realState == true)
                            {
                                msgStruct.ds1 = MessageMgr.DeviceState.ON;
                            }
                            else
                            {
                                msgStruct.flag = 0;
                                msgStruct.msg = "OFF";
                            }
                        }
                        else
                        {
                            // A failed toggle skips the read-back, and ds1 is left unset.
                            msgStruct.flag = 0;
                            msgStruct.msg = "Operation failed";
                        }
                        break;
                    case "OFF":
                        // Mirror of the ON branch: a switch still reading on after the toggle
                        // gives flag 0 with msg "ON", and a confirmed off sets ds1 OFF.
                        flipRFSwitch = ToggleRFSwitch(false);
                        if (flipRFSwitch == true)
                        {
                            LogInfo("SRFSWSTATE: Set RFSwitch off.");
                            bool realState = LantebexDriver.Bios.IsRfSwitchOn();
                            if (realState == true)
                            {
                                msgStruct.flag = 0;
                                msgStruct.msg = "ON";
                            }
                            else
                            {
                                msgStruct.ds1 = MessageMgr.DeviceState.OFF;
                            }
                        }
                        else
                        {
                            msgStruct.flag = 0;
                            msgStruct.msg = "Operation failed";
                        }
                        break;
                    default:
                        msgStruct.flag = 0;
                        msgStruct.msg = "Invalidated Paramter";
                        break;
                }

            }
            else
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No RF Switch";
            }

            return MessageMgr.GenReturnStr(msgStruct);

        }

        /// <summary>
        /// Sets several radios in one command: tokens[1] is the RF switch, tokens[2] WLAN,
        /// tokens[3] Bluetooth and tokens[4] WWAN. Unlike the single-radio setters, it does no RF
        /// switch check before changing radios, and radios are handled before the RF switch.
        /// </summary>
        private string Handle_SRFSTATE_Command(string[] tokens)
        {
            bool flipRFSwitch;
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SRFSTATE);

            // Check for correct parameters
            if (tokens.Length < 5)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "4 parameters is required";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            // A null token or a missing module skips that radio and reports NONE. Any value other
            // than exactly "ON" after trimming, including "OFF" or an unknown word, turns the
            // radio off.
            if (tokens[2] != null && hasWLAN)
            {
                if (tokens[2].Trim() == "ON")
                {
                    LogInfo("SRFSTATE: Set WLan on.");
                    _radioLogic.SwitchWlanState(true);
                }
                else
                {
                    LogInfo("SRFSTATE: Set WLan off.");
                    _radioLogic.SwitchWlanState(false);
                }
                // Each radio's slot is filled from a BIOS read taken right after its own change.
                msgStruct.ds2 = LantebexDriver.Bios.IsWlanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            }
            else
            {
                msgStruct.ds2 = MessageMgr.DeviceState.NONE;
            }

            // Same rule for Bluetooth, reported in ds3 as GRFSTATE does.
            if (tokens[3] != null && hasBT)
            {
                if (tokens[3].Trim() == "ON")
                {
                    LogInfo("SRFSTATE: Set BT on.");
                    _radioLogic.SwitchBtState(true);
                }
                else
                {
                    LogInfo("SRFSTATE: Set BT off.");
                    _radioLogic.SwitchBtState(false);
                }
                msgStruct.ds3 = LantebexDriver.Bios.IsBtOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            }
            else
            {
                msgStruct.ds3 = MessageMgr.DeviceState.NONE;
            }

            // Same rule for WWAN, reported in ds4.
            if (tokens[4] != null && hasWWAN)
            {
                if (tokens[4].Trim() == "ON")
                {
                    LogInfo("SRFSTATE: Set WWan on.");
                    _radioLogic.SwitchWwanState(true);
                }
                else
                {
                    LogInfo("SRFSTATE: Set WWan off.");
                    _radioLogic.SwitchWwanState(false);
                }
                msgStruct.ds4 = LantebexDriver.Bios.IsWwanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            }
            else
            {
                msgStruct.ds4 = MessageMgr.DeviceState.NONE;
            }

            // Due to firmware's default behavior is indeterminated, we need to use our way to set RFSwitch state
            if (tokens[1] != null && functionOverwriteRfSwitchToNone)
            {
                if (tokens[1].Trim() == "ON")
                {
                    LogInfo("SRFSTATE: Set RFSwitch on.");
                    // Any tokens[1] other than exactly "ON" takes the OFF branch, as with the
                    // radio tokens.
                    flipRFSwitch = ToggleRFSwitch(true);
                }
                else
                {
                    LogInfo("SRFSTATE: Set RFSwitch off.");
                    flipRFSwitch = ToggleRFSwitch(false);
                }
                // Get customized radio's state: airplane on is the RF switch off, as GRFSTATE reports it.
                msgStruct.ds1 = _radioLogic.IsAirplaneOn == true ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;
            }
            else
            {
                msgStruct.ds1 = MessageMgr.DeviceState.NONE;
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Returns the WLAN signal strength in int1. Each call starts the updater first, then reads
        /// WlanStatus and WlanSignalStrength together under WSSLock, so the pair comes from one
        /// update and not from two half-written ones.
        /// </summary>
        private string Handle_GWLANSS_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GWLANSS);

            StartSignalStrengthUpdater();
            lock (WSSLock)
            {
                // While WlanStatus is false, the stored strength is not reported; the reply is
                // flag 0 with an error text.
                if (WlanStatus == true)
                {
                    msgStruct.int1 = WlanSignalStrength;
                }
                else
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "Can not get WLan signal";
                }
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Starts the background signal updater and always answers with the command flag and a
        /// fixed message; no result from the start is passed on.
        /// </summary>
        private string Handle_STARTWLANMON_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.STARTWLANMON);

            msgStruct.msg = "Start WLAN signal monitor";

            StartSignalStrengthUpdater();
            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Pauses the updater. A later GWLANSS or STARTWLANMON starts it again, since both call
        /// StartSignalStrengthUpdater.
        /// </summary>
        private string Handle_STOPWLANMON_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.STOPWLANMON);

            msgStruct.msg = "Stop WLAN signal monitor";

            PauseSignalStrengthUpdater();
            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// The BIOS writes the WLAN booster power mode straight into int1 by ref. No return value
        /// is checked, so the reply always keeps the command flag.
        /// </summary>
        private string Handle_GRFBRPWRM_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();

            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GRFBRPWRM);

            LantebexDriver.Bios.GetWLANRFBoosterPowerMode(ref msgStruct.int1);

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Sets the WLAN booster power mode from a numeric tokens[1]. The reply echoes the
        /// requested number, not a read-back, so "SRFBRPWRM 2" answers int1 = 2 whatever the BIOS
        /// accepted.
        /// </summary>
        private string Handle_SRFBRPWRM_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();

            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SRFBRPWRM);

            if (tokens.Length >= 2)
            {
                string arg1 = tokens[1].Trim();
                // Whitespace-only input trims to empty and is rejected here rather than reaching
                // the parse.
                if (arg1.Length > 0)
                {
                    // Convert.ToInt32 throws on non-numeric text and on values outside the int
                    // range; nothing in this method catches it.
                    int newSetting = Convert.ToInt32(arg1);
                    LantebexDriver.Bios.SetWLANRFBoosterPowerMode(newSetting);
                    msgStruct.int1 = newSetting;
                }
                else
                {
                    msgStruct.flag = 0;
                    msgStruct.msg = "Wrong Paramter";
                }
            }
            else
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Wrong Paramter";
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// The first load value goes to double1, and any further values are written to msg in "F2"
        /// format, each followed by ';'. For example, {37.5, 20, 55.25} gives double1 37.5, msg
        /// "20.00;55.25;" and bit 1 set in flag.
        /// </summary>
        private string Handle_GCPULOAD_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GCPULOAD);
            double[] ld = GetCurrentCpuUsage();
            if (ld != null && ld.Length >= 1)
            {
                msgStruct.double1 = ld[0];
                // A single value leaves msg null and flag unchanged; only two or more values set
                // bit 1, which tells the client msg holds per-item loads.
                if (ld.Length > 1)
                {
                    for (int i = 1; i < ld.Length; i++)
                    {
                        // msg starts null, and concatenating null with a string gives the string,
                        // so the first pass needs no special case. "F2" uses the current culture's
                        // decimal separator.
                        msgStruct.msg = msgStruct.msg + ld[i].ToString("F2") + ";";
                    }
                    msgStruct.flag |= 1;
                }
            }
            else
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Data request failed";
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Reports the combined charge of all counted batteries as a percentage. double1 holds the
        /// exact ratio, and int1 holds it truncated.
        /// </summary>
        private string Handle_GBATTPER_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTPER);

            // The EC is only queried once the driver reports it is connected; otherwise a fixed
            // error is returned.
            if (LantebexDriver.IsDrvierConnected() == false)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "LANTEBEX0303 driver not ready";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            int allFullChargeCapacity = 0;
            int allRemainCapacity = 0;

            // At most two batteries, indices 0 and 1, are summed. A nonzero
            // _limitSecondaryBatteryInfo below 2 lowers the count, so a value of 1 counts only
            // index 0.
            int batteryMaxCount = 2;
            if (_limitSecondaryBatteryInfo != 0 && _limitSecondaryBatteryInfo < batteryMaxCount)
                batteryMaxCount = _limitSecondaryBatteryInfo;

            for (byte i = 0; i < (int)batteryMaxCount; i++)
            {
                // Disconnected slots add nothing, so a one-battery machine sums only the battery
                // present.
                if (LantebexDriver.Ec.GetBatt_IsConnect(i) == false)
                    continue;
                allFullChargeCapacity += LantebexDriver.Ec.GetBatt_FullChargeCapacity(i);
                allRemainCapacity += LantebexDriver.Ec.GetBatt_RemainCapacity(i);
            }

            // For some reason, sometimes it will cause battery info returning 0,
            // but after reinitializing battery driver(in service start will).
            //
            // So I guess there are two possibilities, because:
            // 1. No battery attached, driver won't change mode, so the problem will not happen.
            //    It can make sure the model has secondary battery not being issued.
            // 2. If both FULL_CAPACITY and REMAIN_CAPACITY will be 0, it must be abnormal.
            //
            // Therefore just return here to skip GBATTPER problem with 0 battery left.
            if (allRemainCapacity == 0)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No battery detected";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            // Capacities are summed first, then divided, so batteries are weighted by size. For
            // example, remaining 3000 + 1500 over full 6000 + 3000 gives 50.0; 2999 over 6000
            // gives 49.98…, and int1 is 49 because the cast truncates.
            msgStruct.double1 = (allRemainCapacity * 100d / allFullChargeCapacity);
            msgStruct.int1 = (int)msgStruct.double1;
            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// An EC charge mode of 0 reports NORMAL, and any other value reports ECONOMY.
        /// </summary>
        private string Handle_GCHARGEMODE_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GCHARGEMODE);

            msgStruct.opt = LantebexDriver.Ec.GetBatteryChargeMode() == 0 ?
                MessageMgr.OptSet.NORMAL : MessageMgr.OptSet.ECONOMY;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Sets the charge mode: "NORMAL" writes 0 and "ECONOMY" writes 1, the same encoding
        /// GCHARGEMODE reads.
        /// </summary>
        private string Handle_SCHARGEMODE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SCHARGEMODE);

            if (tokens.Length < 2)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "No mode specified";
            }
            else
            {
                switch (tokens[1].Trim())
                {
                    case "NORMAL":
                        LantebexDriver.Ec.SetBatteryChargeMode(0);
                        msgStruct.msg = "Set charger mode to normal";
                        break;
                    case "ECONOMY":
                        LantebexDriver.Ec.SetBatteryChargeMode(1);
                        msgStruct.msg = "Set charger mode to economy";
                        break;
                    default:
                        msgStruct.flag = 0;
                        msgStruct.msg = "Unknown charger mode specified";
                        break;
                }

                // The charger is re-initialised whenever an argument is present, even after an
                // unknown mode where nothing was written.
                LantebexDriver.Ec.ReInitCharger();
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Reports which of the main, secondary and docking batteries are connected: each slot is
        /// ON or NONE, never OFF.
        /// </summary>
        private string Handle_GBATTEXISTS_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTEXISTS);

            msgStruct.ds1 = LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QMainBattery) == true ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.NONE;
            msgStruct.ds2 = LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QSecondaryBattery) == true ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.NONE;
            msgStruct.ds3 = LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QDockingBattery) == true ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Returns details for one battery chosen by tokens[1]. The number is parsed as an int and
        /// narrowed to a byte for the EC calls, and no token-count check precedes the parse.
        /// </summary>
        private string Handle_GBATTINFO_Command(string[] tokens)
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTINFO);

            int batteryId = Convert.ToInt32(tokens[1]);
            byte bid = (byte)batteryId;

            if (LantebexDriver.Ec.GetBatt_IsConnect(bid) == false)
            {
                msgStruct.flag = 0;
                msgStruct.msg = String.Format("Battery #{0:D} does not exist.", bid);
            }
            else if (bid == (byte)BatteryIndex.QDockingBattery || LantebexDriver.Ec.GetBatt_IsSmart(bid) == true)
            {
                // msg holds seven ';'-separated fields in this order: design capacity, full charge
                // capacity, remaining capacity, current, gauge voltage, working status and status,
                // with no trailing ';'.
                msgStruct.msg = LantebexDriver.Ec.GetBatt_DesignCapacity(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_FullChargeCapacity(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_RemainCapacity(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_Current(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_GagueVoltage(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_WorkingStatus(bid).ToString() + ";";
                msgStruct.msg += LantebexDriver.Ec.GetBatt_Status(bid).ToString();
            }
            else
            {
                msgStruct.flag = 0;
                msgStruct.msg = String.Format("Battery #{0:D} is not a smart battery.", bid);
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Sums remaining capacity (int1) and current (int2) over connected batteries. The loop
        /// bound is QDockingBattery, so only indices below the docking battery are counted.
        /// </summary>
        private string Handle_GBATTRCCR_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTRCCR);

            int allRemainCapacity = 0;
            int allChargeCurrent = 0;

            // Unlike GBATTPER there is neither a driver check nor a zero check; with no battery
            // connected, both totals are 0.
            for (byte i = 0; i < (int)BatteryIndex.QDockingBattery; i++)
            {
                if (LantebexDriver.Ec.GetBatt_IsConnect(i) == false)
                    continue;

                allRemainCapacity += LantebexDriver.Ec.GetBatt_RemainCapacity(i);
                allChargeCurrent += LantebexDriver.Ec.GetBatt_Current(i);
            }

            msgStruct.int1 = allRemainCapacity;
            msgStruct.int2 = allChargeCurrent;

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Raw EC CPU temperature, passed on unchanged and without any check.
        /// </summary>
        private string Handle_GCPUTEMP_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GCPUTEMP);

            msgStruct.int1 = LantebexDriver.Ec.GetCPU_Temp();

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// GetGPU_Temp returns false where there is no GPU reading; on success the byte it writes
        /// into thermOut is widened into int1.
        /// </summary>
        private string Handle_GGPUTEMP_Command()
        {
            byte thermOut = 0;

            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GGPUTEMP);

            if (LantebexDriver.Ec.GetGPU_Temp(ref thermOut) == true)
            {
                msgStruct.int1 = thermOut;
            }
            else
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Not support in this model";
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Reports two GMCH temperature readings, queried with arguments 1 and 2, in int1 and int2.
        /// Both are cast to int, and no failure case is checked.
        /// </summary>
        private string Handle_GGMCHTEMP_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GGMCHTEMP);
            msgStruct.int1 = (int)LantebexDriver.Misc.GetGMCHTemperature(1);
            msgStruct.int2 = (int)LantebexDriver.Misc.GetGMCHTemperature(2);
            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// With both main and secondary batteries connected, int1 is the main temperature, int2 the
        /// secondary, and flag is overwritten with 6. With only one connected, its temperature is
        /// in int1 and the command flag is kept. With neither, flag is 0 and msg is left empty.
        /// </summary>
        private string Handle_GBATTTEMP_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBATTTEMP);

            if (LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QMainBattery))
            {
                msgStruct.int1 = LantebexDriver.Ec.GetBatt_Temperature((byte)BatteryIndex.QMainBattery);
                if (LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QSecondaryBattery))
                {
                    msgStruct.int2 = LantebexDriver.Ec.GetBatt_Temperature((byte)BatteryIndex.QSecondaryBattery);
                    msgStruct.flag = 6;
                }
            }
            else if (LantebexDriver.Ec.GetBatt_IsConnect((byte)BatteryIndex.QSecondaryBattery))
            {
                msgStruct.int1 = LantebexDriver.Ec.GetBatt_Temperature((byte)BatteryIndex.QSecondaryBattery);
            }
            else
            {
                msgStruct.flag = 0;
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// The temperature is read before the SMART check, so int1 carries whatever
        /// GetHDDTemperature returned even when the reply is flagged as an error. The check sees
        /// isSmartHDD as it stands after that call.
        /// </summary>
        private string Handle_GHDTEMP_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GHDTEMP);

            msgStruct.int1 = GetHDDTemperature();

            if (!isSmartHDD)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "SMART is disable";
            }

            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Fanless models are refused before any EC fan access. Otherwise int1 is the fan duty and
        /// int2 the fan speed, as the EC reports them.
        /// </summary>
        private string Handle_GFANINFO_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GFANINFO);

            if (_optIsFanless == true)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Not support in this model";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            msgStruct.int1 = LantebexDriver.Ec.GetFan_Duty();
            msgStruct.int2 = LantebexDriver.Ec.GetFan_Speed();
            return MessageMgr.GenReturnStr(msgStruct);
        }

        /// <summary>
        /// Models where _optIsCpuVoltValid is false get an error. Otherwise the EC voltage is
        /// scaled by 1000 and the cast drops the fraction, so 1.2345 becomes 1234.
        /// </summary>
        private string Handle_GCPUVOL_Command()
        {
            MessageMgr.MessageStruct msgStruct = new MessageMgr.MessageStruct();
            msgStruct.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GCPUVOL);

            if (_optIsCpuVoltValid == false)
            {
                msgStruct.flag = 0;
                msgStruct.msg = "Not support in this model";
                return MessageMgr.GenReturnStr(msgStruct);
            }

            msgStruct.int1 = (int)(LantebexDriver.Ec.GetCPUVoltage() * 1000);
            return MessageMgr.GenReturnStr(msgStruct);
        }
    }
}
