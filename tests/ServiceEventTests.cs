using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.Util;
using LANTEBEX.Util.Mtclwcp;
using Xunit;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// Events reach a registered client as #EVENT,...# and are read with MsgMgrEvent.EventPaser,
    /// as the programs read them.
    /// </summary>
    [Collection("Service")]
    public class ServiceEventTests
    {
        private readonly ServiceFixture _service;
        private readonly LantebexMsgProxy _client;
        private readonly BlockingCollection<string[]> _events = new BlockingCollection<string[]>();

        public ServiceEventTests(ServiceFixture service)
        {
            _service = service;
            _client = service.Connect("EventTests");
            _client.ReceivedMessage += (sender, e) => _events.Add((string[])sender);
        }

        /// <summary>
        /// The next event of the given kind, read as a client reads it.
        /// </summary>
        private MessageMgr.MessageStruct Next(MsgMgrEvent.EventID id)
        {
            string[] tEvent;
            while (_events.TryTake(out tEvent, TimeSpan.FromSeconds(20)))
            {
                MessageMgr.MessageStruct tData = new MessageMgr.MessageStruct();
                if (MsgMgrEvent.EventPaser(tEvent, ref tData) == id)
                {
                    return tData;
                }
            }
            throw new TimeoutException("No " + id + " event");
        }

        /// <summary>
        /// The client's connection drops, as when the process at either end ends.
        /// </summary>
        private static void Drop(LantebexMsgProxy client)
        {
            object core = typeof(LantebexMsgProxy).GetField("_proxy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
            ((ICommunicationObject)core.GetType().GetField("_pipeFactory", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(core)).Abort();
        }

        [Fact]
        public void SimulatedEventReachesTheClient()
        {
            ServiceFixture.Request(_client, "SIMULATE,DOCKIN");
            Assert.Equal(MessageMgr.DeviceState.ON, Next(MsgMgrEvent.EventID.Docking).ds1);
            ServiceFixture.Request(_client, "SIMULATE,P3");
            Assert.Equal(3, Next(MsgMgrEvent.EventID.ProgButton).int1);
        }

        [Fact]
        public void DeviceEventReachesTheClient()
        {
            LantebexDriver.RaiseEvent(MTCEVENT.DA_PROG2_BUTTON);
            Assert.Equal(2, Next(MsgMgrEvent.EventID.ProgButton).int1);
        }

        [Fact]
        public void EEcoTurnsTheChosenRadioOffAtTheBatteryLevel()
        {
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EEco.xml");
            // The device stand-in's battery is at 75 %; only WLAN is chosen.
            EEcoSettings settings = EEcoLogic.LoadSettings(true);
            settings.BatteryLevel = 80;
            settings.Devices.ForEach(dev => dev.Enable = dev.Tag == "WLAN" ? 1 : 0);
            try
            {
                ServiceFixture.Request(_client, "SWLANSTATE,ON");
                EEcoLogic.SaveSettings(settings);
                ServiceFixture.Request(_client, "EECOUPDATE");
                Assert.Equal(MessageMgr.DeviceState.ON, ServiceFixture.Request(_client, "GWLANSTATE").ds1);

                settings.Enable = 1;
                EEcoLogic.SaveSettings(settings);
                ServiceFixture.Request(_client, "EECOUPDATE");
                Assert.Equal(MessageMgr.DeviceState.OFF, ServiceFixture.Request(_client, "GWLANSTATE").ds1);
                Assert.Equal(MessageMgr.DeviceState.ON, ServiceFixture.Request(_client, "GBTSTATE").ds1);
                Assert.Equal(MessageMgr.DeviceState.ON, Next(MsgMgrEvent.EventID.EEcoActived).ds1);

                File.WriteAllText(saved, "no settings");
                Assert.Equal(0, _client.SendCommand2("EECOUPDATE").flag);
                File.Delete(saved);
                ServiceFixture.Request(_client, "EECOUPDATE");
                Assert.Equal(MessageMgr.DeviceState.OFF, Next(MsgMgrEvent.EventID.EEcoActived).ds1);
            }
            finally
            {
                File.Delete(saved);
                ServiceFixture.Request(_client, "EECOUPDATE");
                ServiceFixture.Request(_client, "SWLANSTATE,ON");
            }
        }

        [Fact]
        public void BrightnessKeyEventCarriesThePanelLevel()
        {
            ServiceFixture.Request(_client, "SBLLEVEL,4");
            LantebexDriver.RaiseEvent(MTCEVENT.BRIGHTNESS_UP);
            Assert.Equal(4, Next(MsgMgrEvent.EventID.BrightnessUP).int1);
        }

        [Fact]
        public void ClientGoneWithoutUnregisteringDoesNotStopEventsToTheOthers()
        {
            LantebexMsgProxy gone = _service.Connect("Gone");
            LantebexMsgProxy live = _service.Connect("Live");
            BlockingCollection<string[]> liveEvents = new BlockingCollection<string[]>();
            live.ReceivedMessage += (sender, e) => liveEvents.Add((string[])sender);
            // The connection of a process that ended drops, as here.
            Drop(gone);

            ServiceFixture.Request(live, "SIMULATE,P4");
            string[] tEvent;
            Assert.True(liveEvents.TryTake(out tEvent, TimeSpan.FromSeconds(20)));
            Assert.Equal("EVENT,8,2,4", string.Join(",", tEvent));
        }

        [Fact]
        public void TheServiceTakesClientsOnThisMachineAlone()
        {
            System.Net.IPEndPoint[] tcp = Array.FindAll(System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners(), ep => ep.Port == 30051);
            Assert.NotEmpty(tcp);
            Assert.All(tcp, ep => Assert.True(System.Net.IPAddress.IsLoopback(ep.Address)));
        }

        [Fact]
        public void AClientWhoseConnectionDropsRegistersAgain()
        {
            Drop(_client);
            Assert.Equal(0, _client.SendCommand2("HELLO").flag);
            Assert.False(_client.IsReady);

            // The retry timer registers the client again 3 s later.
            for (int i = 0; i < 100 && _client.SendCommand2("HELLO").flag == 0; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            ServiceFixture.Request(_client, "SIMULATE,P3");
            Assert.Equal(3, Next(MsgMgrEvent.EventID.ProgButton).int1);
        }
    }
}
