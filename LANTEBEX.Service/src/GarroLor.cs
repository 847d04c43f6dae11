/*
 * Runs a Windows service that, on start, reads the model and board names and registry options. It
 * then starts one main thread that brings up the subsystems, launches the client processes and
 * spends the rest of its life forwarding queued messages to clients until told to stop. Any thread
 * can call PostMessageToClients, which adds to MessagePool and sets MainThreadPostMsgEvent; the
 * main thread sends one message per wake-up. Power events drive suspend and resume: suspend sets
 * MainThreadSuspendEvent, pauses polling, saves radio settings and disposes the driver, and resume
 * recreates the driver, reapplies hardware state and clears the event. OnStop kills the client
 * processes, disposes timers and signals the main thread, which tears the subsystems down.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.ServiceProcess;
using System.Threading;
using System.Management;
using System.Diagnostics;

using LANTEBEX.Util;
using Mtclwch = LANTEBEX.Util.Mtclwch;
using Port = System.IO.Ports;

using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.WinAPI;


namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        /// <summary>
        /// Major OS version threshold; OnSessionChange and OnShutdown take their older power-plan
        /// and ECO paths only when the running major version is below it.
        /// </summary>
        private const int VistaMajorNumber = 6;
        /// <summary>
        /// Period in milliseconds for the OSPS timer: 30000 ms is 30 seconds.
        /// </summary>
        private const int OSPS_Timer_Interval = 30000;
        /// <summary>
        /// Due time used when re-arming RestoreLowPowerActionTimer on resume; it fires once 15
        /// seconds later, because the period passed with it is Timeout.Infinite.
        /// </summary>
        private const int RestoreLowPowerActionMS = 15000;

        private System.ComponentModel.IContainer components;
        private Mtclwch.LantebexMsgHost MsgHost;

        private bool _isSystemBootModeUefi;
        private bool hasLightSensor;
        private bool hasSunlightReadable;
        private bool _isLocalSLRState;
        private bool _isAmbinetLightSensorSupport;
        private bool _isAmbientLightSensorAlways;
        private bool hasWLAN;
        private bool hasWWAN;
        private bool hasBT;
        private bool hasGPS;
        private bool hasNfc;
        private bool hasRFSwitch;
        private bool functionOverwriteRfSwitchToNone;
        private bool hasTouchScreen;
        private bool hasDigitizer;
        private bool hasBarCodeScanner;
        private bool AutoRotationSupport;
        private bool ConvertableAutoRotateCheck;
        /// <summary>
        /// Set in DataInit only for the listed board prefixes, and then kept only on OS 6.1.
        /// </summary>
        private bool _auxAutoRotatedModel;
        /// <summary>
        /// Checked on resume; when true and a sensor object exists, auto rotation is restarted in
        /// slate mode.
        /// </summary>
        private bool _auxAutoRotated;
        private GuSeneor _guSensor;
        private RegWatcher _osdRegsWatcher;
        private RegWatcher _radioMgmtRegWatcher;
        private bool _functionAirplaneRfLed;
        private bool _functionWlanSwRadioOnly;
        private int BrightnessSteps;
        private WddmSBI2 WddmBrightnessIf;
        private bool WmiBrightnessObjectSkipped;
        private PlatformState _platformState;
        private bool touchScreenLibControlExist;
        private bool touchScreenOnOffBySwDriver;
        private EetiTs _eetiTs;

        /// <summary>
        /// Created in the constructor, started by OnStart and joined by OnStop.
        /// </summary>
        private Thread MainThread;
        private Thread LantebexDriverPollingThread;
        private Thread M230WwanInitThread;
        /// <summary>
        /// These three manual-reset events are waited on together by MainThreadFunc, and their
        /// array order sets their priority.
        /// </summary>
        private ManualResetEvent MainThreadStopEvent;
        private ManualResetEvent MainThreadSuspendEvent;
        private ManualResetEvent MainThreadPostMsgEvent;
        private bool LantebexDriverPollingStopFlag;
        /// <summary>
        /// Disposed and set to null on suspend and created again on resume, so code that runs
        /// between those two events can find it null.
        /// </summary>
        private LantebexDriver LantebexDriver;
        private bool WlanStatus;
        private int WlanSignalStrength;
        private GuWifi _wlanManager;
        private WinAPIs.ServiceControlHandlerEx ExtCtrlDelegate;
        private bool isOSPS_Checking;
        private System.Threading.Timer OSPSTimer;
        private System.Threading.Timer DevArrivalTimer;
        private PerformanceCounter[] CPUCounter;
        private DateTime perfCpuSampledLastTime;
        private double[] perfLastCpuUsageSampled;
        private System.Threading.Timer RestoreLowPowerActionTimer;
        /// <summary>
        /// Loaded from the registry in DataInit. When true, the main thread skips all startup and
        /// teardown calls and only runs its message loop.
        /// </summary>
        private bool FakeServiceTest;
        private bool SkipDriverEventMonitor;
        private bool _optIsFanless;
        private bool _optIsCpuVoltValid;
        private bool _isTabletConvertModel;
        private bool _isConvertModel;
        private bool _isNewRotationMethod1;
        private bool _isBlackOutSwAudioMute;
        private bool _isBoAudioMuteState;
        private bool _isHardwareWiFiSwitchDesign;
        private int _limitSecondaryBatteryInfo;
        private GuLED.CTRLTYPE _auxLedCtrlType;
        private SYSTEM_POWER_CAPABILITIES _sysPowerCap;

        private string ModelName = "";
        private string BaseBoardName = "";
        private RadioLogic _radioLogic = new RadioLogic();
        private AntennaPathLogic _antennaLogic = new AntennaPathLogic();
        /// <summary>
        /// The value -1 means no original battery action was recorded; suspend and resume touch the
        /// restore timer only when the low-battery index is 0 or above.
        /// </summary>
        private int OriginalBattCriticalActIndex = -1;
        private int OriginalBattLowActIndex = -1;
        private ManualResetEvent[] LantebexDrvPollingEvents = new ManualResetEvent[2];
        private bool WlanSwRadioLastStatus = true;
        private object WSSLock = new object();
        private IntPtr ServiceStatusHandle = IntPtr.Zero;
        private IntPtr DevNotifyHandle = IntPtr.Zero;
        private object ECOLock = new object();
        private object perfCpuUsageLock = new object();
        private readonly double perfSafeDeltaTime = 1000d;
        /// <summary>
        /// Outgoing client messages. Every access locks the queue object itself, because
        /// PostMessageToClients fills it from any thread and MainThreadFunc drains it.
        /// </summary>
        private Queue<string> MessagePool = new Queue<string>();
        private object LogWriterLock = new object();
        private bool _lastBoTsState = true;
        /// <summary>
        /// Process names killed by TerminateClientsProcessWorker when the service stops.
        /// </summary>
        private string[] _tClientList = new string[] { "OSD", "GManager", "X64Run" };
        /// <summary>
        /// Set by the kill worker when it finishes; OnStop resets it before queuing the worker and
        /// then waits on it.
        /// </summary>
        private ManualResetEvent _tClientTaskSignal = new ManualResetEvent(false);

        //
        // public methods
        //
        public GarroLor()
        {
            // Only objects are built here. No thread starts and no registry or WMI value is read
            // until OnStart.
            InitializeComponent();

            // The thread is created but not started; OnStart starts it after DataInit has run.
            MainThread = new Thread(MainThreadFunc);
            // All three events start unsignaled, so the main loop blocks until a stop, a suspend
            // or a posted message arrives.
            MainThreadStopEvent = new ManualResetEvent(false);
            MainThreadSuspendEvent = new ManualResetEvent(false);
            MainThreadPostMsgEvent = new ManualResetEvent(false);
            EEcoTrigger += new EEcoTriggerEventHandler(GarroLor_EEcoTrigger);
        }

        /// <summary>
        /// Runs the same initialization as OnStart without starting the main thread, so model,
        /// board and workaround state can be set up outside the service host.
        /// </summary>
        public void DebugDataInit()
        {
            DataInit();
        }

        public void MainThreadFunc()
        {
            // Optional startup delay in milliseconds read from the registry; zero or a negative
            // value starts at once.
            int tServiceDelay = LantebexReg.Osd.ServiceDelayStart;
            if (tServiceDelay > 0)
            {
                Thread.Sleep(tServiceDelay);
            }

            if (!FakeServiceTest)
            {
                // Startup steps run in a fixed order, and the four OnStop_* calls after the loop
                // undo the OnStart_* calls in reverse.
                WcfNamedPipeInitial();
                OnStart_Control();
                OnStart_Lantebex0303();
                LoadEEcoSettings();
                OnStart_SignalStrength();
                OnStart_NamedPipe();

                // A fixed 5-second pause before client launch. The launch then runs on a pool
                // thread with ClientDelayStart boxed as its state, so the main thread reaches its
                // loop without waiting out that delay.
                Thread.Sleep(5000);

                int tClientDelay = LantebexReg.Osd.ClientDelayStart;
                ThreadPool.QueueUserWorkItem(AutoLauncherWorker, tClientDelay);

                // Version 6.2 with condition -1 means each of these runs only when the current OS
                // version compares lower than 6.2. For example, 6.1.7601 gives -1 and runs, while
                // 10.0 gives 1 and is skipped. Each call does nothing if its registry list was
                // absent in DataInit.
                Workaround_a(new System.Version(6, 2), -1);
                Workaround_b(new System.Version(6, 2), -1);
                Workaround_c(new System.Version(6, 2), -1);
                // Has no OS condition; it runs whenever its registry value was configured.
                Workaround_XhciU2RoutingOverwrite();
                // False selects the system-context command rather than the user one.
                Workaround_IntelSensor(false);
            }

            bool tRunning = true;
            while (tRunning)
            {
                // WaitAny returns the lowest index among the signaled handles, so a stop wins over
                // a suspend, and a suspend wins over a posted message.
                WaitHandle[] tEvents = new WaitHandle[] { MainThreadStopEvent, MainThreadSuspendEvent, MainThreadPostMsgEvent };
                int tIndex = WaitHandle.WaitAny(tEvents);

                if (tIndex == 0)
                {
                    // Stop
                    tRunning = false;
                    break;
                }

                // The suspend event stays set until resume resets it. This branch therefore
                // repeats every 100 ms and throws away any messages posted while the system is
                // suspended.
                if (tIndex == 1)
                {
                    // Suspend
                    lock (MessagePool)
                    {
                        if (MessagePool.Count != 0)
                        {
                            MessagePool.Clear();
                        }
                    }
                    Thread.Sleep(100);
                }
                else
                {
                    if (tIndex == 2)
                    {
                        // Post message. The pool is filled from other threads, so it is read
                        // under its lock; the message is sent after the lock is let go.
                        string tMsg = null;
                        lock (MessagePool)
                        {
                            if (MessagePool.Count > 0)
                            {
                                tMsg = MessagePool.Dequeue();
                            }
                            // The event is reset only when the queue is empty, and under the lock.
                            // A poster that adds a message later sets the event again after
                            // releasing the lock, so no message is left without a wake-up. While
                            // messages remain, the event stays set and the next pass takes the
                            // next one.
                            if (MessagePool.Count == 0)
                            {
                                MainThreadPostMsgEvent.Reset();
                            }
                        }
                        if (tMsg != null)
                        {
                            BroadcastMessage(tMsg);
                        }
                    }
                    // Pause between sends; a burst of 10 messages takes at least 150 ms to go out.
                    Thread.Sleep(15);
                }
            }

            // In fake mode nothing was started, so there is nothing to stop.
            if (FakeServiceTest)
            {
                return;
            }

            OnStop_NamedPipe();
            OnStop_SignalStrength();
            OnStop_Lantebex0303();
            OnStop_Control();
        }

        //
        // service events
        //
        protected override void OnStart(string[] args)
        {
            // DataInit must finish before the thread starts, because MainThreadFunc reads
            // FakeServiceTest and the workaround objects that DataInit sets.
            DataInit();
            MainThread.Start();
        }

        protected override void OnStop()
        {
            // Upper bound in milliseconds on waiting for the client processes to be killed; after
            // 10 seconds the stop carries on regardless.
            int tTimeout = 10000;

            // Reset before queuing the worker, so a signal left over from an earlier run cannot
            // end the wait early.
            _tClientTaskSignal.Reset();
            ThreadPool.QueueUserWorkItem(TerminateClientsProcessWorker, this);
            _tClientTaskSignal.WaitOne(tTimeout);

            // Errors from disposing the timers are swallowed, so they cannot keep the main thread
            // from being signaled below.
            try
            {
                if (OSPSTimer != null)
                {
                    OSPSTimer.Dispose();
                }
                if (DevArrivalTimer != null)
                {
                    DevArrivalTimer.Dispose();
                }
            }
            catch
            {
            }

            // Join has no timeout, so OnStop returns only after the main thread has finished its
            // OnStop_* teardown.
            MainThreadStopEvent.Set();
            MainThread.Join();
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            // On logon the service waits 5 seconds before it reads the power plan and launches
            // clients.
            if (changeDescription.Reason == SessionChangeReason.SessionLogon)
            {
                Thread.Sleep(5000);

                // Only on an OS with a major version below 6, and only while the ECO profile is 0,
                // the user's active power-plan policy is stored as the ECO-off power scheme. A
                // negative lookup result leaves the setting unchanged.
                if (Environment.OSVersion.Version.Major < VistaMajorNumber && LantebexReg.Eco.UsedProfile == 0)
                {
                    int tPolicy = GetActiveUserPowerPlanPolicy();
                    if (tPolicy >= 0)
                    {
                        ((LantebexReg.Eco.CMode.CModeItem)LantebexReg.Eco.Off.PowerScheme).Setting = tPolicy;
                    }
                }

                // Clients are launched with no delay here, unlike the startup path, which uses
                // ClientDelayStart.
                AutoLauncher(0);
            }
            else if (changeDescription.Reason == SessionChangeReason.SessionLogoff)
            {
                LogInfo("Session " + changeDescription.SessionId.ToString() + " Logoff");
            }
            else if (changeDescription.Reason == SessionChangeReason.ConsoleConnect)
            {
                LogInfo("Seesion " + changeDescription.SessionId.ToString() + " ConsoleConnect");
                // Console connect relaunches clients only when the model name is an exact match
                // for this one value.
                if (ModelName == "UMPQUA")
                {
                    AutoLauncher(0);
                }
            }
            else if (changeDescription.Reason == SessionChangeReason.ConsoleDisconnect)
            {
                LogInfo("Session " + changeDescription.SessionId.ToString() + " ConsoleDisconnect");
            }

            base.OnSessionChange(changeDescription);
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            LogInfo("OnPowerEvent() -- " + powerStatus.ToString());

            // Resume work runs in order: restore the driver and BIOS state, reapply the mode,
            // touch, radio and antenna settings, launch clients, and only then let the main loop
            // and pollers run again.
            if (powerStatus == PowerBroadcastStatus.ResumeAutomatic)
            {
                if (touchScreenLibControlExist)
                {
                    ThreadPool.QueueUserWorkItem(TouchScreenRestoreConfigDispatch, this);
                }

                // The touch-screen restore was queued just above, so it runs on a pool thread
                // during this 3-second pause.
                Thread.Sleep(3000);

                _isLocalSLRState = false;

                // Suspend disposes the driver and sets it to null, so a new instance is normally
                // made here; the null check keeps an existing instance if no suspend was handled.
                if (LantebexDriver == null)
                {
                    LantebexDriver = new LantebexDriver();
                }

                Workaround_XhciU2RoutingOverwrite();

                // The application-handled flag and the ECO reset are sent only to a connected
                // driver; the BIOS queries below run either way.
                if (LantebexDriver.IsDrvierConnected())
                {
                    LantebexDriver.Bios.SetApplicationHandled(1);
                    SetECO(0);
                }

                int tLcdRotateState = 0;
                LantebexDriver.Bios.GetLcdRotateState(ref tLcdRotateState);
                bool tIsSlateMode = LantebexDriver.Bios.IsSlateMode();
                LogInfo("OnPowerEvent.ResumeSuspend -- LcdRotateState = " + tLcdRotateState);

                // The slate or laptop mode is written into PlatformState only when LCD position
                // transitions are supported and a PlatformState object exists.
                if (isLcdPosTransSupport && _platformState != null)
                {
                    LogInfo("OnPowerEvent.ResumeSuspend -- PS.SystemMode = " + _platformState.SystemMode.ToString());
                    _platformState.SystemMode = tIsSlateMode ? PlatformState.SYSTEM_MODE.SLATE : PlatformState.SYSTEM_MODE.LAPTOP;
                }

                if (ConvertableAutoRotateCheck)
                {
                    ThreadPool.QueueUserWorkItem(CheckScreenConvertableState);
                }

                bool tIsDockingIn = LantebexDriver.Bios.IsDockingIn();
                if (isDockPosTransSupport && _platformState != null)
                {
                    _platformState.DockingState = tIsDockingIn ? PlatformState.DOCK_MODE.DOCKING : PlatformState.DOCK_MODE.UNDOCKED;
                    LogInfo("OnPowerEvent.ResumeSuspend -- Docking = " + tIsDockingIn.ToString());
                }

                // The touch screen is on in slate mode or when the ECO-off setting enables it. For
                // example, laptop mode with Status false turns it off.
                SetTouchScreen(tIsSlateMode || LantebexReg.Eco.Off.TouchScreen.Status);
                SetSunLightReadState(false);

                if (hasBarCodeScanner)
                {
                    InitialBarCodePower();
                }

                if (_radioLogic != null)
                {
                    // The radio settings saved at suspend are reapplied. A null read is logged but
                    // is still passed to SetSetting.
                    byte[] tRadioData = LantebexReg.Osd.RadioLogicBin;
                    if (tRadioData == null)
                    {
                        LogInfo("OnPowerEvent.Resume: RadioData null");
                    }
                    _radioLogic.SetSetting(tRadioData, true);
                    // Logs the raw bytes as a comma list; for example, bytes 1 and 2 give "01,02".
                    LogInfo("RadioData: " + BitConverter.ToString(_radioLogic.GetByteRawSettings()).Replace("-", ","));
                }

                int tAntennaFuncType = LantebexReg.GManager.PageConfig.AntennaFuncType;
                // Antenna function types above 3 check the registry pass-through flag.
                // Pass-through runs its own command; otherwise the configuration is applied and a
                // delayed check is queued. Types 0 to 3 only apply the configuration.
                if (tAntennaFuncType > 3)
                {
                    if (LantebexReg.GManager.ExternalAntenna.AntennaPt)
                    {
                        Handle_APPANTCONFPT_Command(null);
                    }
                    else
                    {
                        Handle_APPANTCONF_Command();
                        ThreadPool.QueueUserWorkItem(AntDelayChkThreadHandler, null);
                    }
                }
                else
                {
                    Handle_APPANTCONF_Command();
                }

                Handle_APPMICCONF_Command();
                Handle_APPIGNCONF_Command();

                Thread.Sleep(300);

                int tClientDelay = LantebexReg.Osd.ClientDelayStart;
                ThreadPool.QueueUserWorkItem(AutoLauncherWorker, tClientDelay);

                // Re-arms the restore timer as a one-shot 15 seconds after resume, but only if an
                // original low-battery action was recorded.
                if (RestoreLowPowerActionTimer != null && OriginalBattLowActIndex >= 0)
                {
                    RestoreLowPowerActionTimer.Change(RestoreLowPowerActionMS, Timeout.Infinite);
                }

                // Clearing the suspend event lets the main loop send messages again; until now it
                // kept throwing them away. Signal strength and driver polling resume only after
                // the state above is restored.
                MainThreadSuspendEvent.Reset();
                SignalStrengthResumed();
                LantebexDriverPollingResumed();

                // The sensor helper is started only on OS 6.1 and only when a sensor object
                // exists.
                if (_guSensor != null && IsWinVer6_1())
                {
                    String[] t_CommandStrings = new String[3] { MessageMgr.CommandSet.RUNAS.ToString(), "SensCov.exe", "" };
                    Handle_RUNAS_Command(t_CommandStrings);
                }

                if (_auxAutoRotated && _guSensor != null)
                {
                    // Runs on a task so that resume does not block on the BIOS query. Rotation
                    // starts only in slate mode with AutoRotateEn set in the registry.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        bool tSlateMode = LantebexDriver.Bios.IsSlateMode();
                        bool tAutoRotateEn = LantebexReg.Osd.AutoRotateEn;
                        if (tSlateMode && tAutoRotateEn)
                        {
                            _guSensor.AutoRotationStart();
                        }
                    });
                }

                // new Version() is 0.0, and condition 1 requires the current OS to compare
                // greater. A running OS version always does, so workaround d runs on every resume
                // whenever it is configured.
                Workaround_d(new System.Version(), 1);
            }
            else if (powerStatus == PowerBroadcastStatus.Suspend)
            {
                // Suspend order: the main loop stops sending first, then polling and signal
                // strength pause, and only then is the driver released.
                MainThreadSuspendEvent.Set();
                LantebexDriverPollingSuspend();
                SignalStrengthSuspend();

                // Radio settings are saved to the registry so resume can restore them. This is
                // skipped when the driver is not connected.
                if (LantebexDriver.IsDrvierConnected() && _radioLogic != null)
                {
                    byte[] tRadioData = _radioLogic.GetByteRawSettings();
                    LantebexReg.Osd.SaveRadioLogicBin(tRadioData);
                    LogInfo("Store RadioData: " + BitConverter.ToString(tRadioData).Replace("-", ","));
                }

                if (RestoreLowPowerActionTimer != null && OriginalBattLowActIndex >= 0)
                {
                    // An Infinite due time cancels any restore callback that is still pending.
                    RestoreLowPowerActionTimer.Change(Timeout.Infinite, 0);
                }

                if (LantebexDriver != null)
                {
                    // Resume checks for null and creates a new driver.
                    LantebexDriver.Dispose();
                    LantebexDriver = null;
                }
            }
            else if (powerStatus == PowerBroadcastStatus.PowerStatusChange)
            {
                SYSTEM_POWER_STATUS tPowerStatus = new SYSTEM_POWER_STATUS();
                // ACLineStatus 1 means AC power is online, as defined for the Win32
                // SYSTEM_POWER_STATUS structure.
                WinAPIs.GetSystemPowerStatus(ref tPowerStatus);

                // The sunlight and ECO checks run only while a driver exists; it is null between
                // suspend and resume.
                if (LantebexDriver != null)
                {
                    bool tSlrOn = IsSunLightReadableOn();
                    bool tLsOn = LantebexDriver.Bios.IsLightSensorOn();
                    LogInfo(String.Format("PowerStatusChange: SLR:{0}, LS:{1}", tSlrOn, tLsOn));
                    if (tSlrOn)
                    {
                        Handle_Lantebex_SunlightChange_Event(false);
                    }
                    CheckEEco();
                }

                if (tPowerStatus.ACLineStatus == 1)
                {
                    // On AC power with an ECO profile active, ECO is turned off and clients
                    // receive an ECO event with argument 0 and the ACP option.
                    if (LantebexReg.Eco.UsedProfile != 0)
                    {
                        LogInfo("OnPowerEvent() -- Disable ECO mode");
                        SetECO(0);
                        PostMessageToClients(MsgMgrEvent.EventID.ECO, 0, MessageMgr.OptSet.ACP);
                    }
                    else
                    {
                        LogInfo("OnPowerEvent() -- Do nothing: \nCurrent Power Status = On\nLantebexReg.Eco.UsedProfile = " + LantebexReg.Eco.UsedProfile);
                    }
                }
                else if (string.Compare(ModelName, 0, "B300", 0, 4, true) == 0 ||
                         string.Compare(ModelName, 0, "B320", 0, 4, true) == 0)
                {
                    // On battery power, for either of two model prefixes (the first four
                    // characters, matched case-insensitively), this branch only writes a log
                    // entry.
                    LogInfo("OnPowerEvent() -- AC out in " + ModelName + ", simulate OddDoor event to start OSPS algorthim.\n");
                }
            }

            return base.OnPowerEvent(powerStatus);
        }

        protected override void OnShutdown()
        {
            // On shutdown with ECO active, an OS below major version 6 goes through SetECO(0);
            // later versions write the BIOS ECO state directly.
            if (LantebexReg.Eco.UsedProfile != 0)
            {
                if (Environment.OSVersion.Version.Major < VistaMajorNumber)
                {
                    SetECO(0);
                }
                else
                {
                    LantebexDriver.Bios.SetEcoState(0);
                }
            }

            base.OnShutdown();
        }

        #region Workaround_a

        private ResetWorkaround _resetWorkaround;

        private void Workaround_a_init()
        {
            // Workaround a is set up only when the registry multi-string RstWrkRndA exists;
            // otherwise the field stays null and Workaround_a does nothing.
            String[] tWrkRnd = LantebexReg.Osd.GetRegMultiSzValue("RstWrkRndA");
            if (tWrkRnd != null)
            {
                _resetWorkaround = new ResetWorkaround();

                // The latency is packed: the high 16 bits are the duration and the low 16 bits the
                // period, both in milliseconds. For example, 0x03E800C8 gives 1000/200, the same
                // as the defaults, and 0 keeps the defaults. The unsigned shift stops a set top
                // bit from giving a negative duration.
                int tLatency = LantebexReg.Osd.GetRegDwordValue("RstLtnyA");
                int tDuration = 1000; // default
                int tPeriod = 200;
                if (tLatency != 0)
                {
                    tDuration = (int)((uint)tLatency >> 16);
                    tPeriod = tLatency & 0xFFFF;
                }
                LogInfo(String.Format("RstWorkaround: {0}/{1} msec", tDuration, tPeriod));

                _resetWorkaround.SetDeviceTarget(tWrkRnd, tDuration, tPeriod);
            }
        }

        /// <summary>
        /// The pattern shared by workarounds a to d: a null targetOS runs the workaround
        /// unconditionally. Otherwise it runs only when Version.CompareTo returns exactly
        /// condition: -1 for older, 0 for equal, 1 for newer.
        /// </summary>
        private void Workaround_a(System.Version targetOS, int condition)
        {
            if (_resetWorkaround != null)
            {
                // Logged whenever the workaround is configured, even if the OS check then skips
                // Execute.
                LogInfo("Workaround \"Workaround_a\" triggered");
                if (targetOS != null)
                {
                    if (Environment.OSVersion.Version.CompareTo(targetOS) == condition)
                        _resetWorkaround.Execute();
                }
                else
                    _resetWorkaround.Execute();
            }
        }

        #endregion

        #region Workaround_b

        private ProcKillerWorkaround _pkWorkaround;

        private void Workaround_b_init()
        {
            // Workaround b is configured from RstWrkRndB; a generation limit of 0 is passed as it
            // stands.
            String[] tWrkRnd = LantebexReg.Osd.GetRegMultiSzValue("RstWrkRndB");
            if (tWrkRnd != null)
            {
                _pkWorkaround = new ProcKillerWorkaround();
                int tGenLimit = 0;

                _pkWorkaround.SetWorkaroundTarget(tWrkRnd, tGenLimit);
            }
        }

        private void Workaround_b(System.Version targetOS, int condition)
        {
            if (_pkWorkaround != null)
            {
                LogInfo("Workaround \"Workaround_b\" triggered");
                if (targetOS != null)
                {
                    if (Environment.OSVersion.Version.CompareTo(targetOS) == condition)
                        _pkWorkaround.Execute();
                }
                else
                    _pkWorkaround.Execute();
            }
        }

        #endregion

        //
        // private methods
        //
        private void TerminateClientsProcessWorker(object state)
        {
            // The service comes in as the work-item state, so the worker reads the client list and
            // the signal through it.
            GarroLor tService = state as GarroLor;
            if (tService != null && tService._tClientList != null)
            {
                foreach (string tClient in tService._tClientList)
                {
                    try
                    {
                        // GetProcessesByName matches process names without the .exe extension.
                        Process[] tProcesses = Process.GetProcessesByName(tClient);
                        foreach (Process tProcess in tProcesses)
                        {
                            tProcess.Kill();
                        }
                    }
                    catch (Exception ex)
                    {
                        // There is one try per name. An error on one process skips the remaining
                        // processes of that name, but later names are still handled.
                        tService.LogInfo(ex.Message, true);
                    }
                }
            }
            // Set after all names are handled, so OnStop's wait ends before its 10-second limit.
            tService._tClientTaskSignal.Set();
        }

        private void PostMessageToClients(string msg)
        {
            // Can be called from any thread. The event is set after the lock is released, so the
            // main thread wakes to a queue that already holds the message.
            lock (MessagePool)
            {
                MessagePool.Enqueue(msg);
            }
            MainThreadPostMsgEvent.Set();
        }

        private void PostMessageToClients(MsgMgrEvent.EventID id, object arg1, object arg2, object arg3)
        {
            lock (MessagePool)
            {
                // The event string is built before the message is queued, so the main thread sends
                // it as a ready string.
                MessagePool.Enqueue(MsgMgrEvent.GenEventString(id, arg1, arg2, arg3));
            }
            MainThreadPostMsgEvent.Set();
        }

        private void PostMessageToClients(MsgMgrEvent.EventID id, object arg1, object arg2)
        {
            // The three-argument form passes null as the fourth argument.
            PostMessageToClients(id, arg1, arg2, null);
        }

        private void AutoLauncherWorker(object state)
        {
            // The state is the boxed int from ClientDelayStart; a null state gives a delay of 0.
            if (state != null)
            {
                AutoLauncher((int)state);
                return;
            }
            AutoLauncher(0);
        }

        private void DataInit()
        {
            #region Find Model Name

            // Read model name from registry.
            if ((LantebexReg.Osd.ModelName != null) && (LantebexReg.Osd.ModelName.Trim() != ""))
            {
                // A non-blank registry value wins and is stored trimmed; WMI is read only when the
                // registry value is null or blank.
                ModelName = LantebexReg.Osd.ModelName.Trim();
            }
            else // Read model name from WMI.
            {
                // Only the first WMI row is used. Any failure leaves ModelName as "", so none of
                // the model checks below match.
                try
                {
                    using (ManagementObjectSearcher search = new ManagementObjectSearcher("SELECT Model from Win32_ComputerSystem"))
                    using (ManagementObjectCollection collection = search.Get())
                        foreach (ManagementObject info in collection)
                        {
                            ModelName = info["Model"].ToString().Trim();
                            break;
                        }
                }
                catch
                {
                }
            }

            #endregion

            #region Find Base Name

            try
            {
                // The board product name is read the same way and stays "" on failure, which makes
                // every board check below false.
                using (ManagementObjectSearcher tSearch = new ManagementObjectSearcher("SELECT Product from Win32_BaseBoard"))
                using (ManagementObjectCollection tCollection = tSearch.Get())
                    foreach (ManagementObject info in tCollection)
                    {
                        BaseBoardName = info["Product"].ToString().Trim();
                        break;
                    }
            }
            catch
            {
            }

            #endregion

            #region Differntiate orientation transition with LCD and Docking
            OsdDir = LantebexReg.Osd.Path + "\\";



            #endregion

            #region Define system power capabilities

            _sysPowerCap = LANTEBEX.Util.VistaPowerScheme.GetPowerCapabilities();

            #endregion


            #region Device Change Notify

            RegisterDeviceChangeNotify();

            #endregion Device Change Notify

            #region Thread task initialize

            // Main Thread
            // RestoreLowPowerActionTimer
            RestoreLowPowerActionTimer = new System.Threading.Timer(new TimerCallback(RestoreLowPowerActionTimer_Tick));
            // The timer is created disabled, with an Infinite due time; only resume arms it.
            RestoreLowPowerActionTimer.Change(Timeout.Infinite, 0);         // Disable the timer

            #endregion

            #region Workaround initialize
            // Read here, before the main thread starts, because MainThreadFunc branches on it.
            FakeServiceTest = LantebexReg.Osd.FakeService;


            // Matches the first four characters of the model name, case-sensitively except in the
            // last test. A model whose first four characters equal the V110 prefix sets both this
            // flag and _isConvertModel.
            if (string.Compare(ModelName, 0, "E100", 0, 4) == 0 || // E110
                string.Compare(ModelName, 0, "E110", 0, 4) == 0 || // E11x
                string.Compare(ModelName, 0, "F110", 0, 4) == 0 || // F11x
                string.Compare(ModelName, 0, "V110", 0, 4) == 0 || // V11x
                string.Compare(ModelName, 0, "T800", 0, 4) == 0 ||
                string.Compare(ModelName, 0, "H100", 0, 4) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4) == 0 ||
                string.Compare(ModelName, 0, "A140", 0, 4, true) == 0)
            {
                _isTabletConvertModel = true;
            }

            if (string.Compare(ModelName, 0, "V110", 0, 4) == 0)
            {
                _isConvertModel = true;
            }

            // Fanless detection uses case-insensitive prefix matches.
            if (string.Compare(ModelName, 0, "T800", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "H100", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4, true) == 0)
            {
                _optIsFanless = true;
            }

            // Defaults to true and is cleared for one model prefix only.
            _optIsCpuVoltValid = true;

            if (string.Compare(ModelName, 0, "T800", 0, 4, true) == 0)
            {
                _optIsCpuVoltValid = false;
            }

            // The convertible rotation check is enabled only on OS 6.1 for this model prefix.
            if (string.Compare(ModelName, 0, "V110", 0, 4, true) == 0)
            {
                int tOSVer_Major = Environment.OSVersion.Version.Major;
                if (tOSVer_Major.Equals(6))
                {
                    int tOSVer_Minor = Environment.OSVersion.Version.Minor;
                    if (tOSVer_Minor.Equals(1))
                    {
                        ConvertableAutoRotateCheck = true;
                    }
                }
            }

            // The assignment inside the condition stores the whole test result in the field, and
            // the body sets it to true again, so the field ends up true exactly when the test
            // passes. The second Compare checks two characters from index 4: "G2" gives 0 and "G3"
            // sorts after it, so both pass, while "G1" fails unless the " Plus" test matches.
            if (_isAmbientLightSensorAlways = ((string.Compare(BaseBoardName, 0, "T800", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0) ||
                ((string.Compare(BaseBoardName, 0, "T800", 0, 4) == 0) && string.Compare(BaseBoardName, 4, " Plus", 0, 5, true) >= 0))
            {
                _isAmbientLightSensorAlways = true;
            }

            if (_isBlackOutSwAudioMute = ((string.Compare(BaseBoardName, 0, "T800", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0) ||
                ((string.Compare(BaseBoardName, 0, "T800", 0, 4) == 0) && string.Compare(BaseBoardName, 4, " Plus", 0, 5, true) >= 0))
            {
                _isBlackOutSwAudioMute = true;
            }

            // Airplane RF LED:
            if (_functionAirplaneRfLed = ((string.Compare(BaseBoardName, 0, "F110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G3", 0, 2) >= 0) ||
                ((string.Compare(BaseBoardName, 0, "V110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G3", 0, 2) >= 0) ||
                (string.Compare(BaseBoardName, 0, "A140", 0, 4) == 0))
            {
                _functionAirplaneRfLed = true;
            }

            if (_functionWlanSwRadioOnly = ((string.Compare(BaseBoardName, 0, "F110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G3", 0, 2) >= 0) ||
                ((string.Compare(BaseBoardName, 0, "V110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G3", 0, 2) >= 0) ||
                (string.Compare(BaseBoardName, 0, "A140", 0, 4) == 0))
            {
                _functionWlanSwRadioOnly = true;
            }

            // Auto Rotation model determination.
            if (_auxAutoRotatedModel = ((string.Compare(BaseBoardName, 0, "F110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0) ||
                ((string.Compare(BaseBoardName, 0, "V110", 0, 4) == 0) && string.Compare(BaseBoardName, 4, "G2", 0, 2) >= 0) ||
                (string.Compare(BaseBoardName, 0, "H100", 0, 4) == 0) ||
                (string.Compare(BaseBoardName, 0, "RX10", 0, 4) == 0) ||
                (string.Compare(BaseBoardName, 0, "A140", 0, 4) == 0))
            {
                _auxAutoRotatedModel = true;
            }

            if (_auxAutoRotatedModel == true)
            {
                // Narrows the board result: the flag stays true only on OS 6.1.
                _auxAutoRotatedModel = ((Environment.OSVersion.Version.Major == 6) &&
                                        (Environment.OSVersion.Version.Minor == 1)) ? true : false;
            }

            // New recover SLR method
            if (string.Compare(ModelName, 0, "V110", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "F110", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "T800", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "H100", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "A140", 0, 4, true) == 0)
            {
                _isNewRotationMethod1 = true;
            }

            // H100 iBatt Limit Case
            if (string.Compare(ModelName, 0, "H100", 0, 4, true) == 0 ||
                string.Compare(ModelName, 0, "RX10", 0, 4, true) == 0)
            {
                // Two model prefixes limit secondary battery info, stored here as the value 1.
                _limitSecondaryBatteryInfo = 1;
            }



            // Hardware/Embedded controller Wi-Fi/BT RFKILL switch support
            _isHardwareWiFiSwitchDesign = string.Compare(BaseBoardName, 0, "A140", 0, 4) == 0 ? true : false;

            #endregion



            #region Workaround a initialize

            // Each workaround init reads its registry value and leaves its field null when the
            // value is absent, so the matching trigger call does nothing.
            Workaround_a_init();

            #endregion

            #region Workaround b initialize

            Workaround_b_init();

            #endregion

            #region Workaround c initialize

            Workaround_c_init();

            #endregion

            #region Workaround d initialize

            Workaround_d_init();

            #endregion

            #region Workaround XhciU2RoutingOverwrite initialize

            Workaround_XhciU2RoutingOverwrite_init();

            #endregion

            #region PatchIntelGfxService

            // The graphics-service patch is queued on a pool thread only when the convertible
            // rotation check was enabled above.
            if ( ConvertableAutoRotateCheck )
            {
                ThreadPool.QueueUserWorkItem(PatchIntelGfxService);
            }

            #endregion

        }

        #region Workaround_c

        private ProcKillerDevConditionWorkaround _pkcdWorkaround;

        private void Workaround_c_init()
        {
            // Workaround c is configured from RstWrkRndC in the same way as workaround b.
            String[] tWrkRnd = LantebexReg.Osd.GetRegMultiSzValue("RstWrkRndC");
            if (tWrkRnd != null)
            {
                _pkcdWorkaround = new ProcKillerDevConditionWorkaround();
                int tGenLimit = 0;

                _pkcdWorkaround.SetWorkaroundTarget(tWrkRnd, tGenLimit);
            }
        }

        /// <summary>
        /// Uses the same OS-condition rule as Workaround_a.
        /// </summary>
        private void Workaround_c(System.Version targetOS, int condition)
        {
            if (_pkcdWorkaround != null)
            {
                LogInfo("Workaround \"Workaround_c\" triggered");
                if (targetOS != null)
                {
                    if (Environment.OSVersion.Version.CompareTo(targetOS) == condition)
                        _pkcdWorkaround.Execute();
                }
                else
                    _pkcdWorkaround.Execute();
            }
        }

        #endregion

        #region Workaround_XhciU2RoutingOverwrite

        private XhciUsb20RouteOverwrite _xhciU2RoutingOverwrite;

        private void Workaround_XhciU2RoutingOverwrite_init()
        {
            // Ex "XhciU2Row"="0800:06E1:02ED:ffffffff"
            String _xhciU2RowRegVal = LantebexReg.Osd.GetRegStringValue("XhciU2Row");

            // A null or empty value leaves the field null, so the trigger method does nothing at
            // startup or on resume.
            if (string.IsNullOrEmpty(_xhciU2RowRegVal) == false)
            {
                _xhciU2RoutingOverwrite = new XhciUsb20RouteOverwrite();

                // Unlike workarounds a and d, this dword is used whole as the delay in
                // milliseconds; 0 keeps the 1000 ms default.
                int _xhciU2Latency = LantebexReg.Osd.GetRegDwordValue("XhciU2RowLtny");
                int _latencyDelay = 1000; // 1sec by default

                if (_xhciU2Latency != 0)
                {
                    _latencyDelay = (_xhciU2Latency);
                }

                LogInfo(String.Format("Workaround XHCI U2 routing OW: {0}/{1} msec", _xhciU2RowRegVal, _latencyDelay));

                _xhciU2RoutingOverwrite.SetWorkaroundTarget(_xhciU2RowRegVal, _latencyDelay);
            }

        }

        private void Workaround_XhciU2RoutingOverwrite()
        {
            // Called from MainThreadFunc at startup and again on every resume.
            if (_xhciU2RoutingOverwrite != null)
            {
                LogInfo("Workaround XHCI U2 routing OW triggered");

                _xhciU2RoutingOverwrite.Execute();
            }
        }

        #endregion

        #region Workaround_d

        private ResetWorkaroundIfCond _resetWorkaroundIfCond;

        private void Workaround_d_init()
        {

            String[] tWrkRnd = LantebexReg.Osd.GetRegMultiSzValue("RstWrkRndD");
            if (tWrkRnd != null)
            {
                _resetWorkaroundIfCond = new ResetWorkaroundIfCond();

                // Uses the same packing as RstLtnyA: 0x07D00064 gives a duration of 2000 ms and a
                // period of 100 ms.
                int tLatency = LantebexReg.Osd.GetRegDwordValue("RstLtnyD");
                int tDuration = 1000; // default
                int tPeriod = 200;
                if (tLatency != 0)
                {
                    tDuration = (int)((uint)tLatency >> 16);
                    tPeriod = tLatency & 0xFFFF;
                }

                _resetWorkaroundIfCond.SetDeviceTarget(tWrkRnd, tDuration, tPeriod);
            }
        }

        /// <summary>
        /// On resume it is called with version 0.0 and condition 1, so the configured reset runs
        /// each time.
        /// </summary>
        private void Workaround_d(System.Version targetOS, int condition)
        {
            if (_resetWorkaroundIfCond != null)
            {
                LogInfo("Workaround \"Workaround_d\" triggered");

                if (targetOS != null)
                {
                    if (Environment.OSVersion.Version.CompareTo(targetOS) == condition)
                        _resetWorkaroundIfCond.Execute();
                }
                else // if OS Version or OS condittion are not specfied
                    _resetWorkaroundIfCond.Execute();
            }
        }

        #endregion

        #region Intel Sensor Workaround
        private void Workaround_IntelSensor(bool IsLogon = false)
        {
            // Runs only when the registry dword "resetab" is above 0. The same command line goes
            // either to the user-session runner or to the second runner, depending on IsLogon.
            if (LantebexReg.Osd.GetRegDwordValue("resetab") > 0)
            {
                if (IsLogon)
                {
                    //User
                    String[] t_CommandStrings = new String[3] { MessageMgr.CommandSet.RUNAS.ToString(), "cmdproxy.exe", "/RESETAB" };
                    Handle_RUNAS_Command(t_CommandStrings);
                }
                else
                {
                    //System
                    String[] t_CommandStrings = new String[3] { MessageMgr.CommandSet.RUNAS2.ToString(), "cmdproxy.exe", "/RESETAB" };

                    Handle_RUNAS_Command2(t_CommandStrings);
                }
            }
        }
        #endregion

    }
}
