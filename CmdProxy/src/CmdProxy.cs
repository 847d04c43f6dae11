/*
 * Acts as a command-line dispatcher. Main reads the first argument and either performs a one-shot
 * system action and exits, or picks a name that is handed to CmdProxyForm and run as a Windows
 * Forms application. '/RUN name' passes any name straight through, while fixed switches map to
 * fixed names, and some of those also do preparatory work first. One-shot actions cover launching
 * the on-screen or touch keyboard, registry tweaks, screen rotation, touch-screen settings loaded
 * from GueGeM.dll by reflection, sensor permissions and adaptive brightness. GenericStartProcess
 * is the shared launcher and reports failures in a message box.
 */
namespace CmdProxy
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Windows.Forms;

    static class CmdProxy
    {
        /// <summary>
        /// Main Program
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Stays null unless a switch below selects a form; a null name at the end means no
            // window is shown and the process just exits.
            string buddyName = null;
            // '/RUN' needs a second argument, so 'CmdProxy /run X' opens the form with name X. A
            // lone '/RUN' falls into the switch, matches no case and exits without doing anything.
            if (args.Length > 1 && args[0].Equals("/RUN", StringComparison.InvariantCultureIgnoreCase))
            {
                buddyName = args[1];
            }
            else if (args.Length > 0)
            {
                // Cases that end in break reach the form launch below only if they set buddyName;
                // cases that end in return finish the whole program there. Unknown switches reach
                // default and exit silently.
                switch (args[0].ToUpper())
                {
                    // AppLaunch
                    case "/P1":
                        buddyName = "P1";
                        break;
                    case "/P2":
                        buddyName = "P2";
                        break;
                    case "/P3":
                        buddyName = "P3";
                        break;
                    case "/P4":
                        buddyName = "P4";
                        break;
                    case "/P5":
                        buddyName = "P5";
                        break;
                    case "/OSD":
                        buddyName = "OSD";
                        break;
                    case "/GM":
                        buddyName = "GM";
                        break;
                    case "/OSDHF":
                        buddyName = "OSDHF";
                        break;
                    case "/GMHF":
                        buddyName = "GMHF";
                        break;
                    case "/PP":
                        buddyName = "PP";
                        break;
                    case "/GCAM":
                        buddyName = "GCAM";
                        break;
                    case "/GCAMUAPEXEMPT":
                        buddyName = "GCAMUAPEXEMPT";

                        // The exemption is attempted only when the OS major version is 10 or
                        // later. Any failure is written to the application event log under this
                        // assembly's name, and the form still opens.
                        try
                        {
                            if (Environment.OSVersion.Version.Major >= 10)
                            {
                                WelmeVo.UAP.UapExtension.SetUapLocalNetIsolationExempt("FDEE44AA.GCamera_5s1j3z617aj44");
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLog.WriteEntry(Assembly.GetExecutingAssembly().GetName().Name, ex.Message);
                        }
                        break;
                    case "/WINCAM":
                        buddyName = "WINCAM";
                        break;
                    case "/IGFXCFG":
                        buddyName = "IGFXCFG";
                        break;
                    case "/BCAON":
                        buddyName = "BCAON";
                        break;
                    case "/BCAOFF":
                        buddyName = "BCAOFF";
                        break;
                    case "/OSK":
                        buddyName = "OSK";
                        break;
                    case "/TOUCHKB":
                        // buddyName is set here, but every branch below returns, so the form is
                        // never shown for this switch.
                        buddyName = "TOUCHKB";

                        // Special Case return
                        string tipPath = Environment.GetEnvironmentVariable("CommonProgramFiles") + "\\Microsoft Shared\\INK\\TabTip.exe";
                        string oskPath = Environment.GetEnvironmentVariable("SystemRoot") + "\\System32\\osk.exe";

                        // Choosing the keyboard: a non-tablet system gets osk.exe. A tablet whose
                        // slate-mode metric is 0 gets TabTip.exe. A tablet with a nonzero
                        // slate-mode metric falls back to osk.exe.
                        if (Native.GetSystemMetrics(Native.SM_TABLETPC) == 0)
                        {
                            GenericStartProcess(oskPath, string.Empty);
                            return;
                        }

                        if (Native.GetSystemMetrics(Native.SM_CONVERTIBLESLATEMODE) == 0)
                        {
                            GenericStartProcess(tipPath, string.Empty);
                            return;
                        }

                        GenericStartProcess(oskPath, string.Empty);
                        return;
                    case "/TOUCHKBPATCH":
                        // Both keys are declared outside the try so the finally block can close
                        // whichever ones were opened.
                        RegistryKey hkLM32 = null;
                        RegistryKey hkCU32 = null;

                        const string registryPath = @"SOFTWARE\Microsoft\TabletTip\1.7";
                        const string registryName = "EnableDesktopModeAutoInvoke";

                        try
                        {
                            // The key is opened writable. A missing key yields null and is skipped
                            // rather than created. A write-access failure on the machine hive
                            // throws into the catches below, so the user hive is then not touched
                            // either.
                            hkLM32 = Registry.LocalMachine.OpenSubKey(registryPath, true);
                            if (hkLM32 != null)
                            {
                                object valueLM = hkLM32.GetValue(registryName);
                                // The value is forced to DWord 1 when it is absent or is an
                                // integer other than 1; a value stored as another type, such as a
                                // string, is left alone.
                                if (valueLM == null || ((valueLM is int) && ((int)valueLM) != 1))
                                {
                                    hkLM32.SetValue(registryName, 1, RegistryValueKind.DWord);
                                }
                            }

                            hkCU32 = Registry.CurrentUser.OpenSubKey(registryPath, true);
                            if (hkCU32 != null)
                            {
                                object valueCU = hkCU32.GetValue(registryName);
                                // The same rule applies to the current user's copy, independently
                                // of what happened to the machine-wide value.
                                if (valueCU == null || ((valueCU is int) && ((int)valueCU) != 1))
                                {
                                    hkCU32.SetValue(registryName, 1, RegistryValueKind.DWord);
                                }
                            }

                        }
                        catch (SecurityException)
                        {
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (hkLM32 != null)
                                hkLM32.Close();

                            if (hkCU32 != null)
                                hkCU32.Close();
                        }

                        // Special Case return
                        return;
                    case "/PENTOUCH":
                        buddyName = "PENTOUCH";
                        break;
                    case "/TSCREEN":
                        buddyName = "TSCREEN";
                        break;
                    case "/GBT":
                        try
                        {
                            // The App Paths key is opened read-only; if it is absent nothing is
                            // launched and the switch ends with no form.
                            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\BarcodeManager.exe");
                            ProcessStartInfo processStartInfo = new ProcessStartInfo();

                            if (key != null)
                            {
                                // The INSTALLDIR value itself is used as the program to run, with
                                // '-t' as its argument. A missing value leaves FileName null, so
                                // Process.Start throws and the catch below takes it.
                                processStartInfo.FileName = (string)key.GetValue("INSTALLDIR");
                                key.Close();
                                processStartInfo.Arguments = @"-t";
                                Process.Start(processStartInfo);
                            }
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    // RotateScreenbyPassMonitor
                    case "/R0":
                        // Each rotation switch first checks IsRotationBlock and does nothing when
                        // it reports true; otherwise the digit after /R is passed as the first
                        // argument.
                        if (LANTEBEX.Util.MiscAPI.IsRotationBlock()) return;

                        LANTEBEX.Util.MiscAPI.RotateScreenBypassMonitor(0, true);
                        return;
                    case "/R1":
                        if (LANTEBEX.Util.MiscAPI.IsRotationBlock()) return;

                        LANTEBEX.Util.MiscAPI.RotateScreenBypassMonitor(1, true);
                        return;
                    case "/R2":
                        if (LANTEBEX.Util.MiscAPI.IsRotationBlock()) return;

                        LANTEBEX.Util.MiscAPI.RotateScreenBypassMonitor(2, true);
                        return;
                    case "/R3":
                        if (LANTEBEX.Util.MiscAPI.IsRotationBlock()) return;

                        LANTEBEX.Util.MiscAPI.RotateScreenBypassMonitor(3, true);
                        return;

                    // EetiTS
                    case "/ETS0":
                        try
                        {
                            // The ETS switches differ only in the number written to
                            // FingerGloveMode: /ETS0 writes 0, /ETS1 writes 2 and /ETS2 writes 1.
                            int value = 0;
                            string ExecutablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            // GueGeM.dll is loaded by full path from the directory holding this
                            // executable, not from the working directory, so it must sit beside
                            // the program.
                            Assembly ExternalDLL = Assembly.LoadFile(ExecutablePath + "\\GueGeM.dll");
                            // If the type is not found, GetType returns null and CreateInstance
                            // throws, ending the switch in the catch with nothing stored.
                            Type WelmeVoType = ExternalDLL.GetType("LANTEBEX.Util.EetiTs");
                            object WelmeVoTypeObj = Activator.CreateInstance(WelmeVoType);
                            PropertyInfo PropertyTarget = WelmeVoType.GetProperty("FingerGloveMode");
                            MethodInfo DisposeMethodTarget = WelmeVoType.GetMethod("Dispose");

                            PropertyTarget.SetValue(WelmeVoTypeObj, value, null);
                            // The property is read back after writing, so the stored value is what
                            // the object reports rather than only what was requested.
                            value = (int)PropertyTarget.GetValue(WelmeVoTypeObj, null);
                            // The value is stored as the four bytes of the int in machine byte
                            // order; on a little-endian machine, 2 becomes {2, 0, 0, 0}.
                            LANTEBEX.Util.LantebexReg.Osd.TouchScreenCfgBin = BitConverter.GetBytes(value);
                            // Dispose is looked up by name and invoked through reflection, because
                            // the type is only known at run time.
                            DisposeMethodTarget.Invoke(WelmeVoTypeObj, null);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "/ETS1":
                        try
                        {
                            int value = 2;
                            string ExecutablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            Assembly ExternalDLL = Assembly.LoadFile(ExecutablePath + "\\GueGeM.dll");
                            Type WelmeVoType = ExternalDLL.GetType("LANTEBEX.Util.EetiTs");
                            object WelmeVoTypeObj = Activator.CreateInstance(WelmeVoType);
                            PropertyInfo PropertyTarget = WelmeVoType.GetProperty("FingerGloveMode");
                            MethodInfo DisposeMethodTarget = WelmeVoType.GetMethod("Dispose");

                            PropertyTarget.SetValue(WelmeVoTypeObj, value, null);
                            value = (int)PropertyTarget.GetValue(WelmeVoTypeObj, null);
                            LANTEBEX.Util.LantebexReg.Osd.TouchScreenCfgBin = BitConverter.GetBytes(value);
                            DisposeMethodTarget.Invoke(WelmeVoTypeObj, null);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "/ETS2":
                        try
                        {
                            int value = 1;
                            string ExecutablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            Assembly ExternalDLL = Assembly.LoadFile(ExecutablePath + "\\GueGeM.dll");
                            Type WelmeVoType = ExternalDLL.GetType("LANTEBEX.Util.EetiTs");
                            object WelmeVoTypeObj = Activator.CreateInstance(WelmeVoType);
                            PropertyInfo PropertyTarget = WelmeVoType.GetProperty("FingerGloveMode");
                            MethodInfo DisposeMethodTarget = WelmeVoType.GetMethod("Dispose");

                            PropertyTarget.SetValue(WelmeVoTypeObj, value, null);
                            value = (int)PropertyTarget.GetValue(WelmeVoTypeObj, null);
                            LANTEBEX.Util.LantebexReg.Osd.TouchScreenCfgBin = BitConverter.GetBytes(value);
                            DisposeMethodTarget.Invoke(WelmeVoTypeObj, null);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    case "/ETSINFO":
                        try
                        {
                            string ExecutablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                            Assembly ExternalDLL = Assembly.LoadFile(ExecutablePath + "\\GueGeM.dll");
                            Type WelmeVoType = ExternalDLL.GetType("LANTEBEX.Util.EetiTs");
                            object WelmeVoTypeObj = Activator.CreateInstance(WelmeVoType);
                            PropertyInfo PropertyTarget_1 = WelmeVoType.GetProperty("ProductName");
                            PropertyInfo PropertyTarget_2 = WelmeVoType.GetProperty("ModelName");
                            PropertyInfo PropertyTarget_3 = WelmeVoType.GetProperty("TypeName");
                            PropertyInfo PropertyTarget_4 = WelmeVoType.GetProperty("Version");
                            MethodInfo DisposeMethodTarget = WelmeVoType.GetMethod("Dispose");

                            // The four string properties are placed one per line under the 'Touch
                            // Screen Info:' heading, in the order product, model, type and
                            // version.
                            string messsage = string.Format("Touch Screen Info:\n{0}\n{1}\n{2}\n{3}",
                                                            (string)PropertyTarget_1.GetValue(WelmeVoTypeObj, null),
                                                            (string)PropertyTarget_2.GetValue(WelmeVoTypeObj, null),
                                                            (string)PropertyTarget_3.GetValue(WelmeVoTypeObj, null),
                                                            (string)PropertyTarget_4.GetValue(WelmeVoTypeObj, null));
                            // The object is disposed before the message box appears, so it is
                            // released while the box waits for the user.
                            DisposeMethodTarget.Invoke(WelmeVoTypeObj, null);

                            MessageBox.Show(messsage);
                        }
                        catch (Exception)
                        {
                        }
                        break;

                    // Other
                    case "/ENSENS":
                        LANTEBEX.Util.MiscAPI.EnableSensorsPermissions(true);
                        return;
                    case "/RESETAB":

                        // Adaptive brightness is switched off and back on only when it is already
                        // enabled; when it is disabled, the switch does nothing.
                        if (LANTEBEX.Util.VistaPowerScheme.IsAdaptiveBrightnessEnabled())
                        {
                            LANTEBEX.Util.VistaPowerScheme.SetAdaptiveBrightnessEnabled(false);
                            LANTEBEX.Util.VistaPowerScheme.SetAdaptiveBrightnessEnabled(true);
                        }
                        return;

                    default:
                        break;
                }
            }

            // Only a non-null name opens the form. Switches that ended in break without setting a
            // name, such as /GBT and the ETS switches, exit here.
            if (buddyName != null)
            {
                try
                {
                    Application.EnableVisualStyles();
                    // This must run before any window is created, which is why both calls precede
                    // Application.Run. Any exception from the form is swallowed and the process
                    // ends.
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new CmdProxyForm(buddyName));
                }
                catch { }
            }
        }

        #region Generic Method
        /// <summary>
        /// Starts a file or opens a folder. A directory is handed to explorer; an existing file is
        /// started through the shell with its own folder as working directory and the user profile
        /// loaded. pathArgs is used only when non-empty. Any failure, including a path that does
        /// not exist, is shown in a message box, and 0 is returned in every case.
        /// </summary>
        private static int GenericStartProcess(string targetPath, string pathArgs)
        {
            int EXIT_CODE = 0;

            try
            {
                // GetAttributes throws for a path that does not exist, so a missing target ends in
                // the message box rather than at the fi.Exists check below.
                FileAttributes attr = File.GetAttributes(targetPath);
                if (attr.HasFlag(FileAttributes.Directory))
                {
                    Process.Start("explorer", targetPath);  //Open the directory. Additionally use %windir%\explorer.exe   have better compatibility lower win8
                }
                else
                {
                    FileInfo fi = new FileInfo(targetPath);

                    ProcessStartInfo info = new ProcessStartInfo();
                    info.LoadUserProfile = true;

                    // If the file exist and is an executable type
                    // try to launch it.
                    if (fi.Exists)
                    {
                        info.FileName = targetPath;

                        if (!String.IsNullOrEmpty(pathArgs))
                        {
                            info.Arguments = pathArgs;
                        }

                        if (!String.IsNullOrEmpty(fi.DirectoryName))
                        {
                            // Setting the working directory to the file's folder lets the launched
                            // program find files next to it by relative path.
                            info.WorkingDirectory = fi.DirectoryName;
                        }
                        // Launch the file
                        try
                        {
                            info.UseShellExecute = true;    // required to load user profile

                            Process.Start(info);
                        }
                        catch (InvalidOperationException ioe)
                        {
                            // Both exception kinds are rethrown into the outer catch, which
                            // reports them together with the target path.
                            throw ioe;
                        }
                        catch (Win32Exception we)
                        {
                            throw we;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Exception on start proocess target:{0}\n{1}", targetPath, ex.Message));
            }

            return EXIT_CODE;
        }
        #endregion

    }
}
