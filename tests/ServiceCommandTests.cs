using System.IO;
using System.Threading;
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
            Assert.Equal(new[] { DeviceState.ON, DeviceState.ON, DeviceState.OFF, DeviceState.NONE }, new[] { set.ds1, set.ds2, set.ds3, set.ds4 });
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

        [Fact]
        public void BacklightLevelIsSetAndReadBack()
        {
            int steps = Request("GBLSTEPS").int1;
            Assert.True(steps > 3);

            Assert.Equal(2, Request("SBLLEVEL,2").int1);
            Assert.Equal(2, Request("GBLLEVEL").int1);
            // The panel's brightness (WMI) moves one step and is answered; the device follows.
            Assert.Equal(3, Request("SBLUP").int1);
            Assert.Equal(3, Request("GBLLEVEL").int1);
            Assert.Equal(2, Request("SBLDN").int1);
            Assert.Equal(2, Request("GBLLEVEL").int1);
            Request("SBLLEVEL," + steps);
            Assert.Equal(steps - 1, Request("GBLLEVEL").int1);
        }

        [Fact]
        public void LightSensorAndPanelModesAreSetAndReadBack()
        {
            Assert.Equal(DeviceState.ON, Request("SLSRSTATE,ON").ds1);
            Assert.Equal(DeviceState.ON, Request("GLSRSTATE").ds1);
            Assert.Equal(DeviceState.OFF, Request("SLSRSTATE,OFF").ds1);
            Assert.Equal(DeviceState.OFF, Request("GLSRSTATE").ds1);
            Assert.Equal(DeviceState.ON, Request("SSLRSTATE,ON").ds1);
            Assert.Equal(DeviceState.ON, Request("GSLRSTATE").ds1);
            Request("SSLRSTATE,OFF");
            Assert.Equal(DeviceState.OFF, Request("GSLRSTATE").ds1);

            Assert.Equal(OptSet.DARK, Request("SLSRMODE,DARK").opt);
            Assert.Equal(OptSet.DARK, Request("GLSRMODE").opt);
            Assert.Equal(21, Request("GLSRTABLE,BRIGHT").msg.Split(';').Length);
            Assert.Equal(OptSet.DARK, Request("GLSRMODE").opt);
            Assert.True(Request("GLSRLUX").int1 > 0);

            MessageStruct panel = Request("GPANELTYPE");
            Assert.Equal("DualMode", panel.msg);
            Assert.Equal(OptSet.BRIGHT, Request("SPANELOPMODE,BRIGHT").opt);
            Assert.Equal(OptSet.BRIGHT, Request("GPANELOPMODE").opt);
            Request("SPANELOPMODE,NORMAL");
            Assert.Equal(OptSet.NORMAL, Request("GPANELOPMODE").opt);
        }

        [Fact]
        public void BatteryIsReadAndChargeModeReadsBack()
        {
            MessageStruct exists = Request("GBATTEXISTS");
            Assert.Equal(new[] { DeviceState.ON, DeviceState.NONE, DeviceState.NONE }, new[] { exists.ds1, exists.ds2, exists.ds3 });
            string[] info = Request("GBATTINFO,0").msg.Split(';');
            Assert.Equal(7, info.Length);
            MessageStruct capacity = Request("GBATTRCCR");
            Assert.Equal(info[2], capacity.int1.ToString());
            Assert.Equal(info[3], capacity.int2.ToString());
            Assert.Equal(100 * int.Parse(info[2]) / int.Parse(info[1]), Request("GBATTPER").int1);
            Assert.True(Request("GBATTTEMP").int1 > 0);
            Assert.Equal(0, _client.SendCommand2("GBATTINFO,1").flag);

            Request("SCHARGEMODE,ECONOMY");
            Assert.Equal(OptSet.ECONOMY, Request("GCHARGEMODE").opt);
            Request("SCHARGEMODE,NORMAL");
            Assert.Equal(OptSet.NORMAL, Request("GCHARGEMODE").opt);
        }

        [Fact]
        public void ThermalValuesAreRead()
        {
            Assert.True(Request("GCPUTEMP").int1 > 0);
            Assert.True(Request("GGPUTEMP").int1 > 0);
            MessageStruct gmch = Request("GGMCHTEMP");
            Assert.True(gmch.int1 > 0 && gmch.int2 > 0);
            MessageStruct fan = Request("GFANINFO");
            Assert.True(fan.int1 > 0 && fan.int2 > 0);
            Assert.True(Request("GCPUVOL").int1 > 0);
            // No S.M.A.R.T. data on this machine: an error reply.
            Assert.Equal(0, _client.SendCommand2("GHDTEMP").flag);
        }

        [Fact]
        public void CpuLoadRisesUnderLoad()
        {
            // The service samples its counters at most once a second, the first time only to set
            // the baseline; the loop runs until a sample is read.
            CancellationTokenSource busy = new CancellationTokenSource();
            Thread loop = new Thread(() => { while (!busy.IsCancellationRequested) { } });
            loop.Start();
            try
            {
                double load = 0;
                for (int i = 0; i < 20 && load <= 0; i++)
                {
                    Thread.Sleep(500);
                    load = Request("GCPULOAD").double1;
                }
                Assert.True(load > 0);
            }
            finally
            {
                busy.Cancel();
                loop.Join();
            }
        }

        [Fact]
        public void RunexeAndRunasStartTheProgram()
        {
            string first = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string second = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Request("RUNEXE,/usr/bin/touch," + first);
            // RUNAS looks a name without a folder up in the programs' folder.
            Request("RUNAS," + "/usr/bin/touch".Replace('/', '\\') + "," + second);

            for (int i = 0; i < 50 && !(File.Exists(first) && File.Exists(second)); i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(File.Exists(first) && File.Exists(second));
            File.Delete(first);
            File.Delete(second);
        }
    }
}
