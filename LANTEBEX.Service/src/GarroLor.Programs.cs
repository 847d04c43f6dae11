using System;
using System.ServiceProcess;
using LANTEBEX.Util;

namespace LANTEBEX.Service
{
    public partial class GarroLor : ServiceBase
    {
        #region HELLO service command
        string Handle_HELLO_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.HELLO);
            ret.msg = "Hello from " + this.ServiceName;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region HELLO service command


        #region GTSSTATE service command
        string Handle_GTSSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GTSSTATE);
            if (hasTouchScreen)
                ret.ds1 = (LantebexReg.Eco.UsedMode.TouchScreen.Status) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GTSSTATE service command


        #region STSSTATE service command
        string Handle_STSSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.STSSTATE);
            if (tokens.Length < 2)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
                return MessageMgr.GenReturnStr(ret);
            }

            switch (tokens[1].Trim())
            {
                case "ON":
                    SetTouchScreen(true);
                    break;

                case "OFF":
                    SetTouchScreen(false);
                    break;

                default:
                    ret.flag = 0x0000;
                    ret.msg = "Wrong parameter";
                    return MessageMgr.GenReturnStr(ret);
            }

            if (hasTouchScreen)
                ret.ds1 = (LantebexReg.Eco.UsedMode.TouchScreen.Status) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region STSSTATE service command


        #region GDISPDEV service command
        /// <summary>
        /// ds1 the internal panel, ds2 an external display, ds3 the desktop extended over both.
        /// </summary>
        string Handle_GDISPDEV_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GDISPDEV);

            DisplayLogic tDisplay = new DisplayLogic();
            ret.ds1 = (tDisplay.IsProjtion) ? MessageMgr.DeviceState.OFF : MessageMgr.DeviceState.ON;
            ret.ds2 = (tDisplay.IsMultiMonitor || tDisplay.IsProjtion) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            ret.ds3 = (tDisplay.IsExtendMode) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GDISPDEV service command


        #region SDISPDEV service command
        /// <summary>
        /// SDISPDEV,&lt;internal&gt;,&lt;external&gt;[,&lt;extend&gt;]: both ON clones the desktop, or extends it
        /// when the third is ON. The reply carries the states asked for.
        /// </summary>
        string Handle_SDISPDEV_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SDISPDEV);
            if (tokens.Length < 3)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
                return MessageMgr.GenReturnStr(ret);
            }

            ret.ds1 = MessageMgr.GetDevicState(tokens[1]);
            ret.ds2 = MessageMgr.GetDevicState(tokens[2]);
            ret.ds3 = (tokens.Length > 3) ? MessageMgr.GetDevicState(tokens[3]) : MessageMgr.DeviceState.OFF;

            if (ret.ds1 == MessageMgr.DeviceState.ON && ret.ds2 == MessageMgr.DeviceState.OFF)
                DisplaySwitch.Internal(IntPtr.Zero);
            else if (ret.ds1 == MessageMgr.DeviceState.OFF && ret.ds2 == MessageMgr.DeviceState.ON)
                DisplaySwitch.ExternalOnly(IntPtr.Zero);
            else if (ret.ds1 == MessageMgr.DeviceState.ON && ret.ds2 == MessageMgr.DeviceState.ON && ret.ds3 == MessageMgr.DeviceState.ON)
                DisplaySwitch.Extend(IntPtr.Zero);
            else if (ret.ds1 == MessageMgr.DeviceState.ON && ret.ds2 == MessageMgr.DeviceState.ON)
                DisplaySwitch.Clone(IntPtr.Zero);
            else
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
            }

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SDISPDEV service command


        #region GECOSTATE service command
        string Handle_GECOSTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GECOSTATE);
            ret.int1 = LantebexReg.Eco.UsedProfile;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GECOSTATE service command


        #region SECOSTATE service command
        /// <summary>
        /// SECOSTATE,&lt;profile 0..3&gt;: 0 turns ECO off. int1 answers the profile in use.
        /// </summary>
        string Handle_SECOSTATE_Command(string[] tokens)
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.SECOSTATE);

            int tMode;
            if (tokens.Length < 2 || !int.TryParse(tokens[1].Trim(), out tMode) || tMode < 0 || tMode >= LantebexReg.Eco.Modes.Length)
            {
                ret.flag = 0x0000;
                ret.msg = "Wrong parameter";
                return MessageMgr.GenReturnStr(ret);
            }

            SetECO(tMode);
            ret.int1 = LantebexReg.Eco.UsedProfile;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region SECOSTATE service command


        #region ISTABLET service command
        string Handle_ISTABLET_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.ISTABLET);
            ret.int1 = (LantebexDriver.Bios.IsSlateMode()) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region ISTABLET service command


        #region GAUTOROTATE service command
        string Handle_GAUTOROTATE_Command()
        {
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GAUTOROTATE);
            ret.int1 = (LantebexReg.Osd.AutoRotateEn) ? 0x01 : 0x00;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GAUTOROTATE service command


        #region GODDPOWER service command
        string Handle_GODDPOWER_Command()
        {
            int tPower = 0;
            MessageMgr.MessageStruct ret = new MessageMgr.MessageStruct();
            ret.flag = MessageMgr.GetCommandFlag(MessageMgr.CommandSet.GODDPOWER);
            if (LantebexDriver.Bios.GetODDPower(ref tPower))
                ret.ds1 = (tPower != 0) ? MessageMgr.DeviceState.ON : MessageMgr.DeviceState.OFF;
            else
                ret.ds1 = MessageMgr.DeviceState.NONE;

            return MessageMgr.GenReturnStr(ret);
        }
        #endregion //#region GODDPOWER service command
    }
}
