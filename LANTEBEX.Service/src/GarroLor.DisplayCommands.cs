/*
 * Serves the service's text commands for program launch, event simulation, backlight, light
 * sensor, sunlight-readable mode, panel type and radio state. Handlers that take arguments read
 * them from tokens[1] onward and never read tokens[0]. Most handlers seed a
 * MessageMgr.MessageStruct with the command's flag from GetCommandFlag, set the flag to 0x0000
 * with a message on failure, and return the struct serialized by GenReturnStr. State is read and
 * changed through LantebexDriver's Bios and Ec calls, gated by shared capability fields such as
 * hasLightSensor, hasSunlightReadable and ModelName. SIMULATE's MENU case reuses the static RUNEXE
 * handler to start a program in the active console user's session.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using LANTEBEX.Util;
using System.Runtime.InteropServices;
using LANTEBEX.WinAPI;
using LANTEBEX.LantebexDriverAPI;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        #region RUNEXE service command
        /// <summary>
        /// Starts tokens[1] as a program in the active console session with that user's token,
        /// environment and interactive desktop. Any further tokens become its arguments. The method
        /// is static and uses no instance state, so SIMULATE MENU can call it with a token array it
        /// builds itself.
        /// </summary>
        static string Handle_RUNEXE_Command(string[] tokens)
        {            
            int tryCount = 0;
            string cmdLine = null;
            string currentDir = null;
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.RUNEXE);

            // A missing or blank program path fails at once, before any session or token work is
            // done.
            if (tokens.Length < 2 || tokens[1].Trim().Length <= 0)
            {
                ret.flag = 0x0000;
                ret.msg = "No exe file specified";
                return MessageMgr.GenReturnStr(ret);
            }

            // The session attached to the physical console is the one whose logged-on user the
            // program will run as.
            uint sessionId = WinAPIs.WTSGetActiveConsoleSessionId();

            IntPtr userToken;
            //get current user token
            if (!WinAPIs.WTSQueryUserToken(sessionId, out userToken))
            {
                ret.flag = 0x0000;
                ret.msg = "WTSQueryUserToken failed";
                return MessageMgr.GenReturnStr(ret);
            }

            IntPtr dupUserToken;
            // Duplicates the user's token as a primary token, which CreateProcessAsUser requires.
            // 0x02000000 is MAXIMUM_ALLOWED. The original handle is closed on both the failure
            // path and the success path.
            if (!WinAPIs.DuplicateTokenEx(userToken, 0x02000000, IntPtr.Zero, WinAPI.SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, WinAPI.TOKEN_TYPE.TokenPrimary, out dupUserToken))
            {
                WinAPIs.CloseHandle(userToken);
                ret.flag = 0x0000;
                ret.msg = "DuplicateTokenEx failed with error #" + Marshal.GetLastWin32Error().ToString();
                return MessageMgr.GenReturnStr(ret);
            }
            WinAPIs.CloseHandle(userToken);

            IntPtr env;
            // Builds the user's own environment variables, not the service's, for the child
            // process. The block is released with DestroyEnvironmentBlock once launching is
            // finished.
            WinAPIs.CreateEnvironmentBlock(out env, dupUserToken, false);

            STARTUPINFO startInfo = new STARTUPINFO();
            // Targets the interactive window station and desktop so that the program's windows
            // appear to the logged-on user.
            startInfo.lpDesktop = "WinSta0\\Default";
            // cb must hold the structure's size before the call.
            startInfo.cb = Marshal.SizeOf(startInfo);
            PROCESS_INFORMATION processInfo = new PROCESS_INFORMATION();

            // Scans backwards for the last backslash and uses everything before it as the working
            // directory. For example, "C:\Tools\OSD.exe" gives "C:\Tools". A bare file name has no
            // backslash, so currentDir stays null and the process inherits the service's working
            // directory.
            for (int i = tokens[1].Length - 1; i >= 0; i--)
            {
                if (tokens[1][i] == '\\')
                {
                    currentDir = tokens[1].Substring(0, i);
                    break;
                }
            }

            // Quotes the trimmed path so that spaces in it do not split the command line, then
            // appends each further token after one space. For example, {"RUNAS", "C:\A B\x.exe",
            // "/CTRL"} gives "\"C:\A B\x.exe\" /CTRL".
            cmdLine = "\"" + tokens[1].Trim() + "\"";
            for (int i = 2; i < tokens.Length; i++)
                cmdLine = cmdLine + " " + tokens[i];

            // Retries once a second after each failure. The first failure sets tryCount to 1, and
            // the loop exits when it reaches 11, so there are at most 11 attempts and 10
            // one-second sleeps. 0x00000400 is CREATE_UNICODE_ENVIRONMENT, which matches the
            // Unicode block from CreateEnvironmentBlock, and 0x00000020 is NORMAL_PRIORITY_CLASS.
            while (!WinAPIs.CreateProcessAsUser(dupUserToken, null, cmdLine, IntPtr.Zero, IntPtr.Zero, false, /*CREATE_UNICODE_ENV*/ 0x00000400 | 0x00000020, env, currentDir, ref startInfo, ref processInfo))
            {
                tryCount++;
                if (tryCount > 10)
                    break;

                Thread.Sleep(1000);                
            }
            // Cleanup runs whether or not the launch succeeded. The service keeps no handle to the
            // started process, so it neither waits on nor tracks it.
            WinAPIs.DestroyEnvironmentBlock(env);
            WinAPIs.CloseHandle(dupUserToken);
            WinAPIs.CloseHandle(processInfo.hProcess);
            WinAPIs.CloseHandle(processInfo.hThread);

            // tryCount exceeds 10 only when the loop gave up, so any value up to 10 means a launch
            // succeeded.
            if (tryCount > 10)
            {
                ret.flag = 0x0000;
                ret.msg = "CreateProcessAsUser failed with error #" + Marshal.GetLastWin32Error().ToString();
            }
            else
            {
                // On success the flag keeps the RUNEXE command flag and the message echoes the
                // exact command line that was started.
                ret.msg = "'" + cmdLine + "' is launched with current user privilege";
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion // #region RUNEXE service command


        #region SIMULATE service command
        /// <summary>
        /// Maps the simulation name in tokens[1] through GetSimCommand to a hardware-event handler
        /// or a client notification, so events can be triggered without the hardware. Every
        /// recognized name succeeds, even when a branch does nothing. Only an unknown name or a
        /// missing argument gives flag 0x0000.
        /// </summary>
        string Handle_SIMULATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SIMULATE);
            // The default success message echoes the trimmed simulation name. Some cases below
            // replace it.
            if (tokens.Length >= 2)
                ret.msg = "Simulate command: " + tokens[1].Trim();
            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {
                bool isTablet;

                bool isWifi;

                string[] launchCommand;

                switch (MessageMgr.GetSimCommand(tokens[1]))
                {
                    case MessageMgr.SimCommandSet.WLAN:                        
                        Handle_Lantebex_FnF1_Event();
                        break;

                    case MessageMgr.SimCommandSet.RFSW:
                        Handle_Lantebex_RFSwitch_Event();
                        break;

                    case MessageMgr.SimCommandSet.TSRAOOC:
                        Handle_Lantebex_TSRAOOC_Event();
                        break;

                    case MessageMgr.SimCommandSet.DISP:
                        Handle_Lantebex_DisplayOutput_Event();
                        break;

                    case MessageMgr.SimCommandSet.SLR:
                        // An optional third token of exactly "0" turns the flag off, and only when
                        // there are exactly three tokens. For example, "SIMULATE SLR 0" passes
                        // false, while "SIMULATE SLR" or "SIMULATE SLR 0 x" passes true.
                        isTablet = true;
                        if (tokens.Length == 3 && tokens[2].Trim().Equals("0"))
                            isTablet = false;
                        Handle_Lantebex_SunlightChange_Event(isTablet);
                        break;

                    case MessageMgr.SimCommandSet.LSEN:
                        // Follows the same rule as SLR: only a third and last token of "0" makes
                        // the argument false.
                        isWifi = true;
                        if (tokens.Length == 3 && tokens[2].Trim().Equals("0"))
                            isWifi = false;
                        Handle_Lantebex_LightSensor_Event(isWifi);
                        break;

                    case MessageMgr.SimCommandSet.BLUP:
                        // Brightness keys are simulated only when the OS major version is below 6
                        // (before Windows Vista). On later systems the case does nothing but still
                        // reports success.
                        if (System.Environment.OSVersion.Version.Major < 6)
                            Handle_Lantebex_BrightnessUp_Event();
                        break;

                    case MessageMgr.SimCommandSet.BLDN:
                        if (System.Environment.OSVersion.Version.Major < 6)
                            Handle_Lantebex_BrightnessDown_Event();
                        break;

                    case MessageMgr.SimCommandSet.ROTSCR:
                        // Posts a CustomKey event with code 4 and direction -1 straight to clients
                        // instead of calling an event handler, and logs why.
                        PostMessageToClients(MsgMgrEvent.EventID.CustomKey,
                            4,
                            -1);
                        LogInfo("Issue Rotate event because of Simulate command, direction = -1");
                        break;

                    case MessageMgr.SimCommandSet.THSCR:
                        Handle_TouchScreen_Event();
                        break;

                    case MessageMgr.SimCommandSet.THPD:
                        Handle_TouchPad_Event();
                        break;

                    case MessageMgr.SimCommandSet.ECO:
                        Handle_Lantebex_ECO_Event();
                        break;

                    case MessageMgr.SimCommandSet.P1:
                        Handle_Lantebex_ProgButton_Event(1);
                        break;

                    case MessageMgr.SimCommandSet.P2:
                        Handle_Lantebex_ProgButton_Event(2);
                        break;

                    case MessageMgr.SimCommandSet.P3:
                        Handle_Lantebex_ProgButton_Event(3);
                        break;

                    case MessageMgr.SimCommandSet.P4:
                        Handle_Lantebex_ProgButton_Event(4);
                        break;

                    case MessageMgr.SimCommandSet.P5:
                        Handle_Lantebex_ProgButton_Event(5);
                        break;

                    case MessageMgr.SimCommandSet.SHUTDOWN:
                        Handle_Lantebex_BatteryLowShutdown_Event();
                        break;

                    case MessageMgr.SimCommandSet.MENU:
                        // Builds a three-token array in the RUNEXE layout. Element 0 is never read
                        // there, so "RUNAS" only fills that slot.
                        launchCommand = new string[3];
                        launchCommand[0] = "RUNAS";
                        launchCommand[1] = "";
                        launchCommand[2] = "";
                        if (OsdDir != null)
                        {
                            // The path is joined with no separator, so OsdDir must already end in
                            // a backslash for "OSD.exe" to land in that folder.
                            launchCommand[1] = OsdDir + "OSD.exe";
                            launchCommand[2] = "/CTRL";
                            // The launch reply is parsed but not used, so a failed launch does not
                            // change this command's result.
                            MessageMgr.ReturnStringParser(Handle_RUNEXE_Command(launchCommand));
                        }
                        else
                        {
                            // When there is no OSD directory, clients get a CustomKey event with
                            // code 1 instead.
                            PostMessageToClients(MsgMgrEvent.EventID.CustomKey,
                                1, 0);
                        }
                        // Forces flag 0x0001 and a fixed message in place of the SIMULATE flag and
                        // the echoed name, whichever branch ran.
                        ret.flag = 0x0001;
                        ret.msg = "Simulate Menu key.";
                        break;

                    case MessageMgr.SimCommandSet.GPS:  
                        Handle_Lantebex_FnF12_Event();
                        break;

                    case MessageMgr.SimCommandSet.DOCKIN:
                        // Dock and undock are reported only as Docking notifications with ON or
                        // OFF and no second value.
                        PostMessageToClients(
                                 MsgMgrEvent.EventID.Docking,
                                 MessageMgr.DeviceState.ON,
                                 null);
                        break;

                    case MessageMgr.SimCommandSet.DOCKOUT:	
                        PostMessageToClients(
                                 MsgMgrEvent.EventID.Docking,
                                 MessageMgr.DeviceState.OFF,
                                 null);
                        break;

                    case MessageMgr.SimCommandSet.CARLOWVOL:
                        // Low voltage sends ON with OFF as the second value, and CARNORVOL sends
                        // the reverse pair, so clients receive both states in every notification.
                        PostMessageToClients(
                                 MsgMgrEvent.EventID.CarLowVoltage,
                                 MessageMgr.DeviceState.ON,
                                 MessageMgr.DeviceState.OFF);
                        break;

                    case MessageMgr.SimCommandSet.CARNORVOL:
                        PostMessageToClients(
                                 MsgMgrEvent.EventID.CarLowVoltage,
                                 MessageMgr.DeviceState.OFF,
                                 MessageMgr.DeviceState.ON);
                        break;

                    case MessageMgr.SimCommandSet.BATTLIDON:
                        Handle_Lantebex_BatteryLidOpen_Event();
                        break;

                    case MessageMgr.SimCommandSet.BATTLIDOFF:
                        Handle_Lantebex_BatteryLidClose_Event();
                        break;

                    case MessageMgr.SimCommandSet.TEST:
                        Handle_Lantebex_Test_Event();
                        break;                        

                    // A name that GetSimCommand cannot map fails the whole command.
                    default:
                        ret.flag = 0x0000;
                        ret.msg = "Unknown simulation command";
                        break;
                }
            }

            return MessageMgr.GenReturnStr(ret);
        }   
        #endregion //#region SIMULATE service command


        #region GBLSTEPS service command
        /// <summary>
        /// Reports the BIOS backlight step count in int1, with no failure path.
        /// </summary>
        string Handle_GBLSTEPS_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBLSTEPS);
            ret.int1 = LantebexDriver.Bios.GetLcdBacklightSteps();

            return MessageMgr.GenReturnStr(ret);
        }        
        #endregion //#region GBLSTEPS service command


        #region GBLLEVEL service command
        string Handle_GBLLEVEL_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GBLLEVEL);  
           
            // Reads the current level straight from the BIOS rather than through
            // GetBrightnessLevel, which the set commands use.
            ret.int1 = LantebexDriver.Bios.GetLcdBacklightLevel();            

            return MessageMgr.GenReturnStr(ret);
        }       
        #endregion //#region GBLLEVEL service command


        #region SBLUP service command
        /// <summary>
        /// Raises the backlight by one step and replies with the resulting level in int1. If the
        /// adjustment reports failure, no level is returned.
        /// </summary>
        string Handle_SBLUP_Command()
        {            
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SBLUP);

            if (AdjustBrightnessUp())
            {
                // Waits 100 ms after a successful step so that the level is read back after the
                // adjustment, not at the same moment.
                Thread.Sleep(100);
                ret.int1 = GetBrightnessLevel();  
            }
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Adjust brightness up fail";
            }
            return MessageMgr.GenReturnStr(ret);
        }    
        #endregion //#region SBLUP service command


        #region SBLDN service command
        string Handle_SBLDN_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SBLDN);
           
            if (AdjustBrightnessDown())
            {
                Thread.Sleep(100);
                ret.int1 = GetBrightnessLevel();
            }
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Adjust brightness down fail";
            }
            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SBLDN service command


        #region SBLLEVEL service command
        /// <summary>
        /// Sets the backlight to the integer in tokens[1] and replies with the level read back.
        /// Unlike SBLUP and SBLDN, it does not pause before reading.
        /// </summary>
        string Handle_SBLLEVEL_Command(string[] tokens)
        {
            int level;
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SBLLEVEL);            

            if (tokens.Length >= 2 && tokens[1].Trim().Length > 0)
            {
                // Convert.ToInt32 throws on text that is not a number or that overflows Int32.
                // That exception leaves this handler instead of producing a failure reply.
                level = Convert.ToInt32(tokens[1].Trim());
                if (SetBrightnessLevel(level))
                {
                    ret.int1 = GetBrightnessLevel();  
                }
                else
                {
                    ret.flag = 0x0000;
                    ret.msg = "Set brightness level to " + level.ToString() + " fail";
                }
            }
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong Paramter";
            }

            return MessageMgr.GenReturnStr(ret);
        }        
        #endregion //#region SBLLEVEL service command


        #region GSLRSTATE service command
        /// <summary>
        /// Reports ds1 as ON or OFF from the live sunlight-readable state. It reports NONE without
        /// querying when the feature is absent.
        /// </summary>
        string Handle_GSLRSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GSLRSTATE); 
            if (hasSunlightReadable)
                ret.ds1 = (IsSunLightReadableOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }      
        #endregion //#region GSLRSTATE service command


        #region SSLRSTATE service command
        /// <summary>
        /// Switches sunlight-readable mode on or off. Turning it on first turns off the light
        /// sensor or the ECO profile, and the reply carries the state read back afterwards. opt is
        /// ECO0 only when the ECO profile was reset, so the client learns that side effect.
        /// </summary>
        string Handle_SSLRSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SSLRSTATE);

            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {
                // Starts as NONE and changes only if the ECO profile is forced to 0 below.
                ret.opt = MessageMgr.OptSet.NONE;
                if (hasSunlightReadable)
                {
                    // The match is exact and case-sensitive after trimming. Any other value, such
                    // as "OFF" or "on", takes the turn-off path.
                    if (tokens[1] != null && tokens[1].Trim() == "ON")
                    {
                        if (IsSunLightReadableOn())
                        {
                            ret.ds1 = MessageMgr.DeviceState.ON;
                        }
                        else
                        {
                            // The light sensor and the ECO profile are turned off as alternatives.
                            // ECO is reset only when the sensor was not on.
                            if (hasLightSensor && LantebexDriver.Bios.IsLightSensorOn())
                            {
                                LantebexDriver.Bios.SetLightSensorState(0);
                                // Saves the current backlight level as the ECO-off brightness,
                                // which is restored when sunlight-readable mode is later turned
                                // off.
                                LantebexReg.Eco.Off.Brightness.Setting = LantebexDriver.Bios.GetLcdBacklightLevel();
                            }
                            else if (LantebexReg.Eco.UsedProfile != 0)
                            {
                                SetECO(0);
                                ret.opt = MessageMgr.OptSet.ECO0;
                            }
                            SetSunLightReadState(true);
                            // Sets the backlight level to the value GetBrightnessSteps returns,
                            // that is, the step count itself.
                            LantebexDriver.Bios.SetLcdBacklightLevel(GetBrightnessSteps());
                        }
                    }
                    else
                    {
                        SetSunLightReadState(false);
                        // Restores the saved ECO-off brightness. That setting is overwritten only
                        // when turning the mode on also turned off the light sensor.
                        SetBrightnessLevel(LantebexReg.Eco.Off.Brightness.Setting);
                    }
                    // Reads the state back from the device rather than trusting the request. This
                    // also replaces the ON set in the already-on branch.
                    ret.ds1 = (IsSunLightReadableOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
                }
                else
                    ret.ds1 = MessageMgr.DeviceState.NONE; 
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SSLRSTATE service command

  
        #region GLSRSTATE service command
        /// <summary>
        /// Reports ds1 from the BIOS light-sensor state, or NONE without querying when there is no
        /// sensor.
        /// </summary>
        string Handle_GLSRSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRSTATE);
            if (hasLightSensor)
                ret.ds1 = (LantebexDriver.Bios.IsLightSensorOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;
            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GLSRSTATE service command


        #region SLSRSTATE service command
        /// <summary>
        /// Turns the light sensor on or off, mirroring SSLRSTATE. Turning it on first switches off
        /// sunlight-readable mode or else the ECO profile, and opt becomes ECO0 only when ECO was
        /// reset.
        /// </summary>
        string Handle_SLSRSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SLSRSTATE);

            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {                
                ret.opt =  MessageMgr.OptSet.NONE;
                if (hasLightSensor)
                {
                    // Only an exact "ON" after trimming enables the sensor. Every other value
                    // disables it.
                    if (tokens[1] != null && tokens[1].Trim() == "ON")
                    {
                        if (LantebexDriver.Bios.IsLightSensorOn())
                        {
                            ret.ds1 = MessageMgr.DeviceState.ON;
                        }
                        else
                        {
                            // Sunlight-readable mode is switched off here without restoring the
                            // saved ECO-off brightness, unlike the SSLRSTATE off path.
                            if (hasSunlightReadable && IsSunLightReadableOn())
                            {
                                SetSunLightReadState(false);
                            }
                            else if (LantebexReg.Eco.UsedProfile != 0)
                            {
                                SetECO(0);
                                ret.opt = MessageMgr.OptSet.ECO0;
                            }
                            // The sensor is enabled last, after any conflicting mode has been
                            // cleared.
                            LantebexDriver.Bios.SetLightSensorState(1);						   	   
                        }
                    }
                    else
                    {
                        LantebexDriver.Bios.SetLightSensorState(0);
                    }
                    // The reply reports the state the BIOS gives back after the change.
                    ret.ds1 = (LantebexDriver.Bios.IsLightSensorOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
                }
                else
                    ret.ds1 = MessageMgr.DeviceState.NONE;
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SLSRSTATE service command


        #region SLSRMODE service command
        /// <summary>
        /// Rewrites the low nibble of the EC light-sensor configuration byte to select NORMAL,
        /// BRIGHT or DARK panel brightness. The upper nibble is kept, and the byte is written back
        /// only for a recognized mode.
        /// </summary>
        string Handle_SLSRMODE_Command(string[] tokens)
        {
            byte LS_Config;
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SLSRMODE);

            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {
                // The current byte is read first so that the upper nibble, which GPANELTYPE reads
                // panel bits from, survives the rewrite.
                LS_Config = LantebexDriver.Ec.GetLS_Config();
                if (tokens[1] == null)
                {
                    ret.flag = 0x0000;
                    ret.msg = "No parameter";
                }
                else
                {
                    switch (tokens[1].Trim())
                    {
                        case "NORMAL":
                            // Keeps the upper nibble, sets bit 0x08 and adds the mode bit. For
                            // example, 0x35 becomes 0x30 | 0x08 | 0x02 = 0x3A. BRIGHT uses 0x04
                            // instead of 0x02, and DARK adds no mode bit, which gives 0x38.
                            LS_Config = (byte)((LS_Config & 0xF0) | 0x08 | 0x02);
                            ret.opt = MessageMgr.OptSet.NORMAL;
                            break;

                        case "BRIGHT":
                            LS_Config = (byte)((LS_Config & 0xF0) | 0x08 | 0x04);
                            ret.opt = MessageMgr.OptSet.BRIGHT;
                            break;

                        case "DARK":
                            LS_Config = (byte)((LS_Config & 0xF0) | 0x08);
                            ret.opt = MessageMgr.OptSet.DARK;
                            break;

                        default:
                            ret.flag = 0x0000;
                            ret.msg = "Unknown parameter";
                            break;
                    }
                }
                // The write depends on the command flag being non-zero. Any failure above has
                // already set it to 0x0000, so an unknown mode leaves the EC unchanged.
                if (ret.flag != 0x0000)     // valid string
                {
                    LantebexDriver.Ec.WriteLightSensorConfig(LS_Config);
                }
            }
            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SLSRMODE service command


        #region GLSRMODE service command
        /// <summary>
        /// Reads the EC panel-brightness mode and maps it to the option that SLSRMODE sets.
        /// </summary>
        string Handle_GLSRMODE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRMODE);

            // 0, 2 and 4 match the mode bits that SLSRMODE writes: none for DARK, 0x02 for NORMAL
            // and 0x04 for BRIGHT. Any other value reports NONE.
            switch (LantebexDriver.Ec.GetLS_PanelBrightnessMode())
            {
                case 0: ret.opt = MessageMgr.OptSet.DARK; break;

                case 2: ret.opt = MessageMgr.OptSet.NORMAL; break;

                case 4: ret.opt = MessageMgr.OptSet.BRIGHT; break;

                default: ret.opt = MessageMgr.OptSet.NONE; break;
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GLSRMODE service command


        #region GLSRLUX service command
        /// <summary>
        /// Converts the EC's raw light-sensor reading into a lux figure in int1. For some models it
        /// scales the reading, and for the rest it buckets it through a model-specific threshold
        /// table.
        /// </summary>
        string Handle_GLSRLUX_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            // Starts as a failure flag and is replaced with the command flag only when a
            // conversion branch assigns int1.
            ret.flag = 0;
            int lux = LantebexDriver.Ec.GetLS_Lux();
            // These models are matched by a case-insensitive comparison of the first four
            // characters, so "a790x" also matches.
            if (String.Compare(ModelName, 0, "A790", 0, 4, true) == 0 ||
                String.Compare(ModelName, 0, "M230", 0, 4, true) == 0 ||
                String.Compare(ModelName, 0, "V100", 0, 4, true) == 0 ||
                String.Compare(ModelName, 0, "V200", 0, 4, true) == 0 ||
                String.Compare(ModelName, 0, "X500", 0, 4, true) == 0)
            {
                ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRLUX);
                // Divides by 1.2 after adding 0.6 and truncates toward zero. For example, raw 100
                // gives 100.6 / 1.2 = 83.8, so 83, and raw 0 gives 0.
                ret.int1 = (int)((lux + 0.6) / 1.2);
            }
            else
            {
                int[] Lux_table = null;
                int[] readable_table = null;

                // B300 and B320 are matched by a case-insensitive four-character prefix, while
                // E100N requires the whole name to match exactly, case included.
                if (String.Compare(ModelName, 0, "B300", 0, 4, true) == 0 ||
                   String.Compare(ModelName, 0, "B320", 0, 4, true) == 0)
                {
                    // LUX >1      >3    >6    >9    >13   >18   >24   >31   >39
                    // >47   >57   >68   >79   >92   >105  >119 (16 levels)
                    Lux_table = new int[]{ 3, 6, 9, 13, 18, 24, 31, 39, 47, 57, 68, 79, 92, 105, 119 };
                }
                else if (ModelName == "E100N")
                {
                    // LUX <1 >2 >3 >5 >7 >9 >12 >15 >18 >22 >26 >31 >36 >41 >47
                    Lux_table = new int[] { 1, 2, 3, 5, 7, 9, 12, 15, 18, 22, 26, 31, 36, 41, 47 };
                }
                else
                {
                    // LUX >5       >11     >17     >25     >35     >47     >61     >76
                    // >93     >112    >130    >149    >168    >184    >197  (15 levels)
                    Lux_table = new int[]{5, 11, 17, 25, 35, 47, 61, 76, 93, 112, 130, 149, 168, 184, 197};
                }
                // Has sixteen outputs for fifteen ascending thresholds. Index i is returned for
                // the first threshold the reading does not exceed, and index 15 is returned for
                // readings above the last threshold.
                readable_table = new int[]{ 10, 34, 54, 82, 116, 158, 206, 262, 324, 394, 470, 554, 644, 742, 846, 958 };

                // Walks the thresholds in order. With the default table, raw 20 passes 5, 11 and
                // 17 and stops at 25 (i = 3), which returns 82.
                for (int i = 0; i < 15; i++)
                {
                    if (lux <= Lux_table[i])
                    {
                        ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRLUX);
                        ret.int1 = readable_table[i];
                        break;
                    }
                    else if (lux > Lux_table[14])
                    {
                        ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRLUX);
                        ret.int1 = readable_table[15];
                        break;
                    }
                }
            }

            // A zero flag marks the reply as failed and gives it an explanatory message.
            if (ret.flag == 0)
                ret.msg = "Invalid LUX value got.";

            return MessageMgr.GenReturnStr(ret);
        }        
        #endregion //#region GLSRLUX service command


        #region GLSRTABLE service command
        /// <summary>
        /// Returns the 21 light-sensor thresholds for the mode named in tokens[1] as one
        /// semicolon-separated string in msg. It briefly switches the EC to that mode while reading
        /// and restores the original configuration byte afterwards.
        /// </summary>
        string Handle_GLSRTABLE_Command(string[] tokens)
        {
            // The number of EC table entries read, indexed 0 to 20.
            int lux_table_len = 21;
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GLSRTABLE);

            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {
                int lux_threshold = 0;

                // Cleared so the appends below start from empty. Appending to a null string in C#
                // treats it as empty.
                ret.msg = null;

                // Saved before switching modes so that the final write can put the EC back exactly
                // as it was.
                byte LS_Config = LantebexDriver.Ec.GetLS_Config();  

                // The mode name is matched exactly and untrimmed. Any unrecognized name falls back
                // to NORMAL rather than failing, and the bit layout is the same as in SLSRMODE.
                switch (tokens[1])
                {
                    case "NORMAL": LantebexDriver.Ec.WriteLightSensorConfig((byte)((LS_Config & 0xF0) | 0x08 | 0x02)); break;

                    case "DARK":   LantebexDriver.Ec.WriteLightSensorConfig((byte)((LS_Config & 0xF0) | 0x08)); break;

                    case "BRIGHT": LantebexDriver.Ec.WriteLightSensorConfig((byte)((LS_Config & 0xF0) | 0x08 | 0x04)); break;

                    default:       LantebexDriver.Ec.WriteLightSensorConfig((byte)((LS_Config & 0xF0) | 0x08 | 0x02)); break;
                }                    

                // These models return a fixed table instead of reading the EC. The comparison is a
                // case-sensitive four-character prefix, and the mode switch above still happens.
                if (String.Compare(ModelName, 0, "F110", 0, 4) == 0 ||
                    String.Compare(ModelName, 0, "V110", 0, 4) == 0 ||
                    String.Compare(ModelName, 0, "T800", 0, 4) == 0 ||
                    String.Compare(ModelName, 0, "A140", 0, 4) == 0)
                    ret.msg = String.Format("1;5;11;20;29;40;57;75;93;120;156;191;227;270;331;416;500;587;663;739;835");
                else
                {
                    // Appends each EC table entry and puts a ';' after every entry except index
                    // 20, so the result has the form "a;b;...;u" with 21 fields.
                    for (lux_threshold = 0; lux_threshold < lux_table_len; lux_threshold++)
                    {
                        ret.msg += LantebexDriver.Ec.GetLS_Table(lux_threshold).ToString();
                        if (lux_threshold < (lux_table_len - 1))
                            ret.msg += ";";
                    }
                }
                // Restores the configuration read earlier on every argument path, including the
                // fixed-table models.
                LantebexDriver.Ec.WriteLightSensorConfig(LS_Config);
            }
            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GLSRTABLE service command


        #region GPANELTYPE service command
        /// <summary>
        /// Classifies the panel from bits 0x30 of the EC light-sensor configuration byte, with a
        /// mapping that depends on the model. It also flags panels that the BIOS reports as
        /// dual-mode.
        /// </summary>
        string Handle_GPANELTYPE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GPANELTYPE);

            // Keeps only bits 4 and 5, so Panel_Config can be 0x00, 0x10, 0x20 or 0x30.
            byte Panel_Config = (byte)((byte)0x30 & LantebexDriver.Ec.GetLS_Config());

            // B300 must match the whole name exactly. On this model 0x20 means TMD and 0x10 means
            // LED.
            if (ModelName == "B300")
            {
                if (Panel_Config == 0x20)
                    ret.opt = MessageMgr.OptSet.TMD;
                else if (Panel_Config == 0x10)
                    ret.opt = MessageMgr.OptSet.LED;
                else
                    ret.opt = MessageMgr.OptSet.GENRIC;
            }
            else if (string.Compare(ModelName, 0, "E100", 0, 4) == 0 ||
                     string.Compare(ModelName, 0, "E110", 0, 4) == 0 ||
                     string.Compare(ModelName, 0, "F110", 0, 4) == 0 ||
                     string.Compare(ModelName, 0, "V110", 0, 4) == 0 ||
                     String.Compare(ModelName, 0, "A140", 0, 4) == 0)
            {
                // On these prefix-matched models the same 0x10 bit means TMD, and every other
                // value is GENRIC.
                if (Panel_Config == 0x10)
                    ret.opt = MessageMgr.OptSet.TMD;
                else
                    ret.opt = MessageMgr.OptSet.GENRIC;
            }
            else
            {
                ret.opt = MessageMgr.OptSet.GENRIC;
            }

            if (LantebexDriver.Bios.IsDualModePanel())
            {
                ret.msg = "DualMode";
                // ORs bit 0 into the command flag, alongside the "DualMode" message, so clients
                // can test for a dual-mode panel without changing opt.
                ret.flag |= 0x01;
            }

            return MessageMgr.GenReturnStr(ret);
        }

  
        #endregion //#region GPANELTYPE service command


        #region GPANELOPMODE service command
        /// <summary>
        /// Reports BRIGHT only for a dual-mode panel whose BIOS backlight op mode is 1. Any other
        /// op mode, and every panel that is not dual-mode, reports NORMAL.
        /// </summary>
        string Handle_GPANELOPMODE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GPANELOPMODE);

            if (LantebexDriver.Bios.IsDualModePanel())
            {                
                if (LantebexDriver.Bios.GetBacklightOpMode() == 1)
                    ret.opt = MessageMgr.OptSet.BRIGHT;
                else
                    ret.opt = MessageMgr.OptSet.NORMAL;
            }
            else
            {                
                ret.opt = MessageMgr.OptSet.NORMAL;
            }
            return MessageMgr.GenReturnStr(ret);
        }   
        #endregion //#region GPANELOPMODE service command


        #region SPANELOPMODE service command
        string Handle_SPANELOPMODE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SPANELOPMODE);
            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }
            else
            {
                // The mode names are matched exactly and untrimmed. NORMAL writes op mode 0 and
                // BRIGHT writes 1, the values that GPANELOPMODE reads back, and this command does
                // not check whether the panel is dual-mode.
                switch (tokens[1])
                {
                    case "NORMAL":
                        LantebexDriver.Bios.SetBacklightOpMode(0);
                        ret.opt = MessageMgr.OptSet.NORMAL; 
                        break;

                    case "BRIGHT":
                        LantebexDriver.Bios.SetBacklightOpMode(1);
                        ret.opt = MessageMgr.OptSet.BRIGHT;
                        break;

                    default:
                        ret.flag = 0x0000;
                        ret.msg = "Wrong mode specified";
                        break;
                }
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SPANELOPMODE service command


        #region HASWLAN service command
        /// <summary>
        /// Reports WLAN presence as 1 or 0 in int1 from the cached capability field, without
        /// querying the BIOS.
        /// </summary>
        string Handle_HASWLAN_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.HASWLAN);
            ret.int1 = (hasWLAN) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }   
        #endregion //#region  HASWLAN service command
 
    
        #region HASWWAN service command
        /// <summary>
        /// Reports WWAN presence as 1 or 0 in int1 from the cached hasWWAN field.
        /// </summary>
        string Handle_HASWWAN_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.HASWWAN);
            ret.int1 = (hasWWAN) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }     
        #endregion //#region HASWWAN service command

  
        #region HASBT service command
        /// <summary>
        /// Reports Bluetooth presence as 1 or 0 in int1 from the cached hasBT field.
        /// </summary>
        string Handle_HASBT_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.HASBT);
            ret.int1 = (hasBT) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }     
        #endregion //#region HASBT service command


        #region HASGPS service command
        /// <summary>
        /// Reports GPS presence as 1 or 0 in int1 from the cached hasGPS field.
        /// </summary>
        string Handle_HASGPS_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.HASGPS);
            ret.int1 = (hasGPS) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }     
        #endregion //#region HASGPS service command


        #region GWLANSTATE service command
        /// <summary>
        /// Reports the WLAN radio's BIOS state in ds1. When the capability field says there is no
        /// WLAN, it returns NONE without calling the BIOS.
        /// </summary>
        string Handle_GWLANSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GWLANSTATE);
            if (hasWLAN)
                ret.ds1 = (LantebexDriver.Bios.IsWlanOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }   
        #endregion //#region GWLANSTATE service command


        #region GWWANSTATE service command
        /// <summary>
        /// Reports the WWAN radio's BIOS state as ON or OFF, or NONE when hasWWAN is false.
        /// </summary>
        string Handle_GWWANSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GWWANSTATE);
            if (hasWWAN)
                ret.ds1 = (LantebexDriver.Bios.IsWwanOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }      
        #endregion //#region GWWANSTATE service command


        #region GGPSSTATE service command
        /// <summary>
        /// Reports the GPS BIOS state as ON or OFF, or NONE without querying when hasGPS is false.
        /// </summary>
        string Handle_GGPSSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GGPSSTATE);
            if (hasGPS)
                ret.ds1 = (LantebexDriver.Bios.IsGpsOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE; 

            return MessageMgr.GenReturnStr(ret);
        }      
        #endregion //#region GGPSSTATE service command


        #region GNFCSTATE service command
        /// <summary>
        /// Reports the NFC BIOS state as ON or OFF, or NONE when hasNfc is false.
        /// </summary>
        string Handle_GNFCSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GNFCSTATE);
            if (hasNfc)
                ret.ds1 = (LantebexDriver.Bios.IsNfcOn()) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GNFCSTATE service command
    }
}
