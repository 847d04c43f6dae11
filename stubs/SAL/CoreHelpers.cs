// Stand-in for the Windows sensor platform wrapper (SAL) that GuGps and GuSeneor sit on.
// The wrapper and the sensor devices behind it are not here; this gives only the members
// those files use. OS checks on the version alone.
using System;

namespace SAL.Internal
{
    public static class CoreHelpers
    {
        /// <summary>
        /// Windows 7 (NT 6.1) or later, where the sensor platform exists.
        /// </summary>
        public static bool RunningOnWin7
        {
            get { return Environment.OSVersion.Version >= new Version(6, 1); }
        }

        /// <summary>
        /// Exactly NT 6.1.
        /// </summary>
        public static bool RunningAtOS6_1
        {
            get { return Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1; }
        }
    }
}
