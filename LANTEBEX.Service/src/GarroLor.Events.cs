using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using LANTEBEX.Util;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        /// <summary>
        /// Bluetooth stack of the M230: its Bluetooth state is read from the device manager only
        /// with the Toshiba stack; otherwise the radio counts as always on.
        /// </summary>
        private enum M230BTState
        {
            None,
            Toshiba
        }

        /// <summary>
        /// The OSD folder (OSD\Path) with a trailing backslash; the suite's programs live there.
        /// </summary>
        private string OsdDir;
        /// <summary>
        /// Cleared for good once no SMART temperature is found (GetHDDTemperature).
        /// </summary>
        private bool isSmartHDD = true;
        private bool isBattLidOpen;
        private bool isLcdPosTransSupport;
        private bool isDockPosTransSupport;
        /// <summary>
        /// Set when the system, not the firmware, steps the brightness; nothing sets it.
        /// </summary>
        private bool IsSmoothBrightnessSupport;
        private M230BTState hasM230BT;
        private string M230BTHWID;

        #region Helpers

        private bool IsWinVer6_1()
        {
            return Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1;
        }

        private bool IsWinVer6_2Above()
        {
            return Environment.OSVersion.Version.CompareTo(new Version(6, 2)) >= 0;
        }

        /// <summary>
        /// Sunlight-readable mode as the service last set it; the firmware is told each change.
        /// Resume starts from off.
        /// </summary>
        private bool IsSunLightReadableOn()
        {
            return _isLocalSLRState;
        }

        private void SetSunLightReadState(bool on)
        {
            _isLocalSLRState = on;
            if (LantebexDriver != null && LantebexDriver.IsDrvierConnected())
            {
                LantebexDriver.Bios.SetSunLightReadState(on ? 1 : 0);
            }
        }

        /// <summary>
        /// A program name without a folder is one of the suite's programs in the OSD folder.
        /// </summary>
        private string GetProgramPath(string program)
        {
            program = program.Trim();
            if (OsdDir != null && program.IndexOf('\\') < 0)
            {
                return OsdDir + program;
            }
            return program;
        }

        /// <summary>
        /// After delay ms, starts the programs listed in OSD\AutoLaunch (separated by ';', each
        /// "program [arguments]") in the console user's session.
        /// </summary>
        private void AutoLauncher(int delay)
        {
            if (delay > 0)
            {
                Thread.Sleep(delay);
            }

            string tAutoLaunch = LantebexReg.Osd.AutoLaunch;
            if (string.IsNullOrEmpty(tAutoLaunch))
            {
                return;
            }

            foreach (string tEntry in tAutoLaunch.Split(';'))
            {
                string tCommand = tEntry.Trim();
                if (tCommand.Length == 0)
                {
                    continue;
                }
                int tSpace = tCommand.IndexOf(' ');
                string[] tokens = new string[3] { MessageMgr.CommandSet.RUNAS.ToString(),
                    tSpace < 0 ? tCommand : tCommand.Substring(0, tSpace),
                    tSpace < 0 ? "" : tCommand.Substring(tSpace + 1) };
                LogInfo("AutoLauncher: " + Handle_RUNAS_Command(tokens));
            }
        }

        /// <summary>
        /// Starts exe with the token of the console session's winlogon: it runs as the system in
        /// the user's session, where it may change the display.
        /// </summary>
        private void RunAsWinLogon(string exe, string args)
        {
            const uint TOKEN_DUPLICATE = 0x0002;
            uint tSessionId = WinAPIs.WTSGetActiveConsoleSessionId();

            foreach (Process tWinLogon in Process.GetProcessesByName("winlogon"))
            {
                if ((uint)tWinLogon.SessionId != tSessionId)
                {
                    continue;
                }

                IntPtr tToken;
                if (!WinAPIs.OpenProcessToken(tWinLogon.Handle, TOKEN_DUPLICATE, out tToken))
                {
                    LogInfo("RunAsWinLogon(): OpenProcessToken failed with error #" + Marshal.GetLastWin32Error());
                    return;
                }

                IntPtr tPrimaryToken;
                if (WinAPIs.DuplicateTokenEx(tToken, 0x02000000, IntPtr.Zero, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, TOKEN_TYPE.TokenPrimary, out tPrimaryToken))
                {
                    STARTUPINFO tStartInfo = new STARTUPINFO();
                    tStartInfo.lpDesktop = "WinSta0\\Default";
                    tStartInfo.cb = Marshal.SizeOf(tStartInfo);
                    PROCESS_INFORMATION tProcessInfo = new PROCESS_INFORMATION();

                    if (WinAPIs.CreateProcessAsUser(tPrimaryToken, null, "\"" + exe + "\" " + args, IntPtr.Zero, IntPtr.Zero, false, 0x00000020, IntPtr.Zero, null, ref tStartInfo, ref tProcessInfo))
                    {
                        WinAPIs.CloseHandle(tProcessInfo.hProcess);
                        WinAPIs.CloseHandle(tProcessInfo.hThread);
                    }
                    else
                    {
                        LogInfo("RunAsWinLogon(): CreateProcessAsUser failed with error #" + Marshal.GetLastWin32Error());
                    }
                    WinAPIs.CloseHandle(tPrimaryToken);
                }
                WinAPIs.CloseHandle(tToken);
                return;
            }
        }

        private ManagementEventWatcher _devArrivalWatcher;

        /// <summary>
        /// On the models with optical-drive power saving, a device arrival (a drive that was
        /// powered, or a disc) starts the drive check.
        /// </summary>
        private void RegisterDeviceChangeNotify()
        {
            if (IsOspsModel() == false)
            {
                return;
            }

            try
            {
                _devArrivalWatcher = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2"));
                _devArrivalWatcher.EventArrived += new EventArrivedEventHandler(DevArrivalWatcher_EventArrived);
                _devArrivalWatcher.Start();
            }
            catch (Exception ex)
            {
                LogInfo("RegisterDeviceChangeNotify() : " + ex.Message);
            }
        }

        private void DevArrivalWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            if (LantebexDriver != null)
            {
                StartOspsCheck();
            }
        }

        private bool IsOspsModel()
        {
            return string.Compare(ModelName, 0, "B300", 0, 4, true) == 0 ||
                   string.Compare(ModelName, 0, "B320", 0, 4, true) == 0;
        }

        /// <summary>
        /// The quick-set pages show the radios from the Status values of the ECO profile in use.
        /// </summary>
        private void UpdateRFDeviceStatusOnRegistry()
        {
            LantebexReg.Eco.UsedMode.WLan.Status = hasWLAN && LantebexDriver.Bios.IsWlanOn();
            LantebexReg.Eco.UsedMode.WWan.Status = hasWWAN && LantebexDriver.Bios.IsWwanOn();
            LantebexReg.Eco.UsedMode.Bluetooth.Status = hasBT && LantebexDriver.Bios.IsBtOn();
        }

        #endregion

        #region Timer, thread-pool and watcher callbacks

        /// <summary>
        /// Gives the active power scheme back the low-battery action that the battery-low
        /// shutdown event replaced.
        /// </summary>
        private void RestoreLowPowerActionTimer_Tick(object state)
        {
            if (OriginalBattLowActIndex >= 0)
            {
                VistaPowerScheme.SetLowBatteryAction(OriginalBattLowActIndex);
                LogInfo("Low battery action restored: " + OriginalBattLowActIndex);
                OriginalBattLowActIndex = -1;
            }
        }

        /// <summary>
        /// Gives the touch controller back the finger/glove mode stored in OSD\TsmcData.
        /// </summary>
        private void TouchScreenRestoreConfigDispatch(object state)
        {
            byte[] tConfig = LantebexReg.Osd.TouchScreenCfgBin;
            if (_eetiTs != null && tConfig != null && tConfig.Length >= 4)
            {
                int tMode = _eetiTs.RestoreSettings(BitConverter.ToInt32(tConfig, 0));
                LogInfo("TouchScreen mode restored: " + tMode);
            }
        }

        /// <summary>
        /// The same after a controller reset, once the controller is back (3 s).
        /// </summary>
        private void TouchScreenDelayConfigDispatch(object state)
        {
            Thread.Sleep(3000);
            TouchScreenRestoreConfigDispatch(state);
        }

        /// <summary>
        /// Reads the convertible's position and hands it to the platform state.
        /// </summary>
        private void CheckScreenConvertableState(object state)
        {
            bool tIsSlateMode = LantebexDriver.Bios.IsSlateMode();
            LogInfo("CheckScreenConvertableState() -- slate = " + tIsSlateMode);
            if (isLcdPosTransSupport && _platformState != null)
            {
                _platformState.SystemMode = tIsSlateMode ? PlatformState.SYSTEM_MODE.SLATE : PlatformState.SYSTEM_MODE.LAPTOP;
            }
        }

        /// <summary>
        /// Applies the antenna configuration again once the radios have settled (5 s).
        /// </summary>
        private void AntDelayChkThreadHandler(object state)
        {
            Thread.Sleep(5000);
            Handle_APPANTCONF_Command();
        }

        /// <summary>
        /// Models with their own rotation sensor: once the sensor platform is up (5 s), the
        /// sensor is opened and rotates the screen while auto rotation is on and the tablet is in
        /// slate mode.
        /// </summary>
        private void AuxAutoRotateDelayInitial(object state)
        {
            Thread.Sleep(5000);

            _guSensor = new GuSeneor();
            _guSensor.AutoRotated += new GuSeneor.AutoRotationHandler(GuSensor_AutoRotatedCallbackHandler);
            _guSensor.DbgDataLog += new EventHandler(GuSensor_DbgDataLogHandler);
            _auxAutoRotated = true;

            if (LantebexReg.Osd.AutoRotateEn && LantebexDriver.Bios.IsSlateMode())
            {
                _guSensor.AutoRotationStart();
            }
        }

        /// <summary>
        /// The service rotates the screen itself on these convertibles, so the Intel graphics
        /// hot keys, which rotate it too, are turned off.
        /// </summary>
        private void PatchIntelGfxService(object state)
        {
            try
            {
                using (Microsoft.Win32.RegistryKey tKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Intel\Display\igfxcui\HotKeys", true))
                {
                    if (tKey != null)
                    {
                        tKey.SetValue("Enable", 0, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                LogInfo("PatchIntelGfxService() : " + ex.Message);
            }
        }

        /// <summary>
        /// Something under OSD changed. The values are read where they are used, except the
        /// debug-log switch, which is kept.
        /// </summary>
        private void OsdRegsWatcher_OnTargetChanged(object sender, EventArgs e)
        {
            isLogInfo = (LantebexReg.Osd.ServiceDebugLog != 0);
        }

        /// <summary>
        /// The system radio state (airplane mode) changed: the RF LED follows it, as in the radio
        /// callbacks.
        /// </summary>
        private void RadioMgmtRegWatcher_OnTargetChanged(object sender, EventArgs e)
        {
            if (LantebexDriver != null && _functionWlanSwRadioOnly && _functionAirplaneRfLed && _isHardwareWiFiSwitchDesign == false)
            {
                Boolean is_sys_RF_ON = (SystemReg.SystemRadioState == 0) ? false : true;
                LantebexDriver.Bios.SetRfSwitchState(is_sys_RF_ON ? 0 : 1);
            }
        }

        #endregion

        #region Hardware events

        /// <summary>
        /// Fn+F1, the WLAN key: WLAN is switched over.
        /// </summary>
        private void Handle_Lantebex_FnF1_Event()
        {
            if (hasWLAN == false)
            {
                PostMessageToClients(MsgMgrEvent.EventID.WLAN, MessageMgr.DeviceState.NONE, null);
                return;
            }
            _radioLogic.SwitchWlanState(!LantebexDriver.Bios.IsWlanOn());
            PostMessageToClients(MsgMgrEvent.EventID.WLAN, LantebexDriver.Bios.IsWlanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }

        /// <summary>
        /// Fn+F12, the GPS key: GPS is switched over.
        /// </summary>
        private void Handle_Lantebex_FnF12_Event()
        {
            if (hasGPS == false)
            {
                PostMessageToClients(MsgMgrEvent.EventID.GPS, MessageMgr.DeviceState.NONE, null);
                return;
            }
            LantebexDriver.Bios.SetGpsState(!LantebexDriver.Bios.IsGpsOn());
            PostMessageToClients(MsgMgrEvent.EventID.GPS, LantebexDriver.Bios.IsGpsOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }

        /// <summary>
        /// The RF switch moved. Where the service keeps the switch itself (airplane mode), the
        /// event switches it over.
        /// </summary>
        private void Handle_Lantebex_RFSwitch_Event()
        {
            MessageMgr.DeviceState tState;
            if (functionOverwriteRfSwitchToNone)
            {
                ToggleRFSwitch(_radioLogic.IsAirplaneOn);
                tState = _radioLogic.IsAirplaneOn ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;
            }
            else if (hasRFSwitch)
            {
                tState = LantebexDriver.Bios.IsRfSwitchOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            }
            else
            {
                tState = MessageMgr.DeviceState.NONE;
            }
            PostMessageToClients(MsgMgrEvent.EventID.RFSwitch, tState, null);
        }

        /// <summary>
        /// Hardware Wi-Fi switch (A140): the radio logic is applied again, and its callback keeps
        /// WLAN off while the switch is off.
        /// </summary>
        private void Handle_WiFi_Switch_OnOff(bool on)
        {
            LogInfo("Handle_WiFi_Switch_OnOff(" + on + ")");
            _radioLogic.SetSetting(_radioLogic.GetByteRawSettings(), true);
            PostMessageToClients(MsgMgrEvent.EventID.WLAN, LantebexDriver.Bios.IsWlanOn() ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }

        /// <summary>
        /// The always-on-connect key (TSR); the client answers it.
        /// </summary>
        private void Handle_Lantebex_TSRAOOC_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.TSRAOOCEcho, 1, null);
        }

        /// <summary>
        /// The display-output key; the display is switched by the client.
        /// </summary>
        private void Handle_Lantebex_DisplayOutput_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.DisplayEx, 1, null);
        }

        /// <summary>
        /// The light-sensor key switches the sensor over. Switching it on ends sunlight-readable
        /// mode, or ECO; switching it off brings back the ECO-off brightness unless brRestore is
        /// false.
        /// </summary>
        private void Handle_Lantebex_LightSensor_Event(bool brRestore = true)
        {
            if (hasLightSensor == false)
            {
                PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.NONE, null);
                return;
            }

            if (LantebexDriver.Bios.IsLightSensorOn())
            {
                LantebexDriver.Bios.SetLightSensorState(0);
                if (brRestore)
                {
                    SetBrightnessLevel(LantebexReg.Eco.Off.Brightness.Setting);
                }
                PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.OFF, null);
            }
            else
            {
                if (hasSunlightReadable && IsSunLightReadableOn())
                {
                    SetSunLightReadState(false);
                }
                else if (LantebexReg.Eco.UsedProfile != 0)
                {
                    SetECO(0);
                    LantebexDriver.Bios.SetLightSensorState(1);
                    PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.ON, MessageMgr.OptSet.ECO0);
                    return;
                }
                LantebexDriver.Bios.SetLightSensorState(1);
                PostMessageToClients(MsgMgrEvent.EventID.LightSensor, MessageMgr.DeviceState.ON, null);
            }
        }

        /// <summary>
        /// The ECO key: the client offers the ECO profiles, starting from the one in use.
        /// </summary>
        private void Handle_Lantebex_ECO_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.ECO, LantebexReg.Eco.UsedProfile, null);
        }

        /// <summary>
        /// Programmable button n (1-5); the client runs what OSD\QuickButtons assigns to it.
        /// </summary>
        private void Handle_Lantebex_ProgButton_Event(int button)
        {
            PostMessageToClients(MsgMgrEvent.EventID.ProgButton, button, null);
        }

        /// <summary>
        /// The battery is too low to go on: the low-battery action of the active power scheme
        /// becomes shut down (3), and the action it had is kept to be restored after resume.
        /// </summary>
        private void Handle_Lantebex_BatteryLowShutdown_Event()
        {
            int tOriginal = VistaPowerScheme.SetLowBatteryAction(3);
            if (OriginalBattLowActIndex < 0)
            {
                OriginalBattLowActIndex = tOriginal;
            }
            LogInfo("BatteryLowShutdown: low battery action was " + tOriginal);
        }

        private void Handle_Lantebex_BatteryLidOpen_Event()
        {
            isBattLidOpen = true;
            PostMessageToClients(MsgMgrEvent.EventID.BatteryLid, MessageMgr.DeviceState.ON, null);
        }

        private void Handle_Lantebex_BatteryLidClose_Event()
        {
            isBattLidOpen = false;
            PostMessageToClients(MsgMgrEvent.EventID.BatteryLid, MessageMgr.DeviceState.OFF, null);
        }

        private void Handle_Lantebex_Test_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.Message, "Test event", null);
        }

        /// <summary>
        /// The dock button: clients and the platform state learn whether the tablet is docked.
        /// </summary>
        private void Handle_Lantebex_DOCKING_Event()
        {
            bool tIsDockingIn = LantebexDriver.Bios.IsDockingIn();
            if (isDockPosTransSupport && _platformState != null)
            {
                _platformState.DockingState = tIsDockingIn ? PlatformState.DOCK_MODE.DOCKING : PlatformState.DOCK_MODE.UNDOCKED;
            }
            PostMessageToClients(MsgMgrEvent.EventID.Docking, tIsDockingIn ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }

        /// <summary>
        /// The keypad-lock key.
        /// </summary>
        private void Handle_Lantebex_KEYPAD_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.Lockkey, MessageMgr.DeviceState.ON, MessageMgr.DeviceState.NONE);
        }

        /// <summary>
        /// The rotation key: the client rotates the screen (custom key 4, as SIMULATE ROTSCR).
        /// </summary>
        private void Handle_Lantebex_RotateRequest()
        {
            PostMessageToClients(MsgMgrEvent.EventID.CustomKey, 4, -1);
        }

        /// <summary>
        /// The battery is too warm; clients get the main battery's temperature.
        /// </summary>
        private void Handle_Lantebex_BatteryWarm_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.BatteryWarm, LantebexDriver.Ec.GetBatt_Temperature((byte)BatteryIndex.QMainBattery), null);
        }

        /// <summary>
        /// The vehicle (extra) power runs low.
        /// </summary>
        private void Handle_Lantebex_ExtraPowerAlert_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.CarLowVoltage, MessageMgr.DeviceState.ON, MessageMgr.DeviceState.OFF);
        }

        /// <summary>
        /// The ignition was switched off; only reported while ignition control is enabled.
        /// </summary>
        private void Handle_Lantebex_ExtraPowerButton_Event()
        {
            if (LantebexReg.GManager.Ignition.Enabled)
            {
                PostMessageToClients(MsgMgrEvent.EventID.IgnitionOff, MessageMgr.DeviceState.ON, MessageMgr.DeviceState.OFF);
            }
        }

        /// <summary>
        /// The touch-screen key switches the touch screen over.
        /// </summary>
        private void Handle_TouchScreen_Event()
        {
            if (hasTouchScreen == false)
            {
                PostMessageToClients(MsgMgrEvent.EventID.TouchScreen, MessageMgr.DeviceState.NONE, null);
                return;
            }
            ToggleTouchScreen();
            PostMessageToClients(MsgMgrEvent.EventID.TouchScreen, LantebexReg.Eco.UsedMode.TouchScreen.Status ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF, null);
        }

        private void Handle_TouchPad_Event()
        {
            int tTouchPadState = 0;
            if (LantebexDriver.Bios.GetTouchPadState(ref tTouchPadState) == true)
            {
                PostMessageToClients(MsgMgrEvent.EventID.TouchPad, ((tTouchPadState & 0xff) == 0) ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON, null);
            }
        }

        private void Handle_NightVision_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.NightVision, MessageMgr.DeviceState.ON, null);
        }

        private void Handle_Blackout_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.BlackOut, MessageMgr.DeviceState.ON, null);
        }

        private void Handle_CameraShutter_Event()
        {
            PostMessageToClients(MsgMgrEvent.EventID.Message, "Camera shutter", null);
        }

        /// <summary>
        /// The scanner trigger: a scanner in first-activation power mode is powered now.
        /// </summary>
        private void Handle_BarcodeTrigger_Event()
        {
            if (hasBarCodeScanner && LantebexReg.GManager.Barcode.PowerMode == (int)LantebexReg.GManager.Barcode.PWRMODE_SETTING.FirstActOn)
            {
                int tSysDevPowerStatus = 0;
                if (LantebexDriver.Bios.GetSysDevicePowerState(ref tSysDevPowerStatus))
                {
                    LantebexDriver.Bios.SetSysDevicePowerState(tSysDevPowerStatus | 0x0200);
                }
            }
        }

        /// <summary>
        /// Optical-drive power saving (B300/B320): the drive is powered when its door is used and
        /// checked OSPS_Timer_Interval later.
        /// </summary>
        private void Handle_OddDoor_Event()
        {
            if (IsOspsModel() == false)
            {
                return;
            }

            LantebexDriver.Bios.SetODDPower(1);
            StartOspsCheck();
        }

        private void StartOspsCheck()
        {
            if (isOSPS_Checking)
            {
                return;
            }

            isOSPS_Checking = true;
            if (OSPSTimer == null)
            {
                OSPSTimer = new System.Threading.Timer(new TimerCallback(OSPSTimer_Tick));
            }
            OSPSTimer.Change(OSPS_Timer_Interval, Timeout.Infinite);
        }

        /// <summary>
        /// On battery, a drive with no disc in it is powered off.
        /// </summary>
        private void OSPSTimer_Tick(object state)
        {
            try
            {
                SYSTEM_POWER_STATUS tPowerStatus = new SYSTEM_POWER_STATUS();
                WinAPIs.GetSystemPowerStatus(ref tPowerStatus);
                if (tPowerStatus.ACLineStatus != 1 && MiscAPI.CheckODDExist() != 2 && LantebexDriver != null)
                {
                    LantebexDriver.Bios.SetODDPower(0);
                    LogInfo("OSPS: ODD powered off");
                }
            }
            catch (Exception ex)
            {
                LogInfo("OSPS: " + ex.Message);
            }
            isOSPS_Checking = false;
        }

        #endregion

        #region Commands called by the service itself

        /// <summary>
        /// Starts a program in the console user's session, as RUNEXE does; a name without a folder
        /// is one of the suite's programs in the OSD folder.
        /// </summary>
        string Handle_RUNAS_Command(string[] tokens)
        {
            string[] tRunTokens = (string[])tokens.Clone();
            if (tRunTokens.Length >= 2 && tRunTokens[1].Trim().Length > 0)
            {
                tRunTokens[1] = GetProgramPath(tRunTokens[1]);
            }
            return Handle_RUNEXE_Command(tRunTokens);
        }

        /// <summary>
        /// Starts a program as the service's own account (the system).
        /// </summary>
        string Handle_RUNAS_Command2(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.RUNAS2);

            if (tokens.Length < 2 || tokens[1].Trim().Length <= 0)
            {
                ret.flag = 0x0000;
                ret.msg = "No exe file specified";
                return MessageMgr.GenReturnStr(ret);
            }

            string tExe = GetProgramPath(tokens[1]);
            ProcessStartInfo tStartInfo = new ProcessStartInfo(tExe, String.Join(" ", tokens, 2, tokens.Length - 2));
            tStartInfo.UseShellExecute = false;
            tStartInfo.WorkingDirectory = Path.GetDirectoryName(tExe);
            try
            {
                Process.Start(tStartInfo);
                ret.msg = "'" + tExe + "' is launched with system privilege";
            }
            catch (Exception ex)
            {
                ret.flag = 0x0000;
                ret.msg = "Start '" + tExe + "' failed: " + ex.Message;
            }

            return MessageMgr.GenReturnStr(ret);
        }

        /// <summary>
        /// ON/OFF: auto rotation (OSD\AutoRotateEn), started or stopped at once on models with
        /// their own rotation sensor.
        /// </summary>
        string Handle_SAUTOROTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SAUTOROTATE);

            MessageMgr.DeviceState tState = tokens.Length < 2 ? MessageMgr.DeviceState.ERR : MessageMgr.GetDevicState(tokens[1]);
            if (tState == MessageMgr.DeviceState.ON)
            {
                LantebexReg.Osd.AutoRotateEn = true;
                if (_guSensor != null)
                {
                    _guSensor.AutoRotationStart();
                }
            }
            else if (tState == MessageMgr.DeviceState.OFF)
            {
                LantebexReg.Osd.AutoRotateEn = false;
                if (_guSensor != null)
                {
                    _guSensor.AutoRotationStop();
                }
            }
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
                return MessageMgr.GenReturnStr(ret);
            }

            ret.ds1 = LantebexReg.Osd.AutoRotateEn ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            return MessageMgr.GenReturnStr(ret);
        }

        /// <summary>
        /// Puts the radios on the external antennas chosen in GManager\ExternalAntenna. The
        /// antenna pages 1 to 3 switch the external antennas on and off (Enabled); page 4 has no
        /// such switch outside pass-through, there the chosen radios alone are the setup.
        /// </summary>
        string Handle_APPANTCONF_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.APPANTCONF);

            _antennaLogic.Apply(LantebexReg.GManager.PageConfig.AntennaFuncType > 3 || LantebexReg.GManager.ExternalAntenna.Enabled);

            return MessageMgr.GenReturnStr(ret);
        }

        /// <summary>
        /// Pass-through antenna (ExtAnt, GManager): ON puts every radio on its internal antenna,
        /// OFF on the custom pass-through antennas chosen in GManager\ExternalAntenna, no argument
        /// switches between the two. NONE (GManager's apply) and a call by the service itself
        /// (tokens null) apply the state saved in GManager\ExternalAntenna\Enabled. ds1 answers
        /// OFF while the custom pass-through is in use, else ON.
        /// </summary>
        string Handle_APPANTCONFPT_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.APPANTCONFPT);

            bool tExternal;
            if (tokens == null || (tokens.Length >= 2 && MessageMgr.GetDevicState(tokens[1]) == MessageMgr.DeviceState.NONE))
            {
                tExternal = LantebexReg.GManager.ExternalAntenna.Enabled;
            }
            else if (tokens.Length < 2)
            {
                tExternal = !LantebexReg.GManager.ExternalAntenna.Enabled;
            }
            else
            {
                switch (MessageMgr.GetDevicState(tokens[1]))
                {
                    case MessageMgr.DeviceState.ON:
                        tExternal = false;
                        break;
                    case MessageMgr.DeviceState.OFF:
                        tExternal = true;
                        break;
                    default:
                        ret.flag = 0x0000;
                        ret.msg = "Wrong parameter";
                        return MessageMgr.GenReturnStr(ret);
                }
            }

            _antennaLogic.Apply(tExternal);
            ret.ds1 = _antennaLogic.ExternalPath ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;

            return MessageMgr.GenReturnStr(ret);
        }

        /// <summary>
        /// The microphone-array mode is stored by GManager (GManager\MicArray\MicMode); the driver
        /// has no call for it, so the service only logs it.
        /// </summary>
        string Handle_APPMICCONF_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.APPMICCONF);

            LogInfo("APPMICCONF: MicMode = " + LantebexReg.GManager.MicArray.MicMode);

            return MessageMgr.GenReturnStr(ret);
        }

        /// <summary>
        /// Ignition control (GManager\Ignition\Enabled) is the firmware's extra-power setting.
        /// </summary>
        string Handle_APPIGNCONF_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.APPIGNCONF);

            LantebexDriver.Bios.SetExtraPowerConfig(LantebexReg.GManager.Ignition.Enabled ? 1 : 0);

            return MessageMgr.GenReturnStr(ret);
        }

        #endregion
    }
}
