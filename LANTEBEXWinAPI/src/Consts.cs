using System;

namespace LANTEBEX.WinAPI
{
    /// <summary>
    /// Power setting GUIDs of the Windows SDK. They are plain static fields, not readonly,
    /// because the power functions take them by ref.
    /// </summary>
    public static class Consts
    {
        public static Guid GUID_MAX_POWER_SAVINGS = new Guid("a1841308-3541-4fab-bc81-f71556f20b4a");

        public static Guid GUID_BATTERY_SUBGROUP = new Guid("e73a048d-bf27-4f12-9731-8b2076e8891f");
        public static Guid GUID_CRITICAL_BATT_ACT = new Guid("637ea02f-bbcb-4015-8e2c-a1c7b9c0b546");
        public static Guid GUID_LOW_BATT_ACT = new Guid("d8742dcb-3e6a-4b3c-b3fe-374623cdcf06");

        public static Guid GUID_VIDEO_SUBGROUP = new Guid("7516b95f-f776-4464-8c53-06167f40cc99");
        public static Guid GUID_DISPLAYBRIGHTNESS = new Guid("aded5e82-b909-4619-9949-f5d71dac0bcb");
        public static Guid GUID_VIDEO_ADAPTIVE_DISPLAY_BRIGHTNESS = new Guid("fbd9aa66-9553-4097-ba44-ed6e9d65eab8");
    }
}
