/*
 * Turns an event ID and up to three boxed arguments into a comma-separated line of the form
 * EVENT,id,flag,fields, and parses an already split line back into an ID plus a
 * MessageMgr.MessageStruct. GetEventFlag gives each ID a bit mask that says which fields the line
 * carries. GenEventString fills those fields only from arguments of the exact expected type, may
 * narrow the mask when a second argument is missing, and appends one token per set bit in a fixed
 * bit order. EventPaser walks the flags in the same order, taking one token per set bit and
 * range-checking it, so both sides must agree on that order and on the numbering of EventID.
 */
using System;

namespace LANTEBEX.Util
{
    public class MsgMgrEvent
    {
        /// <summary>
        /// Members are numbered implicitly from Message = 0 upward, and that number is what travels
        /// in the text line, so inserting or reordering a member shifts the meaning of every later
        /// ID on both the writing and the reading side.
        /// </summary>
        public enum EventID
        {
            Message = 0,
            BrightnessUP,
            BrightnessDown,
            SunlightReadable,
            LightSensor,
            RFSwitch,
            WLAN,
            Display,
            ProgButton,
            Docking,
            Lockkey,
            CustomKey,
            TouchScreen,
            TouchPad,
            NightVision,
            BlackOut,
            ECO,
            CarLowVoltage,
            IgnitionOff,
            HddOverHeating,
            BatteryWarm,
            GPS,
            DisplayEx,
            BatteryLid,
            TSRAOOCEcho,
            /// <summary>
            /// UNKNOWN (25) must stay last: EventPaser rejects any ID at or above it, and it is
            /// also the value returned for every rejected line.
            /// </summary>
            UNKNOWN,
        };

        /// <summary>
        /// Leading token of every event line; EventPaser compares the first element against it
        /// exactly, case included.
        /// </summary>
        public const string EventStr = "EVENT";

        /// <summary>
        /// Maps an ID to the field mask that GenEventString tests at its end: 0x01 text, 0x02 int1,
        /// 0x04 int2, 0x08 to 0x40 the four device states, 0x80 the option set.
        /// </summary>
        public static int GetEventFlag(EventID et)
        {
            switch (et)
            {
                case EventID.Message:
                case EventID.HddOverHeating:
                    return 1;
                case EventID.BrightnessUP:
                case EventID.BrightnessDown:
                case EventID.BatteryWarm:
                case EventID.DisplayEx:
                case EventID.TSRAOOCEcho:
                    return 2;
                // 6 is 0x02|0x04, meaning int1 and int2.
                case EventID.CustomKey:
                    return 6;
                case EventID.RFSwitch:
                case EventID.WLAN:
                case EventID.Docking:
                case EventID.TouchScreen:
                case EventID.TouchPad:
                case EventID.NightVision:
                case EventID.BlackOut:
                case EventID.GPS:
                case EventID.BatteryLid:
                    return 8;
                // 136 is 0x08|0x80, meaning ds1 plus the option set.
                case EventID.SunlightReadable:
                case EventID.LightSensor:
                    return 136;
                // 24 is 0x08|0x10, meaning ds1 and ds2; ds3 is never part of this mask and is
                // added by GenEventString only when a third argument is given.
                case EventID.Display:
                case EventID.Lockkey:
                case EventID.CarLowVoltage:
                case EventID.IgnitionOff:
                    return 24;
                // 130 is 0x02|0x80, meaning int1 plus the option set.
                case EventID.ProgButton:
                case EventID.ECO:
                    return 130;
            }

            // UNKNOWN falls through to 0, a mask that selects no fields.
            return 0;
        }

        /// <summary>
        /// Each argument is accepted only if its runtime type equals the field's type exactly, so a
        /// boxed long for an int field, or a plain int for a DeviceState field, is ignored rather
        /// than converted. Example: (ProgButton, 5, an OptSet) gives flag 130 and the line
        /// EVENT,8,130,5 followed by the OptSet's integer value.
        /// </summary>
        public static string GenEventString(EventID id, object arg1, object arg2, object arg3)
        {
            // Fields not filled below keep the values this new instance starts with; if no case
            // accepts arg1 the flag keeps its starting value too, and an ID with no case here
            // (UNKNOWN) yields only EVENT, the ID and that flag.
            MessageMgr.MessageStruct msgStru = new MessageMgr.MessageStruct();
            string RetStr;

            switch (id)
            {
                //1 String
                case EventID.Message:
                case EventID.HddOverHeating:
                    msgStru.msg = string.Empty;
                    // msg is set to the empty string first so that the type check below compares
                    // against a non-null string.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.msg.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.msg = (string)arg1;
                    }
                    break;
                //2 int
                case EventID.BrightnessUP:
                case EventID.BrightnessDown:
                case EventID.BatteryWarm:
                case EventID.DisplayEx:
                case EventID.TSRAOOCEcho:
                    // int1 is an int field, so its GetType() is System.Int32 and only a boxed int
                    // passes.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.int1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.int1 = (int)arg1;
                    }
                    break;
                //3 dev state
                case EventID.RFSwitch:
                case EventID.WLAN:
                case EventID.Docking:
                case EventID.TouchScreen:
                case EventID.TouchPad:
                case EventID.NightVision:
                case EventID.BlackOut:
                case EventID.GPS:
                case EventID.BatteryLid:
                    // ds1.GetType() is the DeviceState enum type; an argument boxed as a plain
                    // integer does not match.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.ds1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                //4 int dev state
                case EventID.CustomKey:
                    // CustomKey needs two ints: a valid arg1 sets the full mask first, and arg2
                    // decides whether that mask is kept.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.int1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.int1 = (int)arg1;

                        if ((arg2 != null) && (arg2.GetType() == msgStru.int2.GetType()))
                        {
                            msgStru.int2 = (int)arg2;
                        }
                        else
                        {
                            // Without a valid second int the mask is replaced outright, so only
                            // the fields in DEF_EF_INT1 are written and int2 is left out of the
                            // line.
                            msgStru.flag = (int)MessageMgr.EventFlag.DEF_EF_INT1; //cancel
                        }
                    }
                    break;
                //5 dev state optset
                case EventID.SunlightReadable:
                case EventID.LightSensor:
                    // Same pattern, with a device state followed by an option set.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.ds1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.ds1 = (MessageMgr.DeviceState)arg1;

                        if ((arg2 != null) && (arg2.GetType() == msgStru.opt.GetType()))
                        {
                            msgStru.opt = (MessageMgr.OptSet)arg2;
                        }
                        else
                        {
                            // A missing or mistyped option set reduces the mask to DEF_EF_DEVST1,
                            // so the line then carries only ds1.
                            msgStru.flag = (int)MessageMgr.EventFlag.DEF_EF_DEVST1; //cancel
                        }
                    }
                    break;
                //6 devstate devstate
                case EventID.Display:
                case EventID.Lockkey:
                case EventID.CarLowVoltage:
                case EventID.IgnitionOff:
                    // The mask is set only when ds1 is valid; ds2 is copied only when arg2 is a
                    // DeviceState.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.ds1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.ds1 = (MessageMgr.DeviceState)arg1;

                        if ((arg2 != null) && (arg2.GetType() == msgStru.ds2.GetType()))
                        {
                            msgStru.ds2 = (MessageMgr.DeviceState)arg2;
                        }
                    }

                    // Runs whether or not arg1 was accepted; a valid DeviceState arg3 ORs
                    // DEF_EF_DEVST3 into the current flag so ds3 is appended.
                    if ((arg3 != null) && (arg3.GetType() == msgStru.ds3.GetType()))
                    {
                        msgStru.flag |= (int)MessageMgr.EventFlag.DEF_EF_DEVST3;
                        msgStru.ds3 = (MessageMgr.DeviceState)arg3;
                    }
                    break;
                //7 int optset
                case EventID.ProgButton:
                case EventID.ECO:
                    // Same pattern as CustomKey, with an option set as the second value.
                    if ((arg1 != null) && (arg1.GetType() == msgStru.int1.GetType()))
                    {
                        msgStru.flag = GetEventFlag(id);
                        msgStru.int1 = (int)arg1;

                        if ((arg2 != null) && (arg2.GetType() == msgStru.opt.GetType()))
                        {
                            msgStru.opt = (MessageMgr.OptSet)arg2;
                        }
                        else
                        {
                            // A missing option set leaves only DEF_EF_INT1, so ProgButton and ECO
                            // lines then carry just int1.
                            msgStru.flag = (int)MessageMgr.EventFlag.DEF_EF_INT1;
                        }
                    }
                    break;
            }

            //EVENT & EVENTID & FLAG
            RetStr = EventStr + "," + (int)id + "," + msgStru.flag;
            // Tokens are appended in bit order from 0x01 to 0x80, and EventPaser reads them back
            // in that same order; changing the order here breaks decoding.
            if ((msgStru.flag & 0x01) == 0x01) { RetStr += "," + msgStru.msg; }
            if ((msgStru.flag & 0x02) == 0x02) { RetStr += "," + msgStru.int1; }
            if ((msgStru.flag & 0x04) == 0x04) { RetStr += "," + msgStru.int2; }
            // Enum fields are written as their integer values, which is the form EventPaser's
            // range checks expect.
            if ((msgStru.flag & 0x08) == 0x08) { RetStr += "," + (int)msgStru.ds1; }
            if ((msgStru.flag & 0x10) == 0x10) { RetStr += "," + (int)msgStru.ds2; }
            if ((msgStru.flag & 0x20) == 0x20) { RetStr += "," + (int)msgStru.ds3; }
            if ((msgStru.flag & 0x40) == 0x40) { RetStr += "," + (int)msgStru.ds4; }
            if ((msgStru.flag & 0x80) == 0x80) { RetStr += "," + (int)msgStru.opt; }

            return RetStr;
        }

        /// <summary>
        /// Two-argument form; with null as arg3 the ds3 check fails, so no ds3 bit is added.
        /// </summary>
        public static string GenEventString(EventID id, object arg1, object arg2)
        {
            return GenEventString(id, arg1, arg2, null);
        }

        /// <summary>
        /// Returns the event ID on success and UNKNOWN on any failure. evData is written field by
        /// field as tokens are read, so after a failure it may still hold values from earlier
        /// tokens. Flag bits it does not test are ignored, the flag is not checked against the ID,
        /// and tokens beyond those the flag asks for are ignored.
        /// </summary>
        public static MsgMgrEvent.EventID EventPaser(string[] msg, ref MessageMgr.MessageStruct evData)
        {
            int idInt = 0;
            int tmpInt;
            // pindex starts at the flag's index and is pre-incremented before each read, so the
            // first field is msg[3] and each set bit takes exactly one further token.
            int pindex = 2;
            //EVENT,ID,FLAG,arg1,...

            if (msg.Length < 3) return MsgMgrEvent.EventID.UNKNOWN;

            // Plain string inequality is ordinal and case-sensitive, so "event" or " EVENT" is
            // rejected.
            if (msg[0] != MsgMgrEvent.EventStr) return MsgMgrEvent.EventID.UNKNOWN;

            try
            {
                //ID
                idInt = Convert.ToInt32(msg[1]);
                // Accepts 0 to 24; a negative ID or "25" (UNKNOWN itself) rejects the line.
                if ((idInt < 0) || (idInt >= (int)MsgMgrEvent.EventID.UNKNOWN))
                    return MsgMgrEvent.EventID.UNKNOWN;

                //FLAG
                evData.flag = Convert.ToInt32(msg[2]);

                // Fields are tested in the generator's order: text, int1, int2, ds1 to ds4, option
                // set. A set bit whose token is missing rejects the whole line.
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_MSG) == (int)MessageMgr.EventFlag.DEF_EF_MSG)
                {
                    // The text token is taken as it stands, with no conversion.
                    if ((++pindex) < msg.Length)
                    {
                        evData.msg = msg[pindex];
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_INT1) == (int)MessageMgr.EventFlag.DEF_EF_INT1)
                {
                    if ((++pindex) < msg.Length)
                    {
                        evData.int1 = Convert.ToInt32(msg[pindex]);
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_INT2) == (int)MessageMgr.EventFlag.DEF_EF_INT2)
                {
                    if ((++pindex) < msg.Length)
                    {
                        evData.int2 = Convert.ToInt32(msg[pindex]);
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_DEVST1) == (int)MessageMgr.EventFlag.DEF_EF_DEVST1)
                {
                    if ((++pindex) < msg.Length)
                    {
                        tmpInt = Convert.ToInt32(msg[pindex]);
                        // Device states must be 0 to 3; anything else rejects the line instead of
                        // storing an undefined enum value, and ds2 to ds4 use the same check.
                        if ((tmpInt < 0) || (tmpInt > 3)) return MsgMgrEvent.EventID.UNKNOWN;

                        evData.ds1 = (MessageMgr.DeviceState)tmpInt;
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_DEVST2) == (int)MessageMgr.EventFlag.DEF_EF_DEVST2)
                {
                    if ((++pindex) < msg.Length)
                    {
                        tmpInt = Convert.ToInt32(msg[pindex]);
                        if ((tmpInt < 0) || (tmpInt > 3)) return MsgMgrEvent.EventID.UNKNOWN;

                        evData.ds2 = (MessageMgr.DeviceState)tmpInt;
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_DEVST3) == (int)MessageMgr.EventFlag.DEF_EF_DEVST3)
                {
                    if ((++pindex) < msg.Length)
                    {
                        tmpInt = Convert.ToInt32(msg[pindex]);
                        if ((tmpInt < 0) || (tmpInt > 3)) return MsgMgrEvent.EventID.UNKNOWN;

                        evData.ds3 = (MessageMgr.DeviceState)tmpInt;
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_DEVST4) == (int)MessageMgr.EventFlag.DEF_EF_DEVST4)
                {
                    if ((++pindex) < msg.Length)
                    {
                        tmpInt = Convert.ToInt32(msg[pindex]);
                        if ((tmpInt < 0) || (tmpInt > 3)) return MsgMgrEvent.EventID.UNKNOWN;

                        evData.ds4 = (MessageMgr.DeviceState)tmpInt;
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
                if ((evData.flag & (int)MessageMgr.EventFlag.DEF_EF_OPTSET) == (int)MessageMgr.EventFlag.DEF_EF_OPTSET)
                {
                    if ((++pindex) < msg.Length)
                    {
                        tmpInt = Convert.ToInt32(msg[pindex]);
                        // The option set accepts 0 to 10.
                        if ((tmpInt < 0) || (tmpInt > 10)) return MsgMgrEvent.EventID.UNKNOWN;

                        evData.opt = (MessageMgr.OptSet)tmpInt;
                    }
                    else
                        return MsgMgrEvent.EventID.UNKNOWN;
                }
            }
            catch
            {
                // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
                // outside the Int32 range; any exception in the block becomes UNKNOWN.
                return MsgMgrEvent.EventID.UNKNOWN;
            }

            // Reached only when every flagged field was present and in range. Example: with
            // DEF_EF_DEVST1 and DEF_EF_DEVST2 as the 0x08 and 0x10 bits, tokens EVENT, 7, 24, 1, 2
            // give ds1 = 1 and ds2 = 2 and return Display.
            return (MsgMgrEvent.EventID)idInt;
        }
    }
}
