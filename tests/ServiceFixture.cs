using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using LANTEBEX.Service;
using LANTEBEX.Util;
using LANTEBEX.Util.Mtclwcp;
using Xunit;
using Mtclwch = LANTEBEX.Util.Mtclwch;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// Test classes that need the running service join [Collection("Service")]. The collection
    /// shares one service for all of them; test collections run one at a time
    /// (xunit.runner.json), since the service's ports and the process environment are shared.
    /// </summary>
    /// <summary>
    /// A service set to skip the driver's event monitor (its polling thread is made, never
    /// started) still runs its whole stop: the driver is released last. Its own service, so not
    /// in the "Service" collection.
    /// </summary>
    public class ServiceStopTests
    {
        private class SkipEventMonitorService : ServiceFixture
        {
            public SkipEventMonitorService() : base(() => LantebexReg.SetIntValue(@"SOFTWARE\LANTEBEX\OSD", "SkipSvcEvtMon", 1))
            {
            }
        }

        [Fact]
        public void StopsInFullWithTheDriverEventMonitorSkipped()
        {
            SkipEventMonitorService fixture = new SkipEventMonitorService();
            fixture.Dispose();
            Assert.Null(typeof(GarroLor).GetField("LantebexDriver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fixture.Service));
        }
    }

    [CollectionDefinition("Service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    /// <summary>
    /// One LANTEBEXService in this process, started as the service control manager starts it
    /// (OnStart: DataInit, then the main thread: message host, control, device, signal strength,
    /// event pipe, main loop) on a registry store of its own, and stopped through OnStop at the
    /// end. Clients reach it over net.tcp on localhost, as LANTEBEX_PROXYTYPE=Tcp makes
    /// LANTEBEX.Util's client do.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        private readonly TestService _service;
        private readonly string _store;
        private readonly Dictionary<string, LantebexMsgProxy> _clients = new Dictionary<string, LantebexMsgProxy>();

        public ServiceFixture() : this(null)
        {
        }

        /// <summary>
        /// beforeStart writes to the new registry store before the service starts.
        /// </summary>
        protected ServiceFixture(Action beforeStart)
        {
            _store = Path.Combine(Path.GetTempPath(), "lantebex-registry-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("LANTEBEX_REGISTRY", _store);
            Environment.SetEnvironmentVariable("LANTEBEX_PROXYTYPE", "Tcp");
            if (beforeStart != null)
            {
                beforeStart();
            }

            _service = new TestService();
            _service.Start();

            // The last start-up step before the main loop opens the event pipe.
            FieldInfo tPipe = typeof(GarroLor).GetField("_msgPipeServer", BindingFlags.NonPublic | BindingFlags.Instance);
            Stopwatch tWatch = Stopwatch.StartNew();
            while (tPipe.GetValue(_service) == null)
            {
                if (tWatch.Elapsed > TimeSpan.FromSeconds(60))
                {
                    throw new TimeoutException("The service did not finish its start-up");
                }
                Thread.Sleep(100);
            }

            // A host that could not open (port 30051 taken by another service in this network
            // namespace) would leave the clients talking to that other service.
            Mtclwch.LantebexMsgHost tHost = (Mtclwch.LantebexMsgHost)typeof(GarroLor).GetField("MsgHost", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_service);
            if (!tHost.IsHostReady)
            {
                _service.Stop();
                throw new InvalidOperationException("The service's message host did not open");
            }
        }

        public GarroLor Service
        {
            get { return _service; }
        }

        /// <summary>
        /// A client registered with the service under the given name; it is unregistered when the
        /// next client of that name connects (Mono's service host serves only 10 sessions at a
        /// time) or when the service stops.
        /// </summary>
        public LantebexMsgProxy Connect(string name)
        {
            lock (_clients)
            {
                LantebexMsgProxy tOld;
                if (_clients.TryGetValue(name, out tOld))
                {
                    tOld.Close();
                }
                LantebexMsgProxy tClient = new LantebexMsgProxy(name);
                tClient.Connect();
                Assert.True(tClient.IsReady, name + " did not reach the service");
                _clients[name] = tClient;
                return tClient;
            }
        }

        /// <summary>
        /// Sends one request and checks that it was answered; "CMD,arg,..." as a program sends it.
        /// </summary>
        public static MessageMgr.MessageStruct Request(LantebexMsgProxy client, string command)
        {
            MessageMgr.MessageStruct tReply = client.SendCommand2(command);
            Assert.True(tReply.flag != 0, command + " -> ERR," + tReply.msg);
            return tReply;
        }

        public void Dispose()
        {
            foreach (LantebexMsgProxy tClient in _clients.Values)
            {
                tClient.Close();
            }
            _service.Stop();
            try
            {
                Directory.Delete(_store, true);
            }
            catch (IOException)
            {
            }
        }

        private class TestService : GarroLor
        {
            public void Start()
            {
                OnStart(new string[0]);
            }

            public new void Stop()
            {
                OnStop();
            }
        }
    }
}
