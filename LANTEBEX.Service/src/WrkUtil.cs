using System;
using System.Management;

namespace Common
{
    /// <summary>
    /// Helpers of the workaround cases.
    /// </summary>
    public static class WrkUtil
    {
        /// <summary>
        /// The SID string of the account that owns process pid (WMI Win32_Process.GetOwnerSid),
        /// or an empty string when it cannot be read.
        /// </summary>
        public static string GetProcessSID(int pid)
        {
            try
            {
                using (ManagementObject tProcess = new ManagementObject(string.Format("Win32_Process.Handle='{0}'", pid)))
                using (ManagementBaseObject tResult = tProcess.InvokeMethod("GetOwnerSid", null, null))
                {
                    if (Convert.ToInt32(tResult["ReturnValue"]) == 0)
                    {
                        return (string)tResult["Sid"];
                    }
                }
            }
            catch (Exception)
            {
            }
            return String.Empty;
        }
    }
}
