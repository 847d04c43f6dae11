// STAND-IN for the embedded-controller driver API (LANTEBEX.LantebexDriverAPI) that the service
// uses through LantebexDriver.Bios, .Ec and .Misc. The device is not here: this keeps the
// device's state in memory, shared by every LantebexDriver object as one machine would be, so
// that what the service sets reads back. Only the members the service calls exist.
//
// Starting state: backlight 10 steps at level 7, a dual-mode panel in normal mode; light sensor present and
// off, config 0x0A (enabled, normal); sunlight-readable mode present and off; WLAN, Bluetooth
// and GPS present and on, no WWAN, no NFC; RF switch present and on; ECO off; device power
// 0x02010001 (scan module present and off, LAN may be switched, LAN on); touch screen present, no
// digitizer; notebook mode, not docked; automatic keyboard backlight off; USB power-off charging
// supported and off (config 0x80); battery life support (the machine runs on while the main
// battery is swapped); no battery learn cycle running.
// Plain values: main battery only, smart, design 4400 mAh, full 4200 mAh, remaining 3150 mAh,
// current -850 mA (discharging), 11100 mV, 31 C; CPU 52 C, GPU 47 C, GMCH 45/43 C; fan duty 35 %
// at 2400 rpm; CPU 1.125 V; light sensor 120 lux.
// Battery learn cycle (gauge reset): the stage is held as the device reports it, 3 first
// discharge, 7 charge, 9 second discharge, 0 none or finished; here it moves only when it is
// started, stopped or set (BattLearnState), not with time.
// Events: DeviceEventHandler answers true with 0 while none is queued. RaiseEvent queues one;
// the environment variable LANTEBEX_DEVICE_EVENTS (MTCEVENT names, comma separated) queues
// events for a run when the first driver object is made.

using System;
using System.Collections.Generic;

namespace LANTEBEX.LantebexDriverAPI
{
    /// <summary>
    /// Hardware events the driver reports; 0 means no event.
    /// </summary>
    public enum MTCEVENT
    {
        BRIGHTNESS_UP = 1,
        BRIGHTNESS_DOWN,
        SUNLIGHT_ON,
        DA_LIGHTSENSOR,
        RF_POW_OFF,
        RF_POW_ON,
        FN_F1,
        DISPLAY_OUTPUT,
        DA_PROG1_BUTTON,
        DA_PROG2_BUTTON,
        DA_PROG3_BUTTON,
        DA_PROG4_BUTTON,
        DA_PROG5_BUTTON,
        DA_ROTATIONLOCK_BUTTON,
        DOCK_BUTTON,
        KEYPAD,
        ROTATION_KEYPAD,
        TOUCH_SCREEN,
        TOUCH_PAD,
        NIGHT_VISION,
        BLACKOUT,
        CAMERA_SHUTTER,
        BARCODE_TRIGGER,
        ODD_DOOR,
        ECO_BUTTON,
        EXTRA_POWER_ALERT,
        EXTRA_POWER_BUTTON,
        HDD_OVERTEMP,
        BATTERY_TEMP_CRITICAL,
        BATTERY_LOW_SHUTDOWN,
        FN_F12,
        FN_F11,
        BATTERY_LID_CLOSE
    }

    public class LantebexDriver : IDisposable
    {
        // RF word: bits 0-4 radio on (WLAN, BT, WWAN, GPS, NFC), bits 8-12 radio present.
        internal const int RF_WLAN = 0x01;
        internal const int RF_BT = 0x02;
        internal const int RF_WWAN = 0x04;
        internal const int RF_GPS = 0x08;
        internal const int RF_NFC = 0x10;

        internal static object Lock = new object();
        internal static Queue<int> Events = new Queue<int>();

        internal static int BacklightSteps = 10;
        internal static int BacklightLevel = 7;
        internal static int BacklightOpMode = 0;
        internal static int LightSensor = 0;
        internal static int SunLightRead = 0;
        internal static int RfWord = ((RF_WLAN | RF_BT | RF_GPS) << 8) | RF_WLAN | RF_BT | RF_GPS;
        internal static int RfSwitch = 1;
        internal static int RfBoosterMode = 0;
        internal static int EcoState = 0;
        internal static int SysDevicePower = 0x02010001;
        internal static int ExtraPowerConfig = 0;
        internal static int OddPower = 0;
        internal static int DioConfig = 0x000E0000;
        internal static int TouchScreenPower = 1;
        internal static int ApplicationHandled = 0;
        internal static byte LightSensorConfig = 0x0A;
        internal static int ChargeMode = 0;
        internal static int AutoKeyBacklit = 0;
        internal static int UsbChargeConfig = 0x80;
        internal static int BattLearnState = 0;
        internal static uint Usb20XhciRoute = 0;

        private static bool _eventsFromEnvironment;

        private LantebexBios _bios = new LantebexBios();
        private LantebexEc _ec = new LantebexEc();
        private LantebexMisc _misc = new LantebexMisc();

        public LantebexDriver()
        {
            lock (Lock)
            {
                if (!_eventsFromEnvironment)
                {
                    _eventsFromEnvironment = true;
                    string tList = Environment.GetEnvironmentVariable("LANTEBEX_DEVICE_EVENTS");
                    if (!string.IsNullOrEmpty(tList))
                    {
                        foreach (string tName in tList.Split(','))
                        {
                            Events.Enqueue((int)(MTCEVENT)Enum.Parse(typeof(MTCEVENT), tName.Trim()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues a hardware event; the next DeviceEventHandler call reports it.
        /// </summary>
        public static void RaiseEvent(MTCEVENT evt)
        {
            lock (Lock)
            {
                Events.Enqueue((int)evt);
            }
        }

        public LantebexBios Bios
        {
            get { return _bios; }
        }

        public LantebexEc Ec
        {
            get { return _ec; }
        }

        public LantebexMisc Misc
        {
            get { return _misc; }
        }

        public bool IsDrvierConnected()
        {
            return true;
        }

        public void Dispose()
        {
        }
    }

    public class LantebexBios
    {
        public bool DeviceEventHandler(ref int evt)
        {
            lock (LantebexDriver.Lock)
            {
                evt = LantebexDriver.Events.Count > 0 ? LantebexDriver.Events.Dequeue() : 0;
            }
            return true;
        }

        public void SetApplicationHandled(int handled)
        {
            LantebexDriver.ApplicationHandled = handled;
        }

        public int GetSystemMessageCode()
        {
            return 0;
        }

        public int GetLcdBacklightSteps()
        {
            return LantebexDriver.BacklightSteps;
        }

        public int GetLcdBacklightLevel()
        {
            return LantebexDriver.BacklightLevel;
        }

        /// <summary>
        /// A level above the top step sets the top step; a negative one is refused.
        /// </summary>
        public bool SetLcdBacklightLevel(int level)
        {
            if (level < 0)
            {
                return false;
            }
            LantebexDriver.BacklightLevel = Math.Min(level, LantebexDriver.BacklightSteps - 1);
            return true;
        }

        public bool IsDualModePanel()
        {
            return true;
        }

        public int GetBacklightOpMode()
        {
            return LantebexDriver.BacklightOpMode;
        }

        public void SetBacklightOpMode(int mode)
        {
            LantebexDriver.BacklightOpMode = mode;
        }

        public bool IsGeneralDimmerOn()
        {
            return false;
        }

        public bool GetLightSensorState(ref int state)
        {
            state = LantebexDriver.LightSensor;
            return true;
        }

        public bool IsLightSensorOn()
        {
            return LantebexDriver.LightSensor != 0;
        }

        public void SetLightSensorState(int state)
        {
            LantebexDriver.LightSensor = state;
        }

        public bool GetSunLightReadState(ref int state)
        {
            state = LantebexDriver.SunLightRead;
            return true;
        }

        public void SetSunLightReadState(int state)
        {
            LantebexDriver.SunLightRead = state;
        }

        public bool GetRfDeviceState(ref int bits)
        {
            bits = LantebexDriver.RfWord;
            return true;
        }

        public int GetRfDeviceStaus()
        {
            return LantebexDriver.RfWord;
        }

        public bool IsWlanConnected(int bits)
        {
            return ((bits >> 8) & LantebexDriver.RF_WLAN) != 0;
        }

        public bool IsWwanConnected(int bits)
        {
            return ((bits >> 8) & LantebexDriver.RF_WWAN) != 0;
        }

        public bool IsBtConnected(int bits)
        {
            return ((bits >> 8) & LantebexDriver.RF_BT) != 0;
        }

        public bool IsGpsConnected(int bits)
        {
            return ((bits >> 8) & LantebexDriver.RF_GPS) != 0;
        }

        public bool IsNfcConnected(int bits)
        {
            return ((bits >> 8) & LantebexDriver.RF_NFC) != 0;
        }

        public bool IsWlanOn()
        {
            return IsWlanOn(LantebexDriver.RfWord);
        }

        public bool IsWlanOn(int status)
        {
            return (status & LantebexDriver.RF_WLAN) != 0;
        }

        public bool IsWwanOn()
        {
            return IsWwanOn(LantebexDriver.RfWord);
        }

        public bool IsWwanOn(int status)
        {
            return (status & LantebexDriver.RF_WWAN) != 0;
        }

        public bool IsBtOn()
        {
            return IsBtOn(LantebexDriver.RfWord);
        }

        public bool IsBtOn(int status)
        {
            return (status & LantebexDriver.RF_BT) != 0;
        }

        public bool IsGpsOn()
        {
            return (LantebexDriver.RfWord & LantebexDriver.RF_GPS) != 0;
        }

        public bool IsNfcOn()
        {
            return (LantebexDriver.RfWord & LantebexDriver.RF_NFC) != 0;
        }

        public void SetGpsState(bool on)
        {
            SetRadio(LantebexDriver.RF_GPS, on);
        }

        public void SetNfcState(bool on)
        {
            SetRadio(LantebexDriver.RF_NFC, on);
        }

        public void SwitchRfDevices(bool wlan, bool bt, bool wwan)
        {
            SetRadio(LantebexDriver.RF_WLAN, wlan);
            SetRadio(LantebexDriver.RF_BT, bt);
            SetRadio(LantebexDriver.RF_WWAN, wwan);
        }

        // A radio that is not present stays off.
        private void SetRadio(int bit, bool on)
        {
            lock (LantebexDriver.Lock)
            {
                if (on && ((LantebexDriver.RfWord >> 8) & bit) != 0)
                {
                    LantebexDriver.RfWord |= bit;
                }
                else
                {
                    LantebexDriver.RfWord &= ~bit;
                }
            }
        }

        public bool GetRfSwitchState(ref int state)
        {
            state = LantebexDriver.RfSwitch;
            return true;
        }

        public void SetRfSwitchState(int state)
        {
            LantebexDriver.RfSwitch = state;
        }

        public bool IsRfSwitchOn()
        {
            return LantebexDriver.RfSwitch != 0;
        }

        public bool GetWLANRFBoosterPowerMode(ref int mode)
        {
            mode = LantebexDriver.RfBoosterMode;
            return true;
        }

        public void SetWLANRFBoosterPowerMode(int mode)
        {
            LantebexDriver.RfBoosterMode = mode;
        }

        public bool GetEcoState(ref int state)
        {
            state = LantebexDriver.EcoState;
            return true;
        }

        public void SetEcoState(int state)
        {
            LantebexDriver.EcoState = state;
        }

        public bool GetSysDevicePowerState(ref int state)
        {
            state = LantebexDriver.SysDevicePower;
            return true;
        }

        public void SetSysDevicePowerState(int state)
        {
            LantebexDriver.SysDevicePower = state;
        }

        public void SetExtraPowerConfig(int config)
        {
            LantebexDriver.ExtraPowerConfig = config;
        }

        public bool GetODDPower(ref int power)
        {
            power = LantebexDriver.OddPower;
            return true;
        }

        public void SetODDPower(int power)
        {
            LantebexDriver.OddPower = power;
        }

        /// <summary>
        /// High 16 bits: the DIO lines that may be changed; low 16 bits: their state.
        /// </summary>
        public bool GetDioConfig(ref int config)
        {
            config = LantebexDriver.DioConfig;
            return true;
        }

        public void SetDioConfig(int config)
        {
            LantebexDriver.DioConfig = (LantebexDriver.DioConfig & unchecked((int)0xFFFF0000)) | (config & 0xFFFF);
        }

        public bool HasTouchScreen()
        {
            return true;
        }

        public bool HasDigitizer()
        {
            return false;
        }

        public void SetTouchScreenPower(int power)
        {
            LantebexDriver.TouchScreenPower = power;
        }

        public bool GetTouchPadState(ref int state)
        {
            state = 1;
            return true;
        }

        public bool IsSlateMode()
        {
            return false;
        }

        public bool GetLcdRotateState(ref int state)
        {
            state = 0;
            return true;
        }

        public bool IsDockingIn()
        {
            return false;
        }

        public bool IsAutoKeyBacklitOn()
        {
            return LantebexDriver.AutoKeyBacklit != 0;
        }

        public void SetAutoKeyBacklit(int state)
        {
            LantebexDriver.AutoKeyBacklit = state;
        }
    }

    public class LantebexEc
    {
        // Light-sensor tables (21 lux thresholds) of the normal mode; dark halves them, bright
        // doubles them.
        private static readonly int[] LsTableNormal = { 1, 5, 11, 20, 29, 40, 57, 75, 93, 120, 156, 191, 227, 270, 331, 416, 500, 587, 663, 739, 835 };

        public bool IsBatteryLifeSupport()
        {
            return true;
        }

        public int GetEcBaseAddress()
        {
            return 0;
        }

        public byte GetLS_Config()
        {
            return LantebexDriver.LightSensorConfig;
        }

        public void WriteLightSensorConfig(byte config)
        {
            LantebexDriver.LightSensorConfig = config;
        }

        /// <summary>
        /// 0 dark, 2 normal, 4 bright: bits 1-2 of the light-sensor config.
        /// </summary>
        public int GetLS_PanelBrightnessMode()
        {
            return LantebexDriver.LightSensorConfig & 0x06;
        }

        public int GetLS_Lux()
        {
            return 120;
        }

        public int GetLS_Table(int index)
        {
            switch (GetLS_PanelBrightnessMode())
            {
                case 0:
                    return LsTableNormal[index] / 2;
                case 4:
                    return LsTableNormal[index] * 2;
                default:
                    return LsTableNormal[index];
            }
        }

        public bool GetBatt_IsConnect(byte index)
        {
            return index == 0;
        }

        public bool GetBatt_IsSmart(byte index)
        {
            return index == 0;
        }

        public int GetBatt_DesignCapacity(byte index)
        {
            return GetBatt_IsConnect(index) ? 4400 : 0;
        }

        public int GetBatt_FullChargeCapacity(byte index)
        {
            return GetBatt_IsConnect(index) ? 4200 : 0;
        }

        public int GetBatt_RemainCapacity(byte index)
        {
            return GetBatt_IsConnect(index) ? 3150 : 0;
        }

        public int GetBatt_Current(byte index)
        {
            return GetBatt_IsConnect(index) ? -850 : 0;
        }

        public int GetBatt_GagueVoltage(byte index)
        {
            return GetBatt_IsConnect(index) ? 11100 : 0;
        }

        public int GetBatt_WorkingStatus(byte index)
        {
            return 0;
        }

        public int GetBatt_Status(byte index)
        {
            return 0;
        }

        public int GetBatt_Temperature(byte index)
        {
            return GetBatt_IsConnect(index) ? 31 : 0;
        }

        public int GetBatteryChargeMode()
        {
            return LantebexDriver.ChargeMode;
        }

        public void SetBatteryChargeMode(int mode)
        {
            LantebexDriver.ChargeMode = mode;
        }

        public void ReInitCharger()
        {
        }

        /// <summary>
        /// The battery learn cycle starts with the first discharge.
        /// </summary>
        public void StartBatteryLearn()
        {
            LantebexDriver.BattLearnState = 3;
        }

        public void StopBatteryLearn()
        {
            LantebexDriver.BattLearnState = 0;
        }

        public int GetBatteryLearnState()
        {
            return LantebexDriver.BattLearnState;
        }

        /// <summary>
        /// Bit 0x80: power-off charging supported (fixed by the device); bit 0x40: power-off
        /// charging on.
        /// </summary>
        public int GetUsbChargeConfig()
        {
            return LantebexDriver.UsbChargeConfig;
        }

        public void SetUsbChargeConfig(int config)
        {
            LantebexDriver.UsbChargeConfig = (LantebexDriver.UsbChargeConfig & 0x80) | (config & 0x7F);
        }

        public int GetCPU_Temp()
        {
            return 52;
        }

        public bool GetGPU_Temp(ref byte temperature)
        {
            temperature = 47;
            return true;
        }

        public int GetFan_Duty()
        {
            return 35;
        }

        public int GetFan_Speed()
        {
            return 2400;
        }

        public double GetCPUVoltage()
        {
            return 1.125;
        }
    }

    public class LantebexMisc
    {
        public int GetGMCHTemperature(int sensor)
        {
            return sensor == 1 ? 45 : 43;
        }

        public void SetUsb20XhciRoute(uint bitMask, uint bitSet)
        {
            // Ports whose mask bit is clear are cleared, then the ports in bitSet are set.
            LantebexDriver.Usb20XhciRoute = (LantebexDriver.Usb20XhciRoute & bitMask) | bitSet;
        }
    }
}
