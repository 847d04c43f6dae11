/*
 * Builds a snapshot of desktop-attached display adapters and, under each one, the monitors
 * enumerated on it. It then classifies the output mode from the StateFlags in that snapshot.
 * UpdateDisplayDevices rebuilds the snapshot through the Win32 EnumDisplayDevices call. If anyone
 * subscribes, it then raises OnStatusUpdated with a mode code, testing clone first, then extend,
 * then external-only. The constructor does one rebuild. The public properties only re-evaluate the
 * last snapshot, so a caller must call UpdateDisplayDevices to see changes. The rebuild and every
 * check share _chkLock.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Util
{
    /// <summary>
    /// Detects the current display output mode.
    ///
    ///public in DisplayLogic Class
    /// IsCloneMode
    /// IsMultiMonitor
    /// IsExtendMode
    /// IsProjtion
    ///
    /// use 
    /// dllimport user32.dll
    /// CallEnumDisplayDevices
    /// get Active Device info
    /// </summary>
    public class DisplayLogic
    {
        public delegate void DisplayLogicStateUpdateEventHandler(object sender, DisplayLogicEventArgs e);


        /// <summary>
        /// Adapters that were attached to the desktop at the last rebuild, each holding its kept
        /// monitors; every check method reads only this list.
        /// </summary>
        List<DisplayDevice> _devices;
        public event DisplayLogicStateUpdateEventHandler OnStatusUpdated;

        /// <summary>
        /// C# locks are reentrant on the same thread, so the Check methods can take this lock again
        /// while UpdateDisplayDevices already holds it.
        /// </summary>
        object _chkLock = new object();

        public DisplayLogic()
        {
            _devices = new List<DisplayDevice>();
            // No handler can be subscribed yet, so this first rebuild raises no event.
            UpdateDisplayDevices();
        }

        ~DisplayLogic()
        {
            _devices.Clear();
        }

        public void UpdateDisplayDevices()
        {
            lock (_chkLock)
            {
            try
            {
                _devices.Clear();
                DisplayDevice pdevice = new DisplayDevice();
                // cb must hold the struct size before EnumDisplayDevices fills it, which is why
                // every new DisplayDevice has it set.
                pdevice.Device.cb = Marshal.SizeOf(pdevice.Device);
                // A null device name enumerates adapters; the loop ends when the call returns
                // false for an index past the last one.
                for (int i = 0; Native.EnumDisplayDevices(null, i, ref pdevice.Device, 0x01);
                                i++)
                {
                        // An adapter without this flag is skipped together with all of its
                        // monitors.
                        if ((pdevice.Device.StateFlags & Native.DisplayDeviceStateFlags.AttachedToDesktop) != 0)
                        {
                            DisplayDevice sdevice = new DisplayDevice();
                            sdevice.Device.cb = Marshal.SizeOf(sdevice.Device);
                            string deviceName = pdevice.Device.DeviceName;
                            // Passing the adapter's name makes the same call enumerate the
                            // monitors on that adapter.
                            for (int ii = 0; Native.EnumDisplayDevices(deviceName, ii, ref sdevice.Device,
                                           0x01); ii++)
                            {
                                // The list is created only once a monitor is enumerated, so an
                                // adapter with none keeps SubDevices null; every check tests for
                                // null.
                                if (pdevice.SubDevices == null)
                                {
                                    pdevice.SubDevices = new List<DisplayDevice>();
                                }

                                // A monitor is kept if either flag is set, while the clone and
                                // extend checks later require both flags exactly.
                                if ((sdevice.Device.StateFlags & (Native.DisplayDeviceStateFlags.MultiDriver | Native.DisplayDeviceStateFlags.AttachedToDesktop)) != 0)
                                {
                                    pdevice.SubDevices.Add(sdevice);
                                }
                                // A fresh object is needed because the list stores a reference;
                                // reusing sdevice would overwrite the entry just added.
                                sdevice = new DisplayDevice();
                                sdevice.Device.cb = Marshal.SizeOf(sdevice.Device);
                            }
                            _devices.Add(pdevice);
                        }
                    // Same reason as for sdevice: pdevice may already be in _devices.
                    pdevice = new DisplayDevice();
                    pdevice.Device.cb = Marshal.SizeOf(pdevice.Device); 
                }
            }
            catch (Exception)
            {

            }

            // Example: two adapters whose first monitors both carry both flags, with neither
            // adapter having two such monitors, fail the clone test and pass the extend test, so
            // the code is 2.
            if (OnStatusUpdated != null)
            {
               int DisplayStatus = 0; //0: single , 1: clone, 2 extend, 3 project
               if (CheckCloneMode())
               {
                   DisplayStatus = 1;
               }
               else if (CheckExtendMode())
               {
                   DisplayStatus = 2;
               }
               else if (CheckExternalOnlyMode())
               {
                   DisplayStatus = 3;
               }
                OnStatusUpdated(this, new DisplayLogicEventArgs(DisplayStatus));
            }
            }
        }

        /// <summary>
        /// Counts, per adapter, the monitors whose flags equal exactly MultiDriver plus
        /// AttachedToDesktop. It returns true at the first adapter with exactly two, so one adapter
        /// with three such monitors gives false.
        /// </summary>
        bool CheckCloneMode()
        {
            lock (_chkLock)
            {
                int subDeviceCount = 0;
                for (int i = 0; i < _devices.Count; i++)
                {
                    subDeviceCount = 0;
                    for (int ii = 0; _devices[i].SubDevices != null && ii < _devices[i].SubDevices.Count; ii++)
                    {
                        if (_devices[i].SubDevices[ii].Device.StateFlags == (Native.DisplayDeviceStateFlags.MultiDriver | Native.DisplayDeviceStateFlags.AttachedToDesktop))
                        {
                            subDeviceCount++;
                        }
                    }
                    if (subDeviceCount == 2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Requires more than one adapter, and at least two adapters whose first kept monitor has
        /// exactly both flags; later monitors are not inspected.
        /// </summary>
        bool CheckExtendMode()
        {
            lock (_chkLock)
            {
                if (_devices.Count > 1)
                {
                    int subDeviceCount = 0;
                    for (int i = 0; i < _devices.Count; i++)
                    {
                        if (_devices[i].SubDevices != null && _devices[i].SubDevices.Count > 0 && _devices[i].SubDevices[0].Device.StateFlags == (Native.DisplayDeviceStateFlags.MultiDriver | Native.DisplayDeviceStateFlags.AttachedToDesktop))
                        {
                            subDeviceCount++;
                        }
                    }
                    if (subDeviceCount > 1)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True for two or more adapters, or for a single adapter whose kept monitor list has more
        /// than one entry.
        /// </summary>
        bool CheckMultiMoniter()
        {
            lock (_chkLock)
            {
                if (_devices.Count > 1 || (_devices.Count > 0 && _devices[0].SubDevices != null && _devices[0].SubDevices.Count > 1))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True when the primary adapter's first kept monitor lacks AttachedToDesktop; since kept
        /// monitors have at least one of the two flags, that monitor carries MultiDriver only.
        /// </summary>
        bool CheckExternalOnlyMode()
        {
            lock (_chkLock)
            {
                for (int i = 0; i < _devices.Count; i++)
                {
                    if ((_devices[i].Device.StateFlags &
                         Native.DisplayDeviceStateFlags.PrimaryDevice) != 0 && _devices[i].SubDevices != null && _devices[i].SubDevices.Count > 0 && (_devices[i].SubDevices[0].Device.StateFlags &
                         Native.DisplayDeviceStateFlags.AttachedToDesktop) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// One tree node: an adapter with its monitors, or a monitor whose SubDevices stays null.
        /// </summary>
        internal class DisplayDevice
        {
            public Native.DISPLAY_DEVICE Device = new Native.DISPLAY_DEVICE();
            public List<DisplayDevice> SubDevices;
        }

        #region PublicMetohd
        /// <summary>
        /// These properties read the last snapshot and do not call UpdateDisplayDevices themselves.
        /// </summary>
        public bool IsCloneMode
        {
            get
            {
                bool status = CheckCloneMode();
                return status;
            }
        }


        public bool IsMultiMonitor
        {
            get
            {
                bool status = CheckMultiMoniter();
                return status;
            }
        }


        public bool IsExtendMode
        {
            get
            {
                bool status = CheckExtendMode();
                return status;
            }
        }

        public bool IsProjtion
        {
            get
            {
                bool status = CheckExternalOnlyMode();
                return status;
            }
        }
        #endregion
    }
}
