/*
 * Enumerates the Windows display adapters and their monitors through EnumDisplayDevices, keeps the
 * active adapters with their qualifying monitors in a list, and classifies the layout as clone,
 * extend or external-only. UpdateDisplayDevices rebuilds that list (the constructor calls it once)
 * and, if anyone subscribes to OnStatusUpdated, raises it with a mode code computed from the fresh
 * list. The Check methods and the public Is properties read the same list. Every access takes
 * _chkLock, and because Monitor locks are reentrant the checks can run while UpdateDisplayDevices
 * still holds it. DisplayLogicEventArgs carries the mode code.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;
using System.Management;
using System.Windows.Forms;

namespace LANTEBEX.Util
{
    public class DisplayLogic
    {
        /// <summary>
        /// Active adapters from the last UpdateDisplayDevices call, each with its filtered monitor
        /// list; emptied and refilled in place under _chkLock, never reassigned.
        /// </summary>
        private List<DisplayDevice> _devices;

        /// <summary>
        /// One EnumDisplayDevices result. SubDevices stays null when no monitor was enumerated for
        /// an adapter, and becomes an empty list when monitors were enumerated but none passed the
        /// flag test.
        /// </summary>
        internal class DisplayDevice
        {
            public Native.DISPLAY_DEVICE Device = new Native.DISPLAY_DEVICE();
            public List<DisplayDevice> SubDevices;
        }

       /// <summary>
       /// Raised at the end of every UpdateDisplayDevices call, from inside the lock, with 0 when
       /// no check matched, 1 clone, 2 extend, 3 external-only.
       /// </summary>
       public event DisplayLogicStateUpdateEventHandler OnStatusUpdated;

        public DisplayLogic()
        {
            _devices = new List<DisplayDevice>();
            UpdateDisplayDevices();
        }

        /// <summary>
        /// The finalizer only empties the list; no native resources are held by this class.
        /// </summary>
        ~DisplayLogic()
        {
            _devices.Clear();
        }

        private object _chkLock = new object();

        public void UpdateDisplayDevices()
        {
            lock (_chkLock)
            {
                // handle exception and uninitialize _devices if error occur
                try
                {
                    // clear _devices before counting
                    _devices.Clear();

                    // (re)count display monitors
                    DisplayDevice device = new DisplayDevice();
                    // cb must hold the struct size before each EnumDisplayDevices call. A fresh
                    // DisplayDevice is made for every index so the one already added to _devices
                    // is not overwritten by the next call.
                    device.Device.cb = Marshal.SizeOf(device.Device);
                    // Adapter pass: a null device name enumerates adapters by index until the call
                    // returns false; flags value 1 is passed at both levels.
                    for (int iDevNum = 0; Native.EnumDisplayDevices(null, iDevNum, ref device.Device, (uint)1) == true; iDevNum++)
                    {
                        // Active
                        if ((device.Device.StateFlags & (uint)0x00000001) != 0)
                        {
                            DisplayDevice subDevice = new DisplayDevice();
                            subDevice.Device.cb = Marshal.SizeOf(subDevice.Device);
                            string deviceId = device.Device.DeviceName;
                            // Monitor pass: enumerating with the adapter's DeviceName lists that
                            // adapter's monitors, again until the call returns false.
                            for (int iSubDevNum = 0; Native.EnumDisplayDevices(deviceId, iSubDevNum, ref subDevice.Device, (uint)1) == true; iSubDevNum++)
                            {
                                if (device.SubDevices == null)
                                    device.SubDevices = new List<DisplayDevice>();

                                // Attached to the desktop & in mirroring mode
                                if ((subDevice.Device.StateFlags & (uint)0x00000001 + (uint)0x00000002) != 0)
                                {
                                    device.SubDevices.Add(subDevice);
                                }

                                subDevice = new DisplayDevice();
                                subDevice.Device.cb = Marshal.SizeOf(subDevice.Device);
                            }
                            // The adapter is added only after its monitor pass, so its SubDevices
                            // list is complete when the checks read it.
                            _devices.Add(device);
                        }

                        device = new DisplayDevice();
                        device.Device.cb = Marshal.SizeOf(device.Device);
                    }
                }
                catch (Exception ex)
                {
                }

                // Reached even when enumeration threw, so the event reports whatever was collected
                // before the failure. The checks run in order and the first match wins: a layout
                // passing both the clone and the extend test is reported as 1.
                if (OnStatusUpdated != null)
                {
                    int displayMode = 0;
                    if (CheckCloneMode())
                        displayMode = 1; // mirroring
                    else if (CheckExtendMode())
                        displayMode = 2; // extend
                    else if (CheckExternalOnlyMode())
                        displayMode = 3; // external only

                    OnStatusUpdated(this, new DisplayLogicEventArgs(displayMode));
                }
            }
        }

        /// <summary>
        /// True when some adapter has exactly two monitors whose flags equal 0x3 exactly; flags {3,
        /// 3} count 2 and give true, {3, 1} count 1 and give false, and three such monitors also
        /// give false.
        /// </summary>
        private bool CheckCloneMode()
        {
            lock (_chkLock)
            {
                // Clone mode : one display device with 2 subdevices in mirroring mode
                int iStatVal = 0;
                for (int i = 0; i < _devices.Count; i++)
                {
                    iStatVal = 0;
                    for (int j = 0; (_devices[i].SubDevices != null) && j < _devices[i].SubDevices.Count; j++)
                    {
                        if (_devices[i].SubDevices[j].Device.StateFlags == (uint)0x00000001 + (uint)0x00000002)
                        {
                            iStatVal++;
                        }
                    }
                    if (iStatVal == 2)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Needs at least two adapters and counts those whose first kept monitor has flags exactly
        /// 0x3; two or more give true. Only SubDevices[0] is checked, so later monitors on an
        /// adapter are ignored.
        /// </summary>
        private bool CheckExtendMode()
        {
            lock (_chkLock)
            {
                if (_devices.Count > 1)
                {
                    int iStatVal = 0;
                    for (int i = 0; i < _devices.Count; i++)
                    {
                        if (_devices[i].SubDevices != null && _devices[i].SubDevices.Count > 0 && _devices[i].SubDevices[0].Device.StateFlags == (uint)0x00000001 + (uint)0x00000002)
                        {
                            iStatVal++;
                        }
                    }
                    if (iStatVal > 1)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True with more than one active adapter, or with a single adapter holding more than one
        /// kept monitor; only the first adapter's monitor count is consulted.
        /// </summary>
        private bool CheckMultiMoniter()
        {
            lock (_chkLock)
            {
                if ((_devices.Count > 1) ||
                    ((_devices.Count > 0) && (_devices[0].SubDevices != null) && _devices[0].SubDevices.Count > 1))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// True when an adapter has bit 0x4 set and its first kept monitor lacks bit 0x1; since
        /// monitors enter SubDevices only with bit 0x1 or 0x2, that monitor must carry 0x2 alone.
        /// </summary>
        private bool CheckExternalOnlyMode()
        {
            lock (_chkLock)
            {
                for (var i = 0; i < _devices.Count; i++)
                {
                    if ((_devices[i].Device.StateFlags & (uint)0x00000004) != 0 && _devices[i].SubDevices != null && _devices[i].SubDevices.Count > 0 && ((_devices[i].SubDevices[0].Device.StateFlags & (uint)0x00000001) == 0))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each Is property reruns its check on every read against the current list; none
        /// re-enumerates, so results reflect the last UpdateDisplayDevices call.
        /// </summary>
        public bool IsCloneMode
        {
            get
            {
                return CheckCloneMode();
            }
        }

        public bool IsMultiMonitor
        {
            get
            {
                return CheckMultiMoniter();
            }
        }

        public bool IsExtendMode
        {           
            get
            {
                return CheckExtendMode();
            }
        }

        public bool IsProjtion
        {
            get
            {
                return CheckExternalOnlyMode();
            }
        }

        public delegate void DisplayLogicStateUpdateEventHandler(object sender, DisplayLogicEventArgs e);
    }

    #region Event Args
    public class DisplayLogicEventArgs : EventArgs
    {
        private int _displayOutputMode;

        public DisplayLogicEventArgs(int mode)
            : base()
        {
            _displayOutputMode = mode;
        }
        
        /// <summary>
        /// Holds the code chosen in UpdateDisplayDevices, 0 through 3.
        /// </summary>
        public int OutputMode
        {
            get { return _displayOutputMode; }
        }
    }
    #endregion
}
