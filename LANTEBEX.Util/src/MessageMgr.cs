/*
 * Converts command, device-state and option names between text and enums, and builds and parses
 * comma-separated reply strings of the form "OK,flag,fields..." or "ERR,text". GetCommandFlag
 * gives, per command, a bitmask of StructFlag bits naming which MessageStruct fields a reply
 * holds. GenReturnStr writes those fields in ascending bit order and ReturnStringParser reads them
 * back in the same order, so the two must change together. All members are static and share no
 * state. Every name lookup scans enum values from 0 up to a fallback member that is last in its
 * enum, and returns that fallback when nothing matches.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;

namespace LANTEBEX.Util
{
  public class MessageMgr
  {

    /// <summary>
    /// ReturnStringParser compares this exactly with the first comma-separated item; any other
    /// first item, including lowercase "ok", sends the reply down the error branch.
    /// </summary>
    public const string RetOk = "OK";
    public const string RetErr = "ERR";

    //===============================================================================
    //==================================  Enumerates  ===============================
    //===============================================================================
    public enum CommandSet
    {
      /// <summary>
      /// System related commands
      /// </summary>
      HELLO,
      REGAP,
      UNREGAP,
      MSGTEST,
      GECOBIOS,
      SECOBIOS,
      RUNAS,
      RUNEXE,
      RUNAS2,
      SIMULATE,

      /// <summary>
      /// Backlight related commands
      /// </summary>
      GBLSTEPS,
      GBLLEVEL,
      SBLUP,
      SBLDN,
      SBLLEVEL,

      /// <summary>
      /// ALS related commmands
      /// </summary>
      GSLRSTATE,
      SSLRSTATE,
      GLSRTABLE,
      GLSRSTATE,
      SLSRSTATE,
      GLSRMODE,
      SLSRMODE,
      GLSRLUX,

      /// <summary>
      /// panel related commands
      /// </summary>
      GPANELTYPE,
      GPANELOPMODE,
      SPANELOPMODE,

      /// <summary>
      /// RF related commands
      /// </summary>
      HASWLAN,
      HASBT,
      HASWWAN,
      HASGPS,
      GWLANSTATE,
      GBTSTATE,
      GWWANSTATE,
      GGPSSTATE,
      GRFSTATE,
      SWLANSTATE,
      SBTSTATE,
      SWWANSTATE,
      SGPSSTATE,
      SRFSTATE,
      GRFSWSTATE,
      SRFSWSTATE,
      GWLANSS,
      STARTWLANMON,
      STOPWLANMON,
      GRFBRPWRM,
      SRFBRPWRM,
      GNFCSTATE,
      SNFCSTATE,

      /// <summary>
      /// System and power related commands
      /// </summary>
      GCPULOAD,
      GBATTPER,
      GCHARGEMODE,
      SCHARGEMODE,
      GBATTEXISTS,
      GBATTINFO,
      GBATTRCCR,
      GFANINFO,
      GCPUVOL,
      GCPUTEMP,
      GGPUTEMP,
      GGMCHTEMP,
      GBATTTEMP,
      GHDTEMP,
      FREEZESYS,
      GSYSMSGCODE,
      GDIMMERMODE,
      SDIMMERMODE,
      GEXTPWRCFG,
      SEXTPWRCFG,
      GGSENCNT,
      GASID,
      GCARBATTSTATE,
      GBATTLSUPP,
      SAUTOWAKEUP,
      GBATTLIDSTATE,

      /// <summary>
      /// Keyboard related commands
      /// </summary>
      GAUTOKEYBLIT,
      SAUTOKEYBLIT,
	  GFNLOCK,
      GKPLOCK,
      SKPFREEZE,

      /// <summary>
      /// P1 Mode
      /// </summary>
      P1MODE,

      /// <summary>
      /// TSS
      /// </summary>
      GTSSTATE,
      STSSTATE,
      HASDGZ,
      SDGZSTATE,

      /// <summary>
      /// TPS
      /// </summary>
      GTPSTATE,
      STPSTATE,

      /// <summary>
      /// Display device commands
      /// </summary>
      GDISPDEV,
      SDISPDEV,

      /// <summary>
      /// Docking station related commands
      /// </summary>
      GDOCKSTATE,
      SDOCKSTATE,
      GDIOCFG,
      SDIOCFG,

      /// <summary>
      /// ECO related commands
      /// </summary>
      GECOSTATE,
      SECOSTATE,

      /// <summary>
      /// RF calibration tool related commands
      /// </summary>
      APPANTCONF,
      APPIGNCONF,
      APPMICCONF,
      APPANTCONFPT,

      /// <summary>
      /// Battery learn related commands
      /// </summary>
      STARTBATTLEARN,
      STOPBATTLEARN,
      GBATTLEARNSTATE,

      /// <summary>
      /// Convertible sensor commands
      /// </summary>
      ISTABLET,

      /// <summary>
      /// Auto rotation
      /// </summary>
      GAUTOROTATE,
      SAUTOROTATE,

      /// <summary>
      /// ODD power control
      /// </summary>
      GODDPOWER,
      SODDPOWER,

      /// <summary>
      /// System device control
      /// </summary>
      GSYSDEVS,
      SSYSDEVS,

      /// <summary>
      /// Automatic dimming control
      /// </summary>
      OEMAUTODIMMED,

      /// <summary>
      /// Debug log related
      /// </summary>
      REQDBGPOST,
      REQDBGLOG,
      SWBCC,
      REQDBGDATA,

      /// <summary>
      /// System LED
      /// </summary>
      AUXLEDFLASH,
      AUXLEDLIGHT,
      AUXLEDRESET,

      /// <summary>
      /// UCSI related commands
      /// </summary>
      GETUCCFG,
      SETUCCFG,

      SEECOMODE,
      EECOUPDATE,

      /// <summary>
      /// GetCommand scans values from 0 up to UNKNOWN using the default numbering, so a new command
      /// must be added above UNKNOWN without an explicit value. It also needs a case in
      /// GetCommandFlag, or its flag falls to 0.
      /// </summary>
      GDETACHDEV,

      /// <summary>
      /// Diagnostic result from SIMH service
      /// </summary>
      RUNDIAGNOSTIC,


      /// <summary>
      /// Command not supported in set
      /// </summary>
      UNKNOWN
    }

    /// <summary>
    /// GetSimCommand scans values below UNKNOWN, so UNKNOWN must stay the last member and the
    /// members must keep their default numbering.
    /// </summary>
    public enum SimCommandSet
    {
      // RF
      WLAN,
      RFSW,

      // Thermal
      TSRAOOC,

      // Display
      DISP,
      SLR,
      LSEN,
      BLUP,
      BLDN,
      ROTSCR,
      THSCR,
      THPD,

      // Power
      ECO,

      // Keyboard and Hotkeys
      P1,
      P2,
      P3,
      P4,
      P5,

      // System EC
      SHUTDOWN,
      MENU,

      // GPS
      GPS,

      // Dock
      DOCKIN,
      DOCKOUT,

      // Battery
      CARLOWVOL,
      CARNORVOL,
      BATTLIDON,
      BATTLIDOFF,

      // Camera
      TEST,

      UNKNOWN,
    }

    /// <summary>
    /// Each member is a single bit, and a reply's flag is the OR of the fields it carries; those
    /// fields appear in the reply string in ascending bit order. For example, DEV1 | OPT is 0x8 +
    /// 0x80 = 136, written as "OK,136,ON,DARK".
    /// </summary>
    [Flags]
    public enum StructFlag
    {
      MSG = 0x1,
      INT1 = 0x2,
      INT2 = 0x4,
      DEV1 = 0x8,
      DEV2 = 0x10,
      DEV3 = 0x20,
      DEV4 = 0x40,
      OPT = 0x80,
      DOUBLE1 = 0x100,
      DOUBLE2 = 0x200,
    }

    /// <summary>
    /// GetDevicState matches OFF, ON and NONE by name; ERR is both the fallback for unmatched text
    /// and the default of every ds field in MessageStruct.
    /// </summary>
    public enum DeviceState
    {
      OFF,
      ON,
      NONE,
      ERR
    }

    /// <summary>
    /// GetOptSet matches the members below NONE by name; NONE is the fallback for unmatched text
    /// and the default of MessageStruct.opt.
    /// </summary>
    public enum OptSet
    {
      NONDEF,
      ACP,
      DARK,
      NORMAL,
      BRIGHT,
      DUALMODE,
      ECONOMY,
      GENRIC,
      LED,
      TMD,
      ECO0,
      NONE,
    }

    //===============================================================================
    //================================  Class defines  ==============================
    //===============================================================================
    public class MessageStruct
    {
      /// <summary>
      /// Holds one reply, either decoded or about to be encoded: flag says which of the other
      /// fields are meaningful, and a flag of 0 marks an error reply whose text is in msg.
      /// </summary>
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
      /// <summary>
      /// These sentinel defaults (-1, ERR, NONE, 0) stay in any field the flag leaves out, both
      /// after parsing and when a reply is built from a fresh instance.
      /// </summary>
      public MessageStruct()
      {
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

    //===============================================================================
    //=================================  interface  =================================
    //===============================================================================
    public static CommandSet GetCommand(string command)
    {
      // Null or empty input is handled here, before Trim is called on it.
      if (command == null || command.Length == 0) return CommandSet.UNKNOWN;

      try
      {

        // Compares the trimmed input with each member name below UNKNOWN, and the first match
        // wins. String.Compare with two arguments is case-sensitive, so " HELLO " gives HELLO but
        // "hello" gives UNKNOWN.
        for (int i = 0; i < (int) (CommandSet.UNKNOWN); i++)
        {
          if (String.Compare(command.Trim(), ((CommandSet) i).ToString()) == 0)
          {
            return (CommandSet) i;
          }
        }
      }
      catch { }
      return CommandSet.UNKNOWN;
    }

    public static SimCommandSet GetSimCommand(string simcommand)
    {
      // Uses the same null-or-empty guard and the same case-sensitive name scan as GetCommand,
      // over the simulation command names below UNKNOWN.
      if (simcommand == null || simcommand.Length == 0) return SimCommandSet.UNKNOWN;

      try
      {

        for (int i = 0; i < (int) (SimCommandSet.UNKNOWN); i++)
        {
          if (String.Compare(simcommand.Trim(), ((SimCommandSet) i).ToString()) == 0)
          {
            return (SimCommandSet) i;
          }
        }
      }
      catch { }
      return SimCommandSet.UNKNOWN;
    }

    public static int GetCommandFlag(CommandSet command)
    {
      // Returns the StructFlag mask that describes the fields of a reply to the given command, in
      // the bit layout GenReturnStr writes and ReturnStringParser reads.
      switch (command)
      {
        case CommandSet.HELLO:
        case CommandSet.REGAP:
        case CommandSet.UNREGAP:
        case CommandSet.MSGTEST:
        case CommandSet.RUNAS:
        case CommandSet.RUNEXE:
        case CommandSet.RUNAS2:
        case CommandSet.SIMULATE:
        case CommandSet.REQDBGPOST:
        case CommandSet.REQDBGLOG:
        case CommandSet.SWBCC:
        case CommandSet.REQDBGDATA:
          return ((int) StructFlag.MSG);

        case CommandSet.GECOBIOS:
        case CommandSet.SECOBIOS:
          return (((int) StructFlag.INT1));

        case CommandSet.GBLSTEPS:
        case CommandSet.GBLLEVEL:
        case CommandSet.SBLUP:
        case CommandSet.SBLDN:
        case CommandSet.SBLLEVEL:
        case CommandSet.GLSRLUX:
          return (((int) StructFlag.INT1));

        case CommandSet.GSLRSTATE:
        case CommandSet.GLSRSTATE:
          return ((int) StructFlag.DEV1);

        case CommandSet.SSLRSTATE:
        case CommandSet.SLSRSTATE:
          // DEV1 | OPT = 8 + 128 = 136: a device state followed by an option name.
          return ((int) StructFlag.DEV1 | (int) StructFlag.OPT);

        case CommandSet.GLSRTABLE:
          return ((int) StructFlag.MSG);

        case CommandSet.GLSRMODE:
        case CommandSet.SLSRMODE:
        case CommandSet.GPANELTYPE:
        case CommandSet.GPANELOPMODE:
        case CommandSet.SPANELOPMODE:
          return ((int) StructFlag.OPT);

        case CommandSet.HASWLAN:
        case CommandSet.HASBT:
        case CommandSet.HASWWAN:
        case CommandSet.HASGPS:
        case CommandSet.GWLANSS:
          return (((int) StructFlag.INT1));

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
          return ((int) StructFlag.DEV1);

        case CommandSet.GRFBRPWRM:
        case CommandSet.SRFBRPWRM:
          return (((int) StructFlag.INT1));

        case CommandSet.GRFSTATE:
          // INT1 | DEV1..DEV4 = 2 + 8 + 16 + 32 + 64 = 122: one integer, then four device states
          // in ds1 to ds4 order.
          return ((int) StructFlag.INT1 | (int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3 | (int) StructFlag.DEV4);

        case CommandSet.SRFSTATE:
          // The same four device states as GRFSTATE without the leading integer: 8 + 16 + 32 + 64
          // = 120.
          return ((int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3 | (int) StructFlag.DEV4);

        case CommandSet.STARTWLANMON:
        case CommandSet.STOPWLANMON:
          return ((int) StructFlag.MSG);

        case CommandSet.GBATTEXISTS:
          // Three device states, 8 + 16 + 32 = 56; when this is parsed, ds4 keeps its ERR default.
          return ((int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3);

        case CommandSet.GBATTRCCR:
        case CommandSet.GFANINFO:
          return (((int) StructFlag.INT1 | (int) StructFlag.INT2));

        case CommandSet.GCPULOAD:
          return ((int) StructFlag.DOUBLE1);

        case CommandSet.GCPUVOL:
          return ((int) StructFlag.INT1);

        case CommandSet.GBATTPER:
          // INT1 | DOUBLE1 = 2 + 256 = 258, so a reply reads like "OK,258,1,87.50", with the
          // integer before the double.
          return ((int) StructFlag.INT1 | (int) StructFlag.DOUBLE1);

        case CommandSet.GSYSMSGCODE:
        case CommandSet.GDIMMERMODE:
        case CommandSet.SDIMMERMODE:
        case CommandSet.GEXTPWRCFG:
        case CommandSet.SEXTPWRCFG:
        case CommandSet.GCARBATTSTATE:
          return ((int) StructFlag.INT1);

        case CommandSet.GCHARGEMODE:
          return ((int) StructFlag.OPT);

        case CommandSet.SCHARGEMODE:
        case CommandSet.GBATTINFO:
        case CommandSet.FREEZESYS:
        case CommandSet.GASID:
        case CommandSet.SAUTOWAKEUP:
          return ((int) StructFlag.MSG);

        //----------------- temp info --------------
        case CommandSet.GCPUTEMP:
        case CommandSet.GGPUTEMP:
        case CommandSet.GBATTTEMP:
        case CommandSet.GHDTEMP:
          return ((int) StructFlag.INT1);

        case CommandSet.GGMCHTEMP:
          // INT1 | INT2 = 6: two integers, written int1 then int2.
          return ((int) StructFlag.INT1 | (int) StructFlag.INT2);

        //---------other system related --------------
        case CommandSet.GGSENCNT:
          // INT1 | INT2 | DOUBLE1 = 2 + 4 + 256 = 262: two integers, then one double.
          return ((int) StructFlag.INT1 | (int) StructFlag.INT2 | (int) StructFlag.DOUBLE1);

        case CommandSet.GBATTLSUPP:
        case CommandSet.GBATTLIDSTATE:
          return ((int) StructFlag.DEV1);

        /// ------------------------ Keyboard -----------------------
        case CommandSet.GAUTOKEYBLIT:
        case CommandSet.SAUTOKEYBLIT:
          return ((int) StructFlag.DEV1);

        case CommandSet.GFNLOCK:
        case CommandSet.GKPLOCK:
        case CommandSet.SKPFREEZE:
          return ((int) StructFlag.DEV1);
		
        case CommandSet.P1MODE:
          return ((int) StructFlag.INT1);

        /// ----------------------- TSS ------------------------
        case CommandSet.GTSSTATE:
        case CommandSet.STSSTATE:
        case CommandSet.SDGZSTATE:
        case CommandSet.GTPSTATE:
        case CommandSet.STPSTATE:
          return ((int) StructFlag.DEV1);

        case CommandSet.HASDGZ:
          return (((int) StructFlag.INT1));

        // ---------------------- display device -------------------
        case CommandSet.GDISPDEV:
        case CommandSet.SDISPDEV:
          return ((int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3);

        // ---------------------- Dock --------------------------
        case CommandSet.GDOCKSTATE:
        case CommandSet.SDOCKSTATE:
          return ((int) StructFlag.DEV1);

        case CommandSet.GDIOCFG:
          return ((int) StructFlag.INT1 | (int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3 | (int) StructFlag.DEV4);

        case CommandSet.SDIOCFG:
          return ((int) StructFlag.INT1 | (int) StructFlag.DEV1 | (int) StructFlag.DEV2 | (int) StructFlag.DEV3 | (int) StructFlag.DEV4);

        // ---------------------- ECO --------------------------
        case CommandSet.GECOSTATE:
        case CommandSet.SECOSTATE:
          return ((int) StructFlag.INT1);

        case CommandSet.SEECOMODE:
          // INT1 | DEV1 = 10: the integer comes before the device state.
          return ((int) StructFlag.INT1 | (int) StructFlag.DEV1);
        case CommandSet.EECOUPDATE:
          return ((int)StructFlag.MSG);

        // ---------------------- APP CONF -------------------------
        case CommandSet.APPIGNCONF:
        case CommandSet.APPMICCONF:
          return ((int) StructFlag.OPT);

        case CommandSet.APPANTCONF:
          return ((int) StructFlag.OPT);

        case CommandSet.APPANTCONFPT:
          return ((int) StructFlag.DEV1 | (int) StructFlag.OPT);

        // -------------- Battery learning APIs ------------------
        case CommandSet.STARTBATTLEARN:
        case CommandSet.STOPBATTLEARN:
        case CommandSet.GBATTLEARNSTATE:
          return ((int) StructFlag.INT1);

        // -------------- Tablet ------------------
        case CommandSet.ISTABLET:
        case CommandSet.GAUTOROTATE:
          return ((int) StructFlag.INT1);

        case CommandSet.SAUTOROTATE:
          return ((int)StructFlag.DEV1);

        // -------------- ODD related ------------------
        case CommandSet.GODDPOWER:
        case CommandSet.SODDPOWER:
          return ((int)StructFlag.DEV1);

        // --------------- System 
        case CommandSet.GSYSDEVS:
        case CommandSet.SSYSDEVS:
          return ((int)StructFlag.INT1);

        case CommandSet.OEMAUTODIMMED:
          return ((int)StructFlag.DEV1);

        case CommandSet.AUXLEDFLASH:
        case CommandSet.AUXLEDLIGHT:
        case CommandSet.AUXLEDRESET:
          return ((int)StructFlag.MSG);

        case CommandSet.GETUCCFG:
        case CommandSet.SETUCCFG:
          return ((int)StructFlag.INT1);

        case CommandSet.GDETACHDEV:
          return ((int)StructFlag.DEV1);

        case CommandSet.RUNDIAGNOSTIC:
          return ((int)StructFlag.INT1);

        default:
          // Among the current members, only UNKNOWN reaches this case. GenReturnStr writes a flag
          // of 0 as an "ERR," reply, so a command added without a case here gets no fields.
          return 0;
      }
    }

    public static DeviceState GetDevicState(string devStateStr)
    {
      // Null or empty text gives ERR without Trim being called.
      if (devStateStr == null || devStateStr.Length == 0) return DeviceState.ERR;

      try
      {
        // Scans only OFF, ON and NONE. The text "ERR", lowercase names and anything else unmatched
        // all fall through to ERR, so every name GenReturnStr writes maps back to the same state.
        for (int i = 0; i < (int) (DeviceState.ERR); i++)
        {
          if (String.Compare(devStateStr.Trim(), ((DeviceState) i).ToString()) == 0)
          {
            return (DeviceState) i;
          }
        }
      }
      catch { }

      return DeviceState.ERR;
    }

    public static OptSet GetOptSet(string optStr)
    {
      // Null or empty text gives NONE without Trim being called.
      if (optStr == null || optStr.Length == 0) return OptSet.NONE;

      try
      {
        // A case-sensitive scan of every member below NONE; unmatched text and "NONE" itself both
        // end at the NONE fallback.
        for (int i = 0; i < (int)(OptSet.NONE); i++)
        {
          if (String.Compare(optStr.Trim(), ((OptSet)i).ToString()) == 0)
          {
            return (OptSet)i;
          }
        }
      }
      catch { }
      return OptSet.NONE;
    }

    /// <summary>
    /// Parse string message
    /// </summary>
    /// <remarks>
    ///   string = "OK,flags,fields..,or msg" or "ERR,msg"
    /// </remarks>
    /// <param name="msg"></param>
    /// <returns></returns>
    public static MessageStruct ReturnStringParser(string msg)
    {
      // msg must not be null, because Split is called on it directly.
      MessageStruct struMsg = new MessageStruct();
      // Splits on every comma, so a MSG field in an OK reply must contain no comma itself:
      // "OK,1,a,b" yields msg "a" and drops "b".
      string[] items = msg.Split(',');
      if (items.Length > 0)
      {
        if (items[0] == MessageMgr.RetOk)
        {
          // i is a cursor into items. Each flag bit found consumes the next item through the
          // pre-increment, in ascending bit order, which matches GenReturnStr.
          int i = 0;
          if (++i < items.Length)
          {
            // Convert.ToInt32 throws on non-numeric text and nothing here catches it, so a
            // malformed number reaches the caller as an exception.
            struMsg.flag = Convert.ToInt32(items[i]);
          }
          else
          {
            // An "OK" with no flag item is turned into the error form: flag 0 plus a message.
            // Every missing required item below is handled the same way and returns at once.
            struMsg.flag = 0;
            struMsg.msg = "Bad parameters";
            return struMsg;
          }

          // Trace for "OK,258,1,87.50": flag 258 has INT1 and DOUBLE1 set, so i=2 gives int1 1 and
          // i=3 gives double1 87.5, and all other checks are skipped.
          if ((struMsg.flag & (int) StructFlag.MSG) == (int) StructFlag.MSG)
          {
            if (++i < items.Length)
            {
              struMsg.msg = items[i];
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.INT1) == (int) StructFlag.INT1)
          {
            if (++i < items.Length)
            {
              struMsg.int1 = Convert.ToInt32(items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.INT2) == (int) StructFlag.INT2)
          {
            if (++i < items.Length)
            {
              struMsg.int2 = Convert.ToInt32 (items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.DEV1) == (int) StructFlag.DEV1)
          {
            if (++i < items.Length)
            {
              // Device-state text goes through GetDevicState, so an unrecognised name yields ERR
              // rather than failing the parse.
              struMsg.ds1 = GetDevicState(items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.DEV2) == (int) StructFlag.DEV2)
          {
            if (++i < items.Length)
            {
              struMsg.ds2 = GetDevicState(items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.DEV3) == (int) StructFlag.DEV3)
          {
            if (++i < items.Length)
            {
              struMsg.ds3 = GetDevicState(items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.DEV4) == (int) StructFlag.DEV4)
          {
            if (++i < items.Length)
            {
              struMsg.ds4 = GetDevicState(items[i]);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          // A missing OPT item is the one gap that is not fatal: flag is kept, opt stays NONE and
          // msg records the gap. A DOUBLE1 or DOUBLE2 bit after it still fails, because i is
          // already past the end.
          if ((struMsg.flag & (int) StructFlag.OPT) == (int) StructFlag.OPT)
          {
            if (++i < items.Length)
            {
              struMsg.opt = GetOptSet (items[i]);
            }
            else
            {
              struMsg.msg  = "Miss OPT data";
            }
          }

          if ((struMsg.flag & (int) StructFlag.DOUBLE1) == (int) StructFlag.DOUBLE1)
          {
            if (++i < items.Length)
            {
              // Invariant culture makes "87.50" parse the same on every machine locale, matching
              // the format GenReturnStr writes.
              struMsg.double1 = Convert.ToDouble (items[i], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          if ((struMsg.flag & (int) StructFlag.DOUBLE2) == (int) StructFlag.DOUBLE2)
          {
            if (++i < items.Length)
            {
              struMsg.double2 = Convert.ToDouble (items[i], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
              struMsg.flag = 0;
              struMsg.msg = "Bad parameters";
              return struMsg;
            }
          }

          // Any items beyond the flagged fields are ignored.
          return struMsg;
        }
        else
        {
          // Any first item other than "OK" lands here, and flag 0 marks the result as an error.
          struMsg.flag = 0;

          // A bare "ERR" with nothing after it leaves msg null.
          if (items.Length > 1)
          {
            if (items.Length == 2)
            {
              struMsg.msg = items[1];
            }
            else
            {
              // Rejoins everything after the first item with commas, so error text keeps its own
              // commas: "ERR,a,b" gives msg "a,b".
              string [] other = new string[items.Length - 1];

              Array.Copy (items, 1, other, 0, other.Length);
              struMsg.msg = string.Join(",", other);
            }
          }
        }
      }
      else
      {
        struMsg.flag = 0;
        struMsg.msg = "Bad parameters";
      }

      return struMsg;
    }

    public static string GenReturnStr (MessageStruct msg)
    {
      string ret = null;

      // Flag 0 means an error reply. A null msg concatenates as empty, giving "ERR,", which
      // ReturnStringParser reads back as msg "".
      if (msg.flag == 0)
      {
        ret = "ERR," + msg.msg;
        return ret;
      }

      // The flag is written in decimal, the form Convert.ToInt32 reads back on the parsing side.
      ret = "OK," + msg.flag.ToString ();

      // Fields are appended in the same ascending bit order in which ReturnStringParser consumes
      // them. The msg text must not contain commas, or the parser cuts it at the first one.
      if ((msg.flag & (int) StructFlag.MSG) == (int) StructFlag.MSG)
      {
        ret = ret + "," + msg.msg;
      }

			if ((msg.flag & (int) StructFlag.INT1) == (int) StructFlag.INT1)
      {
        ret = ret + "," + msg.int1.ToString ();
      }

			if ((msg.flag & (int) StructFlag.INT2) == (int) StructFlag.INT2)
      {
        ret = ret + "," + msg.int2.ToString ();
      }

			if ((msg.flag & (int) StructFlag.DEV1) == (int) StructFlag.DEV1)
      {
        // Enum ToString writes member names such as "ON", or "ERR" for an unset field, and
        // GetDevicState maps each back to the same state.
        ret = ret + "," + msg.ds1.ToString ();
      }

			if ((msg.flag & (int) StructFlag.DEV2) == (int) StructFlag.DEV2)
      {
        ret = ret + "," + msg.ds2.ToString ();
      }

			if ((msg.flag & (int) StructFlag.DEV3) == (int) StructFlag.DEV3)
      {
        ret = ret + "," + msg.ds3.ToString ();
      }

			if ((msg.flag & (int) StructFlag.DEV4) == (int) StructFlag.DEV4)
      {
        ret = ret + "," + msg.ds4.ToString ();
      }

      if ((msg.flag & (int)StructFlag.OPT) == (int)StructFlag.OPT)
      {
        // The OptSet member name is written here, and GetOptSet reads it back.
        ret = ret + "," + msg.opt.ToString();
      }

			if ((msg.flag & (int) StructFlag.DOUBLE1) == (int) StructFlag.DOUBLE1)
      {
        // Format "F" with invariant culture gives two decimals and a dot, so 87.5 becomes "87.50"
        // and any finer precision is rounded off before parsing.
        ret = ret + "," + msg.double1.ToString("F", System.Globalization.CultureInfo.InvariantCulture);
      }

      if ((msg.flag & (int) StructFlag.DOUBLE2) == (int) StructFlag.DOUBLE2)
      {
        ret = ret + "," + msg.double2.ToString("F", System.Globalization.CultureInfo.InvariantCulture);
      }

      return ret;
    }
  }
}
