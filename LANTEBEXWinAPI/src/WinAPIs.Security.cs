using System;
using System.Runtime.InteropServices;

namespace LANTEBEX.WinAPI
{
    /// <summary>
    /// advapi32, wtsapi32 and userenv: user tokens, processes in the user's session, SIDs.
    /// </summary>
    public static partial class WinAPIs
    {
        /// <summary>
        /// HandlerEx of a service: control code, event type, event data, context.
        /// </summary>
        public delegate uint ServiceControlHandlerEx(uint dwControl, uint dwEventType, IntPtr lpEventData, IntPtr lpContext);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        public static extern bool WTSQueryUserToken(uint SessionId, out IntPtr phToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool DuplicateTokenEx(IntPtr hExistingToken, uint dwDesiredAccess, IntPtr lpTokenAttributes, SECURITY_IMPERSONATION_LEVEL ImpersonationLevel, TOKEN_TYPE TokenType, out IntPtr phNewToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool OpenProcessToken(IntPtr ProcessHandle, uint DesiredAccess, out IntPtr TokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr TokenHandle, TOKEN_INFORMATION_CLASS TokenInformationClass, IntPtr TokenInformation, int TokenInformationLength, out int ReturnLength);

        [DllImport("advapi32.dll", EntryPoint = "ConvertSidToStringSid", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool ConvertSidToStringSidNative(IntPtr Sid, out IntPtr StringSid);

        /// <summary>
        /// Gives the SID as text, e.g. "S-1-5-18". The string the system allocates is freed here.
        /// </summary>
        public static bool ConvertSidToStringSid(IntPtr Sid, ref string StringSid)
        {
            IntPtr pStringSid;
            if (!ConvertSidToStringSidNative(Sid, out pStringSid))
            {
                return false;
            }
            StringSid = Marshal.PtrToStringAuto(pStringSid);
            LocalFree(pStringSid);
            return true;
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool CreateProcessAsUser(IntPtr hToken, string lpApplicationName, string lpCommandLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, bool bInheritHandles, uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref STARTUPINFO lpStartupInfo, ref PROCESS_INFORMATION lpProcessInformation);

        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, bool bInherit);

        [DllImport("userenv.dll", SetLastError = true)]
        public static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);
    }
}
