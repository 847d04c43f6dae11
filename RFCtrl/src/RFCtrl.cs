/*
 * Command-line tool that reads or changes the on/off state of one radio device through the
 * LANTEBEX message service and returns that state as the process exit code. Main checks the
 * arguments, connects a LantebexMsgProxy and polls GRFSTATE until the service answers. It then
 * either reads the state (when no state argument is given, or for type 0) or sends a set command
 * and reads the state back from the reply. The result is printed as ON, OFF or NONE and returned
 * as 1, 0 or 2, while negative exit codes mark failures. ShowHelp prints the usage text before
 * each argument-error return.
 */
using System;
using LANTEBEX.Util.Mtclwcp;
using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;
using System.Diagnostics;

namespace RFCtrl
{
    class RFCtrl
    {
        /// <summary>
        /// Numbering matches the &lt;RF type&gt; argument. MAXDEVICECOUNT is not a device but the
        /// exclusive upper bound used to check it, so only types 0 to 5 are accepted.
        /// </summary>
        private enum DeviceType
        {
            RFSwitch = 0,
            WLAN = 1,
            BT = 2,
            WWAN = 3,
            GPS = 4,
            NFC = 5,
            MAXDEVICECOUNT = 6
        }

        /// <summary>
        /// Negative process exit codes returned by Main. They stay apart from the 0, 1 and 2 state
        /// results, so a caller can tell a failure by its sign.
        /// </summary>
        private enum ERROR_LEVEL
        {
            WrongParameter = -1,
            WrongStateSetting = -2,
            WrongDeviceTarget = -3,
            ServiceNotResponse = -4
        }

        static int Main(string[] args)
        {
            // -1 is a sentinel: if state_val is still negative after parsing, no <RF state> was
            // given, and that selects the query path below.
            int type_val = -1;
            int state_val = -1;
            int retry = 0;

            if (args.Length < 1)
            {
                ShowHelp();
                return (int)ERROR_LEVEL.WrongParameter;
            }

            // The state argument is checked before the type, so a call with both wrong, such as "9
            // x", exits with WrongStateSetting (-2), not WrongDeviceTarget.
            if (args.Length > 1)
            {
                try
                {
                    // Convert.ToInt32 throws on non-numeric text such as "on" or on values beyond
                    // the Int32 range, and both cases land in the catch below.
                    state_val = Convert.ToInt32(args[1]);
                }
                catch
                {
                    Console.WriteLine("Error: <RF state> must be '0' or '1'");
                    ShowHelp();
                    return (int)ERROR_LEVEL.WrongStateSetting;
                }

                // A parsed number outside 0 and 1, such as "2", is refused here with the same -2
                // code as unparsable text.
                if (state_val < 0 || state_val > 1)
                {
                    Console.WriteLine("Error: <RF state> must be '0' or '1'");
                    ShowHelp();
                    return (int)ERROR_LEVEL.WrongStateSetting;
                }
            }

            try
            {
                type_val = Convert.ToInt32(args[0]);
            }
            catch
            {
                Console.WriteLine("Error: <RF type> must be 0 / 1 / 2 / 3 ...");
                ShowHelp();
                return (int)ERROR_LEVEL.WrongDeviceTarget;
            }

            // With MAXDEVICECOUNT at 6, inputs such as "6" or "-1" parse but are rejected here
            // with -3.
            if (type_val < 0 || type_val >= (int)DeviceType.MAXDEVICECOUNT)
            {
                Console.WriteLine("Error: <RF type> \"" + type_val.ToString() + "\" not definied");
                ShowHelp();
                return (int)ERROR_LEVEL.WrongDeviceTarget;
            }

            LantebexMsgProxy proxy = null;
            MessageMgr.MessageStruct msg = new MessageMgr.MessageStruct();
            try
            {
                proxy = new LantebexMsgProxy("RFCtrl");
                proxy.Connect(false);

                // GRFSTATE doubles as a readiness probe and its reply already carries the
                // switch, WLAN, BT and WWAN states in ds1 to ds4, so cases 0 to 3 below reuse it
                // without another call.
                msg = proxy.SendCommandEX(CommandSet.GRFSTATE);
                // retry counts resends after the first GRFSTATE. The loop sleeps 500 ms and
                // resends while retry runs from 0 to 10, so the service gets 12 requests over
                // about 5.5 seconds before the timeout exit with -4.
                while (msg.flag <= 0)
                {
                    if (retry > 10)
                    {
                        Console.WriteLine("Error: time out to connect to LANTEBEX Service.");
                        proxy.Dispose();
                        return (int)ERROR_LEVEL.ServiceNotResponse;
                    }
                    System.Threading.Thread.Sleep(500);
                    msg = proxy.SendCommandEX(CommandSet.GRFSTATE);
                    retry++;
                }
            }
            catch
            {
                // Any exception from creating the proxy, from Connect or from the polling loop
                // ends here, and it also returns -4, the same code as a timeout.
                Console.WriteLine("Error: fail to connect to LANTEBEX Service.");
                return (int)ERROR_LEVEL.ServiceNotResponse;
            }


            // Type 0 always takes the query path, even when a state is given, because the RF
            // switch can only be read. For example, "0 1" prints the switch state and does not set
            // it.
            if (state_val < 0 || type_val == 0)
            {
                switch (type_val)
                {
                    // Each case maps ON to 1, OFF to 0 and any other DeviceState to 2, meaning the
                    // device does not exist.
                    case 0:
                        if (msg.ds1 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds1 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                    case 1:
                        if (msg.ds2 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds2 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                    case 2:
                        if (msg.ds3 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds3 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                    case 3:
                        if (msg.ds4 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds4 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                    case 4:
                        // GPS and NFC are not in the GRFSTATE reply held in msg, so each needs its
                        // own query, and the state is then read from ds1 of that reply.
                        msg = proxy.SendCommandEX(CommandSet.GGPSSTATE);
                        if (msg.ds1 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds1 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                    case 5:
                        msg = proxy.SendCommandEX(CommandSet.GNFCSTATE);
                        if (msg.ds1 == DeviceState.ON)
                        {
                            state_val = 1;
                        }
                        else if (msg.ds1 == DeviceState.OFF)
                        {
                            state_val = 0;
                        }
                        else
                        {
                            state_val = 2; // non-exist
                        }
                        break;
                }
            }
            else
            {
                // Only types 1 to 5 reach this branch, because type 0 was sent to the query path.
                // Each case replaces msg with the reply to its set command, with the ON or OFF
                // text taken from state_val.
                switch (type_val)
                {
                    case 1:
                        msg = proxy.SendCommandEX(CommandSet.SWLANSTATE, state_val == 1 ? "ON" : "OFF");
                        break;
                    case 2:
                        msg = proxy.SendCommandEX(CommandSet.SBTSTATE, state_val == 1 ? "ON" : "OFF");
                        break;
                    case 3:
                        msg = proxy.SendCommandEX(CommandSet.SWWANSTATE, state_val == 1 ? "ON" : "OFF");
                        break;
                    case 4:
                        msg = proxy.SendCommandEX(CommandSet.SGPSSTATE, state_val == 1 ? "ON" : "OFF");
                        break;
                    case 5:
                        msg = proxy.SendCommandEX(CommandSet.SNFCSTATE, state_val == 1 ? "ON" : "OFF");
                        break;
                }


                // The state that gets printed comes from ds1 of the set reply, not from the
                // requested value. If the service reports OFF after an ON request, the tool prints
                // OFF and exits with 0.
                if (msg.flag > 0)
                {
                    if (msg.ds1 == DeviceState.ON)
                    {
                        state_val = 1;
                    }
                    else if (msg.ds1 == DeviceState.OFF)
                    {
                        state_val = 0;
                    }
                    else
                    {
                        state_val = 2; // non-exist
                    }
                }
                else
                {
                    Console.WriteLine("Error: wrong return message from LANTEBEX Service. Message = '" + msg.msg + "'.");
                    proxy.Dispose();
                    // -8 lies outside ERROR_LEVEL. It marks a set command that the service
                    // answered with a flag of zero or less.
                    return -8;
                }
            }


            // The proxy is released before printing because no later step talks to the service.
            proxy.Dispose();

            // The label follows the same type numbering as DeviceType and the help text.
            if (type_val == 0)
            {
                Console.Write("RF Switch state: ");
            }
            else if (type_val == 1)
            {
                Console.Write("WLan state: ");
            }
            else if (type_val == 2)
            {
                Console.Write("BlueTooth state: ");
            }
            else if (type_val == 3)
            {
                Console.Write("WWan state: ");
            }
            else if (type_val == 4)
            {
                Console.Write("GPS state: ");
            }
            else if (type_val == 5)
            {
                Console.Write("NFC/RFID state: ");
            }

            // By this point state_val holds 0, 1 or 2 from one of the mappings above, and that
            // value chooses the word that is printed.
            if (state_val == 1)
            {
                Console.WriteLine("ON");
            }
            else if (state_val == 0)
            {
                Console.WriteLine("OFF");
            }
            else if (state_val == 2)
            {
                Console.WriteLine("NONE");
            }
            else
            {
                Console.WriteLine("errorcode = " + state_val);
            }


            // The exit code is the state itself, so a calling script can branch on 0, 1 or 2
            // without parsing the printed text.
            return state_val;
        }


        /// <summary>
        /// Prints usage under the running process's own name, so the text follows whatever name the
        /// executable has. The "(*1)" marks flag the types whose support the text says depends on
        /// the model.
        /// </summary>
        static void ShowHelp()
        {
            Console.WriteLine("Usage: " + Process.GetCurrentProcess().ProcessName + " <RF type> [<RF state>]");
            Console.WriteLine("\twhere <RF type> : 0 ==> RF Switch (Query only)(*1)");
            Console.WriteLine("\t                  1 ==> WLan");
            Console.WriteLine("\t                  2 ==> BlueTooth");
            Console.WriteLine("\t                  3 ==> WWan");
            Console.WriteLine("\t                  4 ==> GPS(*1)");
            Console.WriteLine("\t                  5 ==> NFC/RFID(*1)");
            Console.WriteLine("\t     <RF state> : 0 ==> OFF");
            Console.WriteLine("\t                  1 ==> ON");
            Console.WriteLine("\tP.S: <RF state> is a optional argument. If no <RF state>,");
            Console.WriteLine("\t     the command will return :");
            Console.WriteLine("\t     0 ==> the device is off");
            Console.WriteLine("\t     1 ==> the device is on");
            Console.WriteLine("\t     2 ==> the device is non-exist");
            Console.WriteLine("\tNegative value means error");
            Console.WriteLine("\t*1. Depend on model.");
        }
    }
}
