/*
 * Client side of a text command protocol over Windows named pipes. Commands go out as
 * comma-separated lines on a shared command pipe, and replies come back as "OK,flag,fields..." or
 * "ERR,text", which ReturnStringParser unpacks into a MessageStruct. Construction registers the
 * client name with REGAP and can also start a read-only pipe client whose "EVENT,..." lines are
 * split and raised through ReceivedMessage. A ten-second timer restarts that event pipe after it
 * disconnects or fails, and Dispose stops the timer, sends UNREGAP and closes both pipes. The
 * reply's flag word is a StructFlag bitmask that says which fields follow and in what order, and
 * GenReturnStr writes the same layout back out.
 */
using System;
using System.IO.Pipes;
using System.Security.Principal;
using System.Threading;
using System.Security.AccessControl;
using LANTEBEX.WinAPI.SynCtrl;
using LANTEBEX.WinAPI.Models;
using LANTEBEX.Util.SYS;
using System.Globalization;
using LANTEBEX.WinAPI.Helper;

namespace LANTEBEX.Util
{
    /// <summary>
    /// Each instance owns one command pipe client, an optional event pipe client and the heartbeat
    /// timer. Dispose is what sends UNREGAP and releases all three.
    /// </summary>
    public class MessageMgr : IDisposable
    {
        /// <summary>
        /// Member names travel as text: SendCommandEX sends Cmd.ToString() and GetCommand matches
        /// incoming text against these names, so renaming a member changes the protocol. Values run
        /// without gaps from HELLO = 0, and UNKNOWN must stay last because GetCommand scans every
        /// value below it.
        /// </summary>
        public enum CommandSet
        {
            HELLO = 0,          // [Cmd]
            REGAP,              // [Cmd][APName]
            UNREGAP,            // [Cmd][APName]
            MSGTEST,

            //####### LSR Related
            GECOBIOS,       // [Cmd] - int1,int2 -> GetECOLSRItemIndex
            SECOBIOS,     // [Cmd], ds1, int/err -> SetECOLSRItemIndex
            // Delegate to LSRMGR
            RUNAS,          // [Cmd][WorkDir], 1/ERR
            RUNEXE,         // [Cmd][WorkDir], 1/ERR
            SIMULATE,       // [Cmd][Message String] -> 1/ERR

            GBLSTEPS,       // [Cmd] -> ERR, int
            GBLLEVEL,       // [Cmd] -> ERR, int
            SBLUP,       // [Cmd] -> ERR
            SBLDN,       // [Cmd] -> ERR
            SBLLEVEL,    // [Cmd], int/ERR -> ERR

            GSLRSTATE,      // [Cmd] -> ds1   LSR: OFF/ON
            SSLRSTATE,    // [Cmd], ds1/opt, int/err -> ERR

            GLSRTABLE,      // [Cmd] -> ERR,int
            GLSRSTATE,      // [Cmd], int  ->  ERR,ds1??[OFF/ON]
            SLSRSTATE,      // [Cmd], ds1, int  ->  ERR,ds1??[OFF/ON]

            GLSRMODE,       // [Cmd] -> ERR,opt
            SLSRMODE,       // [Cmd], opt -> ERR,opt

            GLSRLUX,        // [Cmd] -> ERR,int
            // LSR API DLL added end

            //####### WWAN Related
            GPANELTYPE,     // [Cmd] -> ERR,opt

            // Panel Operation Mode
            GPANELOPMODE,     // [Cmd] -> ERR, opt{DualMode/Normal}
            SPANELOPMODE,   // [Cmd], {DualMode/Normal} -> ERR, opt

            // WWAN States {HASGPS & G* command are new added by CCY027-00038}
            HASWLAN,        // [Cmd] -> ERR,ds1??[F/T]
            HASBT,          // [Cmd] -> ERR,ds1??[F/T]
            HASWWAN,        // [Cmd] -> ERR,ds1??[F/T]
            HASGPS,         // [Cmd] -> ERR,ds1??[F/T]
            GWLANSTATE,     // [Cmd] -> ERR,ds1??[OFF/ON/NONE]
            GBTSTATE,       // [Cmd] -> ERR,ds1??[OFF/ON/NONE]
            GWWANSTATE,     // [Cmd] -> ERR,ds1??[OFF/ON/NONE]
            GGPSSTATE,      // [Cmd] -> ERR,ds1??[OFF/ON/NONE]
            GRFSTATE,       //[Cmd] -> ERR, ds1{WLAN SW}, ds2{BT SW}, ds3{WWAN SW}, ds4{GPS SW}
            SWLANSTATE,     // [Cmd], ds1 -> ERR
            SBTSTATE,       // [Cmd], ds1 -> ERR
            SWWANSTATE,     // [Cmd], ds1 -> ERR
            SGPSSTATE,      // [Cmd], ds1 -> ERR
            SRFSTATE,       //[Cmd] - ds1{WLAN SW}, ds2{BT SW}, ds3{WWAN SW}, ds4{GPS SW} -> ERR

            GRFSWSTATE,     // [Cmd] -> int{RFKillSwitch = Mask 0x1}
            SRFSWSTATE,     // [Cmd], int{RFKillSwitch = Mask 0x1} -> ERR

            GWLANSS,       // [Cmd] -> OK,double1 = WLAN Reserved Signal Strength

            STARTWLANMON,   //[Cmd] -> ERR
            STOPWLANMON,    //[Cmd] -> ERR

            GRFBRPWRM,       //[Cmd] -> ERR,int1{Percentage}
            SRFBRPWRM,       //[Cmd],int1{Percentage} > ERR

            GNFCSTATE,       // [Cmd] -> ERR,ds1{OFF, ON, NONE}
            SNFCSTATE,       // [Cmd],ds1 > ERR

            //####### New States for Apollo (Used by ATI OSEXT DLL)
            //System Temperature
            GCPULOAD,       // [Cmd] -> double1 = CPU Load
            GBATTPER,       // [Cmd] -> int1{1-100}
            GCHARGEMODE,    // [Cmd] -> opts{FASTCHARGE,IBASICCHAGE}
            SCHARGEMODE,    // [Cmd],{FASTCHARGE,IBASICCHARGE} -> ERR, opt
            GBATTEXISTS,    // [Cmd] -> ERR,ds{All 3 batteries exists flag}
            GBATTINFO,      // [Cmd] -> ERR,int1{Battery Num}
            GBATTRCCR,      // [Cmd] -> ERR,int1{CurrentCapacity},int2{FullChargedCapacity},int3{PresentRate}
            GFANINFO,       // [Cmd] -> ERR,ds{Present}, int{FanLevel 0-255}

            //CCY002-00012 {BEGIN}
            GCPUVOL,        //[Cmd] -> ERR,ds1{CPU Over Volt Flag}
            GCPUTEMP,        //[Cmd] -> ERR,int1{CPU Core Temperature;int2{CPU PreHeat Flag{1 = Pre Heat; 0 = Not}}}
            GGPUTEMP,   //[Cmd] -> ERR,int1{GPU Temperature;int2{GPU PreHeat Flag{1 = Pre Heat; 0 = Not}}}
            GGMCHTEMP,      //[Cmd] -> ERR,int1{GMCH Temperature;int2{GMCH PreHeat Flag{1 = Pre Heat; 0 = Not}};dstat{THERMTRIP#}
            GBATTTEMP,      //[Cmd] -> ERR,int1{double Temperature}
            GHDTEMP,      //[Cmd] -> ERR,int1{double Temperature}
            FREEZESYS,      // [Cmd] - ERR/OK. command for freeze system after abnormal Shutdown
            GSYSMSGCODE,    //[Cmd] -> ERR,int1{code}
            GDIMMERMODE,    // [Cmd], -> ERR,int1 = 1/0
            SDIMMERMODE,    // [Cmd], int1 = 1/0 -> ERR
            GEXTPWRCFG,     // [Cmd], -> ERR, int1 = 0xFFFF
            SEXTPWRCFG,     // [Cmd], int2 = 0xFFFF -> ERR
            GGSENCNT,       // [Cmd] - GSENSOR moving count -> ERR,int1 = GSENSOR moving count,double1 = GSENSOR moving percent;
            GASID,          // [Amdin Command, for AS AP]{string}  -> ERR
            GCARBATTSTATE,  // [Cmd]-> int1 = Car Battery Voltag Status
            GBATTLSUPP,      // [Cmd]-> int1 = llSupported 0 or 1
            SAUTOWAKEUP,      // [Cmd][str1],int1->ERR

            GBATTLIDSTATE,          // [Cmd] -> ds1
            GAUTOKEYBLIT,
            SAUTOKEYBLIT,           // [Cmd],ds1 -> ERR
            GFNLOCK,
            GKPLOCK,
            SKPFREEZE,

            //CCY002-00012 {END}


            //###### New States for TigerHill and Apollo
            P1MODE,         // [Cmd] -> ERR, int1 = 1/0 SetP1Mode
            //ConvertibleSwitch (Tablet/PC)
            GTSSTATE,       // [Cmd] ERR, opt{TABLET/PC/None}
            STSSTATE,       // [Cmd], opt{TABLET/PC} ->ERR

            //DGZ Control
            //CCY003-00006 {BEGIN} 0x41080000001
            HASDGZ,         // [Cmd] ERR, ds{DGZ Existence}
            SDGZSTATE,      // [Cmd], ds{DGZ State} ->ERR
            //CCY003-00006 {END} 
            GTPSTATE,       // [Cmd] ERR, ds{TouchPanel Enable State: ON/OFF/NONE}
            STPSTATE,       // [Cmd],  ds{TouchPanel Enable State: ON/OFF} -> ERR

            //Manual Display Control
            GDISPDEV,       // [Cmd], -> ERR, opt{Detach/Internal/ExPort/Both}
            SDISPDEV,       // [Cmd], -> ERR, opt{Detach/Internal/ExPort/Both}

            //Dock State
            GDOCKSTATE,       //[Cmd] -> ERR, ds{DOCK/UNDOCK}
            SDOCKSTATE,       // [Cmd]ds{DOCK/UNDOCK}  - ERR

            //DIO Configuration
            GDIOCFG,        //[Cmd] -> ERR, int1{DM_IN_CFG}, int2{DM_OUT_CFG}
            SDIOCFG,        //[Cmd], int1{DM_IN_CFG}, int2{DM_OUT_CFG} -> ERR

            // ECO State
            GECOSTATE,        // [Cmd] -> ERR, ds1{ECO_SWITCH}
            SECOSTATE,        // [Cmd], ds1{ECO_SWITCH} -> ERR

            APPANTCONF,         // [Cmd]ds1{ANT Mode} - ERR
            APPIGNCONF,        // [Cmd]ds1{Ignition Control} - ERR
            APPMICCONF,         // [Cmd]ds1{MicroPhone Mode} - ERR
            APPANTCONFPT,        //[Cmd], ds1{ANT Mode}, ds2{PT} - ERR,ds{MIC status} ds1{ANT Status} ds2{PT status}

            STARTBATTLEARN,     // [Cmd] -> ERR
            STOPBATTLEARN,     // [Cmd] -> ERR
            GBATTLEARNSTATE,    //[Cmd] -> ERR, ds1{ON/OFF}

            // Winsupport
            ISTABLET,           // [Cmd] - ERR, ds1{Y/N}
            //Auto Rotation
            GAUTOROTATE,        // [Cmd] -> ERR, ds1{OFF/ON/Auto}
            SAUTOROTATE,        // [Cmd], ds1{OFF/ON/Auto} -> ERR

            GODDPOWER,  // [Cmd] -> ERR, ds1{ON/OFF}
            SODDPOWER,  // [Cmd] -> ERR, ds1{ON/OFF}

            GSYSDEVS,   // [Cmd] -> ERR, int1{DEVICE_STATUS_FLAGS}
            SSYSDEVS,   // [Cmd] -> ERR, int1{DEVICE_SET_FLAGS}

            UNKNOWN
        }

        /// <summary>
        /// GetDevicState matches only OFF, ON and NONE, by looping over values 0 to 2, so their
        /// order must stay. ERR is both the result for text that does not match and the
        /// MessageStruct default.
        /// </summary>
        public enum DeviceState
        {
            OFF = 0,
            ON,
            NONE,
            ERR
        }

        /// <summary>
        /// GetOptSet matches text against every name before NONE. NONE serves as the loop bound and
        /// as the result for empty or unknown text, so it must stay last.
        /// </summary>
        public enum OptSet
        {
            NONDEF = 0,
            ACP,
            DARK,
            NORMAL,
            BRIGHT,
            DUALMODE,
            ECONOMY,
            GENRIC,
            LED,
            TMD,
            NONE
        }

        /// <summary>
        /// GetSimCommand matches text against these names. UNKNOWN is last and serves as both the
        /// loop bound and the fallback result.
        /// </summary>
        public enum SimCommandSet
        {
            WLAN = 0,
            RFSW, //RF KILL Switch
            TSRAOOC, //TSR Always on connect
            DISP,
            SLR,
            LSEN,
            BLUP,
            BLDN,
            ROTSCR,
            THSCR,
            THPD,
            ECO,
            P1,
            P2,
            P3,
            P4,
            P5,
            SHUTDOWN,
            MENU,
            GPS, //GPS Button
            DOCKIN,
            DOCKOUT,
            CARLOWVOL,
            CARNORVOL,
            BATTLIDON,
            BATTLIDOFF,
            TEST,
            UNKNOWN
        }
        /// <summary>
        /// Decoded reply. A flag of 0 means an error reply whose text, if any, is in msg; otherwise
        /// flag holds the StructFlag bits of the fields the reply carried.
        /// </summary>
        public class MessageStruct
        {
            public int flag;
            public string msg;
            public int int1;
            public int int2;
            public DeviceState ds1;
            public DeviceState ds2;
            public DeviceState ds3;
            public DeviceState ds4;
            public OptSet opt;
            public double double1;
            public double double2;
            public MessageStruct()
            {
                // The defaults -1, ERR, NONE and 0 stay in every field that flag does not name, so
                // they mark values the reply did not fill.
                flag = 0;
                msg = null;
                int1 = -1;
                int2 = -1;
                ds1 = DeviceState.ERR;
                ds2 = DeviceState.ERR;
                ds3 = DeviceState.ERR;
                ds4 = DeviceState.ERR;
                opt = OptSet.NONE;
                double1 = 0;
                double2 = 0;
            }
        }
        /// <summary>
        /// One bit per MessageStruct field. In a reply the fields follow the flag word in ascending
        /// bit order, MSG first and DOUBLE2 last. For example INT1 | DOUBLE1 is 0x0102, sent as the
        /// number 258.
        /// </summary>
        [Flags]
        public enum StructFlag
        {
            MSG = 0x0001,
            INT1 = 0x0002,
            INT2 = 0x0004,
            DEV1 = 0x0008,
            DEV2 = 0x0010,
            DEV3 = 0x0020,
            DEV4 = 0x0040,
            OPT = 0x0080,
            DOUBLE1 = 0x0100,
            DOUBLE2 = 0x0200
        }

        /// <summary>
        /// First token of a successful reply. ReturnStringParser treats any other first token as an
        /// error.
        /// </summary>
        public const string RetOk = "OK";
        public const string RetErr = "ERR";

        /// <summary>
        /// CmdPipe carries each request and its reply. MsgPipe is created only when events are
        /// wanted and stays null otherwise.
        /// </summary>
        private PipeClient CmdPipe;
        private PipeROClient MsgPipe;

        /// <summary>
        /// Raised with the comma-split event line. The first element is always "EVENT", because
        /// only lines starting with "EVENT," are raised.
        /// </summary>
        public delegate void ReceivedMessageHandler(string[] MsgArray);
        public event ReceivedMessageHandler ReceivedMessage;
        
        /// <summary>
        /// Receives both the debug and the error text from the event pipe, without telling them
        /// apart.
        /// </summary>
        public delegate void PipeLogHandler(string log);
        public event PipeLogHandler PipeLog;           
        

        //CCY105-00006 {BEGIN}
        private System.Threading.Timer HeartBeatTimer;
        //CCY105-00006 {END}

        public static string GetCmdPipeName()
        {
            // A single fixed command pipe name, independent of APName, so every client talks to
            // the same endpoint.
            return (@"\\.\pipe\" + "LantebexCommandPipe");
        }
        /// <summary>
        /// APName is placed between the fixed prefix and suffix. For example, "Nav" gives
        /// \\.\pipe\LantebexNavMsgPipe.
        /// </summary>
        public static string GetMsgPipeName(string APName)
        {
            // Message pipe name. For example, APName "" gives \\.\pipe\LantebexMsgPipe, the pipe
            // Init connects to.
            return (@"\\.\pipe\" + "Lantebex" + APName + "MsgPipe");
        }
        /// <summary>
        /// Name sent with REGAP and UNREGAP. Init replaces it before any command goes out.
        /// </summary>
        private String ClientName = "UnknownAP";
        /// <summary>
        /// Same as the two-argument form with receiveEvent set to true.
        /// </summary>
        public MessageMgr(string APName)
        {
            Init(APName, true);
        }
        /// <summary>
        /// With receiveEvent false, no event pipe is opened, ReceivedMessage never fires and the
        /// heartbeat callback does nothing.
        /// </summary>
        public MessageMgr(string APName, bool receiveEvent)
        {
            Init(APName, receiveEvent);
        }

        /// <summary>
        /// Sets up the optional event pipe, then the command pipe, then registration, then the
        /// heartbeat. MsgPipe is left null when events are not wanted, and the heartbeat and
        /// Dispose both check for that.
        /// </summary>
        private void Init(string APName, bool receiveEvent)
        {
            ClientName = APName;

            if (receiveEvent)
            {
                // Every instance listens on the shared pipe from GetMsgPipeName(""), not on one
                // named after APName.
                MsgPipe = new PipeROClient(GetMsgPipeName(""));
                // Handlers are attached before Start, so any line or log produced once the pipe
                // runs already has a receiver.
                MsgPipe.MsgReceived += new MsgReceivedHandler(MsgPipe_MsgReceived);

                MsgPipe.DebugLog += new LogHandler(MsgPipe_DebugLog);
                MsgPipe.ErrorLog += new LogHandler(MsgPipe_ErrorLog);
                // Start is also what the heartbeat calls again to reconnect after a disconnect or
                // error.
                MsgPipe.Start();
            }

            // The command pipe is created in every case, because registration, every SendCommand
            // call and Dispose all go through it.
            CmdPipe = new PipeClient(GetCmdPipeName());

            try
            {
                // SendCommandEX throws when the reply is ERR or does not parse, and the pipe call
                // may throw too. The empty catch lets the constructor finish anyway, so an
                // instance can exist without having been registered.
                SendCommandEX(CommandSet.REGAP, ClientName);
            }catch(Exception e)
            {
            }
            //CCY105-00006 {BEGIN}
            //Keep HeartBeat
            HeartBeatTimer = new System.Threading.Timer(HeartBeatTimerCallBack, null, 10 * 1000, 10 * 1000);
            //CCY105-00006 {END}
        }
       
        /// <summary>
        /// Debug text goes to PipeLog. When nobody subscribes, the text is dropped.
        /// </summary>
        void MsgPipe_DebugLog(string msg)
        {
            if (PipeLog != null)
            {
                PipeLog(msg);
            }
        }

        /// <summary>
        /// Error text shares the same PipeLog event as debug text, so subscribers cannot tell the
        /// two apart.
        /// </summary>
        void MsgPipe_ErrorLog(string msg)
        {
            if (PipeLog != null)
            {
                PipeLog(msg);
            }
        }
        //CCY105-00006 {BEGIN}
        string MsgPipe_MsgReceived(uint idx, string msg)
        {           
            // Only lines starting with "EVENT," are raised. For example, "EVENT,DOCKIN" reaches
            // subscribers as {"EVENT","DOCKIN"}. A matching line returns RetOk even when no one
            // subscribes.
            if (msg.StartsWith("EVENT,"))
            {
                if (ReceivedMessage != null)
                {
                    ReceivedMessage(msg.Split(','));
                }
            }
            else
            {
                // Any other line gets this text as the handler's result instead of RetOk, and it
                // is not raised.
                return "Wrong Format";
            }
            return RetOk;
        }
        
        /// <summary>
        /// The timer is disposed first so no further ticks restart MsgPipe while the pipes are
        /// being closed.
        /// </summary>
        public void Dispose()
        {
            HeartBeatTimer.Dispose();
            try
            {
                // UNREGAP has to go out before CmdPipe is disposed, because it travels over that
                // pipe. An ERR reply or a pipe exception is swallowed so that both pipes still get
                // closed.
                SendCommandEX(CommandSet.UNREGAP, ClientName);
            }
            catch (Exception e)
            {
                //ignore error
            }
            CmdPipe.Dispose();
            // MsgPipe is null when the instance was built with receiveEvent false.
            if (MsgPipe != null)
            {               
                MsgPipe.Dispose();
            }
        }
        //CCY105-00006 {END}
        private void HeartBeatTimerCallBack(object obj)
        {
            // Runs on a thread-pool thread every 10 seconds, starting 10 seconds after
            // construction. Without an event pipe it does nothing.
            if (MsgPipe != null)
            {
                // Only a pipe in DISCONNECTED or PIPE_ERROR is restarted. Any other state is left
                // alone, so a working connection is not touched.
                if (MsgPipe.pipeState == PipeROClient.PipeState.DISCONNECTED || MsgPipe.pipeState == PipeROClient.PipeState.PIPE_ERROR)
                {
                    MsgPipe.Start();
                }
            }
        }
        /// <summary>
        /// Sends the raw line and decodes the reply without judging it. Callers read flag to detect
        /// failure: it is 0 for an ERR reply or one that did not parse. A non-numeric number field
        /// throws FormatException from Convert instead.
        /// </summary>
        public MessageStruct SendCommand2(string CommandString)
        {
            // WriteMessage returns the reply text, which is parsed exactly as received.
            string retStr = CmdPipe.WriteMessage(CommandString);
            return ReturnStringParser(retStr);
        }
        /// <summary>
        /// Turns a failed reply into an exception carrying msg, so only replies with a nonzero flag
        /// are returned. For example, "ERR,Busy" throws with the message "Busy".
        /// </summary>
        public MessageStruct SendCommandEX(string CmdString)
        {
            MessageStruct ret = SendCommand2(CmdString);
            if (ret.flag == 0)
            {
                throw new Exception(ret.msg);
            }
            return ret;
        }

        /// <summary>
        /// Sends just the command name, for example "GBATTPER".
        /// </summary>
        public MessageStruct SendCommandEX(CommandSet Cmd)
        {
            return SendCommandEX(Cmd.ToString());
        }
        /// <summary>
        /// Joins the name and the parameter's ToString text with a comma. For example, (SBLLEVEL,
        /// 5) sends "SBLLEVEL,5".
        /// </summary>
        public MessageStruct SendCommandEX(CommandSet Cmd, object param1)
        {
            return SendCommandEX(Cmd.ToString() + "," + param1.ToString());
        }
        /// <summary>
        /// For example, (SDIOCFG, 3, 4) sends "SDIOCFG,3,4".
        /// </summary>
        public MessageStruct SendCommandEX(CommandSet Cmd, object param1, object param2)
        {
            return SendCommandEX(Cmd.ToString() + "," + param1.ToString() +
                "," + param2.ToString());
        }
        /// <summary>
        /// Reverses Cmd.ToString(). Null and empty text give UNKNOWN straight away.
        /// </summary>
        public static CommandSet GetCommand(string command)
        {
            if (command == null || command.Length == 0)
            {
                return CommandSet.UNKNOWN;
            }

            try
            {
                // Scans by value, relying on members running 0, 1, 2 and upward to UNKNOWN with no
                // gaps.
                for (int i = 0; i < (int)CommandSet.UNKNOWN; ++i)
                {
                    // The comparison is case-sensitive and covers the whole trimmed text. " HELLO
                    // " matches HELLO, but "hello" and "SBLUP,5" both give UNKNOWN.
                    if (string.Compare(command.Trim(), ((CommandSet)i).ToString()) == 0)
                    {
                        return (CommandSet)i;
                    }
                }
            }
            catch
            {
            }
            return CommandSet.UNKNOWN;

        }
        /// <summary>
        /// Same matching rules as GetCommand, applied to SimCommandSet: trimmed, case-sensitive,
        /// and UNKNOWN for null, empty or unmatched text.
        /// </summary>
        public static SimCommandSet GetSimCommand(string simcommand)
        {
            if (simcommand == null || simcommand.Length == 0)
            {
                return SimCommandSet.UNKNOWN;
            }

            try
            {
                for (int i = 0; i < (int)SimCommandSet.UNKNOWN; ++i)
                {
                    if (string.Compare(simcommand.Trim(), ((SimCommandSet)i).ToString()) == 0)
                    {
                        return (SimCommandSet)i;
                    }
                }
            }
            catch
            {
            }
            return SimCommandSet.UNKNOWN;
        }

        //CCY121-00001 {BEGIN}
        public static int GetCommandFlag(CommandSet command)
        {
            // Maps each command to a StructFlag bitmask of reply fields. For example, GRFSTATE
            // gives INT1 | DEV1 | DEV2 | DEV3 | DEV4 = 0x02 + 0x08 + 0x10 + 0x20 + 0x40 = 122.
            switch (command)
            {
                case CommandSet.HELLO:
                case CommandSet.REGAP:
                case CommandSet.UNREGAP:
                case CommandSet.MSGTEST:
                case CommandSet.RUNAS:
                case CommandSet.RUNEXE:
                case CommandSet.SIMULATE:
                    // These commands map to a single text field.
                    return (int)StructFlag.MSG;

                case CommandSet.GECOBIOS:
                case CommandSet.SECOBIOS:
                    return (int)(StructFlag.INT1);

                case CommandSet.GBLSTEPS:
                case CommandSet.GBLLEVEL:
                case CommandSet.SBLUP:
                case CommandSet.SBLDN:
                case CommandSet.SBLLEVEL:
                    return (int)(StructFlag.INT1);

                case CommandSet.GSLRSTATE:
                case CommandSet.GLSRSTATE:
                    return (int)(StructFlag.DEV1);
                case CommandSet.SSLRSTATE:
                case CommandSet.SLSRSTATE:
                    return (int)(StructFlag.DEV1
                        | StructFlag.OPT);

                case CommandSet.GLSRTABLE:
                    return (int)(StructFlag.MSG);

                case CommandSet.GLSRMODE:
                case CommandSet.SLSRMODE:
                    return (int)(StructFlag.OPT);

                case CommandSet.GLSRLUX:
                    return (int)(StructFlag.INT1);

                case CommandSet.GPANELTYPE:
                    return (int)(StructFlag.OPT);

                case CommandSet.GPANELOPMODE:
                case CommandSet.SPANELOPMODE:
                    return (int)(StructFlag.OPT);

                case CommandSet.HASWLAN:
                case CommandSet.HASBT:
                case CommandSet.HASWWAN:
                case CommandSet.HASGPS:
                    return (int)(StructFlag.INT1);

                case CommandSet.GWLANSS:
                    return (int)(StructFlag.INT1);

                case CommandSet.GWLANSTATE:
                case CommandSet.GBTSTATE:
                case CommandSet.GWWANSTATE:
                case CommandSet.GGPSSTATE:
                case CommandSet.SWLANSTATE:
                case CommandSet.SBTSTATE:
                case CommandSet.SWWANSTATE:
                case CommandSet.SGPSSTATE:
                case CommandSet.GRFSWSTATE:
                case CommandSet.SRFSWSTATE:
                case CommandSet.GNFCSTATE:
                case CommandSet.SNFCSTATE:
                    return (int)(StructFlag.DEV1);

                case CommandSet.GRFBRPWRM:
                case CommandSet.SRFBRPWRM:
                    return (int)(StructFlag.INT1);
                case CommandSet.GRFSTATE:
                    return (int)(StructFlag.INT1 | StructFlag.DEV1 |
                        StructFlag.DEV2 | StructFlag.DEV3 | StructFlag.DEV4);
                case CommandSet.SRFSTATE:
                    return (int)(StructFlag.DEV1
                        | StructFlag.DEV2 | StructFlag.DEV3 | StructFlag.DEV4);

                case CommandSet.STARTWLANMON:
                case CommandSet.STOPWLANMON:
                    return (int)(StructFlag.MSG);

                case CommandSet.GBATTEXISTS:
                    return (int)(StructFlag.DEV1
                        | StructFlag.DEV2 | StructFlag.DEV3);
                case CommandSet.GBATTRCCR:
                case CommandSet.GFANINFO:
                    return (int)(StructFlag.INT1
                        | StructFlag.INT2);

                case CommandSet.GCPULOAD:
                    return (int)(StructFlag.DOUBLE1);

                case CommandSet.GCPUVOL:
                    return (int)(StructFlag.INT1);

                case CommandSet.GBATTPER:
                    // GBATTPER has both an integer and a double: 0x0002 | 0x0100 = 258, read as
                    // int1 and then double1.
                    return (int)(StructFlag.INT1 | StructFlag.DOUBLE1);

                case CommandSet.GSYSMSGCODE:
                case CommandSet.GDIMMERMODE:
                case CommandSet.SDIMMERMODE:
                    return (int)(StructFlag.INT1);

                case CommandSet.GCHARGEMODE:
                    return (int)(StructFlag.OPT);

                case CommandSet.SCHARGEMODE:
                case CommandSet.GBATTINFO:
                case CommandSet.FREEZESYS:
                case CommandSet.GASID:
                case CommandSet.SAUTOWAKEUP:
                    return (int)(StructFlag.MSG);

                case CommandSet.GEXTPWRCFG:
                case CommandSet.SEXTPWRCFG:
                case CommandSet.GCARBATTSTATE:
                    return (int)(StructFlag.INT1);

                case CommandSet.GCPUTEMP:
                case CommandSet.GGPUTEMP:
                case CommandSet.GBATTTEMP:
                case CommandSet.GHDTEMP:
                    return (int)(StructFlag.INT1);

                case CommandSet.GGMCHTEMP:
                    return (int)(StructFlag.INT1 | StructFlag.INT2);

                case CommandSet.GGSENCNT:
                    // 0x0002 | 0x0004 | 0x0100 = 262, so the fields are int1, int2 and double1 in
                    // that order.
                    return (int)(StructFlag.INT1 | StructFlag.INT2 | StructFlag.DOUBLE1);
                case CommandSet.GBATTLSUPP:
                case CommandSet.GBATTLIDSTATE:
                    return (int)(StructFlag.DEV1);

                case CommandSet.GAUTOKEYBLIT:
                case CommandSet.SAUTOKEYBLIT:
                    return (int)(StructFlag.DEV1);

                case CommandSet.GFNLOCK:
                case CommandSet.GKPLOCK:
                case CommandSet.SKPFREEZE:
                    return (int)(StructFlag.DEV1);

                case CommandSet.P1MODE:
                    return (int)(StructFlag.INT1);

                case CommandSet.GTSSTATE:
                case CommandSet.STSSTATE:
                case CommandSet.SDGZSTATE:
                case CommandSet.GTPSTATE:
                case CommandSet.STPSTATE:
                    return (int)(StructFlag.DEV1);

                case CommandSet.HASDGZ:
                    return (int)(StructFlag.INT1);

                case CommandSet.GDISPDEV:
                case CommandSet.SDISPDEV:
                    return (int)(StructFlag.DEV1 | StructFlag.DEV2 | StructFlag.DEV3);

                case CommandSet.GDOCKSTATE:
                case CommandSet.SDOCKSTATE:
                    return (int)(StructFlag.DEV1);

                case CommandSet.GDIOCFG:
                case CommandSet.SDIOCFG:
                    return (int)(StructFlag.INT1 | StructFlag.DEV1
                        | StructFlag.DEV2 | StructFlag.DEV3 | StructFlag.DEV4);

                case CommandSet.GECOSTATE:
                case CommandSet.SECOSTATE:
                    return (int)(StructFlag.INT1);

                case CommandSet.APPANTCONF:
                case CommandSet.APPIGNCONF:
                case CommandSet.APPMICCONF:
                    return (int)(StructFlag.OPT);
                case CommandSet.APPANTCONFPT:
                    return (int)(StructFlag.OPT);

                case CommandSet.STARTBATTLEARN:
                case CommandSet.STOPBATTLEARN:
                case CommandSet.GBATTLEARNSTATE:
                    return (int)(StructFlag.INT1);

                case CommandSet.ISTABLET:
                case CommandSet.GAUTOROTATE:
                    return (int)(StructFlag.INT1);
                case CommandSet.SAUTOROTATE:
                    return (int)(StructFlag.DEV1);
                case CommandSet.GODDPOWER:
                case CommandSet.SODDPOWER:
                    return (int)(StructFlag.DEV1);
                case CommandSet.GSYSDEVS:
                case CommandSet.SSYSDEVS:
                    return (int)(StructFlag.INT1);
                // Commands not listed, including UNKNOWN, give 0, a mask with no fields.
                default:
                    return 0;
            }
        }
        //CCY121-00001 {END}
        public static DeviceState GetDevicState(string devStateStr)
        {
            // Null or empty text gives ERR before any comparison is made.
            if (devStateStr == null || devStateStr.Length == 0)
            {
                return DeviceState.ERR;
            }

            try
            {
                // The bound 3 ties this loop to the first three DeviceState members, OFF, ON and
                // NONE, compared trimmed and case-sensitively. Unknown text, and the text "ERR"
                // itself, fall through to ERR.
                for (int i = 0; i < 3; ++i)
                {
                    if (string.Compare(devStateStr.Trim(), ((DeviceState)i).ToString()) == 0)
                    {
                        return (DeviceState)i;
                    }
                }
            }
            catch
            {
            }
            return DeviceState.ERR;
        }
        /// <summary>
        /// Matches trimmed text case-sensitively against NONDEF through TMD. "NONE", unknown, null
        /// and empty text all give NONE, so a real NONE cannot be told apart from a miss.
        /// </summary>
        public static OptSet GetOptSet(string optStr)
        {
            if (optStr == null || optStr.Length == 0)
            {
                return OptSet.NONE;
            }

            try
            {
                for (int i = 0; i < (int)OptSet.NONE; ++i)
                {
                    if (string.Compare(optStr.Trim(), ((OptSet)i).ToString()) == 0)
                    {
                        return (OptSet)i;
                    }
                }
            }
            catch
            {
            }
            return OptSet.NONE;
        }

        //CCY121-00001 {BEGIN}
        public static MessageStruct ReturnStringParser(string msg)
        {
            // Decodes "OK,flag,fields", where flag names the fields present. For example,
            // "OK,258,87,87.50" has flag 258 = INT1 | DOUBLE1, giving int1 = 87 and double1 =
            // 87.5, with every other field at its default. A missing field sets flag to 0 and msg
            // to "Bad parameters" and stops parsing.
            MessageStruct ret = new MessageStruct();

            // Every comma starts a new field, so no field, including msg text, can contain a
            // comma.
            string[] ArrayMessage = msg.Split(',');
            if (ArrayMessage.Length > 0)
            {
                // The match is exact and case-sensitive, so "ok" is handled as an error reply.
                if (ArrayMessage[0] == MessageMgr.RetOk)
                {
                   //OK,flag,[Params]
                   int MsgIdx = 0;
                   // MsgIdx walks the fields, and each set bit consumes exactly one of them. The
                   // sender must therefore write one field per bit, in the bit order checked
                   // below.
                   if (++MsgIdx < ArrayMessage.Length)
                   {
                       // Bits outside StructFlag are kept in flag but consume no field.
                       ret.flag = Convert.ToInt32(ArrayMessage[MsgIdx]);
                   }
                   else
                   {
                       // A bare "OK" with no flag is treated as a failure.
                       ret.flag = 0;
                       ret.msg = "Bad parameters";
                       return ret;
                   }
                   // Checks run in ascending bit order: MSG, INT1, INT2, DEV1 to DEV4, OPT,
                   // DOUBLE1, DOUBLE2. That is the same order GenReturnStr writes.
                   if ((ret.flag & (int)(MessageMgr.StructFlag.MSG)) == (int)(MessageMgr.StructFlag.MSG)) //MSG
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           ret.msg = ArrayMessage[MsgIdx];
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                    }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.INT1)) == (int)(MessageMgr.StructFlag.INT1)) //INT1
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           ret.int1 = Convert.ToInt32(ArrayMessage[MsgIdx]);
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                    }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.INT2)) == (int)(MessageMgr.StructFlag.INT2)) //INT2
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           ret.int2 = Convert.ToInt32(ArrayMessage[MsgIdx]);
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                   }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.DEV1)) == (int)(MessageMgr.StructFlag.DEV1)) //DEV1
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           // Device fields go through GetDevicState, so unknown text becomes ERR
                           // rather than failing the parse.
                           ret.ds1 = GetDevicState(ArrayMessage[MsgIdx]);
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                   }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.DEV2)) == (int)(MessageMgr.StructFlag.DEV2)) //DEV2
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           ret.ds2 = GetDevicState(ArrayMessage[MsgIdx]);
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                   }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.DEV3)) == (int)(MessageMgr.StructFlag.DEV3)) //DEV3
                  {
                      if (++MsgIdx < ArrayMessage.Length)
                      {
                          ret.ds3 = GetDevicState(ArrayMessage[MsgIdx]);
                      }
                      else
                      {
                          ret.flag = 0;
                          ret.msg = "Bad parameters";
                          return ret;
                      }
                   }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.DEV4)) == (int)(MessageMgr.StructFlag.DEV4)) //DEV4
                  {
                      if (++MsgIdx < ArrayMessage.Length)
                      {
                          ret.ds4 = GetDevicState(ArrayMessage[MsgIdx]);
                      }
                      else
                      {
                          ret.flag = 0;
                          ret.msg = "Bad parameters";
                          return ret;
                      }
                  }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.OPT)) == (int)(MessageMgr.StructFlag.OPT)) //OPT
                   {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           // A missing OPT field does not stop parsing: flag is kept, msg is
                           // replaced by "Miss OPT data" (overwriting any MSG text) and opt stays
                           // NONE. A DOUBLE bit set after it then finds no field and does reset
                           // flag to 0.
                           ret.opt = GetOptSet(ArrayMessage[MsgIdx]);
                       }
                       else
                       {
                           ret.msg = "Miss OPT data";
                       }
                   }
                  if ((ret.flag & (int)(MessageMgr.StructFlag.DOUBLE1)) == (int)(MessageMgr.StructFlag.DOUBLE1)) //DOUBLE1
                  {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           // InvariantCulture makes "87.50" parse with a dot as the separator
                           // whatever the machine's locale, which matches how GenReturnStr formats
                           // doubles.
                           ret.double1 = Convert.ToDouble(ArrayMessage[MsgIdx], CultureInfo.InvariantCulture);
                      }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                   }
                   if ((ret.flag & (int)(MessageMgr.StructFlag.DOUBLE2)) == (int)(MessageMgr.StructFlag.DOUBLE2)) //DOUBLE2
                    {
                       if (++MsgIdx < ArrayMessage.Length)
                       {
                           ret.double2 = Convert.ToDouble(ArrayMessage[MsgIdx], CultureInfo.InvariantCulture);
                       }
                       else
                       {
                           ret.flag = 0;
                           ret.msg = "Bad parameters";
                           return ret;
                       }
                   }
                }
                else
                {
                    // Any first token other than "OK" counts as an error. The second token, when
                    // present, becomes msg: "ERR,Busy" gives msg "Busy", while a bare "ERR" leaves
                    // msg null.
                    ret.flag = 0;
                    if (ArrayMessage.Length > 1)
                    {
                       ret.msg = ArrayMessage[1];
                    }
                }
            }
            else
            {
               ret.flag = 0;
               ret.msg = "Bad parameters";
            }
            return ret;
        }
        /// <summary>
        /// Reverses ReturnStringParser. A flag of 0 gives "ERR,msg"; otherwise the result is
        /// "OK,flag" followed by each flagged field. For example, flag 258 with int1 87 and double1
        /// 87.5 gives "OK,258,87,87.50".
        /// </summary>
        public static string GenReturnStr(MessageStruct msg) 
        {
            string Ret = null;
            if(msg.flag == 0)
            {
                // With msg null this writes "ERR,", and the parser hands back its empty second
                // token as msg "".
                Ret = RetErr + "," + msg.msg;
            }
            else
            {
                Ret = RetOk + "," + msg.flag.ToString();
                if ((msg.flag & (int)(MessageMgr.StructFlag.MSG)) == (int)(MessageMgr.StructFlag.MSG)) //MSG
                {
                    // The msg text must not contain a comma, or the parser takes its tail as the
                    // next field and every later value shifts.
                    Ret += "," + msg.msg;
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.INT1)) == (int)(MessageMgr.StructFlag.INT1)) //INT1
                {
                    Ret += "," + msg.int1.ToString();
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.INT2)) == (int)(MessageMgr.StructFlag.INT2)) //INT2
                {
                    Ret += "," + msg.int2.ToString();
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.DEV1)) == (int)(MessageMgr.StructFlag.DEV1)) //DEV1
                {
                    // Enum names are written out, which is the text GetDevicState and GetOptSet
                    // compare against. An ERR device state still reads back as ERR, through the
                    // parser's fallback.
                    Ret += "," + msg.ds1.ToString();
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.DEV2)) == (int)(MessageMgr.StructFlag.DEV2)) //DEV2
                {
                    Ret += "," + msg.ds2.ToString();
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.DEV3)) == (int)(MessageMgr.StructFlag.DEV3)) //DEV3
                {
                    Ret += "," + msg.ds3.ToString();
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.DEV4)) == (int)(MessageMgr.StructFlag.DEV4)) //DEV4
                {
                    Ret += "," + msg.ds4.ToString();
                }

                if ((msg.flag & (int)(MessageMgr.StructFlag.OPT)) == (int)(MessageMgr.StructFlag.OPT)) //OPT
                {
                    Ret += "," + msg.opt.ToString();
                }

                if ((msg.flag & (int)(MessageMgr.StructFlag.DOUBLE1)) == (int)(MessageMgr.StructFlag.DOUBLE1)) //DOUBLE1
                {
                    // "F" with InvariantCulture gives two decimals and a dot, so 87.456 is sent as
                    // 87.46 and any further precision is lost.
                    Ret += "," + msg.double1.ToString("F", CultureInfo.InvariantCulture);
                }
                if ((msg.flag & (int)(MessageMgr.StructFlag.DOUBLE2)) == (int)(MessageMgr.StructFlag.DOUBLE2)) //DOUBLE2
                {
                    Ret += "," + msg.double2.ToString("F", CultureInfo.InvariantCulture);
                }

            }
            return Ret;
        }

        //CCY121-00001 {END}
    }
}
