using LANTEBEX.Util;
using Xunit;
using static LANTEBEX.Util.MessageMgr;

namespace LANTEBEX.Tests
{
    public class MessagingCodecTests
    {
        [Fact]
        public void ReplyReadsBackWithTheFieldsItsFlagNames()
        {
            MessageStruct sent = new MessageStruct();
            sent.flag = GetCommandFlag(CommandSet.GRFSTATE);
            sent.int1 = 5;
            sent.ds1 = DeviceState.ON;
            sent.ds2 = DeviceState.OFF;
            sent.ds3 = DeviceState.NONE;
            sent.ds4 = DeviceState.ON;

            string reply = GenReturnStr(sent);
            MessageStruct got = ReturnStringParser(reply);

            Assert.Equal("OK,122,5,ON,OFF,NONE,ON", reply);
            Assert.Equal(sent.flag, got.flag);
            Assert.Equal(5, got.int1);
            Assert.Equal(-1, got.int2);
            Assert.Equal(new[] { DeviceState.ON, DeviceState.OFF, DeviceState.NONE, DeviceState.ON },
                new[] { got.ds1, got.ds2, got.ds3, got.ds4 });

            sent = new MessageStruct();
            sent.flag = GetCommandFlag(CommandSet.GBATTPER);
            sent.int1 = 5;
            sent.double1 = 12.345;
            got = ReturnStringParser(GenReturnStr(sent));
            Assert.Equal(12.35, got.double1, 2);
        }

        [Fact]
        public void ErrorAndMalformedRepliesTakeTheirErrorPaths()
        {
            MessageStruct err = ReturnStringParser("ERR,No battery, detected");
            Assert.Equal(0, err.flag);
            Assert.Equal("No battery, detected", err.msg);

            MessageStruct shortReply = ReturnStringParser("OK,8");
            Assert.Equal(0, shortReply.flag);
            Assert.Equal("Bad parameters", shortReply.msg);

            MessageStruct unknownState = ReturnStringParser("OK,8,DEV_ON");
            Assert.Equal(DeviceState.ERR, unknownState.ds1);

            Assert.Equal(0, ReturnStringParser("Service disconnected").flag);
        }

        [Fact]
        public void EventStringReadsBack()
        {
            string evt = MsgMgrEvent.GenEventString(MsgMgrEvent.EventID.LightSensor, DeviceState.ON, OptSet.DARK);
            MessageStruct data = new MessageStruct();

            MsgMgrEvent.EventID id = MsgMgrEvent.EventPaser(evt.Split(','), ref data);

            Assert.Equal("EVENT,4,136,1,2", evt);
            Assert.Equal(MsgMgrEvent.EventID.LightSensor, id);
            Assert.Equal(DeviceState.ON, data.ds1);
            Assert.Equal(OptSet.DARK, data.opt);
            Assert.Equal(MsgMgrEvent.EventID.UNKNOWN, MsgMgrEvent.EventPaser(new[] { "EVENT", "99", "1" }, ref data));

            data = new MessageStruct();
            MsgMgrEvent.EventPaser(MsgMgrEvent.GenEventString(MsgMgrEvent.EventID.ReqDbgEvent, DeviceState.ON, null).Split(','), ref data);
            Assert.Equal(DeviceState.ON, data.ds1);
        }
    }
}
