using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Threading;
using LANTEBEX.Util;
using Mtclwch = LANTEBEX.Util.Mtclwch;

[assembly: InternalsVisibleTo("LANTEBEX.Tests")]

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        #region Message host and request dispatcher

        /// <summary>
        /// The older event pipe, which clients of the pipe protocol read, and how many clients it
        /// serves at once.
        /// </summary>
        private const string MsgPipeName = @"\\.\pipe\LantebexMsgPipe";
        private const uint MsgPipeInstances = 10;
        private PipeWOServer _msgPipeServer;

        private void WcfNamedPipeInitial()
        {
            // Requests from every client reach DispatchRequest; events go out through
            // BroadcastMessage.
            MsgHost = new Mtclwch.LantebexMsgHost();
            MsgHost.CommandRequest += new Mtclwch.LantebexMsgHost.RequestEventHandler(DispatchRequest);
            MsgHost.ErrorLogged += new EventHandler(MsgHost_ErrorLogged);
            MsgHost.StartMessageHost();
            LogInfo("WcfNamedPipeInitial() -- host ready = " + MsgHost.IsHostReady);
        }

        private void MsgHost_ErrorLogged(object sender, EventArgs e)
        {
            LogInfo("Message host: " + sender, true);
        }

        /// <summary>
        /// CommandRequest handler. The host passes {pid, "#CMD,arg,...#"} as sender: the '#'
        /// framing is stripped, the text is split on ',' and tokens[0] names the command, whose
        /// Handle_&lt;CMD&gt;_Command builds the reply. A command without a handler, or a handler
        /// that fails, is answered with an ERR reply.
        /// </summary>
        internal string DispatchRequest(object sender, EventArgs e)
        {
            MessageMgr.MessageStruct tError = new MessageMgr.MessageStruct();
            string[] tRequest = sender as string[];
            if (tRequest == null || tRequest.Length < 2 || tRequest[1] == null)
            {
                tError.msg = "Bad request";
                return MessageMgr.GenReturnStr(tError);
            }

            string[] tokens = tRequest[1].Trim('#').Split(',');
            try
            {
                switch (MessageMgr.GetCommand(tokens[0]))
                {
                    case MessageMgr.CommandSet.RUNEXE:
                        return Handle_RUNEXE_Command(tokens);
                    case MessageMgr.CommandSet.SIMULATE:
                        return Handle_SIMULATE_Command(tokens);
                    case MessageMgr.CommandSet.GBLSTEPS:
                        return Handle_GBLSTEPS_Command();
                    case MessageMgr.CommandSet.GBLLEVEL:
                        return Handle_GBLLEVEL_Command();
                    case MessageMgr.CommandSet.SBLUP:
                        return Handle_SBLUP_Command();
                    case MessageMgr.CommandSet.SBLDN:
                        return Handle_SBLDN_Command();
                    case MessageMgr.CommandSet.SBLLEVEL:
                        return Handle_SBLLEVEL_Command(tokens);
                    case MessageMgr.CommandSet.GSLRSTATE:
                        return Handle_GSLRSTATE_Command();
                    case MessageMgr.CommandSet.SSLRSTATE:
                        return Handle_SSLRSTATE_Command(tokens);
                    case MessageMgr.CommandSet.GLSRSTATE:
                        return Handle_GLSRSTATE_Command();
                    case MessageMgr.CommandSet.SLSRSTATE:
                        return Handle_SLSRSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SLSRMODE:
                        return Handle_SLSRMODE_Command(tokens);
                    case MessageMgr.CommandSet.GLSRMODE:
                        return Handle_GLSRMODE_Command();
                    case MessageMgr.CommandSet.GLSRLUX:
                        return Handle_GLSRLUX_Command();
                    case MessageMgr.CommandSet.GLSRTABLE:
                        return Handle_GLSRTABLE_Command(tokens);
                    case MessageMgr.CommandSet.GPANELTYPE:
                        return Handle_GPANELTYPE_Command();
                    case MessageMgr.CommandSet.GPANELOPMODE:
                        return Handle_GPANELOPMODE_Command();
                    case MessageMgr.CommandSet.SPANELOPMODE:
                        return Handle_SPANELOPMODE_Command(tokens);
                    case MessageMgr.CommandSet.HASWLAN:
                        return Handle_HASWLAN_Command();
                    case MessageMgr.CommandSet.HASWWAN:
                        return Handle_HASWWAN_Command();
                    case MessageMgr.CommandSet.HASBT:
                        return Handle_HASBT_Command();
                    case MessageMgr.CommandSet.HASGPS:
                        return Handle_HASGPS_Command();
                    case MessageMgr.CommandSet.GWLANSTATE:
                        return Handle_GWLANSTATE_Command();
                    case MessageMgr.CommandSet.GWWANSTATE:
                        return Handle_GWWANSTATE_Command();
                    case MessageMgr.CommandSet.GGPSSTATE:
                        return Handle_GGPSSTATE_Command();
                    case MessageMgr.CommandSet.GNFCSTATE:
                        return Handle_GNFCSTATE_Command();
                    case MessageMgr.CommandSet.GBTSTATE:
                        return Handle_GBTSTATE_Command();
                    case MessageMgr.CommandSet.GRFSTATE:
                        return Handle_GRFSTATE_Command();
                    case MessageMgr.CommandSet.GRFSWSTATE:
                        return Handle_GRFSWSTATE_Command();
                    case MessageMgr.CommandSet.SWLANSTATE:
                        return Handle_SWLANSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SBTSTATE:
                        return Handle_SBTSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SWWANSTATE:
                        return Handle_SWWANSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SGPSSTATE:
                        return Handle_SGPSSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SNFCSTATE:
                        return Handle_SNFCSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SRFSWSTATE:
                        return Handle_SRFSWSTATE_Command(tokens);
                    case MessageMgr.CommandSet.SRFSTATE:
                        return Handle_SRFSTATE_Command(tokens);
                    case MessageMgr.CommandSet.GWLANSS:
                        return Handle_GWLANSS_Command();
                    case MessageMgr.CommandSet.STARTWLANMON:
                        return Handle_STARTWLANMON_Command();
                    case MessageMgr.CommandSet.STOPWLANMON:
                        return Handle_STOPWLANMON_Command();
                    case MessageMgr.CommandSet.GRFBRPWRM:
                        return Handle_GRFBRPWRM_Command();
                    case MessageMgr.CommandSet.SRFBRPWRM:
                        return Handle_SRFBRPWRM_Command(tokens);
                    case MessageMgr.CommandSet.GCPULOAD:
                        return Handle_GCPULOAD_Command();
                    case MessageMgr.CommandSet.GBATTPER:
                        return Handle_GBATTPER_Command();
                    case MessageMgr.CommandSet.GCHARGEMODE:
                        return Handle_GCHARGEMODE_Command();
                    case MessageMgr.CommandSet.SCHARGEMODE:
                        return Handle_SCHARGEMODE_Command(tokens);
                    case MessageMgr.CommandSet.GBATTEXISTS:
                        return Handle_GBATTEXISTS_Command();
                    case MessageMgr.CommandSet.GBATTINFO:
                        return Handle_GBATTINFO_Command(tokens);
                    case MessageMgr.CommandSet.GBATTRCCR:
                        return Handle_GBATTRCCR_Command();
                    case MessageMgr.CommandSet.GCPUTEMP:
                        return Handle_GCPUTEMP_Command();
                    case MessageMgr.CommandSet.GGPUTEMP:
                        return Handle_GGPUTEMP_Command();
                    case MessageMgr.CommandSet.GGMCHTEMP:
                        return Handle_GGMCHTEMP_Command();
                    case MessageMgr.CommandSet.GBATTTEMP:
                        return Handle_GBATTTEMP_Command();
                    case MessageMgr.CommandSet.GHDTEMP:
                        return Handle_GHDTEMP_Command();
                    case MessageMgr.CommandSet.GFANINFO:
                        return Handle_GFANINFO_Command();
                    case MessageMgr.CommandSet.GCPUVOL:
                        return Handle_GCPUVOL_Command();
                    case MessageMgr.CommandSet.RUNAS:
                        return Handle_RUNAS_Command(tokens);
                    case MessageMgr.CommandSet.RUNAS2:
                        return Handle_RUNAS_Command2(tokens);
                    case MessageMgr.CommandSet.SAUTOROTATE:
                        return Handle_SAUTOROTATE_Command(tokens);
                    case MessageMgr.CommandSet.APPANTCONF:
                        return Handle_APPANTCONF_Command();
                    case MessageMgr.CommandSet.APPANTCONFPT:
                        return Handle_APPANTCONFPT_Command(tokens);
                    case MessageMgr.CommandSet.APPMICCONF:
                        return Handle_APPMICCONF_Command();
                    case MessageMgr.CommandSet.APPIGNCONF:
                        return Handle_APPIGNCONF_Command();
                    case MessageMgr.CommandSet.HELLO:
                        return Handle_HELLO_Command();
                    case MessageMgr.CommandSet.GTSSTATE:
                        return Handle_GTSSTATE_Command();
                    case MessageMgr.CommandSet.STSSTATE:
                        return Handle_STSSTATE_Command(tokens);
                    case MessageMgr.CommandSet.GDISPDEV:
                        return Handle_GDISPDEV_Command();
                    case MessageMgr.CommandSet.SDISPDEV:
                        return Handle_SDISPDEV_Command(tokens);
                    case MessageMgr.CommandSet.GECOSTATE:
                        return Handle_GECOSTATE_Command();
                    case MessageMgr.CommandSet.SECOSTATE:
                        return Handle_SECOSTATE_Command(tokens);
                    case MessageMgr.CommandSet.ISTABLET:
                        return Handle_ISTABLET_Command();
                    case MessageMgr.CommandSet.GAUTOROTATE:
                        return Handle_GAUTOROTATE_Command();
                    case MessageMgr.CommandSet.GODDPOWER:
                        return Handle_GODDPOWER_Command();
                    // Commands GManager's pages and forms send.
                    case MessageMgr.CommandSet.GBATTLSUPP:
                        return Handle_GBATTLSUPP_Command();
                    case MessageMgr.CommandSet.STARTBATTLEARN:
                        return Handle_STARTBATTLEARN_Command();
                    case MessageMgr.CommandSet.GBATTLEARNSTATE:
                        return Handle_GBATTLEARNSTATE_Command();
                    case MessageMgr.CommandSet.STOPBATTLEARN:
                        return Handle_STOPBATTLEARN_Command();
                    case MessageMgr.CommandSet.GAUTOKEYBLIT:
                        return Handle_GAUTOKEYBLIT_Command();
                    case MessageMgr.CommandSet.SAUTOKEYBLIT:
                        return Handle_SAUTOKEYBLIT_Command(tokens);
                    case MessageMgr.CommandSet.GETUCCFG:
                        return Handle_GETUCCFG_Command();
                    case MessageMgr.CommandSet.SETUCCFG:
                        return Handle_SETUCCFG_Command(tokens);
                    case MessageMgr.CommandSet.EECOUPDATE:
                        return Handle_EECOUPDATE_Command();
                    default:
                        break;
                }
                tError.msg = "Unknown command";
            }
            catch (Exception ex)
            {
                LogInfo("Command " + tokens[0] + " failed: " + ex.Message, true);
                tError.msg = ex.Message;
            }

            return MessageMgr.GenReturnStr(tError);
        }

        /// <summary>
        /// Sends one event to the message host's registered clients and to the readers of the
        /// legacy event pipe.
        /// </summary>
        private void BroadcastMessage(string msg)
        {
            if (MsgHost != null)
            {
                MsgHost.BroadcastMessage(msg);
            }
            if (_msgPipeServer != null)
            {
                _msgPipeServer.SendMessage(msg);
            }
        }

        private void OnStart_NamedPipe()
        {
            _msgPipeServer = new PipeWOServer(MsgPipeName, MsgPipeInstances, IntPtr.Zero);
            _msgPipeServer.DebugLog += new LogHandler(MsgPipeServer_Log);
            _msgPipeServer.ErrorLog += new LogHandler(MsgPipeServer_Log);
            _msgPipeServer.Start();
        }

        /// <summary>
        /// Last of the teardown: the event pipe, then the message host that WcfNamedPipeInitial
        /// opened first.
        /// </summary>
        private void OnStop_NamedPipe()
        {
            if (_msgPipeServer != null)
            {
                _msgPipeServer.Stop();
                _msgPipeServer.Dispose();
                _msgPipeServer = null;
            }
            if (MsgHost != null)
            {
                MsgHost.StopMessageHost();
                MsgHost.Dispose();
            }
        }

        private void MsgPipeServer_Log(string msg)
        {
            LogInfo("MsgPipe: " + msg);
        }

        #endregion

        #region WLAN signal strength

        /// <summary>
        /// Sampling period of the signal-strength updater, in milliseconds.
        /// </summary>
        private const int SignalStrengthPeriodMS = 2000;
        private System.Threading.Timer _signalStrengthTimer;
        private bool _signalStrengthRunning;

        private void OnStart_SignalStrength()
        {
            _signalStrengthTimer = new System.Threading.Timer(new TimerCallback(SignalStrengthUpdate), null, Timeout.Infinite, Timeout.Infinite);
        }

        private void OnStop_SignalStrength()
        {
            PauseSignalStrengthUpdater();
            if (_signalStrengthTimer != null)
            {
                _signalStrengthTimer.Dispose();
                _signalStrengthTimer = null;
            }
        }

        private void StartSignalStrengthUpdater()
        {
            lock (WSSLock)
            {
                if (_signalStrengthRunning == false && _signalStrengthTimer != null)
                {
                    _signalStrengthRunning = true;
                    _signalStrengthTimer.Change(0, SignalStrengthPeriodMS);
                }
            }
        }

        /// <summary>
        /// Stops sampling and forgets the last reading, so a query answers "no signal" until the
        /// updater has sampled again.
        /// </summary>
        private void PauseSignalStrengthUpdater()
        {
            lock (WSSLock)
            {
                _signalStrengthRunning = false;
                if (_signalStrengthTimer != null)
                {
                    _signalStrengthTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
                WlanStatus = false;
            }
        }

        private void SignalStrengthSuspend()
        {
            lock (WSSLock)
            {
                if (_signalStrengthTimer != null)
                {
                    _signalStrengthTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
        }

        private void SignalStrengthResumed()
        {
            lock (WSSLock)
            {
                if (_signalStrengthRunning && _signalStrengthTimer != null)
                {
                    _signalStrengthTimer.Change(0, SignalStrengthPeriodMS);
                }
            }
        }

        /// <summary>
        /// Reads the received signal strength of the active wireless connection (dBm, WMI
        /// MSNdis_80211_ReceivedSignalStrength) and keeps it as a percentage: -100 dBm or weaker
        /// is 0, -50 dBm or stronger is 100. No active connection, or no reading, leaves
        /// WlanStatus false.
        /// </summary>
        private void SignalStrengthUpdate(object state)
        {
            bool tStatus = false;
            int tStrength = 0;
            try
            {
                using (ManagementObjectSearcher tSearch = new ManagementObjectSearcher("root\\wmi", "SELECT Ndis80211ReceivedSignalStrength FROM MSNdis_80211_ReceivedSignalStrength WHERE Active=True"))
                using (ManagementObjectCollection tCollection = tSearch.Get())
                    foreach (ManagementObject info in tCollection)
                    {
                        int tDbm = Convert.ToInt32(info["Ndis80211ReceivedSignalStrength"]);
                        tStrength = Math.Max(0, Math.Min(100, 2 * (tDbm + 100)));
                        tStatus = true;
                        break;
                    }
            }
            catch (Exception)
            {
            }

            lock (WSSLock)
            {
                if (_signalStrengthRunning)
                {
                    WlanStatus = tStatus;
                    WlanSignalStrength = tStrength;
                }
            }
        }

        #endregion

        #region Log

        /// <summary>
        /// Written when the OSD value ServiceDebugLog is not 0, or always with force.
        /// </summary>
        private static readonly string LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LANTEBEXService.log");
        private bool isLogInfo;
        private bool isDbgDataPost;

        private void LogInfo(string msg, bool force = false)
        {
            if (isLogInfo == false && force == false)
            {
                return;
            }

            lock (LogWriterLock)
            {
                try
                {
                    File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + msg + Environment.NewLine);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Debug data goes to the clients as a Message event.
        /// </summary>
        private void DebugDataPost(string msg)
        {
            PostMessageToClients(MsgMgrEvent.EventID.Message, msg, null);
        }

        #endregion
    }
}
