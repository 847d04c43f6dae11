using System;

namespace LANTEBEX.Util
{
    public class MsgMgrEvent
    {
        // for message delegator
        public const string EventStr = "EVENT";

        /// <summary>
        /// Values are numbered from 0 in declaration order and written as integers, so inserting or
        /// reordering members changes the number sent for every later event; UNKNOWN must stay last
        /// because EventPaser uses it as the exclusive upper bound for valid ids and as its failure
        /// result.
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
            AntennaPath,
            AgentEcho,
            AgentCtrl,
            AgentAutoDim,
            AgentAutoDimSetting,
            DetachPad,
            EEcoActived,
            ReqDbgEvent,
            UNKNOWN
        }

        /// <summary>
        /// Returns the default field mask for an event: bit 0 msg, bit 1 int1, bit 2 int2, bit 3
        /// ds1, bit 4 ds2, bit 5 ds3, bit 6 ds4, bit 7 opt, the same order GenEventString writes
        /// and EventPaser reads; for example 136 is 8 | 128, meaning ds1 followed by opt.
        /// </summary>
        public static int GetEventFlag(EventID et)
        {
            EventID id = et;
            switch (id)
            {
                case EventID.Message:
                case EventID.HddOverHeating:
                    return (1 /*1 << 0*/);  //EVENT:Message
                case EventID.BrightnessUP:
                case EventID.BrightnessDown:
                case EventID.BatteryWarm:
                case EventID.DisplayEx:
                case EventID.TSRAOOCEcho:
                    return (2 /*1 << 1*/);  //EVENT:Button Event
                case EventID.CustomKey:
                    // Two integer fields, int1 then int2; GenEventString lowers this to 2 when the
                    // second argument is not an int.
                    return (6 /*1 << 1 | 1 << 2*/);  //EVENT:Custom Event
                case EventID.RFSwitch:
                case EventID.WLAN:
                case EventID.Docking:
                case EventID.TouchScreen:
                case EventID.TouchPad:
                case EventID.NightVision:
                case EventID.BlackOut:
                case EventID.GPS:
                case EventID.BatteryLid:
                case EventID.EEcoActived:
                    return (8 /*1 << 3*/);  //EVENT:Device Event
                case EventID.SunlightReadable:
                case EventID.LightSensor:
                    return (136 /*1 << 3 | 1 << 7*/);
                case EventID.Display:
                case EventID.Lockkey:
                case EventID.CarLowVoltage:
                case EventID.IgnitionOff:
                    // ds1 and ds2; GenEventString may OR in bit 5 for ds3 on top of this.
                    return (24 /*1 << 3 | 1 << 4*/);
                case EventID.ProgButton:
                case EventID.ECO:
                    return (130 /*1 << 1 | 1 << 7*/);
                case EventID.AntennaPath:
                    return (136 /*1 << 3 | 1 << 7*/);   //EVENT:AntennaPath
                case EventID.AgentEcho:
                    return (1 /*1 << 0*/);  //EVENT:AgentEcho:string
                case EventID.AgentCtrl:
                    return (8 /*1 << 3*/);  //EVENT:AgentCtrl:bool
                case EventID.AgentAutoDim:
                    return (8 /*1 << 3*/);
                case EventID.AgentAutoDimSetting:    // 改變EVENT的格式以符合Agent設定
                    return (2 /*1 << 1*/);  //EVENT:AgentAutoDimSetting:int
                case EventID.DetachPad:
                    return (8 /*1 << 3*/);  //EVENT:DetachPad 
                case EventID.ReqDbgEvent:
                    return (8 /*1 << 3*/);  // ReqDbgEvent:state
                // Reached by UNKNOWN and by any integer cast to EventID outside the declared
                // members; a zero mask means no value fields follow the header.
                default:
                    return 0;
            }
        }

        /** generateEventString
        	Input:
            	id : Event ID
                argx : Event arguments
            Output:
            	event string
        **/
        public static string GenEventString(EventID id, Object arg1, Object arg2, Object arg3)
        {
            // Default event string
            MessageMgr.MessageStruct tmsg = new MessageMgr.MessageStruct();
            string etStr;

            // Pair msg[0], event id(EventID)
            // Event id must combined with flag
            switch (id)
            {
                case EventID.Message:
                case EventID.HddOverHeating:
                    // Assigned before the type test because calling GetType on a null msg would
                    // throw; it also leaves an empty message when arg1 is rejected.
                    tmsg.msg = string.Empty;
                    // The test compares exact runtime types, so only an argument whose type is
                    // precisely the field's type is accepted; when it fails, this method neither
                    // sets the flag nor stores a value.
                    if (arg1 != null && arg1.GetType() == tmsg.msg.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.msg = (string)arg1;
                    }
                    break;
                // These events carry one int in int1; a boxed long, short or enum value fails the
                // exact type test and is not stored.
                case EventID.BrightnessUP:
                case EventID.BrightnessDown:
                case EventID.BatteryWarm:
                case EventID.DisplayEx:
                case EventID.TSRAOOCEcho:
                    // 驗證OSD是一個int值
                    if (arg1 != null && arg1.GetType() == tmsg.int1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.int1 = (int)arg1;
                    }
                    break;
                case EventID.AntennaPath:
                    // 驗證DeviceState
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                case EventID.ReqDbgEvent:
                    // 驗證DeviceState
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                // Event ID was designed to parse arguments.
                case EventID.RFSwitch:
                // State events take a MessageMgr.DeviceState in arg1 and ignore arg2 and arg3.
                case EventID.WLAN:
                case EventID.Docking:
                case EventID.TouchScreen:
                case EventID.TouchPad:
                case EventID.NightVision:
                case EventID.BlackOut:
                case EventID.GPS:
                case EventID.BatteryLid:
                case EventID.EEcoActived:
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                // Worked example: (CustomKey, 5, 1) gives mask 6 and "EVENT,11,6,5,1"; with arg2
                // null the mask falls to 2 and the result is "EVENT,11,2,5".
                case EventID.CustomKey:
                    // 驗證Key是一個數值
                    if (arg1 != null && arg1.GetType() == tmsg.int1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.int1 = (int)arg1;

                        // 驗證行為是一個數值
                        if (arg2 != null && arg2.GetType() == tmsg.int2.GetType())
                        {
                            tmsg.int2 = (int)arg2;
                        }
                        else
                        {
                            // Clearing bit 2 stops the reader from expecting an int2 field that
                            // was never supplied.
                            tmsg.flag = 2; /*1 << 1*/
                        }
                    }
                    break;
                case EventID.SunlightReadable:
                case EventID.LightSensor:
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        // ds1 check ok,  update Flag
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;

                        if (arg2 != null && arg2.GetType() == tmsg.opt.GetType())
                        {
                            tmsg.opt = (MessageMgr.OptSet)arg2;
                        }
                        else
                        {
                            // Without a valid OptSet in arg2 only ds1 is announced, so the string
                            // ends after the state value.
                            tmsg.flag = 8; /*1 << 3*/
                        }
                    }

                    break;
                // ds1 comes from arg1, ds2 from arg2 when it is a DeviceState, and ds3 optionally
                // from arg3.
                case EventID.Display:
                case EventID.Lockkey:
                case EventID.CarLowVoltage:
                case EventID.IgnitionOff:
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        // ds1 check ok,  update Flag
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;

                        if (arg2 != null && arg2.GetType() == tmsg.ds2.GetType())
                            tmsg.ds2 = (MessageMgr.DeviceState)arg2;
                    }
                    // Tested apart from arg1, so a valid arg3 ORs bit 5 into whatever flag the
                    // struct holds even when arg1 was rejected; ds3 is written after ds1 and ds2.
                    if (arg3 != null && arg3.GetType() == tmsg.ds3.GetType())
                    {
                        tmsg.flag |= 32; /*1 << 5 */ // activiate ds3 flag    
                        tmsg.ds3 = (MessageMgr.DeviceState)arg3;
                    }
                    break;
                // These events pair an int in int1 with an OptSet in opt (mask 130); without a
                // valid OptSet the mask drops to 2 and only int1 is written.
                case EventID.ProgButton:
                case EventID.ECO:
                    // 驗證OSD是一個數值
                    if (arg1 != null && arg1.GetType() == tmsg.int1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.int1 = (int)arg1;
                        // 驗證行為是一個數值
                        if (arg2 != null && arg2.GetType() == tmsg.opt.GetType())
                        {
                            tmsg.opt = (MessageMgr.OptSet)arg2;
                        }
                        else
                        {
                            tmsg.flag = 2; /*1 << 1*/
                        }
                    }
                    break;
                case EventID.AgentEcho:
                    // Same pattern as Message: msg is set first so its GetType call cannot fail on
                    // null.
                    tmsg.msg = string.Empty;
                    // 驗證是否為string
                    if (arg1 != null && arg1.GetType() == tmsg.msg.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.msg = (string)arg1;
                    }
                    break;
                // arg1 must be a MessageMgr.DeviceState here; a bool argument fails the type test.
                case EventID.AgentCtrl:
                    // 驗證型態，是否為true / false
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                case EventID.AgentAutoDim:
                    // 驗證型態，是否為true / false
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
                case EventID.AgentAutoDimSetting:     // 改變EVENT的格式以符合Agent設定
                    if (arg1 != null && arg1.GetType() == tmsg.int1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.int1 = (int)arg1;
                    }
                    break;
                case EventID.DetachPad:
                    // 驗證型態，是否為true / false
                    if (arg1 != null && arg1.GetType() == tmsg.ds1.GetType())
                    {
                        tmsg.flag = GetEventFlag(id);
                        tmsg.ds1 = (MessageMgr.DeviceState)arg1;
                    }
                    break;
            }

            // 組成字串
            etStr = EventStr + "," +
                ((int)id).ToString() + "," +
                (tmsg.flag).ToString();

            // Fields are appended in ascending bit order, which EventPaser relies on; for example
            // LightSensor with a DeviceState of integer value 1 and an OptSet of value 0 gives
            // mask 136 and "EVENT,4,136,1,0".
            if ((tmsg.flag & 1 /* 1 << 0*/) == 1)
                etStr += "," + tmsg.msg;
            if ((tmsg.flag & 2 /* 1 << 1*/) == 2)
                etStr += "," + tmsg.int1.ToString();
            if ((tmsg.flag & 4 /* 1 << 2*/) == 4)
                etStr += "," + tmsg.int2.ToString();
            if ((tmsg.flag & 8 /*1 << 3*/) == 8)
                etStr += "," + ((int)tmsg.ds1).ToString();
            if ((tmsg.flag & 16 /*1 << 4*/) == 16)
                etStr += "," + ((int)tmsg.ds2).ToString();
            if ((tmsg.flag & 32 /*1 << 5*/) == 32)
                etStr += "," + ((int)tmsg.ds3).ToString();
            if ((tmsg.flag & 64 /*1 << 6*/) == 64)
                etStr += "," + ((int)tmsg.ds4).ToString();
            if ((tmsg.flag & 128 /*1 << 7*/) == 128)
                etStr += "," + ((int)tmsg.opt).ToString();

            return etStr;
        }

        /// <summary>
        /// Form for events that use at most two arguments; passing null for arg3 means the ds3 bit
        /// of the Display group is never added.
        /// </summary>
        public static string GenEventString(EventID id, Object arg1, Object arg2)
        {
            return GenEventString(id, arg1, arg2, null);
        }

        /// <summary>
        /// Decodes an already split event (tag, id, mask, then values) into evData and returns the
        /// event id, or UNKNOWN on any format, range or conversion problem. evData is written field
        /// by field while parsing, so after an UNKNOWN return it may still hold values read before
        /// the failure. The mask is not compared with GetEventFlag, so any mix of bits is accepted
        /// for any valid id.
        /// </summary>
        public static EventID EventPaser(string[] msg, ref MessageMgr.MessageStruct evData)
        {
            int iEvent = 0;
            // Index of the mask field; each set bit pre-increments it, so the first value is read
            // from index 3. Example: ["EVENT","11","6","5","1"] sets int1 to 5 at index 3 and int2
            // to 1 at index 4 and returns CustomKey.
            int iArrayOffset = 2;

            // Tag, id and mask are all required even when the mask is 0.
            if (msg.Length < 3)
                return EventID.UNKNOWN;

            // The first field must equal the EventStr tag that GenEventString writes.
            if (msg[0] != EventStr)
                return EventID.UNKNOWN;

            try
            {
                int ds = 0;
                iEvent = Convert.ToInt32(msg[1]);

                // Accepts 0 through 32 (ReqDbgEvent); UNKNOWN's own value 33 is rejected, so a
                // string generated for UNKNOWN does not parse back.
                if (0 > iEvent || iEvent >= (int)EventID.UNKNOWN)
                    return EventID.UNKNOWN;

                // Only bits 0 to 7 are examined below; higher bits stay in evData.flag but read no
                // fields.
                evData.flag = Convert.ToInt32(msg[2]);

                if ((evData.flag & 1) == 1)
                {
                    // A field announced by the mask must exist in the array or the whole event is
                    // rejected; surplus trailing fields are never checked and are ignored.
                    if (++iArrayOffset < msg.Length)
                        evData.msg = msg[iArrayOffset];
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 2) == 2)
                {
                    if (++iArrayOffset < msg.Length)
                        evData.int1 = Convert.ToInt32(msg[iArrayOffset]);
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 4) == 4)
                {
                    if (++iArrayOffset < msg.Length)
                        evData.int2 = Convert.ToInt32(msg[iArrayOffset]);
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 8) == 8)
                {
                    if (++iArrayOffset < msg.Length)
                    {
                        ds = Convert.ToInt32(msg[iArrayOffset]);
                        // Numbers outside 0 to 3 are rejected before the cast, because casting an
                        // int to an enum does not range-check.
                        if (0 > ds || ds > 3)
                            return EventID.UNKNOWN;

                        evData.ds1 = (MessageMgr.DeviceState)ds;
                    }
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 16) == 16)
                {
                    if (++iArrayOffset < msg.Length)
                    {
                        ds = Convert.ToInt32(msg[iArrayOffset]);
                        if (0 > ds || ds > 3)
                            return EventID.UNKNOWN;

                        evData.ds2 = (MessageMgr.DeviceState)ds;
                    }
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 32) == 32)
                {
                    if (++iArrayOffset < msg.Length)
                    {
                        ds = Convert.ToInt32(msg[iArrayOffset]);
                        if (0 > ds || ds > 3)
                            return EventID.UNKNOWN;

                        evData.ds3 = (MessageMgr.DeviceState)ds;
                    }
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 64) == 64)
                {
                    if (++iArrayOffset < msg.Length)
                    {
                        ds = Convert.ToInt32(msg[iArrayOffset]);
                        if (0 > ds || ds > 3)
                            return EventID.UNKNOWN;

                        evData.ds4 = (MessageMgr.DeviceState)ds;
                    }
                    else
                        return EventID.UNKNOWN;
                }

                if ((evData.flag & 128) == 128)
                {
                    if (++iArrayOffset < msg.Length)
                    {
                        ds = Convert.ToInt32(msg[iArrayOffset]);
                        // OptSet values are accepted only in the range 0 to NONE.
                        if (0 > ds || ds > (int)MessageMgr.OptSet.NONE)
                            return EventID.UNKNOWN;

                        evData.opt = (MessageMgr.OptSet)ds;
                    }
                    else
                        return EventID.UNKNOWN;
                }
            }
            catch
            {
                // Convert.ToInt32 throws on non-numeric or out-of-range text; every such exception
                // is turned into UNKNOWN.
                return EventID.UNKNOWN;
            }

            // 經過驗證並取得Event ID為iEvent
            return (EventID)iEvent;
        }
    }
}
