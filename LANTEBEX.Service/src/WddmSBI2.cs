using System;
using System.Management;

namespace LANTEBEX.Service
{
    public delegate void WddmBrightnessEventHandler(int level);

    /// <summary>
    /// The panel brightness as the display driver (WDDM) offers it through WMI: the brightness
    /// values of the panel (WmiMonitorBrightness.Level) are its levels 0..Levels-1, which is how
    /// the service counts brightness steps. BrightnessEvent reports the level the system has set
    /// (WmiMonitorBrightnessEvent). Valid is false when the panel offers no brightness control.
    /// </summary>
    public class WddmSBI2
    {
        private const string WmiScope = "root\\wmi";

        public event WddmBrightnessEventHandler BrightnessEvent;

        private byte[] _levels = new byte[0];
        private ManagementEventWatcher _eventWatcher;

        public WddmSBI2()
        {
            try
            {
                using (ManagementObjectSearcher tSearch = new ManagementObjectSearcher(WmiScope, "SELECT Level FROM WmiMonitorBrightness WHERE Active=True"))
                using (ManagementObjectCollection tCollection = tSearch.Get())
                    foreach (ManagementObject info in tCollection)
                    {
                        _levels = (byte[])info["Level"];
                        break;
                    }

                _eventWatcher = new ManagementEventWatcher(WmiScope, "SELECT * FROM WmiMonitorBrightnessEvent");
                _eventWatcher.EventArrived += new EventArrivedEventHandler(EventWatcher_EventArrived);
                _eventWatcher.Start();
            }
            catch (Exception)
            {
            }
        }

        public bool Valid
        {
            get { return _levels.Length > 0; }
        }

        public int Levels
        {
            get { return _levels.Length; }
        }

        /// <summary>
        /// The current level, or -1 when it cannot be read.
        /// </summary>
        public int GetBrightnessLevel()
        {
            try
            {
                using (ManagementObjectSearcher tSearch = new ManagementObjectSearcher(WmiScope, "SELECT CurrentBrightness FROM WmiMonitorBrightness WHERE Active=True"))
                using (ManagementObjectCollection tCollection = tSearch.Get())
                    foreach (ManagementObject info in tCollection)
                    {
                        return ToLevel((byte)info["CurrentBrightness"]);
                    }
            }
            catch (Exception)
            {
            }
            return -1;
        }

        public void SetBrightnessLevel(int level)
        {
            if (level < 0 || level >= _levels.Length)
            {
                return;
            }

            try
            {
                using (ManagementObjectSearcher tSearch = new ManagementObjectSearcher(WmiScope, "SELECT * FROM WmiMonitorBrightnessMethods WHERE Active=True"))
                using (ManagementObjectCollection tCollection = tSearch.Get())
                    foreach (ManagementObject info in tCollection)
                    {
                        // Timeout 0: the brightness stays until it is changed again.
                        info.InvokeMethod("WmiSetBrightness", new object[] { (uint)0, _levels[level] });
                        break;
                    }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The level whose brightness value is the given one, or the highest level below it.
        /// </summary>
        private int ToLevel(byte brightness)
        {
            int tLevel = 0;
            for (int i = 0; i < _levels.Length; i++)
            {
                if (_levels[i] <= brightness)
                {
                    tLevel = i;
                }
            }
            return tLevel;
        }

        private void EventWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            if (BrightnessEvent != null)
            {
                BrightnessEvent(ToLevel((byte)e.NewEvent["Brightness"]));
            }
        }
    }
}
