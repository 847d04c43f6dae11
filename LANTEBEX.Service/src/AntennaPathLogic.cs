using System;

namespace LANTEBEX.Service
{
    /// <summary>
    /// Decides, for GPS, WWAN and WLAN, whether the radio uses the external antenna. Apply asks
    /// the owner for the chosen antennas through SettingCallback (answered with SetSettings),
    /// works out the paths and hands them over through OutputCallback.
    /// </summary>
    public class AntennaPathLogic
    {
        public delegate void AntPathCallbackHandler(object sender, EventArgs e);

        public event AntPathCallbackHandler SettingCallback;
        public event AntPathCallbackHandler OutputCallback;

        private bool _settingGPS;
        private bool _settingWWAN;
        private bool _settingWLAN;

        public bool AntennaPathGPS { get; private set; }
        public bool AntennaPathWWAN { get; private set; }
        public bool AntennaPathWLAN { get; private set; }

        /// <summary>
        /// True when any radio uses the external antenna.
        /// </summary>
        public bool ExternalPath
        {
            get { return AntennaPathGPS || AntennaPathWWAN || AntennaPathWLAN; }
        }

        public void SetSettings(bool gps, bool wwan, bool wlan)
        {
            _settingGPS = gps;
            _settingWWAN = wwan;
            _settingWLAN = wlan;
        }

        /// <summary>
        /// With external false every radio goes back to its internal antenna.
        /// </summary>
        public void Apply(bool external)
        {
            if (SettingCallback != null)
            {
                SettingCallback(this, EventArgs.Empty);
            }

            AntennaPathGPS = external && _settingGPS;
            AntennaPathWWAN = external && _settingWWAN;
            AntennaPathWLAN = external && _settingWLAN;

            if (OutputCallback != null)
            {
                OutputCallback(this, EventArgs.Empty);
            }
        }
    }
}
