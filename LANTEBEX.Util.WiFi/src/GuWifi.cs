using System;
using System.Runtime.InteropServices;

using LANTEBEX.WinAPI;
using LANTEBEX.Util.WiFi;

namespace LANTEBEX.Util
{
    /// <summary>
    /// The on-board WLAN adapter through the WLAN API: its hardware IDs, its software radio
    /// switch, and a notice when that radio changes. Without the WLAN service or an on-board
    /// adapter, OnBoardWlanHwID is empty, Radio reads false and setting it does nothing.
    /// </summary>
    public class GuWifi
    {
        private const uint WLAN_CLIENT_VERSION_VISTA = 2;

        private IntPtr _hClient = IntPtr.Zero;
        private Guid _interfaceGuid = Guid.Empty;
        private string _onBoardWlanHwID = string.Empty;
        /// <summary>
        /// Held here so the callback stays alive while the WLAN service can call it.
        /// </summary>
        private WinAPIs.WLAN_NOTIFICATION_CALLBACK _notificationCallback;

        /// <summary>
        /// Raised on a WLAN service thread when the software radio of the on-board adapter is
        /// switched; State is true for on.
        /// </summary>
        public event EventHandler<GuWifiEnevtArgs<bool>> RadioStateChanged;

        public GuWifi()
        {
            uint negotiatedVersion;
            IntPtr pInterfaceList;

            if (WinAPIs.WlanOpenHandle(WLAN_CLIENT_VERSION_VISTA, IntPtr.Zero, out negotiatedVersion, out _hClient) != 0)
            {
                _hClient = IntPtr.Zero;
                return;
            }

            if (WinAPIs.WlanEnumInterfaces(_hClient, IntPtr.Zero, out pInterfaceList) == 0)
            {
                // WLAN_INTERFACE_INFO_LIST: the item count and the current index (two DWORDs),
                // then the items.
                int count = Marshal.ReadInt32(pInterfaceList);
                int itemSize = Marshal.SizeOf(typeof(WLAN_INTERFACE_INFO));
                for (int i = 0; i < count; i++)
                {
                    WLAN_INTERFACE_INFO info = (WLAN_INTERFACE_INFO)Marshal.PtrToStructure(new IntPtr(pInterfaceList.ToInt64() + 8 + i * itemSize), typeof(WLAN_INTERFACE_INFO));
                    string hwIds = string.Empty;
                    // The interface description is the adapter's device description; only an
                    // adapter in the machine's own container counts as on-board.
                    if (Win32.FindInternalNetDescriptionName(info.strInterfaceDescription, ref hwIds))
                    {
                        _interfaceGuid = info.InterfaceGuid;
                        _onBoardWlanHwID = hwIds;
                        break;
                    }
                }
                WinAPIs.WlanFreeMemory(pInterfaceList);
            }

            if (_interfaceGuid != Guid.Empty)
            {
                uint prevNotifSource;
                _notificationCallback = new WinAPIs.WLAN_NOTIFICATION_CALLBACK(WlanNotification);
                WinAPIs.WlanRegisterNotification(_hClient, WinAPIs.WLAN_NOTIFICATION_SOURCE_MSM, true, _notificationCallback, IntPtr.Zero, IntPtr.Zero, out prevNotifSource);
            }
        }

        /// <summary>
        /// The hardware IDs of the on-board adapter (a multi-string), or empty if there is none.
        /// </summary>
        public string OnBoardWlanHwID
        {
            get { return _onBoardWlanHwID; }
        }

        /// <summary>
        /// The software radio state of the on-board adapter, true for on.
        /// </summary>
        public bool Radio
        {
            get
            {
                bool radioOn = false;
                int dataSize;
                IntPtr pData;

                if (_interfaceGuid == Guid.Empty)
                    return radioOn;

                if (WinAPIs.WlanQueryInterface(_hClient, ref _interfaceGuid, WLAN_INTF_OPCODE.wlan_intf_opcode_radio_state, IntPtr.Zero, out dataSize, out pData, IntPtr.Zero) == 0)
                {
                    // WLAN_RADIO_STATE: the number of PHYs (a DWORD), then one state per PHY. The
                    // first PHY's software state is the one set below.
                    if (Marshal.ReadInt32(pData) > 0)
                    {
                        WLAN_PHY_RADIO_STATE phyState = (WLAN_PHY_RADIO_STATE)Marshal.PtrToStructure(new IntPtr(pData.ToInt64() + 4), typeof(WLAN_PHY_RADIO_STATE));
                        radioOn = phyState.dot11SoftwareRadioState == DOT11_RADIO_STATE.dot11_radio_state_on;
                    }
                    WinAPIs.WlanFreeMemory(pData);
                }
                return radioOn;
            }
            set
            {
                if (_interfaceGuid == Guid.Empty)
                    return;

                WLAN_PHY_RADIO_STATE phyState = new WLAN_PHY_RADIO_STATE();
                phyState.dwPhyIndex = 0;
                phyState.dot11SoftwareRadioState = value ? DOT11_RADIO_STATE.dot11_radio_state_on : DOT11_RADIO_STATE.dot11_radio_state_off;
                WinAPIs.WlanSetInterface(_hClient, ref _interfaceGuid, WLAN_INTF_OPCODE.wlan_intf_opcode_radio_state, Marshal.SizeOf(typeof(WLAN_PHY_RADIO_STATE)), ref phyState, IntPtr.Zero);
            }
        }

        private void WlanNotification(ref WLAN_NOTIFICATION_DATA notificationData, IntPtr context)
        {
            if (notificationData.NotificationSource != WinAPIs.WLAN_NOTIFICATION_SOURCE_MSM ||
                notificationData.NotificationCode != WinAPIs.wlan_notification_msm_radio_state_change ||
                notificationData.InterfaceGuid != _interfaceGuid ||
                notificationData.pData == IntPtr.Zero)
                return;

            // The data of a radio state change is the WLAN_PHY_RADIO_STATE of the switched PHY.
            WLAN_PHY_RADIO_STATE phyState = (WLAN_PHY_RADIO_STATE)Marshal.PtrToStructure(notificationData.pData, typeof(WLAN_PHY_RADIO_STATE));
            EventHandler<GuWifiEnevtArgs<bool>> handler = RadioStateChanged;
            if (handler != null)
                handler(this, new GuWifiEnevtArgs<bool>(phyState.dot11SoftwareRadioState == DOT11_RADIO_STATE.dot11_radio_state_on));
        }
    }
}
