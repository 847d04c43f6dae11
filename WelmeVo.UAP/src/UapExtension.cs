using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelmeVo.UAP
{
    /// <summary>
    /// UWP app protocol extension/plugin interface
    /// </summary>
    public static class UapExtension
    {
        public const string UAPRepositoryFamilyPath = @"SOFTWARE\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Families";

        public const string UAPRepositoryPackagePath = @"SOFTWARE\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";

        public const string AppsPackagePath = @"C:\Program Files\WindowsApps";

        // app short name - gcamera
        public const string GCameraSName = "gcamera";

        // app package family name - gcamera
        public const string GCameraUAP = "FDEE44AA.GCamera";

        // app full package family name - gcamera
        public const string GCameraUAP_PFN = "FDEE44AA.GCamera_5s1j3z617aj44";

        // app package family name - win. camera
        public const string MS_WinCameraUAP = "Microsoft.WindowsCamera";

        // app full package family name - win. camera
        public const string MS_WinCameraUAP_PFN = "Microsoft.WindowsCamera_8wekyb3d8bbwe";

        // gcamera SnapShot Argument
        private const string GCameraSnapShotArg = "shoot";


        /// <summary>
        /// Open the uap application.
        /// </summary>
        /// <param name="appxPFN">Combination of application package family name and applicaiotn unique ID.</param>
        /// <param name="args">Input parameter.</param>
        /// <returns>success(0), fail(negative code), or processId(positive number).</returns>
        public static int OpenAppx(string appxPFN, string args)
        {
            // Stays 0 if activation returns a nonzero result without throwing.
            int retProcessId = 0;

            try
            {
                var appActiveManager = new ApplicationActivationManager();
                uint processId;

                // AppID = combination of application package family name and application unique ID
                if (appActiveManager.ActivateApplication(appxPFN + "!App", args, ActivateOptions.None, out processId).ToInt32() == 0)
                {
                    // The native process id is unsigned; it is cast to int so that negative values
                    // stay free for error codes.
                    retProcessId = (int)processId;
                }
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                // This one COM error code is reported as -1; any other COMException leaves the
                // result at 0, the same value as a failed activation.
                if (ce.ErrorCode == unchecked((int)0x80073CF1))
                {
                    retProcessId = -1;
                }
            }
            catch (Exception)
            {
                // Any non-COM exception is reported as -2, so callers can tell it apart from the
                // COM code above.
                retProcessId = -2;
            }

            return retProcessId;
        }


        /// <summary>
        /// Same result codes as OpenAppx: a positive process id, 0, -1 or -2.
        /// </summary>
        public static int OpenUapGCamera(bool takeShoot = true)
        {
            int retProcessId = 0;

            try
            {
                // set UAP NetLocalIsolation exemption
                SetUapLocalNetIsolationExempt(GCameraUAP_PFN);

                var appActiveManager = new ApplicationActivationManager();
                uint processId;

                // AppID = combination of application package family name and application unique ID
                if (appActiveManager.ActivateApplication(GCameraUAP_PFN + "!App", takeShoot ? GCameraSnapShotArg : string.Empty, ActivateOptions.None, out processId).ToInt32() == 0)
                {
                    retProcessId = (int)processId;
                }
            }
            catch (System.Runtime.InteropServices.COMException ce)
            {
                if (ce.ErrorCode == unchecked((int)0x80073CF1))
                {
                    retProcessId = -1;
                }
            }
            catch (Exception)
            {
                retProcessId = -2;
            }

            return retProcessId;
        }


        /// <summary>
        /// Check if GCamera exist in OS
        /// </summary>
        /// <returns>bool</returns>
        public static bool IsUapGCameraExist()
        {
            bool bExist = false;

            try
            {
                string subKeyPath = UapExtension.UAPRepositoryFamilyPath;
                using (RegistryKey repoFamilyKey = Registry.CurrentUser.OpenSubKey(subKeyPath))
                {
                    // Family subkeys are full package family names, so matching by family name
                    // covers any publisher suffix.
                    foreach (string subKeyName in repoFamilyKey.GetSubKeyNames()) // sub keys name = app full package family name
                    {
                        // Contains is a substring match, so any family name that includes this
                        // text also counts.
                        if (subKeyName.Contains(UapExtension.GCameraUAP))
                        {
                            bExist = true;
                            break;
                        }
                    }
                    repoFamilyKey.Close();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // The user does not have the permissions required to read from the specified subkey.
            }
            catch (Exception)
            {
            }

            return bExist;
        }

        /// <summary>
        /// Check if Windows camera exist in OS
        /// </summary>
        /// <returns>bool</returns>
        public static bool IsUapWinCameraExist()
        {
            bool bExist = false;

            try
            {
                string subKeyPath = UapExtension.UAPRepositoryFamilyPath;
                using (RegistryKey repoFamilyKey = Registry.CurrentUser.OpenSubKey(subKeyPath))
                {
                    foreach (string subKeyName in repoFamilyKey.GetSubKeyNames()) // names of subkeys = app full package family name
                    {
                        // Substring match on the family name, for example
                        // "Microsoft.WindowsCamera_8wekyb3d8bbwe" contains
                        // "Microsoft.WindowsCamera".
                        if (subKeyName.Contains(UapExtension.MS_WinCameraUAP))
                        {
                            bExist = true;
                            break;
                        }
                    }
                    repoFamilyKey.Close();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // The user does not have the permissions required to read from the specified subkey.
            }
            catch (Exception)
            {
            }

            return bExist;
        }



        /// <summary>
        /// Get GCamera name and path
        /// </summary>
        /// <param name="path">storage path</param>
        /// <param name="name">visible name</param>
        /// <returns>bool</returns>
        public static bool GetUapGCamera(ref string path, ref string name)
        {
            // Returns false and leaves path and name as passed in when no package matches or
            // reading fails.
            bool bExist = false;

            try
            {
                string subKeyPath = UapExtension.UAPRepositoryPackagePath;
                using (RegistryKey repoPackageKey = Registry.CurrentUser.OpenSubKey(subKeyPath))
                {
                    // Package subkeys are full package names, which include the version, so the
                    // first match in enumeration order is used.
                    foreach (string subKeyName in repoPackageKey.GetSubKeyNames()) // app full package name
                    {
                        if (subKeyName.Contains(UapExtension.GCameraUAP))
                        {
                            RegistryKey subSubKey = repoPackageKey.OpenSubKey(subKeyName);
                            // Both values come straight from the package key; if a value is
                            // missing the cast gives null.
                            path = (string)subSubKey.GetValue("PackageRootFolder");
                            name = (string)subSubKey.GetValue("DisplayName");
                            repoPackageKey.Close();
                            bExist = true;
                            break;
                        }
                    }
                    repoPackageKey.Close();
                }
            }
            catch (Exception)
            {
            }

            return bExist;
        }


        /// <summary>
        /// Set UWP application local network isolation exemption
        /// <see href="https://docs.microsoft.com/en-us/windows/iot/iot-enterprise/os-configuration/uwp/local-app-http-loopback#exempting-uwp-apps-from-local-network-isolation"/>
        /// <see href="https://docs.microsoft.com/en-us/archive/blogs/winsdk/checknetisolation-exe-now-on-your-desktop"/>
        /// <see href="https://learn.microsoft.com/en-us/windows-server/administration/windows-commands/checknetisolation"/>
        /// </summary>
        /// <param name="appsPFN">the Application Package Family Name</param>
        /// <returns><see cref="bool"/></returns>
        public static bool SetUapLocalNetIsolationExempt(string appsPFN)
        {
            bool bStatus = false;
            // CheckNetIsolation.exe is run from the system folder by full path, not found through
            // PATH.
            string sysPath = Environment.GetFolderPath(Environment.SpecialFolder.System);

            // A null name skips the character check and still runs the tool with an empty -n=
            // value.
            if (appsPFN != null)
            {
                foreach (char ch in appsPFN)
                {
                    // Any character outside this set, such as a space, quote or '!', rejects the
                    // whole name before any process is started.
                    if (!char.IsLetterOrDigit(ch) && ch != '.' && ch != '-' && ch != '_')
                    {
                        return bStatus;
                    }
                }
            }

            using (Process SetLoopbackProcess = new Process())
            {
                SetLoopbackProcess.StartInfo.FileName = sysPath + "\\CheckNetIsolation.exe";
                SetLoopbackProcess.StartInfo.WorkingDirectory = sysPath;
                // Only letters, digits, '.', '-' and '_' reach this argument string, because the
                // check above returns false on anything else, so a name cannot add extra switches
                // to the command line.
                SetLoopbackProcess.StartInfo.Arguments = $"LoopbackExempt -a -n={appsPFN}";
                // UseShellExecute must be false for standard output redirection to be allowed.
                SetLoopbackProcess.StartInfo.UseShellExecute = false;
                SetLoopbackProcess.StartInfo.RedirectStandardOutput = true;
                SetLoopbackProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                SetLoopbackProcess.StartInfo.CreateNoWindow = true;
                SetLoopbackProcess.Start();

                // Read all output before WaitForExit; waiting first can stall if the tool fills
                // the redirected output pipe.
                string processOutputStr = SetLoopbackProcess.StandardOutput.ReadToEnd();
                SetLoopbackProcess.WaitForExit();

                // Success is reported if either the output contains "OK" or the exit code is 0;
                // both checks only ever set the status to true.
                if (processOutputStr.Contains("OK"))
                {
                    bStatus = true;
                }

                if (SetLoopbackProcess.ExitCode == 0)
                {
                    bStatus = true;
                }

            }

            return bStatus;
        }



        /// <summary>
        /// Flag values passed to ActivateApplication; they can be combined.
        /// </summary>
        public enum ActivateOptions
        {
            None = 0x00000000,
            DesignMode = 0x00000001,
            NoErrorUI = 0x00000002,
            NoSplashScreen = 0x00000004
        }

        /// <summary>
        /// The Guid is the COM class id; creating this class with new makes the runtime create the
        /// COM object and cast it to the interface below.
        /// </summary>
        [ComImport, Guid("45ba127d-10a8-46ea-8ab7-56ea9078943c")]
        internal class ApplicationActivationManager : IApplicationActivationManager
        {
            /// <summary>
            /// These members have no body; the runtime forwards each call to the COM object, so
            /// their order and signatures must match the interface.
            /// </summary>
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateApplication([In] string appUserModelId, [In] string arguments, [In] ActivateOptions options, out uint processId);
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateForFile([In] string appUserModelId, [In] IntPtr itemArray, [In] string verb, out uint processId);
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            public extern IntPtr ActivateForProtocol([In] string appUserModelId, [In] IntPtr itemArray, out uint processId);
        }


        /// <summary>
        /// The member order here defines the vtable layout after IUnknown; reordering or inserting
        /// members calls the wrong native method.
        /// </summary>
        [ComImport, Guid("2e941141-7f97-4756-ba1d-9decde894a3d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IApplicationActivationManager
        {
            // Activates the specified immersive application for the "Launch" contract, passing the provided arguments
            // and setting the ForegroundWindowAllowed flag in the process launch so that the new activation
            // gets the foreground rights. The process id of the activated application is returned.
            IntPtr ActivateApplication([In] string appUserModelId, [In] string arguments, [In] ActivateOptions options, out uint processId);
            // Activates the specified immersive application for the "Launch" contract, passing the provide arguments
            // and files as the activation payload. The ForegroundWindowAllowed flag is set in the process launch so that
            // the new activation gets the foreground rights. The process id of the activated application is returned.
            IntPtr ActivateForFile([In] string appUserModelId, [In] IntPtr itemArray, [In] string verb, out uint processId);
            // Activates the specified immersive application for the "Launch" contract, passing the provided arguments
            // andsetting the ForegroundWindowAllowed flag in the process launch so that the new activation
            // gets the foreground rights. The process id of the activated application is returned.
            IntPtr ActivateForProtocol([In] string appUserModelId, [In] IntPtr itemArray, out uint processId);
        }
    }
}
