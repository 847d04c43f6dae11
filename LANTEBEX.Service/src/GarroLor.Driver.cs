/*
 * Connects the service to the platform BIOS/EC driver, turns the driver's hardware events into
 * service actions, and tears the connection down at stop. At start it reads registry options and
 * the model and board names to choose per-model behaviour. It then probes devices through the
 * driver and restores radio, eco, touch screen, antenna, rotation and dock state. Finally it
 * creates two manual-reset events and a polling thread. The thread polls the driver for event
 * codes and sends each to a handler, while the suspend, resume and stop routines signal it through
 * those events. The radio and antenna logic objects call back here to push their outputs to the
 * driver and the registry.
 */
using System;
using System.Management;
using System.Timers;
using System.Threading;
using System.ServiceProcess;

using LANTEBEX.Util;
using LANTEBEX.WinAPI;
using LANTEBEX.LantebexDriverAPI;

using Timer = System.Timers.Timer;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        /// <summary>
        /// Creates the driver object that every other method here uses. The polling events and
        /// thread are created only when the driver reports connected.
        /// </summary>
        private void OnStart_Lantebex0303()
        {
            LantebexDriver = new LantebexDriverAPI.LantebexDriver();
            // Any nonzero ServiceDebugLog value turns on info logging.
            isLogInfo = (LantebexReg.Osd.ServiceDebugLog != 0);

            // These registry flags decide whether the polling thread is started and whether the
            // LCD and dock position blocks below run.
            SkipDriverEventMonitor = LantebexReg.Osd.SkipSvcEventMon;
            isLcdPosTransSupport = LantebexReg.Osd.PpsTransEn;
            isDockPosTransSupport = LantebexReg.Osd.PpsDockTransEn;

            // The first three prefixes compare case-sensitively and the last three ignore case. A
            // match on the first four characters of ModelName is enough, so "F110-XYZ" qualifies.
            if ((string.Compare(ModelName, 0, "F110", 0, 4) == 0) ||
                (string.Compare(ModelName, 0, "V110", 0, 4) == 0) ||
                (string.Compare(ModelName, 0, "T800", 0, 4) == 0) ||
                (string.Compare(ModelName, 0, "H100", 0, 4,true) == 0) ||
                (string.Compare(ModelName, 0, "RX10", 0, 4,true) == 0) ||
                (string.Compare(ModelName, 0, "A140", 0, 4,true) == 0))
            {
                functionOverwriteRfSwitchToNone = true;
            }
            bool tsIsEdti = false;
            // Each test compares the first four characters of BaseBoardName case-sensitively. For
            // F110 and V110 the two characters at index 4 must also sort at or after "G2", so
            // "F110G3" passes and "F110G1" does not.
            tsIsEdti = ((string.Compare(BaseBoardName, 0, "F110", 0, 4) == 0) && (string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0)) ||
                ((string.Compare(BaseBoardName, 0, "V110", 0, 4) == 0) && (string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0)) ||
                ((string.Compare(BaseBoardName, 0, "T800", 0, 4) == 0)) ||
                ((string.Compare(BaseBoardName, 0, "H100", 0, 4) == 0)) ||
                ((string.Compare(BaseBoardName, 0, "RX10", 0, 4) == 0)) || 
                ((string.Compare(BaseBoardName, 0, "A140", 0, 4) == 0));
            if (tsIsEdti == true)
            {
                _eetiTs = new EetiTs();
                LogInfo(string.Format("TouchScreen:[{0}];[{1}];[{2}];[{3}]",
                            _eetiTs.ProductName,
                            _eetiTs.ModelName,
                            _eetiTs.TypeName,
                            _eetiTs.Version), true);

                // Only a detected controller sets touchScreenLibControlExist, and that flag gates
                // every later Reset and the delayed configuration, both here and at stop.
                if (_eetiTs.EetiTsControllerExist == true)
                {
                    touchScreenLibControlExist = true;
                }
            }
            // Only a ModelName starting with "T800", compared case-sensitively, sets
            // touchScreenOnOffBySwDriver.
            if (string.Compare(ModelName, 0, "T800", 0, 4) == 0)
            {
                touchScreenOnOffBySwDriver = true;
            }

            // Picks the auxiliary LED controller type by board. Boards that match neither branch
            // leave _auxLedCtrlType at whatever value it already holds.
            if(string.Compare(BaseBoardName,0,"F110",0,4,true) == 0 || 
                string.Compare(BaseBoardName,0,"V110",0,4,true) == 0 ||
                string.Compare(BaseBoardName,0,"RX10",0,4,true) == 0 ||
                string.Compare(BaseBoardName,0,"A140",0,4,true) == 0)
            {
                _auxLedCtrlType = GuLED.CTRLTYPE.PCA9633;
            }
            else if (string.Compare(BaseBoardName, 0, "T800", 0, 4, true) == 0 &&
                    BaseBoardName.Equals("T800", StringComparison.CurrentCultureIgnoreCase))
            {
                _auxLedCtrlType = GuLED.CTRLTYPE.PCA9634;
            }

            LogInfo("OnStart_Lantebex0303()");
            if (LantebexDriver.IsDrvierConnected())
            {
                int msg = 0;
                LantebexDriver.Bios.SetApplicationHandled(1);

                if (LantebexDriver.Ec.IsBatteryLifeSupport() == true)
                { // Battery support S3/S4
                    // The code is used only when its low 16 bits equal 0x103. Any set bit in bits
                    // 16 to 23 then marks the battery lid open: 0x00010103 gives true and
                    // 0x00000103 gives false.
                    msg = LantebexDriver.Bios.GetSystemMessageCode();
                    if ((msg & 0x0ffff) == 0x103)
                    {
                        isBattLidOpen = ((msg & 0x0ff0000) == 0) ? false : true;
                    }
                }

                BrightnessSteps = GetBrightnessSteps();

                // _isAmbientLightSensorAlways forces support on without asking GuSeneor.
                if (_isAmbientLightSensorAlways == true)
                {
                    _isAmbinetLightSensorSupport = true;
                }
                else
                {
                    _isAmbinetLightSensorSupport = GuSeneor.IsAmbientLightSupport();
                }

                // msg serves only as an output buffer here. The booleans come from the call
                // results, and the value left in msg is not read before GetRfDeviceState
                // overwrites it.
                hasLightSensor = LantebexDriver.Bios.GetLightSensorState(ref msg);
                hasSunlightReadable = LantebexDriver.Bios.GetSunLightReadState(ref msg);

                _isLocalSLRState = false;
                // This is a whole-string, case-sensitive match. On these two models
                // sunlight-readable mode is turned off if present, and the light sensor is turned
                // on, at every start.
                if (string.Compare(ModelName, "V100-NSW", false) == 0 ||
                    string.Compare(ModelName, "V200-NSW", false) == 0)
                {
                    if (hasSunlightReadable)
                    {
                        LantebexDriver.Bios.SetSunLightReadState(0);
                    }
                    LantebexDriver.Bios.SetLightSensorState(1);
                }

                // All five presence flags are decoded from the single state word. If the call
                // fails, they keep their previous values.
                if (LantebexDriver.Bios.GetRfDeviceState(ref msg))
                {
                    hasWLAN = LantebexDriver.Bios.IsWlanConnected(msg);
                    hasWWAN = LantebexDriver.Bios.IsWwanConnected(msg);
                    hasBT = LantebexDriver.Bios.IsBtConnected(msg);
                    hasGPS = LantebexDriver.Bios.IsGpsConnected(msg);
                    hasNfc = LantebexDriver.Bios.IsNfcConnected(msg);
                }

                // The handlers are attached before SetSetting below, so any callback raised during
                // that call already reaches the driver and the registry.
                _radioLogic.CallbackEvent += new RadioLogic.RadioOutputCallbackHandler(RadioLogic_CallbackEventHandler);
                _radioLogic.EcoCallbackEvent += new RadioLogic.RadioOutputCallbackHandler(RadioLogic_EcoCallbackEventHandler);

                // The value may be null. It is still passed on, leaving CheckDeviceExistingChanged
                // and SetSetting to deal with it.
                byte[] RadioData_byte = LantebexReg.Osd.RadioLogicBin;
                if (RadioData_byte == null)
                {
                    LogInfo("OnStart_Lantebex0303(): RadioData null");
                }

                // The array goes by ref, so the call may replace it before SetSetting uses it.
                // When the call returns true, the eco-off setting and status of WLAN, WWAN and
                // Bluetooth are reset to whether each device is present.
                if (_radioLogic.CheckDeviceExistingChanged(ref RadioData_byte, hasWLAN, hasWWAN, hasBT))
                {
                    LantebexReg.Eco.Off.WLan.Setting = hasWLAN;
                    LantebexReg.Eco.Off.WLan.Status = hasWLAN;
                    LantebexReg.Eco.Off.WWan.Setting = hasWWAN;
                    LantebexReg.Eco.Off.WWan.Status = hasWWAN;
                    LantebexReg.Eco.Off.Bluetooth.Setting = hasBT;
                    LantebexReg.Eco.Off.Bluetooth.Status = hasBT;
                }
                _radioLogic.SetSetting(RadioData_byte, true);
                // Logs the applied settings as comma-separated hex bytes, for example "01,00,1F".
                LogInfo("RadioData: " + BitConverter.ToString(_radioLogic.GetByteRawSettings()).Replace("-", ","));

                // Only the success of the call matters here; the state read into msg is not used.
                if (LantebexDriver.Bios.GetRfSwitchState(ref msg))
                {
                    hasRFSwitch = true;
                }

                // If the BIOS reports eco off (msg 0) but the registry still holds a profile, the
                // registry side is brought in line through DisableECO(2). Otherwise the current
                // power scheme is stored as the eco-off baseline.
                if (LantebexDriver.Bios.GetEcoState(ref msg))
                {
                    if (msg == 0 && LantebexReg.Eco.UsedProfile != 0)
                    {
                        DisableECO(2);
                    }
                    else
                    {   // record original settings
                        // Major version 6 and later store the active scheme's GUID string. Older
                        // systems store the numeric scheme id, and leave the setting unchanged if
                        // the query fails.
                        if( System.Environment.OSVersion.Version.Major >= 6 )
                        {
                            LantebexReg.Eco.Off.PowerScheme.SettingGuid = VistaPowerScheme.GetActiveScheme().ToString();
                        
                        }
                        else
                        {
                            UInt32 ActiveScheme = 0;
                            if (WinAPIs.GetActivePwrScheme(ref ActiveScheme))
                            {
                                ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Off.PowerScheme).Setting = (int)ActiveScheme;
                            }
                        }
                    }

                    // UsedProfile is read after the branch above, so the mode used is whatever it
                    // holds at that point. It must be a valid index into Modes.
                    int profile_num = LantebexReg.Eco.UsedProfile;
                    _radioLogic.SwitchEco(LantebexReg.Eco.Modes[profile_num].WLan.Setting,
                                          LantebexReg.Eco.Modes[profile_num].WWan.Setting,
                                          LantebexReg.Eco.Modes[profile_num].Bluetooth.Setting);
                }

                // On these models the stored touch screen status is forced on when a convertible
                // is in slate mode, and always on other tablet models. Otherwise it keeps its
                // stored value, and the resulting value is then applied.
                if (_isTabletConvertModel) // convert model
                {
                    hasTouchScreen = LantebexDriver.Bios.HasTouchScreen();
                    if (hasTouchScreen)
                    {
                        if (_isConvertModel)
                        {
                            if (LantebexDriver.Bios.IsSlateMode())
                            {
                                LantebexReg.Eco.Off.TouchScreen.Status = true;
                            }
                        }
                        else
                        {
                            LantebexReg.Eco.Off.TouchScreen.Status = true;
                        }
                        SetTouchScreen(LantebexReg.Eco.Off.TouchScreen.Status);
                    }

                    // Reset runs before the delayed configuration is queued on the thread pool.
                    // Both run only when the controller was detected earlier.
                    if (touchScreenLibControlExist == true)
                    {
                        _eetiTs.Reset();
                    }

                    if (touchScreenLibControlExist == true)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(TouchScreenDelayConfigDispatch), this);
                    }
                }
                else if (string.Compare(ModelName, 0, "S400", 0, 4) == 0)
                {
                    // S400 applies the stored status unchanged, the same as the generic branch
                    // below, with an extra log line.
                    LogInfo("OnStart_Lantebex0303() Restore S400 TS status = " + LantebexReg.Eco.Off.TouchScreen.Status.ToString());
                    if (LantebexDriver.Bios.HasTouchScreen()) // if TS exist
                    {
                        hasTouchScreen = true;
                        SetTouchScreen(LantebexReg.Eco.Off.TouchScreen.Status);
                    }
                    else
                    {
                        hasTouchScreen = false;
                    }
                }
                else
                {
                    // When no touch screen is found, hasTouchScreen is cleared and the stored
                    // status is left as it is.
                    if (LantebexDriver.Bios.HasTouchScreen()) // if TS exist
                    {
                        hasTouchScreen = true;
                        SetTouchScreen(LantebexReg.Eco.Off.TouchScreen.Status);
                    }
                    else
                    {
                        hasTouchScreen = false;
                    }
                }

                hasDigitizer = LantebexDriver.Bios.HasDigitizer();

                // For these model prefixes, compared ignoring case, the ignition setting is
                // written as 1 or 0 to the extra power config on every start.
                if ((string.Compare(ModelName, 0,"E100", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"E110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"F110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"V110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"V100", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"V200", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"X500", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"T800", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0,"A140", 0, 4, true) == 0))
                {
                    LantebexDriver.Bios.SetExtraPowerConfig(LantebexReg.GManager.Ignition.Enabled ? 1 : 0);
                }

                // hasBarCodeScanner takes the boolean result of the power initialisation.
                hasBarCodeScanner = InitialBarCodePower();

                // Both handlers are attached before any antenna command below runs, so callbacks
                // raised during those commands are handled.
                _antennaLogic.SettingCallback += new AntennaPathLogic.AntPathCallbackHandler(AntennaLogic_SettingCallback);
                _antennaLogic.OutputCallback += new AntennaPathLogic.AntPathCallbackHandler(AntennaLogic_OutputCallback);
                // Values above 3 take the page-driven path. There, AntennaPt selects
                // Handle_APPANTCONFPT_Command; otherwise the normal command runs and a thread-pool
                // item checks again after a delay. Values of 3 or less apply the command only for
                // the listed models, or for S400 when the external antenna is enabled.
                int pageTypeStart = LantebexReg.GManager.PageConfig.AntennaFuncType;
                if (pageTypeStart > 3)
                {
                    if (LantebexReg.GManager.ExternalAntenna.AntennaPt)
                        Handle_APPANTCONFPT_Command(null);
                    else
                    {
                        Handle_APPANTCONF_Command();
                        // Start the thread for delay x seconds to trigger check !!!
                        ThreadPool.QueueUserWorkItem(new WaitCallback(AntDelayChkThreadHandler), null);
                    }
                }
                else
                {
                    if ((string.Compare(ModelName, 0, "E100", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0, "E110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0, "F110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0, "V110", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0, "T800", 0, 4, true) == 0) ||
                    (string.Compare(ModelName, 0, "A140", 0, 4, true) == 0))
                    {
                        Handle_APPANTCONF_Command();
                    }

                    // S400 external antenna
                    if ((string.Compare(ModelName, 0, "S400", 0, 4, true) == 0) && (LantebexReg.GManager.ExternalAntenna.Enabled == true))
                    {
                        Handle_APPANTCONF_Command();
                    }
                }
                // On B300 models, ODD power is turned on only when the first read succeeds. It is
                // then read back so that both values are logged.
                if (string.Compare(ModelName, 0, "B300", 0, 4, true) == 0)
                {
                    if (LantebexDriver.Bios.GetODDPower(ref msg) == true)
                    {
                        LogInfo("OnStart_Lantebex0303() -- turn on ODD before starting OSPS sequence, GetODDPower = " + msg);
                        LantebexDriver.Bios.SetODDPower(1);                   // turn on ODD power
                        LantebexDriver.Bios.GetODDPower(ref msg);             // Get ODD power to check if Power On or Off
                        LogInfo("OnStart_Lantebex0303() -- after turn on ODD, GetODDPower = " + msg);
                    }
                    else
                    {
                        LogInfo("OnStart_Lantebex0303() -- fail to GetODDPower().");
                    }
                }
                // Runs for every model, so the door state is handled once at start as well as on
                // each ODD_DOOR event.
                Handle_OddDoor_Event();

                // startup for DockBay position change support; when stopping, do nothing
                if (isLcdPosTransSupport || isDockPosTransSupport)
                {
                    // _platformState is created only when LCD or dock position transfer is
                    // enabled; otherwise it stays null, and the later blocks check for that.
                    _platformState = new PlatformState();
                    _platformState.LogMsgEvent += new PlatformState.PsErrorLogEventHandelr(_platformState_LogMsgEvent);
                    if (_platformState != null)
                    {
                        String _DBPath = _platformState.LSPath;
                        if (_DBPath != null)
                        {
                            LogInfo("OnStart_Lantebex0303() -- PPS = " + _DBPath.ToString());
                        }
                    }
                }

                

                // Bit 0x100 of the rotate state selects SLATE and a clear bit selects LAPTOP:
                // 0x101 gives SLATE and 0x001 gives LAPTOP.
                if (isLcdPosTransSupport && _platformState != null)
                {
                    msg = 0x00000000;
                    // LCD position, if supported or not;
                    if (LantebexDriver.Bios.GetLcdRotateState(ref msg) && _platformState != null)
                    {
                        _platformState.SystemMode = ((msg & 0x100) != 0) ? PlatformState.SYSTEM_MODE.SLATE : PlatformState.SYSTEM_MODE.LAPTOP;
                        LogInfo("OnStart_Lantebex0303() -- LcdRotateState = " + msg);
                    }
                }
                // The stored AutoRotateEn flag becomes "ON" or "OFF" through the enum name and
                // goes in the second slot of the option array. With _auxAutoRotated it is applied
                // only when already in slate mode; otherwise it is always applied.
                if (AutoRotationSupport == true)
                {
                    if (_auxAutoRotatedModel)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(AuxAutoRotateDelayInitial), this);
                    }

                    string autoRotateMode = LantebexReg.Osd.AutoRotateEn ? MessageMgr.DeviceState.ON.ToString() : MessageMgr.DeviceState.OFF.ToString();
                    if (_auxAutoRotated)
                    {
                        bool isSlateMode = LantebexDriver.Bios.IsSlateMode();
                        if (isSlateMode)
                        {
                            string[] autoRotatedOption = new string[] { "", autoRotateMode };
                            Handle_SAUTOROTATE_Command(autoRotatedOption);
                        }
                    }
                    else
                    {
                        string[] autoRotatedOption = new string[] { "", autoRotateMode };
                        Handle_SAUTOROTATE_Command(autoRotatedOption);
                    }
                }

                // startup for a device position monitoring (LA100 or others)
                if (ConvertableAutoRotateCheck)
                {
                    // An independent thread for checking LightSensor's position
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CheckScreenConvertableState));
                }

                // start up for DockBay state change
                if (isDockPosTransSupport)
                {
                    // The dock state is read once at start and stored only if _platformState
                    // exists.
                    Boolean _docStat = LantebexDriver.Bios.IsDockingIn();
                    if (_platformState != null)
                    {
                        _platformState.DockingState = _docStat ?
                            PlatformState.DOCK_MODE.DOCKING : PlatformState.DOCK_MODE.UNDOCKED;
                    }
                }

                // Index 0 is the stop event and index 1 the suspend event. Both are manual-reset,
                // so each stays signalled until it is reset.
                LantebexDrvPollingEvents[0] = new ManualResetEvent(false);
                LantebexDrvPollingEvents[1] = new ManualResetEvent(false);
                // The thread is created on every connected start but started only when
                // SkipDriverEventMonitor is false.
                LantebexDriverPollingThread = new Thread(new ThreadStart(LantebexDriverPollingThreadFunc));
                LantebexDriverPollingThread.Name = "GarroLor BIOS driver polling thread";

                if (SkipDriverEventMonitor == false)
                {
                    LantebexDriverPollingThread.Start();
                }
                
            }
            else
            {
                // Without a connection nothing else is set up; only an event log entry is written.
                EventLog.WriteEntry("LANTEBEX driver connect fail");
            }
        }
        /// <summary>
        /// Forwards PlatformState messages into the service log with a prefix.
        /// </summary>
        void _platformState_LogMsgEvent(string msg)
        {
            LogInfo("PlatformState: " + msg);
        }
        /// <summary>
        /// Applies the radio logic's output to the hardware, then persists the raw settings. With a
        /// hardware Wi-Fi switch, WLAN is on only when both the logic and the physical switch are
        /// on: logic on with switch off gives off.
        /// </summary>
        void RadioLogic_CallbackEventHandler(object sender, RadioLogic.RadioUpdateEventArgs ru)
        {
            try
            {
                Boolean result_wlan = ru.CurrentWlan;

                if (_isHardwareWiFiSwitchDesign)
                {
                    result_wlan = ru.CurrentWlan & LantebexDriver.Bios.IsRfSwitchOn();
                }

                // The argument order is WLAN, Bluetooth, WWAN.
                LantebexDriver.Bios.SwitchRfDevices(result_wlan, ru.CurrentBluetooth, ru.CurrentWwan);

                // The WLAN software radio also requires WlanSwRadioLastStatus. The hardware-switch
                // design uses the switch-masked WLAN value.
                if (_functionWlanSwRadioOnly && _wlanManager != null)
                {
                    if (_isHardwareWiFiSwitchDesign == false)
                        _wlanManager.Radio = ru.CurrentWlan && WlanSwRadioLastStatus;
                    else
                        _wlanManager.Radio = result_wlan && WlanSwRadioLastStatus;
                }

                if (_functionWlanSwRadioOnly && _isHardwareWiFiSwitchDesign == false)
                {
                    // On Windows 6.2 and later, the RF switch state mirrors the system radio state
                    // inverted: system radio on writes 0 and off writes 1. Earlier versions write
                    // 1 only when at least one radio is on and airplane mode is off.
                    if (System.Environment.OSVersion.Version.CompareTo(new System.Version(6, 2)) >= 0)
                    {
                        Boolean is_sys_RF_ON = (SystemReg.SystemRadioState == 0) ? false : true;
                        LantebexDriver.Bios.SetRfSwitchState(is_sys_RF_ON ? 0 : 1);
                    }
                    else
                    {
                        Boolean is_RF_ON = (ru.CurrentWlan | ru.CurrentWwan | ru.CurrentBluetooth);
                        LantebexDriver.Bios.SetRfSwitchState((!is_RF_ON) ? 0 : ((ru.CurrentAirplaneMode) ? 0 : 1));
                    }
                }

                // The settings are saved after every callback so the registry copy matches the
                // logic. Any exception above is swallowed, which also skips this save.
                byte[] output = _radioLogic.GetByteRawSettings();
                LantebexReg.Osd.SaveRadioLogicBin(output);
                LogInfo("Store RadioData: " + BitConverter.ToString(output).Replace("-", ","));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Uses the same RF switch rule, but only when the driver exists and the airplane RF LED
        /// feature is enabled. On 6.2 and later it writes 1 only when some radio is on and the
        /// system radio state is 0. For example, WLAN on with the system radio on gives 0.
        /// </summary>
        void RadioLogic_EcoCallbackEventHandler(object sender, RadioLogic.RadioUpdateEventArgs ru)
        {
            if( System.Environment.OSVersion.Version.CompareTo(new System.Version( 6, 2 )) >= 0)
            {
                if (LantebexDriver != null && _functionWlanSwRadioOnly && _functionAirplaneRfLed)
                {
                    Boolean is_sys_RF_ON = (SystemReg.SystemRadioState == 0) ? false : true;
                    Boolean is_RF_ON = (ru.CurrentWlan | ru.CurrentWwan | ru.CurrentBluetooth);
                    LantebexDriver.Bios.SetRfSwitchState((!is_RF_ON) ? 0 : ((is_sys_RF_ON) ? 0 : 1));
                }
            }
            else if (LantebexDriver != null && _functionWlanSwRadioOnly && _functionAirplaneRfLed)
            {
                Boolean is_RF_ON = (ru.CurrentWlan | ru.CurrentWwan | ru.CurrentBluetooth);
                LantebexDriver.Bios.SetRfSwitchState((!is_RF_ON) ? 0 : ((ru.CurrentAirplaneMode) ? 0 : 1));
            }
        }
        /// <summary>
        /// Writes the antenna path bits through the DIO config. The driver word carries a mask of
        /// changeable bits in its upper 16 bits and the current state in the lower 16. Only masked
        /// bits are touched: 0x2 follows GPS, 0x4 WWAN and 0x8 WLAN.
        /// </summary>
        void AntennaLogic_OutputCallback(object sender, EventArgs e)
        {
            AntennaPathLogic esender = (AntennaPathLogic)sender;

            // Setting Antenna setting
            int msg = 0;
            int DioConfigMask = 0;

            // A missing driver, a lost connection or a failed read each return without writing
            // anything, including the external-path registry flag.
            if (LantebexDriver == null)
                return;

            if (LantebexDriver.IsDrvierConnected() == false)
                return;

            if (LantebexDriver.Bios.GetDioConfig(ref msg) == false)
                return;

            // For example, reading 0x000E0002 gives mask 0xE and state 0x2. With GPS off and WWAN
            // and WLAN on, the state becomes 0xC, and only the lower 16 bits are written back.
            DioConfigMask = (msg >> 16);
            msg &= 0xffff;

            if ((DioConfigMask & 0x2) != 0)
            {
                if (esender.AntennaPathGPS == true)
                    msg |= 0x2;
                else
                    msg &= ~0x2;
            }
            if ((DioConfigMask & 0x4) != 0)
            {
                if (esender.AntennaPathWWAN == true)
                    msg |= 0x4;
                else
                    msg &= ~0x4;
            }
            if ((DioConfigMask & 0x8) != 0)
            {
                if (esender.AntennaPathWLAN == true)
                    msg |= 0x8;
                else
                    msg &= ~0x8;
            }
            LogInfo(string.Format("SetDioConfig({0:X})", msg));
            LantebexDriver.Bios.SetDioConfig(msg);
            // The registry flag is stored only after the write has been issued.
            LantebexReg.GManager.ExternalAntenna.Enabled = esender.ExternalPath;
        }
        /// <summary>
        /// Feeds the stored GPS, 3G and WLAN external antenna choices into the logic whenever it
        /// asks for its settings.
        /// </summary>
        void AntennaLogic_SettingCallback(object sender, EventArgs e)
        {
            AntennaPathLogic esender = (AntennaPathLogic)sender;

            esender.SetSettings(LantebexReg.GManager.ExternalAntenna.AntennaGPS, LantebexReg.GManager.ExternalAntenna.Antenna3G,
                LantebexReg.GManager.ExternalAntenna.AntennaWlan);
        }
        /// <summary>
        /// The order matters here. The stop flag and stop event are set before the join, so the
        /// polling thread leaves its wait or its next loop check, and the events are closed only
        /// after the join.
        /// </summary>
        private void OnStop_Lantebex0303()
        {
            LantebexDriverPollingStopFlag = true;
            LantebexDrvPollingEvents[0].Set();
            // The thread is started only when SkipDriverEventMonitor is false, so it is joined
            // only while it runs. The events and thread are created only when the driver
            // connected at start.
            if (LantebexDriverPollingThread.IsAlive)
            {
                LantebexDriverPollingThread.Join();
            }
            LantebexDrvPollingEvents[0].Close();
            LantebexDrvPollingEvents[1].Close();
            // Reset is called at stop, as at start, only when the controller was detected.
            if (touchScreenLibControlExist == true)
            {
                _eetiTs.Reset();
            }

            // Settings are saved only while the driver is still connected. The driver is disposed
            // whenever the object exists.
            if (LantebexDriver.IsDrvierConnected())
            {
                byte[] output = _radioLogic.GetByteRawSettings();
                LantebexReg.Osd.SaveRadioLogicBin(output);
                LogInfo("Store RadioData: " + BitConverter.ToString(output).Replace("-", ","));
            }

            if (LantebexDriver != null)
            {
                LantebexDriver.Dispose();
                LantebexDriver = null;
            }
        }

        /// <summary>
        /// Sets the manual-reset suspend event, which stays signalled until
        /// LantebexDriverPollingResumed resets it. Meanwhile the polling thread only sleeps in 100
        /// ms steps.
        /// </summary>
        private void LantebexDriverPollingSuspend()
        {
            LantebexDrvPollingEvents[1].Set();
        }

        private void LantebexDriverPollingResumed()
        {
            // Resetting the event lets the next WaitAny time out, so polling resumes.
            LantebexDrvPollingEvents[1].Reset();
        }

        /// <summary>
        /// Loops until the stop flag is set or a driver read fails.
        /// </summary>
        private void LantebexDriverPollingThreadFunc()
        {
            while (LantebexDriverPollingStopFlag == false)
            {
                // WaitAny returns the lowest signalled index, so a stop wins over a suspend. When
                // neither event is signalled within 5 ms it returns WaitHandle.WaitTimeout, which
                // falls to default and polls the driver once.
                int index = WaitHandle.WaitAny(LantebexDrvPollingEvents, 5);
                switch (index)
                {
                    case 1: // LantebexDriverPollingSuspend suspend
                        Thread.Sleep(100);
                        continue;
                    default:
                        break;
                    case 0: // Service stop
                        LantebexDriverPollingStopFlag = true;
                        return;
                }

                try
                {
                    int msg = 0;

                    // A failed read writes an event log entry and breaks out of the while loop,
                    // which ends polling for the rest of the service's run. OnStop then finds the
                    // thread not alive and skips the join.
                    if (LantebexDriver.Bios.DeviceEventHandler(ref msg) == false)
                    {
                        EventLog.WriteEntry("Cannot read event from LANTEBEX0303 driver");
                        break;
                    }

                    // A code of 0 is not logged but still goes through the switch, where it
                    // matches only an MTCEVENT member whose value is 0.
                    if (msg != 0)
                    {
                        LogInfo(string.Format("Receive event id : {0:X}", msg));
                    }

                    switch ((MTCEVENT)msg)
                    {
                        case MTCEVENT.BRIGHTNESS_UP:
                            Handle_Lantebex_BrightnessUp_Event();
                            break;
                        case MTCEVENT.BRIGHTNESS_DOWN:
                            Handle_Lantebex_BrightnessDown_Event();
                            break;
                        case MTCEVENT.SUNLIGHT_ON:
                            Handle_Lantebex_SunlightChange_Event();
                            break;
                        case MTCEVENT.DA_LIGHTSENSOR:
                            Handle_Lantebex_LightSensor_Event();
                            break;
                        // With a hardware Wi-Fi switch, the two RF events pass on or off to the
                        // Wi-Fi handler. Otherwise both go to the same RF switch handler.
                        case MTCEVENT.RF_POW_OFF:
                            {
                                if (_isHardwareWiFiSwitchDesign)
                                    Handle_WiFi_Switch_OnOff(false);
                                else
                                    Handle_Lantebex_RFSwitch_Event();
                            }   
                            break;
                        case MTCEVENT.RF_POW_ON:
                            {
                                if (_isHardwareWiFiSwitchDesign)
                                    Handle_WiFi_Switch_OnOff(true);
                                else
                                    Handle_Lantebex_RFSwitch_Event();
                            }
                            break;
                        case MTCEVENT.FN_F1:
                            Handle_Lantebex_FnF1_Event();
                            break;
                        case MTCEVENT.DISPLAY_OUTPUT:
                            Handle_Lantebex_DisplayOutput_Event();
                            break;
                        case MTCEVENT.DA_PROG1_BUTTON:
                            Handle_Lantebex_ProgButton_Event(1);
                            break;
                        case MTCEVENT.DA_PROG2_BUTTON:
                            Handle_Lantebex_ProgButton_Event(2);
                            break;
                        case MTCEVENT.DA_PROG3_BUTTON:
                            Handle_Lantebex_ProgButton_Event(3);
                            break;
                        case MTCEVENT.DA_PROG4_BUTTON:
                            Handle_Lantebex_ProgButton_Event(4);
                            break;
                        case MTCEVENT.DA_PROG5_BUTTON:
                            Handle_Lantebex_ProgButton_Event(5);
                            break;
                        // Rotation lock is posted to clients as program button 5 directly, without
                        // going through the program-button handler.
                        case MTCEVENT.DA_ROTATIONLOCK_BUTTON:
                            PostMessageToClients(MsgMgrEvent.EventID.ProgButton, 5, null);
                            break;
                        case MTCEVENT.DOCK_BUTTON:
                            Handle_Lantebex_DOCKING_Event();
                            break;
                        case MTCEVENT.KEYPAD:
                            Handle_Lantebex_KEYPAD_Event();
                            break;
                        case MTCEVENT.ROTATION_KEYPAD:
                            Handle_Lantebex_RotateRequest();
                            break;
                        case MTCEVENT.TOUCH_SCREEN:
                            Handle_TouchScreen_Event();
                            break;
                        case MTCEVENT.TOUCH_PAD:
                            Handle_TouchPad_Event();
                            break;
                        case MTCEVENT.NIGHT_VISION:
                            Handle_NightVision_Event();
                            break;
                        case MTCEVENT.BLACKOUT:
                            Handle_Blackout_Event();
                            break;
                        case MTCEVENT.CAMERA_SHUTTER:
                            Handle_CameraShutter_Event();
                            break;
                        case MTCEVENT.BARCODE_TRIGGER:
                            Handle_BarcodeTrigger_Event();
                            break;
                        case MTCEVENT.ODD_DOOR:
                            Handle_OddDoor_Event();
                            break;
                        case MTCEVENT.ECO_BUTTON:
                            Handle_Lantebex_ECO_Event();
                            break;
                        case MTCEVENT.EXTRA_POWER_ALERT:
                            Handle_Lantebex_ExtraPowerAlert_Event();
                            break;
                        case MTCEVENT.EXTRA_POWER_BUTTON:
                            Handle_Lantebex_ExtraPowerButton_Event();
                            break;
                        case MTCEVENT.HDD_OVERTEMP:
                            PostMessageToClients(MsgMgrEvent.EventID.HddOverHeating, "HDD over heating",null);
                            break;
                        case MTCEVENT.BATTERY_TEMP_CRITICAL:
                            Handle_Lantebex_BatteryWarm_Event();
                            break;
                        case MTCEVENT.BATTERY_LOW_SHUTDOWN:
                            Handle_Lantebex_BatteryLowShutdown_Event();
                            break;
                        case MTCEVENT.FN_F12:
                            Handle_Lantebex_FnF12_Event();
                            break;
                        // On B300 models, Fn+F11 reports the touch pad state from its low byte: 0
                        // means OFF and anything else ON. Nothing is posted if the read fails. On
                        // other models the same code is handled as battery lid open.
                        case MTCEVENT.FN_F11:
                            if (string.Compare(ModelName, 0, "B300", 0, 4, true) == 0)
                            {
                                int TouchPadState = 0;
                                if (LantebexDriver.Bios.GetTouchPadState(ref TouchPadState) == true)
                                    PostMessageToClients(MsgMgrEvent.EventID.TouchPad, ((TouchPadState & 0xff) == 0) ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON, null);
                            }
                            else
                            {
                                Handle_Lantebex_BatteryLidOpen_Event();
                            }
                            break;
                        case MTCEVENT.BATTERY_LID_CLOSE:
                            Handle_Lantebex_BatteryLidClose_Event();
                            break;
                        default:
                            break;
                    }

                    // Every handled poll ends with a 100 ms wait, so fewer than ten events are
                    // read per second.
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    // Exceptions from a handler are logged with their stack trace, and the loop
                    // continues with the next poll.
                    LogInfo(ex.Message);
                    LogInfo(ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// In smooth-brightness mode, only Windows versions below 6.2 get a post of the current
        /// level, and the method returns in both cases.
        /// </summary>
        private void Handle_Lantebex_BrightnessUp_Event()
        {
            if (IsSmoothBrightnessSupport)
            {
                if (IsWinVer6_2Above() == false)
                {
                    int currentLevel = GetBrightnessLevel();
                    PostMessageToClients(MsgMgrEvent.EventID.BrightnessUP, currentLevel, null);
                }
                return;
            }

            // check general Dimmer
            if (LantebexDriver.Bios.IsGeneralDimmerOn())
            {
                LogInfo("BL down return -- Dimmer on");
                return;
            }

            // A brightness key cancels sunlight-readable mode. When the ambient light sensor path
            // is not in use, it also turns off the BIOS light sensor and applies the backlight
            // level the sensor left, so manual stepping starts from there.
            if (hasSunlightReadable && IsSunLightReadableOn())
            {
                SetSunLightReadState(false);
                PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, LANTEBEX.Util.MessageMgr.DeviceState.OFF, null);
            }

            if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn() && (!_isAmbinetLightSensorSupport))
            {
                LantebexDriver.Bios.SetLightSensorState(0);
                int currentLS = LantebexDriver.Bios.GetLcdBacklightLevel();
                SetBrightnessLevel(currentLS);
                PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.OFF, null);
            }

            // The posted level is read after those changes, so clients see the final level.
            PostMessageToClients(MsgMgrEvent.EventID.BrightnessUP, GetBrightnessLevel(), null);
        }

        /// <summary>
        /// Mirrors the up handler step for step and differs only in the event id posted.
        /// </summary>
        private void Handle_Lantebex_BrightnessDown_Event()
        {
            // check sw mode 
            if (IsSmoothBrightnessSupport)
            {
                if (IsWinVer6_2Above() == false)
                {
                    int currentLevel = GetBrightnessLevel();
                    PostMessageToClients(MsgMgrEvent.EventID.BrightnessDown, currentLevel, null);
                }
                return;
            }

            // check general Dimmer
            if (LantebexDriver.Bios.IsGeneralDimmerOn())
            {
                LogInfo("BL down return -- Dimmer on");
                return;
            }

            if (hasSunlightReadable && IsSunLightReadableOn())
            {
                SetSunLightReadState(false);
                PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, LANTEBEX.Util.MessageMgr.DeviceState.OFF, null);
            }

            // ignore ec event in we support c/l event
            if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn() && (!_isAmbinetLightSensorSupport))
            {
                LantebexDriver.Bios.SetLightSensorState(0);
                int currentLS = LantebexDriver.Bios.GetLcdBacklightLevel();
                SetBrightnessLevel(currentLS);
                PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.OFF, null);
            }

            PostMessageToClients(MsgMgrEvent.EventID.BrightnessDown, GetBrightnessLevel(), null);
        }
        /// <summary>
        /// Toggles sunlight-readable mode. Passing brRestore as false skips restoring the saved
        /// brightness on exit.
        /// </summary>
        private void Handle_Lantebex_SunlightChange_Event(bool brRestore = true)
        {
            if (hasSunlightReadable == false)
            {
                PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, MessageMgr.DeviceState.NONE, null);
                return;
            }

            // The exit path turns the mode off, restores Eco.Off.Brightness.Setting and tells
            // clients OFF.
            if (IsSunLightReadableOn()) // Sunlight Readable mode on
            {
                SetSunLightReadState(false);

                if (brRestore) // restore to previous value when exit sunlight readable.
                    SetBrightnessLevel(LantebexReg.Eco.Off.Brightness.Setting);

                PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, LANTEBEX.Util.MessageMgr.DeviceState.OFF, null);
            }
            else // Sunlight Readable mode off
            {
                // Entering the mode is refused silently while the general dimmer is on. Otherwise
                // the light sensor is turned off before the level is forced.
                if (LantebexDriver.Bios.IsGeneralDimmerOn())
                {
                    return;
                }

                if (LantebexDriver.Bios.IsLightSensorOn())
                {
                    LantebexDriver.Bios.SetLightSensorState(0);
                }

                // With an eco profile active, eco is disabled first and the current level is not
                // saved, so a later exit restores whatever Eco.Off.Brightness.Setting already
                // held. The level goes to the top step (10 steps gives level 9), and after 500 ms
                // the mode is enabled and clients get ON with ECO0.
                if (LantebexReg.Eco.UsedProfile > 0)
                {
                    DisableECO();
                    SetBrightnessLevel(GetBrightnessSteps() - 1);
                    Thread.Sleep(500);
                    SetSunLightReadState(true);

                    PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, LANTEBEX.Util.MessageMgr.DeviceState.ON, MessageMgr.OptSet.ECO0);
                }
                else
                {
                    // Without eco, the current level is stored as the value to restore on exit.
                    // The top step is then applied and the mode enabled without a delay.
                    LantebexReg.Eco.Off.Brightness.Setting = GetBrightnessLevel();
                    SetBrightnessLevel(GetBrightnessSteps() - 1);
                    SetSunLightReadState(true);

                    PostMessageToClients(MsgMgrEvent.EventID.SunlightReadable, LANTEBEX.Util.MessageMgr.DeviceState.ON, null);
                }
            }
        }
    }
}
