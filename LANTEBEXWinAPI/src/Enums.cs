using System;

namespace LANTEBEX.WinAPI
{
    [Flags]
    public enum DIGCF
    {
        DIGCF_PRESENT = 0x2
    }

    public enum SPDRP
    {
        SPDRP_DEVICEDESC = 0x0,
        SPDRP_HARDWAREID = 0x1
    }

    /// <summary>
    /// The AC line status of SYSTEM_POWER_STATUS.
    /// </summary>
    public enum SystemStatusFlag : byte
    {
        Online = 1
    }

    [Flags]
    public enum EXECUTION_STATE : uint
    {
        ES_SYSTEM_REQUIRED = 0x1,
        ES_DISPLAY_REQUIRED = 0x2
    }

    public enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityIdentification = 1
    }

    public enum TOKEN_TYPE
    {
        TokenPrimary = 1
    }

    public enum TOKEN_INFORMATION_CLASS
    {
        TokenUser = 1
    }

    /// <summary>
    /// TASKDIALOG_COMMON_BUTTON_FLAGS.
    /// </summary>
    [Flags]
    public enum TaskDialogButtons
    {
        OK = 0x1,
        Yes = 0x2,
        No = 0x4,
        Cancel = 0x8,
        YesNo = Yes | No
    }

    /// <summary>
    /// The predefined icons, MAKEINTRESOURCE(-1) and so on.
    /// </summary>
    public enum TaskDialogIcon : ushort
    {
        Warning = 0xFFFF
    }

    /// <summary>
    /// The ID of the button the user chose.
    /// </summary>
    public enum TaskDialogResult
    {
        OK = 1,
        Yes = 6
    }

    public enum WLAN_INTF_OPCODE
    {
        wlan_intf_opcode_radio_state = 4
    }

    public enum DOT11_RADIO_STATE
    {
        dot11_radio_state_on = 1,
        dot11_radio_state_off = 2
    }
}
