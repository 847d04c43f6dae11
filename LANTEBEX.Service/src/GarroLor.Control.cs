/*
 * Runs the hardware-control side of the service. OnStart_Control wires up registry watchers, WDDM
 * brightness events, per-processor CPU counters and the WLAN radio event, and OnStop_Control takes
 * the watchers and the sensor down. SetECO handles profile changes one at a time under ECOLock and
 * hands them to EnableECO or DisableECO. Those save the ECO-off state, then push radio,
 * touch-screen, LAN, power-scheme and brightness settings through the driver and the registry
 * profile. Brightness helpers use the WDDM interface on OS version 6.0 and later and the BIOS
 * driver otherwise or as well, sharing the cached BrightnessSteps. Other helpers read HDD
 * temperature from SMART data, set barcode power and pass on sensor rotation and debug events.
 */
using System;
using System.Management;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Security.Principal;
using LANTEBEX.WinAPI;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.Util;
using System.Windows.Forms;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        /// <summary>
        /// Must run before GetCurrentCpuUsage or the brightness helpers are used, since it creates
        /// CPUCounter, perfLastCpuUsageSampled and WddmBrightnessIf. Each block stands alone: if
        /// the WMI processor query throws, one-slot arrays are still created so the counter setup
        /// can go on.
        /// </summary>
        private void OnStart_Control()
        {
            LogInfo("OnStart_Control()");

            // Here for boot mode.
            _isSystemBootModeUefi = MiscAPI.IsSystemBootEFIMode();

            // Here for EC values
            _osdRegsWatcher = new RegWatcher(RegWatcher.REG_CATALOG.HKEY_LOCAL_MACHINE, @"SOFTWARE\LANTEBEX\OSD", true);
            // The OSD key is watched with the third argument true, while the radio key below
            // passes false; change notifications go to OsdRegsWatcher_OnTargetChanged.
            _osdRegsWatcher.OnTargetChanged += new RegWatcherEventHandler(OsdRegsWatcher_OnTargetChanged);
            _osdRegsWatcher.Start();

            // Here for RF Led
            if (Environment.OSVersion.Version.CompareTo(new Version(6, 2)) >= 0)
            {
                // Created only on OS version 6.2 or later; on older systems the field stays null,
                // which OnStop_Control checks before stopping it.
                _radioMgmtRegWatcher = new RegWatcher(RegWatcher.REG_CATALOG.HKEY_LOCAL_MACHINE, @"SYSTEM\CurrentControlSet\Control\RadioManagement\SystemRadioState", false);
                _radioMgmtRegWatcher.OnTargetChanged += new RegWatcherEventHandler(RadioMgmtRegWatcher_OnTargetChanged);
                _radioMgmtRegWatcher.Start();
            }

            // Here for brightness.
            WmiBrightnessObjectSkipped = LantebexReg.Osd.SkipSvcWmiBrightness;
            // When the registry flag asks to skip WMI brightness, WddmBrightnessIf stays null and
            // the brightness helpers fall back to the driver or return 0.
            if (WmiBrightnessObjectSkipped == false)
            {
                WddmBrightnessIf = new WddmSBI2();
            }
            if ((Environment.OSVersion.Version.CompareTo(new Version(6, 0)) >= 0) && (WddmBrightnessIf != null))
            {
                WddmBrightnessIf.BrightnessEvent += new WddmBrightnessEventHandler(WddmBrightnessIf_BrightnessEvent);
            }

            // Here for auto rotation
            AutoRotationSupport = LantebexReg.Osd.AutoRotationSupport;

            // Here for CPU Usage
            try
            {
                // Uses the first processor object that reports a count; a missing property or a
                // count of 0 ends up as 1, so there is at least one per-processor slot.
                uint logicalProcessors = 0;
                ManagementObjectSearcher Query = new ManagementObjectSearcher("SELECT NumberOfLogicalProcessors FROM Win32_Processor");
                ManagementObjectCollection QueryCollection = Query.Get();
                foreach (ManagementObject mo in QueryCollection)
                {
                    if (mo["NumberOfLogicalProcessors"] != null)
                    {
                        logicalProcessors = (uint)mo["NumberOfLogicalProcessors"];
                        break;
                    }
                }
                if (logicalProcessors == 0) logicalProcessors = 1;
                // One extra slot: index 0 holds the _Total counter and indexes 1..N hold the
                // logical processors. Example: 8 logical processors give arrays of length 9.
                CPUCounter = new PerformanceCounter[logicalProcessors + 1];
                perfLastCpuUsageSampled = new double[logicalProcessors + 1];
            }
            catch (Exception ex1)
            {
                // The fallback keeps both arrays non-null with only the _Total slot, so the setup
                // loop below and GetCurrentCpuUsage still have something to walk.
                CPUCounter = new PerformanceCounter[1];
                perfLastCpuUsageSampled = new double[1];
                LogInfo("Exception in OnStart_Control() -- \nStackTrace = " + ex1.StackTrace + "\nMessage = " + ex1.Message);
            }

            try
            {
                // "Processor Information" came with Windows 7; where it is missing (Vista, Mono)
                // the "Processor" category counts the same, its instances named "N".
                bool tIsProcInfo = PerformanceCounterCategory.Exists(@"Processor Information");
                string CATEG_PROCESSOR = tIsProcInfo ? @"Processor Information" : @"Processor";
                const string CNTR_UTLIZE = @"% Processor Time";
                if (CPUCounter.Length >= 1)
                {
                    // Created read-only (last argument true), since the service only samples these
                    // counters.
                    CPUCounter[0] = new PerformanceCounter(CATEG_PROCESSOR, CNTR_UTLIZE, @"_Total", true);
                    if (CPUCounter.Length > 1)
                    {
                        for (int i = 1; i < CPUCounter.Length; i++)
                        {
                            // Counter instances are named "0,N" (processor group 0, logical
                            // processor N). Array slot i maps to processor i-1 because slot 0
                            // holds "_Total". Example: with 4 logical processors, slots 1..4 use
                            // "0,0".."0,3"; in "Processor" they are "0".."3".
                            string counterInstName = string.Format(tIsProcInfo ? "0,{0}" : "{0}", i - 1);
                            CPUCounter[i] = new PerformanceCounter(CATEG_PROCESSOR, CNTR_UTLIZE, counterInstName, true);
                            // The first NextValue call on a rate counter only primes it and
                            // returns 0, so sampling here gives the later reading in
                            // GetCurrentCpuUsage an earlier point to measure from.
                            perfLastCpuUsageSampled[i] = Convert.ToDouble(CPUCounter[i].NextValue());
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                LogInfo(ex2.ToString());
            }

            // The on-board WLAN hardware ID, when found, is written to the OSD registry; the
            // radio-state event is hooked only on OS major version 6 and later.
            _wlanManager = new GuWifi();
            if (string.IsNullOrEmpty(_wlanManager.OnBoardWlanHwID) == false)
            {
                LantebexReg.Osd.WiFiModules = _wlanManager.OnBoardWlanHwID;
            }
            if (Environment.OSVersion.Version.Major >= 6)
            {
                _wlanManager.RadioStateChanged += _wlanManager_RadioStateChanged;
            }
        }

        /// <summary>
        /// Returns the shared perfLastCpuUsageSampled array itself, not a copy, so callers see
        /// values that a later sample overwrites. Index 0 is the _Total usage and index i is the
        /// usage of logical processor i-1.
        /// </summary>
        private double[] GetCurrentCpuUsage()
        {
            // Concurrent callers share one sampling pass under this lock instead of each advancing
            // the counters.
            lock (perfCpuUsageLock)
            {
                // Sample the counters again only after "perfSafeDeltaTime" (ms) has passed since the last sampling.
                if ((DateTime.UtcNow - perfCpuSampledLastTime).TotalMilliseconds > perfSafeDeltaTime)
                {
                    // Each NextValue result covers the time since the previous call, so the
                    // throttle stops fast polling from shrinking that interval. Example: with
                    // perfSafeDeltaTime 1000 and the last sample 400 ms ago, the cached values
                    // come back unchanged; at 1200 ms every counter is read again and the
                    // timestamp is reset.
                    for (int i = 0; i < CPUCounter.Length; i++)
                    {
                        perfLastCpuUsageSampled[i] = Convert.ToDouble(CPUCounter[i].NextValue());
                    }
                    perfCpuSampledLastTime = DateTime.UtcNow;
                }

                return perfLastCpuUsageSampled;
            }
        }

        /// <summary>
        /// Undoes the subscriptions and watchers set up by OnStart_Control; each field is
        /// null-checked before use because the watchers are created only under certain OS versions.
        /// </summary>
        private void OnStop_Control()
        {
            if ((Environment.OSVersion.Version.CompareTo(new Version(6, 2)) >= 0) && (WddmBrightnessIf != null))
            {
                // Removing a freshly created delegate works because delegate removal matches on
                // target and method, not on instance.
                WddmBrightnessIf.BrightnessEvent -= new WddmBrightnessEventHandler(WddmBrightnessIf_BrightnessEvent);
            }

            if (_guSensor != null)
            {
                _guSensor.Dispose();
            }

            if (_osdRegsWatcher != null)
            {
                _osdRegsWatcher.Stop();
            }

            if (_radioMgmtRegWatcher != null)
            {
                _radioMgmtRegWatcher.Stop();
                _radioMgmtRegWatcher.Dispose();
            }
        }

        /// <summary>
        /// Copies a brightness change reported by the WDDM interface into the BIOS backlight level.
        /// This happens only when smooth brightness is supported, IsWinVer6_2Above holds and the
        /// driver is connected.
        /// </summary>
        private void WddmBrightnessIf_BrightnessEvent(int BrightnessLevel)
        {
            if (IsSmoothBrightnessSupport && IsWinVer6_2Above() && LantebexDriver != null && LantebexDriver.IsDrvierConnected())
            {
                LantebexDriver.Bios.SetLcdBacklightLevel(BrightnessLevel);
            }
        }

        /// <summary>
        /// Always returns true; the radio logic decides what actually changes.
        /// </summary>
        private bool ToggleRFSwitch(bool on)
        {
            // Maps on to airplane mode off and off to airplane mode on: on=true gives 0, and 0 ==
            // 0 picks false; on=false gives 1, which picks true.
            _radioLogic.SetAirplaneMode((on ? 0 : 1) == 0 ? false : true);

            return true;
        }

        /// <summary>
        /// Entry point for ECO profile changes; ECOLock keeps an enable and a disable from
        /// interleaving their registry and hardware updates. Example: current profile 2 with new
        /// mode Eco_OFF calls DisableECO(); current profile Eco_OFF with new mode 3 calls
        /// EnableECO(3).
        /// </summary>
        private void SetECO(int mode)
        {
            lock (ECOLock)
            {
                LogInfo("SetECO() : current mode = " + LantebexReg.Eco.UsedProfile + "; new mode = " + mode);
                if (LantebexReg.Eco.UsedProfile == mode)
                {
                    // Asking for ECO off again on an OS before major version 6 still reruns
                    // CmdProxy with /PP so the power plan is applied again. Any other repeated
                    // request returns without touching hardware.
                    if ((mode == (int)LantebexReg.Eco.Mode.Eco_OFF) && (Environment.OSVersion.Version.Major < 6))
                    {
                        string[] args = new string[3] { MessageMgr.CommandSet.RUNEXE.ToString(), OsdDir + "CmdProxy.exe", "/PP" };
                        Handle_RUNEXE_Command(args);
                    }

                    return;
                }

                if (mode == (int)LantebexReg.Eco.Mode.Eco_OFF)
                {
                    DisableECO();
                }
                else
                {
                    EnableECO(mode);
                }
            }
        }

        /// <summary>
        /// The option picks the side effects. RestoreBrightnessLevel first saves the active power
        /// scheme into the Off profile when ECO is already off. LidOpen skips the brightness
        /// restore on major version 6 and later, and KeepBrightnessLevel always skips it. The Off
        /// profile in the registry supplies the radio, touch-screen, power-scheme and brightness
        /// values applied here.
        /// </summary>
        private void DisableECO(int option)
        {
            int old_mode = LantebexReg.Eco.UsedProfile;

            // Only when ECO is already off does the current plan become the saved Off scheme. On
            // systems before version 6, a negative error code from GetActiveUserPowerPlanPolicy
            // leaves the saved value as it was.
            if (option == (int)DisableEcoNextOption.RestoreBrightnessLevel)
            {
                if (old_mode == (int)LantebexReg.Eco.Mode.Eco_OFF)
                {
                    if (Environment.OSVersion.Version.Major >= 6)
                    {
                        LantebexReg.Eco.Off.PowerScheme.SettingGuid = VistaPowerScheme.GetActiveScheme().ToString();
                    }
                    else
                    {
                        int XpPowerPlanPolicyGuid = GetActiveUserPowerPlanPolicy();
                        LogInfo("DisableECO(1): Save XP power plan = " + XpPowerPlanPolicyGuid);
                        if (XpPowerPlanPolicyGuid >= 0)
                        {
                            ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Off.PowerScheme).Setting = XpPowerPlanPolicyGuid;
                        }
                    }
                }
            }

            // The profile is marked off before any hardware change, so anything reading
            // UsedProfile during the steps below already sees ECO off.
            LantebexReg.Eco.UsedProfile = (int)LantebexReg.Eco.Mode.Eco_OFF;

            _radioLogic.SwitchEco(LantebexReg.Eco.Off.WLan.Setting, LantebexReg.Eco.Off.WWan.Setting, LantebexReg.Eco.Off.Bluetooth.Setting);

            // Validity is checked on the profile being left (old_mode), while the status applied
            // comes from the Off profile.
            if (hasTouchScreen && ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Modes[old_mode].TouchScreen).ItemValid)
            {
                SetTouchScreen(LantebexReg.Eco.Off.TouchScreen.Status);
            }

            if (((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Off.Lan).ItemValid)
            {
                int PowerSysDev = 0x0;
                if (LantebexDriver.Bios.GetSysDevicePowerState(ref PowerSysDev))
                {
                    // Only when bit 0x10000 of the power state is set: the low 16 bits are kept
                    // and bit 0 is set. Example: 0x10002 is written back as 0x0003.
                    if ((PowerSysDev & 0x10000) != 0)
                    {
                        LantebexDriver.Bios.SetSysDevicePowerState((PowerSysDev & 0xFFFF) | 0x0001);
                    }
                }
            }

            if (Environment.OSVersion.Version.Major >= 6)
            {
                // On AoAc systems the saved Off scheme is applied every time. Otherwise it is
                // applied only when leaving an ECO profile, so disabling while already off leaves
                // the active scheme alone.
                if ((_sysPowerCap != null) && (_sysPowerCap.AoAc == true))
                {
                    VistaPowerScheme.SetActiveScheme(new Guid(LantebexReg.Eco.Off.PowerScheme.SettingGuid));
                }
                else
                {
                    if (old_mode != (int)LantebexReg.Eco.Mode.Eco_OFF)
                    {
                        LogInfo("DisableECO() - SetActiveScheme");
                        VistaPowerScheme.SetActiveScheme(new Guid(LantebexReg.Eco.Off.PowerScheme.SettingGuid));
                    }
                }
            }
            else
            {
                // Systems before version 6 apply the power plan through CmdProxy /PP. This is
                // skipped for RestoreBrightnessLevel and when OsdDir is null.
                if ((option != (int)DisableEcoNextOption.RestoreBrightnessLevel) && (OsdDir != null))
                {
                    string[] args = new string[3] { MessageMgr.CommandSet.RUNEXE.ToString(), OsdDir + "CmdProxy.exe", "/PP" };
                    Handle_RUNEXE_Command(args);
                }
            }

            // The Off-profile brightness is restored only when leaving an ECO profile. Example:
            // the parameterless DisableECO passes LidOpen on major version 6 and later, so the
            // restore is skipped there; on older systems it passes UserRequest and the restore
            // runs.
            if (old_mode != (int)LantebexReg.Eco.Mode.Eco_OFF)
            {
                if ((option != (int)DisableEcoNextOption.LidOpen) || (Environment.OSVersion.Version.Major < 6))
                {
                    if (option != (int)DisableEcoNextOption.KeepBrightnessLevel)
                    {
                        // A short pause comes between the power scheme work above and the
                        // brightness write.
                        Thread.Sleep(100);
                        SetBrightnessLevel(LantebexReg.Eco.Off.Brightness.Setting);
                    }
                }
            }

            // The driver is told ECO is off even when it already was.
            LantebexDriver.Bios.SetEcoState((int)LantebexReg.Eco.Mode.Eco_OFF);

            // Barcode power is worked out again after every profile change.
            if (hasBarCodeScanner)
            {
                InitialBarCodePower();
            }

            LogInfo("DisableECO() : UsedProfile = " + LantebexReg.Eco.UsedProfile);
        }

        /// <summary>
        /// The default disable path, used by SetECO and by the AC check in EnableECO; the option it
        /// passes depends only on the OS major version.
        /// </summary>
        private void DisableECO()
        {
            if (Environment.OSVersion.Version.Major >= 6)
            {
                DisableECO((int)DisableEcoNextOption.LidOpen);
            }
            else
            {
                DisableECO((int)DisableEcoNextOption.UserRequest);
            }
        }

        /// <summary>
        /// Switches to ECO profile new_mode. Coming from ECO off, it first saves brightness and
        /// power plan into the Off profile, then writes UsedProfile and applies the profile's
        /// radio, touch-screen, LAN, power-scheme and brightness settings. Ultra-ECO (UModeEnabled)
        /// overrides the profile: radios off, touch off, LAN off and a forced brightness. It ends
        /// by undoing the change when AC power is present.
        /// </summary>
        private void EnableECO(int new_mode)
        {
            SYSTEM_POWER_STATUS powerStatus;

            int old_mode = LantebexReg.Eco.UsedProfile;

            // State is saved only on the move out of ECO off; switching between ECO profiles keeps
            // the earlier saved state.
            if (old_mode == (int)LantebexReg.Eco.Mode.Eco_OFF)
            {
                // Save Light sensor
                if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn())
                {
                    LantebexDriver.Bios.SetLightSensorState(0x0);
                    LogInfo("EnableECO() -- turn off light sensor");
                }
                else if (hasSunlightReadable && IsSunLightReadableOn())
                {
                    // Turning sunlight-readable off is followed by reapplying the saved Off
                    // brightness. In the light-sensor branch above, the saved value is kept and
                    // not refreshed from hardware.
                    SetSunLightReadState(false);
                    SetBrightnessLevel(LantebexReg.Eco.Off.Brightness.Setting);
                    LogInfo("EnableECO() -- turn off sunlight readable");
                }
                else
                {
                    // Here, should not to apply brightness to hardware.
                    // getting the brightness from hardware directly.
                    LantebexReg.Eco.Off.Brightness.Setting = GetBrightnessLevel();
                }

                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // Save ECO off power scheme
                    LantebexReg.Eco.Off.PowerScheme.SettingGuid = VistaPowerScheme.GetActiveScheme().ToString();
                }
                else
                {
                    // we should write back power policy of user power plan, when use change it while in ECO OFF mode.
                    int ActivePowerPlanUserPolicy = GetActiveUserPowerPlanPolicy();
                    // A negative result is an error code and keeps the previously saved plan.
                    LogInfo("EnableECO(): Save XP power plan = " + ActivePowerPlanUserPolicy);
                    if (ActivePowerPlanUserPolicy >= 0)
                    {
                        ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Off.PowerScheme).Setting = ActivePowerPlanUserPolicy;
                    }
                }
            }

            // UsedProfile is written before any hardware step, so the registry already names the
            // new profile while those steps run.
            LantebexReg.Eco.UsedProfile = new_mode;

            // Ultra-ECO mode and its brightness level.
            bool isUltraECO = LantebexReg.Eco.Modes[new_mode].UModeEnabled;
            int ULevel = LantebexReg.Eco.Modes[new_mode].UModeBrLevel;
            // The driver gets 0x0101 for ultra-ECO and 0x0001 for a normal ECO profile.
            LantebexDriver.Bios.SetEcoState(isUltraECO ? 0x0101 : 0x0001);

            // Apply wireless radio settings.
            if (isUltraECO)
            {
                // Ultra-ECO turns WLAN, WWAN and Bluetooth off whatever the profile's radio
                // settings say.
                _radioLogic.SwitchEco(false, false, false);
            }
            else
            {
                _radioLogic.SwitchEco(LantebexReg.Eco.Modes[new_mode].WLan.Setting, LantebexReg.Eco.Modes[new_mode].WWan.Setting, LantebexReg.Eco.Modes[new_mode].Bluetooth.Setting);
            }

            // Update Quick Set RF value
            UpdateRFDeviceStatusOnRegistry();

            // Disable touch screen
            if (hasTouchScreen && ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Modes[new_mode].TouchScreen).ItemValid)
            {
                // Ultra-ECO forces the touch screen off; otherwise the profile's setting is
                // applied, in both cases only if the profile marks its touch-screen item valid.
                if (LantebexReg.Eco.Modes[new_mode].UModeEnabled)
                {
                    SetTouchScreen(false);
                }
                else
                {
                    SetTouchScreen(LantebexReg.Eco.Modes[new_mode].TouchScreen.Setting);
                }
            }

            // use the driver to get the all devices status.
            if (((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Modes[new_mode].Lan).ItemValid)
            {
                int SysDevPowerStatus = 0x0000;

                if (LantebexDriver.Bios.GetSysDevicePowerState(ref SysDevPowerStatus))
                {
                    // Example with 0x10002, where bit 0x10000 is set: LAN on in a normal profile
                    // writes 0x0003 (bit 0 set, upper bits dropped). Ultra-ECO or LAN off writes
                    // 0x0002, because & 0xFFFE also clears bit 0.
                    if ((SysDevPowerStatus & 0x10000) != 0)
                    {
                        if (LantebexReg.Eco.Modes[new_mode].UModeEnabled == false && LantebexReg.Eco.Modes[new_mode].Lan.Setting)
                        {
                            LantebexDriver.Bios.SetSysDevicePowerState((SysDevPowerStatus & 0xFFFF) | 0x0001);
                        }
                        else
                        {
                            LantebexDriver.Bios.SetSysDevicePowerState((SysDevPowerStatus & 0xFFFE) | 0x0000);
                        }
                    }
                }
            }

            // Power Scheme in this new feature.
            if (isUltraECO)
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // On AoAc systems the profile's own scheme is used even in ultra-ECO;
                    // otherwise ultra-ECO selects the built-in maximum power savings scheme.
                    if ((_sysPowerCap != null) && (_sysPowerCap.AoAc == true))
                    {
                        VistaPowerScheme.SetActiveScheme(new Guid(LantebexReg.Eco.Modes[new_mode].PowerScheme.SettingGuid));
                    }
                    else
                    {
                        LogInfo("EnableECO() -- SetActiveScheme(UECO)");
                        VistaPowerScheme.SetActiveScheme(LANTEBEX.WinAPI.Consts.GUID_MAX_POWER_SAVINGS);
                    }
                }
                else
                {
                    LogInfo("EnableECO() -- start to apply XP power plan.");
                    string[] args = new string[3] { MessageMgr.CommandSet.RUNEXE.ToString(), OsdDir + "CmdProxy.exe", "/PP" };
                    Handle_RUNEXE_Command(args);
                    LogInfo("EnableECO() -- complete to apply XP power plan.");
                }

                // Brightness is set on a pool thread that waits before applying ULevel, so
                // EnableECO returns without blocking; the object array carries the service
                // instance and the level.
                ThreadPool.QueueUserWorkItem(new WaitCallback(SetUECOBrightnessHandler),new object[] {this, ULevel});
                LogInfo(string.Format("EnableECO() -- UECO, force to adjust brightness"));
            }
            else
            {
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    if ((_sysPowerCap != null) && (_sysPowerCap.AoAc == true))
                    {
                        VistaPowerScheme.SetActiveScheme(new Guid(LantebexReg.Eco.Modes[new_mode].PowerScheme.SettingGuid));
                    }
                    else
                    {
                        LogInfo("EnableECO() -- SetActiveScheme");
                        //^ Sometime, Win7 power plan dialog dos not display active power scheme, it also does 
                        // not apply the brightness defined by the power plan scheme from WLAN on/off to correct 
                        // value. Therefore, set power scheme will not apply any brightness event.
                        VistaPowerScheme.SetActiveScheme(new Guid(LantebexReg.Eco.Modes[new_mode].PowerScheme.SettingGuid));
                        LogInfo("EnableECO() -- force to apply brightness to current power scheme");
                        // The returned level is thrown away; only the read itself, made after the
                        // scheme change, matters here.
                        LantebexDriver.Bios.GetLcdBacklightLevel();
                    }
                }
                else
                {
                    LogInfo("EnableECO() -- SetBrightnessLevel");
                    // Systems before version 6 set the profile brightness directly, then apply the
                    // power plan through CmdProxy when OsdDir is known.
                    SetBrightnessLevel(LantebexReg.Eco.Modes[new_mode].Brightness.Setting);
                    if (OsdDir != null)
                    {
                        LogInfo("EnableECO() -- start to apply XP power plan.");
                        string[] args = new string[3] { MessageMgr.CommandSet.RUNEXE.ToString(), OsdDir + "CmdProxy.exe", "/PP" };
                        Handle_RUNEXE_Command(args);
                        LogInfo("EnableECO() -- complete to apply XP power plan.");
                    }
                }
            }

            if (hasBarCodeScanner)
            {
                InitialBarCodePower();
            }

            LogInfo("EnableECO() : UsedProfile = " + LantebexReg.Eco.UsedProfile);

            //
            // Here for checking the AC LINE, if the AC is present, suspend or power button event happened 
            // while COMBI ECO is enabling. The OS will enable this ECO mode when resume, so we need to disable this 
            // event in here by AC is present check.
            //
            powerStatus = new SYSTEM_POWER_STATUS();
            
            // If AC power is online, the ECO profile just applied is rolled back through
            // DisableECO and clients get an ECO event with value 0 and the ACP option.
            // ACLineStatus is compared only with Online, so offline and unknown states keep ECO
            // on.
            WinAPIs.GetSystemPowerStatus(ref powerStatus);
            
            if ((SystemStatusFlag)powerStatus.ACLineStatus == SystemStatusFlag.Online)
            {
                LogInfo("EnableECO() : ACLine is present, do DisableECO()");
                DisableECO();
                PostMessageToClients(MsgMgrEvent.EventID.ECO, 0, MessageMgr.OptSet.ACP);
            }
        }

        /// <summary>
        /// Powers the touch screen through the BIOS and records the new state in
        /// UsedMode.TouchScreen.Status, which ToggleTouchScreen reads back. Returns false only when
        /// there is no touch screen; the results of the driver calls are not checked.
        /// </summary>
        private bool SetTouchScreen(bool on)
        {
            if (hasTouchScreen == false)
            {
                return false;
            }

            // string.Compare with length 4 compares only a prefix, so any ModelName starting with
            // those four characters takes this branch.
            if ((string.Compare(ModelName, 0, "E100", 0, 4) == 0) ||
                (string.Compare(ModelName, 0, "E110", 0, 4) == 0))
            {
                if (LantebexDriver.Ec.GetEcBaseAddress() == 0xe9bc)
                {
                    if (on)
                    {
                        LantebexDriver.Bios.SetTouchScreenPower(0x1);
                        LantebexReg.Eco.UsedMode.TouchScreen.Status = true;
                    }
                    else
                    {
                        LantebexDriver.Bios.SetTouchScreenPower(0x0);
                        LantebexReg.Eco.UsedMode.TouchScreen.Status = false;
                    }
                }
                else
                {
                    if (on)
                    {
                        LantebexDriver.Bios.SetTouchScreenPower(0x1);
                        LantebexReg.Eco.UsedMode.TouchScreen.Status = true;
                    }
                    else
                    {
                        LantebexDriver.Bios.SetTouchScreenPower(0x0);
                        LantebexReg.Eco.UsedMode.TouchScreen.Status = false;
                    }
                }
            }
            else if (string.Compare(ModelName, 0, "S400", 0, 4) == 0)
            {
                // While TS is powered off by EC, Touch LED also controled by EC and turns off to save power.
                if (on)
                {
                    LantebexDriver.Bios.SetTouchScreenPower(0x1);
                    LantebexReg.Eco.UsedMode.TouchScreen.Status = true;
                }
                else
                {
                    LantebexDriver.Bios.SetTouchScreenPower(0x0);
                    LantebexReg.Eco.UsedMode.TouchScreen.Status = false;
                }
            }
            else
            {
                if (on)
                {
                    LantebexDriver.Bios.SetTouchScreenPower(0x1);
                    // For models not named above, when the touch library is present and the switch
                    // is done by the software driver, _eetiTs is also enabled or disabled next to
                    // the BIOS power call.
                    LantebexReg.Eco.UsedMode.TouchScreen.Status = true;

                    // Here, recover the touch function from disabled to enabled.
                    if (touchScreenLibControlExist && touchScreenOnOffBySwDriver)
                    {
                        (_eetiTs as EetiTs).Enable();
                    }
                }
                else
                {
                    LantebexDriver.Bios.SetTouchScreenPower(0x0);
                    LantebexReg.Eco.UsedMode.TouchScreen.Status = false;

                    if (touchScreenLibControlExist && touchScreenOnOffBySwDriver)
                    {
                        (_eetiTs as EetiTs).Disable();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Flips the recorded status instead of reading hardware, so it depends on SetTouchScreen
        /// keeping the registry value in step.
        /// </summary>
        private bool ToggleTouchScreen()
        {
            if (LantebexReg.Eco.UsedMode.TouchScreen.Status)
            {
                return SetTouchScreen(false);
            }
            else
            {
                return SetTouchScreen(true);
            }
        }

        /// <summary>
        /// Returns the drive temperature from SMART vendor data, or 0 when none is found.
        /// isSmartHDD works as a latch: it is cleared before each query and set again only when a
        /// value is found. Once a query finds nothing or throws, later calls return 0 without
        /// querying WMI.
        /// </summary>
        private int GetHDDTemperature()
        {
            int tem = 0;

            if (isSmartHDD == false) return 0;

            isSmartHDD = false;  // Stays off unless a temperature is found below.

            try
            {
                ManagementObjectSearcher s = new ManagementObjectSearcher("root\\wmi", "Select SmartCapability,VendorSpecific from MSStorageDriver_ATAPISmartData");
                ManagementObjectCollection moc = s.Get();

                foreach (ManagementObject mo in moc)
                {
                    ushort smartCapability = (ushort)mo["SmartCapability"];
                    byte[] smartData = (byte[])mo["VendorSpecific"];

                    // Only the first drive whose SmartCapability has bit 0 set is examined; the
                    // outer loop breaks after it whether or not a value was found.
                    if ((smartCapability & 0x1) == 1)
                    {
                        // The vendor data is read as 30 entries of 12 bytes starting at offset 2;
                        // the entry whose first byte is 0xC2 supplies its byte at offset 5.
                        // Example: a match at i = 3 tests byte 38 and takes byte 43.
                        for (int i = 0; i < 30; i++)
                        {
                            if (smartData[2 + i * 12] == 0xC2)
                            {
                                tem = (int)smartData[2 + i * 12 + 5];
                                isSmartHDD = true;
                                break;
                            }
                        }

                        break;
                    }
                }

                moc.Dispose();
                s.Dispose();
            }
            catch (Exception ex)
            {
                LogInfo("Exception of get HDD temp: " + ex.Message);
            }

            return tem;
        }

        /// <summary>
        /// Reads the console user's CurrentPowerPolicy from HKEY_USERS on systems before version 6.
        /// A negative return names the step that stopped: -1 version 6 or later, -2 no user token,
        /// -3 token duplication, -4 token information, -5 no SID string, -6 registry read. Callers
        /// treat only values of 0 or more as a plan.
        /// </summary>
        private int GetActiveUserPowerPlanPolicy()
        {
            // For compatible with proxy.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                return -1;
            }

            UInt32 sessionId = WinAPIs.WTSGetActiveConsoleSessionId();
            IntPtr hUserToken;
            // The active console session's user token leads to that user's SID, and the SID names
            // the user's hive under HKEY_USERS.
            if (!WinAPIs.WTSQueryUserToken(sessionId, out hUserToken))
            {
                return -2;
            }

            const int MAXIMUM_ALLOWED = 0x02000000;
            IntPtr hPrimaryToken;
            if (!WinAPIs.DuplicateTokenEx(hUserToken,
                MAXIMUM_ALLOWED,
                IntPtr.Zero,
                SECURITY_IMPERSONATION_LEVEL.SecurityIdentification,
                TOKEN_TYPE.TokenPrimary,
                out hPrimaryToken))
            {
                LogInfo("GetActiveUserPowerPlanPolicy(): fail in DuplicateTokenEx()");
                WinAPIs.CloseHandle(hUserToken);
                return -3;
            }

            WinAPIs.CloseHandle(hUserToken);

            // 1024 bytes is the buffer handed to GetTokenInformation to hold the TOKEN_USER
            // structure and its SID.
            IntPtr sessionInfo = Marshal.AllocHGlobal(1024);
            int returned_length = 1024;
            if (!WinAPIs.GetTokenInformation(hPrimaryToken, TOKEN_INFORMATION_CLASS.TokenUser, sessionInfo, returned_length, out returned_length))
            {
                return -4;
            }

            TOKEN_USER tu = (TOKEN_USER)Marshal.PtrToStructure(sessionInfo, typeof(TOKEN_USER));
            string tuSID = null;
            WinAPIs.ConvertSidToStringSid(tu.User.Sid, ref tuSID);
            Marshal.FreeHGlobal(sessionInfo);
            WinAPIs.CloseHandle(hPrimaryToken);

            if (string.IsNullOrEmpty(tuSID))
            {
                return -5;
            }

            int ActivePowerPlanPolicy = 0;
            RegistryKey subkey = null;
            try
            {
                // CreateSubKey opens the key, creating it when absent. A missing value gives a
                // null string, which Convert.ToInt32 turns into 0; a non-numeric string throws and
                // yields -6.
                subkey = Registry.Users.CreateSubKey(@tuSID + "\\Control Panel\\PowerCfg", RegistryKeyPermissionCheck.ReadSubTree);
                string tmpGuid = (string)subkey.GetValue("CurrentPowerPolicy");
                ActivePowerPlanPolicy = Convert.ToInt32(tmpGuid);
                subkey.Close();
            }
            catch (Exception ex)
            {
                if (subkey != null)
                {
                    subkey.Close();
                }
                LogInfo("GetActiveUserPowerPlanPolicy() : " + ex.Message);
                return -6;
            }

            return ActivePowerPlanPolicy;
        }

        /// <summary>
        /// Returns the cached BrightnessSteps once it is positive. On version 6.0 and later the
        /// count comes from the WDDM interface's Levels and stays 0 while that interface is null.
        /// On older systems it comes from the BIOS when the driver is connected, otherwise 0.
        /// </summary>
        private int GetBrightnessSteps()
        {
            if (BrightnessSteps > 0)
            {
                return BrightnessSteps;
            }

            if (Environment.OSVersion.Version.CompareTo(new Version(6, 0)) >= 0)
            {
                if (WddmBrightnessIf != null)
                {
                    BrightnessSteps = WddmBrightnessIf.Levels;
                }
                return BrightnessSteps;
            }
            else
            {
                if (LantebexDriver.IsDrvierConnected())
                {
                    BrightnessSteps = LantebexDriver.Bios.GetLcdBacklightSteps();
                    return BrightnessSteps;
                }
                else if (Environment.OSVersion.Version.Major < 6)
                {
                    return 0;
                }
                else
                {
                    return BrightnessSteps;
                }
            }
        }

        /// <summary>
        /// Gives the current level from the WDDM interface on version 6.0 and later, from the BIOS
        /// on older systems with the driver connected, and 0 otherwise.
        /// </summary>
        private int GetBrightnessLevel()
        {
            if (Environment.OSVersion.Version.CompareTo(new Version(6, 0)) >= 0)
            {
                int tmpLevel = 0;
                if (WddmBrightnessIf != null)
                {
                    tmpLevel = WddmBrightnessIf.GetBrightnessLevel();
                }
                return tmpLevel;
            }
            else
            {
                if (LantebexDriver.IsDrvierConnected())
                    return LantebexDriver.Bios.GetLcdBacklightLevel();
            }

            return 0;
        }

        /// <summary>
        /// Raises brightness by about one sixteenth of the range. Manual adjustment first switches
        /// off the light sensor and sunlight-readable mode so they do not override the new level.
        /// </summary>
        private bool AdjustBrightnessUp()
        {
            if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn())
            {
                LantebexDriver.Bios.SetLightSensorState(0x0);
                LogInfo("Close light sensor by adjust brightness");
            }

            if (hasSunlightReadable && IsSunLightReadableOn())
            {
                SetSunLightReadState(false);
                LogInfo("Close sunlight readable by adjust brightness");
            }

            if (BrightnessSteps <= 0) BrightnessSteps = GetBrightnessSteps();

            // Example: 101 steps give 101/16 = 6 per press; 8 steps give 1 either way, through
            // Math.Max on version 6 and later or through the > 16 test before it.
            int step_size = Environment.OSVersion.Version.Major >= 6 ? Math.Max(BrightnessSteps / 16, 1) :
                   BrightnessSteps > 16 ? BrightnessSteps / 16 : 1;

            int Level = GetBrightnessLevel();
            Level += step_size;
            // Clamped to the top level BrightnessSteps - 1. Example: with 101 steps, level 98 + 6
            // = 104 becomes 100.
            Level = Level < BrightnessSteps ? Level : BrightnessSteps - 1;

            return SetBrightnessLevel(Level);
        }

        /// <summary>
        /// Mirrors AdjustBrightnessUp with the same step size, clamping at 0 instead of the top
        /// level and not logging the sensor changes.
        /// </summary>
        private bool AdjustBrightnessDown()
        {
            if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn())
            {
                LantebexDriver.Bios.SetLightSensorState(0x0);
            }

            if (hasSunlightReadable && IsSunLightReadableOn())
            {
                SetSunLightReadState(false);
            }

            if (BrightnessSteps <= 0) BrightnessSteps = GetBrightnessSteps();

            int step_size = Environment.OSVersion.Version.Major >= 6 ? Math.Max(BrightnessSteps / 16, 1) :
                 BrightnessSteps > 16 ? BrightnessSteps / 16 : 1;

            int Level = GetBrightnessLevel();
            Level -= step_size;
            Level = Level < 0 ? 0 : Level;

            return SetBrightnessLevel(Level);
        }

        /// <summary>
        /// On version 6.0 and later both the WDDM interface (when valid) and the BIOS are written,
        /// and the result is always true. On older systems the BIOS result is returned, and false
        /// is logged when the driver is not connected.
        /// </summary>
        private bool SetBrightnessLevel(int level)
        {
            if (Environment.OSVersion.Version.CompareTo(new Version(6, 0)) >= 0)
            {
                if ((WddmBrightnessIf != null) && WddmBrightnessIf.Valid)
                {
                    WddmBrightnessIf.SetBrightnessLevel(level);
                }
                if (LantebexDriver.IsDrvierConnected())
                {
                    LantebexDriver.Bios.SetLcdBacklightLevel(level);
                }
                return true;
            }
            else
            {
                if (LantebexDriver.IsDrvierConnected())
                {
                    LogInfo("Set brightness per ACPI BIOS");
                    return LantebexDriver.Bios.SetLcdBacklightLevel(level);
                }
            }

            LogInfo("Set brightness to level " + level + " failed");

            return false;
        }

        /// <summary>
        /// Reads the system device power word and records whether the isCamExist bit is set as
        /// BarcodeCfgType (1 or 0), returning the same test. When that bit is set, the
        /// isQRorBarCode bit is cleared, then set again only in GPAD power mode, and the word is
        /// written back only if that bit ends up set.
        /// </summary>
        private bool InitialBarCodePower()
        {
            bool BarCodeExist = false;

            if (LantebexDriver != null && LantebexDriver.IsDrvierConnected())
            {
                int SysDevPowerStatus = 0;
                int isCamExist = 0x2000000;
                int isQRorBarCode = 0x0200;

                LantebexDriver.Bios.GetSysDevicePowerState(ref SysDevPowerStatus);
                LogInfo(string.Format("GetSysDevicePowerState: {0:X}", SysDevPowerStatus));
                LantebexReg.GManager.PageConfig.BarcodeCfgType = (SysDevPowerStatus & isCamExist) == 0x0 ? 0 : 1;

                if ((SysDevPowerStatus & isCamExist) == 0x0)
                {
                    BarCodeExist = false;
                }
                else
                {
                    BarCodeExist = true;
                }

                if ((SysDevPowerStatus & isCamExist) != 0x0)
                {
                    int SysDevPowerControl = SysDevPowerStatus;
                    SysDevPowerControl &= ~isQRorBarCode;

                    if (LantebexReg.GManager.Barcode.PowerMode == (int)GUControlIf.GUControlWorkMode.GPAD)
                    {
                        SysDevPowerControl |= isQRorBarCode;
                    }

                    // Example: status 0x2000000 in GPAD mode writes 0x2000200; in any other mode
                    // the bit stays clear and nothing is written.
                    if ((SysDevPowerControl & isQRorBarCode) != 0x0)
                    {
                        LantebexDriver.Bios.SetSysDevicePowerState(SysDevPowerControl);
                    }
                }
            }

            return BarCodeExist;
        }

        /// <summary>
        /// Runs only when auto-rotation is enabled in the OSD registry. The orientation's integer
        /// value is appended to /R, so a value of 1 becomes /R1; cmdproxy is started once through
        /// RunAsWinLogon and once through the RUNEXE command handler.
        /// </summary>
        private void GuSensor_AutoRotatedCallbackHandler(GuSeneor.Orientation newState)
        {
            bool AutoRotationEnabled = LantebexReg.Osd.AutoRotateEn;
            if (AutoRotationEnabled)
            {
                if (isDbgDataPost) DebugDataPost(string.Format("Rotate: {0}", newState.ToString()));

                // Here call cmdproxy to rotate.
                //
                // NOTE:
                // Due to Win8 and Win7 service session working limit we should call this cmdproxy graphic
                // role in WinLogon process finally.
                //
                string exePath = OsdDir + "cmdproxy.exe";
                string parameter = "/R";
                RunAsWinLogon(exePath, parameter + (int)newState);

                //
                // and also call this in system thread once. (For applications.)
                //
                string[] args = new string[3] { MessageMgr.CommandSet.RUNEXE.ToString(), OsdDir + "cmdproxy.exe", "/R" + (int)newState };
                Handle_RUNEXE_Command(args);
            }
        }

        /// <summary>
        /// The sensor passes its payload as sender. A three-element float array is posted as x, y,
        /// z readings and any other length is ignored; a string is posted and also logged.
        /// </summary>
        private void GuSensor_DbgDataLogHandler(object sender, EventArgs e)
        {
            if (sender.GetType().Equals(typeof(float[])))
            {
                float[] list = sender as float[];
                if (list.Length != 3)
                {
                    return;
                }
                if (isDbgDataPost) DebugDataPost(string.Format("ACC3D Update Event: x:{0}, y:{1}, z:{2}", list[0], list[1], list[2]));
            }
            if (sender.GetType().Equals(typeof(string)))
            {
                if (isDbgDataPost) DebugDataPost((string)sender);
                LogInfo((string)sender, true);
            }
        }

        /// <summary>
        /// Pool-thread callback queued by EnableECO with an object array of the service and the
        /// ultra-ECO level. After a 500 ms wait it picks 10 when the WDDM interface has 100 or more
        /// levels, else 2, and a nonzero configured level replaces that. Example: 101 levels with
        /// level 0 give 10; level 30 gives 30. Any exception is swallowed.
        /// </summary>
        private void SetUECOBrightnessHandler(object sender)
        {
            try
            {
                GarroLor svc = (GarroLor)((object[])sender)[0];
                int level = (int)((object[])sender)[1];
                int tmpLevel = 0;

                Thread.Sleep(500);

                if (svc.WddmBrightnessIf != null && svc.WddmBrightnessIf.Levels >= 100)
                {
                    tmpLevel = 10;
                }
                else
                {
                    tmpLevel = 2;
                }

                //
                // A configured level overrides the default.
                //
                if (level != 0)
                {
                    tmpLevel = level;
                }

                svc.SetBrightnessLevel(tmpLevel);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles WLAN radio events only when the software-radio and airplane RF LED functions are
        /// both on. On version 6.2 and later with ECO WLAN on, the new state is stored in
        /// WlanSwRadioLastStatus.
        /// </summary>
        private void _wlanManager_RadioStateChanged(object sender, GuWifiEnevtArgs<bool> e)
        {
            bool RadioState = e.State;

            if (_functionWlanSwRadioOnly && _functionAirplaneRfLed && _radioLogic != null)
            {
                if (Environment.OSVersion.Version.CompareTo(new Version(6, 2)) >= 0 && _radioLogic.IsEcoWlanOn == true)
                {
                    WlanSwRadioLastStatus = RadioState;
                }

                // With a hardware WiFi switch, a background task polls every 3 seconds and turns
                // the software radio off whenever the switch is off and the radio reads on. It
                // stops once the RF switch reads on or the radio reads off. Example: switch off,
                // radio on: after 3 s the radio is set off, reads back off, and the loop exits.
                if (_isHardwareWiFiSwitchDesign)
                {
                    Task.Factory.StartNew(() =>
                    {
                        if (_functionWlanSwRadioOnly && _wlanManager != null && LantebexDriver != null)
                        {
                            //
                            // NOTE: On Win8.1 27.80 Building, it found if SW disable WIFI in switch off mode, 
                            //                                it will cause EC set HW switch at  0.
                            //
                            bool RfModuleRadioState = false;
                            bool wifiRadioState = true;

                            do
                            {
                                Thread.Sleep(3000);

                                RfModuleRadioState = LantebexDriver.Bios.IsRfSwitchOn();
                                if (RfModuleRadioState)
                                {
                                    break;
                                }

                                if ((wifiRadioState = _wlanManager.Radio) == true)
                                {
                                    _wlanManager.Radio = RfModuleRadioState;
                                    wifiRadioState = _wlanManager.Radio;
                                }
                            } while (wifiRadioState);
                        }
                    });
                }
            }
        }
    }
}
