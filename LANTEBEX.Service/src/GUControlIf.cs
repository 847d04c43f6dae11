using LANTEBEX.Util;

namespace LANTEBEX.Service
{
    /// <summary>
    /// The bar-code scanner unit.
    /// </summary>
    public class GUControlIf
    {
        /// <summary>
        /// Work mode of the scanner, as stored in GManager\Barcode\PwrMode. In GPAD mode the
        /// scanner is powered all the time (PWRMODE_SETTING.AlwaysOn).
        /// </summary>
        public enum GUControlWorkMode
        {
            GPAD = (int)LantebexReg.GManager.Barcode.PWRMODE_SETTING.AlwaysOn
        }
    }
}
