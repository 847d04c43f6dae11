using LANTEBEX.Util;
using LANTEBEX.Util.Mtclwcp;
using Xunit;
using static LANTEBEX.Util.MessageMgr;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// Each command group from a client of the running service: LantebexMsgProxy over net.tcp to
    /// the service's LantebexMsgHost, the handlers of GarroLor, the device stand-in. What is set
    /// reads back.
    /// </summary>
    [Collection("Service")]
    public class ServiceCommandTests
    {
        private readonly LantebexMsgProxy _client;

        public ServiceCommandTests(ServiceFixture service)
        {
            _client = service.Connect("CommandTests");
        }

        private MessageStruct Request(string command)
        {
            return ServiceFixture.Request(_client, command);
        }

        [Fact]
        public void RadiosAreSwitchedAndReadBack()
        {
            Assert.Equal(1, Request("HASWLAN").int1);
            Assert.Equal(0, Request("HASWWAN").int1);

            Assert.Equal(DeviceState.OFF, Request("SWLANSTATE,OFF").ds1);
            Assert.Equal(DeviceState.OFF, Request("GWLANSTATE").ds1);
            Assert.Equal(DeviceState.OFF, Request("SGPSSTATE,OFF").ds1);
            Assert.Equal(DeviceState.OFF, Request("GGPSSTATE").ds1);
            Assert.Equal(DeviceState.NONE, Request("GNFCSTATE").ds1);

            // This model's RF switch is the radio logic's airplane mode, set with SRFSTATE.
            MessageStruct set = Request("SRFSTATE,ON,ON,OFF,ON");
            Assert.Equal(new[] { DeviceState.ON, DeviceState.OFF, DeviceState.NONE }, new[] { set.ds2, set.ds3, set.ds4 });
            MessageStruct state = Request("GRFSTATE");
            Assert.Equal(new[] { DeviceState.ON, DeviceState.ON, DeviceState.OFF, DeviceState.NONE },
                new[] { state.ds1, state.ds2, state.ds3, state.ds4 });
            Request("SRFSTATE,OFF,ON,ON,OFF");
            Assert.Equal(DeviceState.OFF, Request("GRFSWSTATE").ds1);
            Assert.Equal(DeviceState.OFF, Request("GWLANSTATE").ds1);
            Request("SRFSTATE,ON,ON,ON,OFF");
            Assert.Equal(DeviceState.ON, Request("GRFSWSTATE").ds1);
            Assert.Equal(DeviceState.ON, Request("GBTSTATE").ds1);

            Assert.Equal(1, Request("SRFBRPWRM,1").int1);
            Assert.Equal(1, Request("GRFBRPWRM").int1);
        }
    }
}
