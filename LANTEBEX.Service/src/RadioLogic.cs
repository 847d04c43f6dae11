using System;

namespace LANTEBEX.Service
{
    /// <summary>
    /// Decides which radios are powered. A radio is on when the user wants it on, the ECO profile
    /// in use allows it, and airplane mode is off. Every change that alters the outcome raises
    /// CallbackEvent at once, on the caller's thread, so the caller can read the new state back
    /// from the hardware; SwitchEco also raises EcoCallbackEvent.
    /// The settings travel as 8 bytes (OSD\RadioData): [0] radios present (bit 0 WLAN, bit 1 WWAN,
    /// bit 2 Bluetooth), [1]-[3] user WLAN, WWAN, Bluetooth, [4] airplane mode, [5]-[7] ECO
    /// WLAN, WWAN, Bluetooth; 1 is on.
    /// </summary>
    public class RadioLogic
    {
        public delegate void RadioOutputCallbackHandler(object sender, RadioUpdateEventArgs e);

        public event RadioOutputCallbackHandler CallbackEvent;
        public event RadioOutputCallbackHandler EcoCallbackEvent;

        private const int SettingsLength = 8;

        private byte _devices = 0x07;
        private bool _userWlan = true;
        private bool _userWwan = true;
        private bool _userBt = true;
        private bool _airplane;
        private bool _ecoWlan = true;
        private bool _ecoWwan = true;
        private bool _ecoBt = true;
        private object _lock = new object();

        public class RadioUpdateEventArgs : EventArgs
        {
            public bool CurrentWlan;
            public bool CurrentBluetooth;
            public bool CurrentWwan;
            public bool CurrentAirplaneMode;
        }

        public bool IsAirplaneOn
        {
            get { return _airplane; }
        }

        public bool IsEcoWlanOn
        {
            get { return _ecoWlan; }
        }

        /// <summary>
        /// Compares the radios recorded in data with the ones present now. When they differ, or
        /// data holds no valid settings, data is replaced by default settings for the present
        /// radios (all on, airplane mode off) and true is returned.
        /// </summary>
        public bool CheckDeviceExistingChanged(ref byte[] data, bool wlan, bool wwan, bool bt)
        {
            byte tDevices = (byte)((wlan ? 0x01 : 0) | (wwan ? 0x02 : 0) | (bt ? 0x04 : 0));
            if (data != null && data.Length == SettingsLength && data[0] == tDevices)
            {
                return false;
            }

            data = new byte[] { tDevices, 1, 1, 1, 0, 1, 1, 1 };
            return true;
        }

        /// <summary>
        /// Takes over settings from GetByteRawSettings; null or malformed data keeps the current
        /// ones. With apply set, CallbackEvent hands the outcome to the hardware.
        /// </summary>
        public void SetSetting(byte[] data, bool apply)
        {
            lock (_lock)
            {
                if (data != null && data.Length == SettingsLength)
                {
                    _devices = data[0];
                    _userWlan = data[1] != 0;
                    _userWwan = data[2] != 0;
                    _userBt = data[3] != 0;
                    _airplane = data[4] != 0;
                    _ecoWlan = data[5] != 0;
                    _ecoWwan = data[6] != 0;
                    _ecoBt = data[7] != 0;
                }
            }
            if (apply)
            {
                RaiseCallback(CallbackEvent);
            }
        }

        public byte[] GetByteRawSettings()
        {
            lock (_lock)
            {
                return new byte[] { _devices, Bit(_userWlan), Bit(_userWwan), Bit(_userBt), Bit(_airplane), Bit(_ecoWlan), Bit(_ecoWwan), Bit(_ecoBt) };
            }
        }

        public void SetAirplaneMode(bool on)
        {
            _airplane = on;
            RaiseCallback(CallbackEvent);
        }

        public void SwitchWlanState(bool on)
        {
            _userWlan = on;
            RaiseCallback(CallbackEvent);
        }

        public void SwitchBtState(bool on)
        {
            _userBt = on;
            RaiseCallback(CallbackEvent);
        }

        public void SwitchWwanState(bool on)
        {
            _userWwan = on;
            RaiseCallback(CallbackEvent);
        }

        /// <summary>
        /// Sets which radios the ECO profile in use allows.
        /// </summary>
        public void SwitchEco(bool wlan, bool wwan, bool bt)
        {
            _ecoWlan = wlan;
            _ecoWwan = wwan;
            _ecoBt = bt;
            RaiseCallback(EcoCallbackEvent);
            RaiseCallback(CallbackEvent);
        }

        private void RaiseCallback(RadioOutputCallbackHandler handler)
        {
            if (handler == null)
            {
                return;
            }

            RadioUpdateEventArgs tArgs = new RadioUpdateEventArgs();
            lock (_lock)
            {
                tArgs.CurrentAirplaneMode = _airplane;
                tArgs.CurrentWlan = _userWlan && _ecoWlan && !_airplane;
                tArgs.CurrentWwan = _userWwan && _ecoWwan && !_airplane;
                tArgs.CurrentBluetooth = _userBt && _ecoBt && !_airplane;
            }
            handler(this, tArgs);
        }

        private static byte Bit(bool on)
        {
            return (byte)(on ? 1 : 0);
        }
    }
}
