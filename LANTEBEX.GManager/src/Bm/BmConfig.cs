using System;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.Bm
{
    /// <summary>
    /// Layout of the hardware buttons. The layout chosen is kept in the registry, value "BtnCfg"
    /// under HKLM\SOFTWARE\LANTEBEX\GManager\Buttons.
    /// </summary>
    public class BmConfig
    {
        /// <summary>
        /// Unknown (0) means no layout is set or the stored value is not one of these.
        /// </summary>
        public enum BTN_CFG
        {
            Unknown = 0,
            MODE_1 = 1,
            MODE_2 = 2,
            MODE_3 = 3,
            MODE_4 = 4,
            MODE_5 = 5,
            MODE_6 = 6,
            MODE_7 = 7,
            MODE_9 = 9
        }

        const string key = @"SOFTWARE\LANTEBEX\GManager\Buttons";
        const string valueName = "BtnCfg";

        public BmConfig()
        {
        }

        /// <summary>
        /// The layout stored; Unknown when none can be read.
        /// </summary>
        public BTN_CFG QueryConfiguration()
        {
            try
            {
                int value = LantebexReg.GetIntValue(key, valueName);
                if (Enum.IsDefined(typeof(BTN_CFG), value))
                    return (BTN_CFG)value;
            }
            catch
            {
            }
            return BTN_CFG.Unknown;
        }

        /// <summary>
        /// Stores the layout. Throws Win32Exception if the key cannot be written.
        /// </summary>
        public void ProceedConfiguration(BTN_CFG type)
        {
            LantebexReg.SetIntValue(key, valueName, (int)type);
        }
    }
}
