/*
 * Hosts a single-instance WCF service on a loopback TCP endpoint and a named pipe, and keeps a
 * static map from client name to that client's duplex callback channel. Clients call
 * RegisterClient to store their callback, UnregisterClient to drop it, and ServiceRequest to hand
 * a split request to the OnCommandRequested handler, whose string becomes the reply. The host side
 * calls Start to open the host and arm a one-minute pruning timer, SendMessage to push a string to
 * every open callback, and Stop or Dispose to disarm the timer and close the host. All access to
 * the client map goes through one static lock object, and errors in registration, opening, closing
 * and sending are reported through OnErrorLog rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Threading;


namespace LANTEBEX.Util.Mtclwch
{
    /// <summary>
    /// WCF Core service...
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = true)]
    internal class LantebexMsgServiceCore : ILantebexMsgService, IDisposable
    {
        #region Public Events

        /// <summary>
        /// Unlike EventHandler, this handler type returns a string, which ServiceRequest sends back
        /// to the client as its reply.
        /// </summary>
        public delegate string RequestEventHandler<TEventArgs>(object sender, TEventArgs e);
        /// <summary>
        /// If several handlers subscribe, invoking this multicast delegate yields only the last
        /// handler's return value.
        /// </summary>
        public event RequestEventHandler<DataEventArgs<string[]>> OnCommandRequested;
        public event EventHandler<DataEventArgs<string>> OnClientRegister;
        public event EventHandler<DataEventArgs<string>> OnClientUnregister;
        public event EventHandler<DataEventArgs<string>> OnErrorLog;


        #endregion

        #region ILantebexMsgService Members

        /// <summary>
        /// Client registration...
        /// </summary>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public bool RegisterClient(string clientName)
        {
            // Null or empty names are rejected before the callback channel or the map is touched.
            if (string.IsNullOrEmpty(clientName))
            {
                return false;
            }

            try
            {
                // This is the callback channel of the calling session. Outside a WCF operation
                // OperationContext.Current is null, and the resulting exception lands in the catch
                // below.
                var cb = OperationContext.Current.GetCallbackChannel<ILantebexMsgEventCallback>();
                if (OnClientRegister != null)
                {
                    // The event fires before the map is updated, and it fires even when the name
                    // is already registered.
                    OnClientRegister(this, new DataEventArgs<string>(clientName));
                }
                lock (locker)
                {
                    // Re-registering under an existing name replaces the older callback, so the
                    // last session wins. For example, if two clients both register "A", only the
                    // second one can be reached.
                    if (clients.Keys.Contains(clientName))
                    {
                        clients.Remove(clientName);
                    }
                    clients.Add(clientName, cb);
                }
                return true;
            }
            catch (Exception exp)
            {
                if (OnErrorLog != null)
                {
                    OnErrorLog(this, new DataEventArgs<string>(exp.Message));
                }
            }

            return false;
        }

        /// <summary>
        /// Client unregistration
        /// </summary>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public bool UnregisterClient(string clientName)
        {
            if (string.IsNullOrEmpty(clientName))
            {
                return false;
            }

            try
            {
                var cb = OperationContext.Current.GetCallbackChannel<ILantebexMsgEventCallback>();
                if (OnClientUnregister != null)
                {
                    OnClientUnregister(this, new DataEventArgs<string>(clientName));
                }

                lock (locker)
                {
                    // Removal goes by name only, whichever session makes the call.
                    if (clients.Keys.Contains(clientName))
                    {
                        clients.Remove(clientName);
                    }
                }
                // Returns true even when the name was never registered.
                return true;
            }
            catch (Exception exp)
            {
                if (OnErrorLog != null)
                {
                    OnErrorLog(this, new DataEventArgs<string>(exp.Message));
                }
            }
            return false;
        }

        /// <summary>
        /// Client request...
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public string ServiceRequest(string request)
        {
            // This text is returned unchanged when no handler is subscribed.
            string ret = "Unknown Request";
            // For example, "12345678STATUS" splits into ["12345678", "STATUS"], and a request of
            // exactly eight characters gives an empty command. A shorter or null request makes
            // Substring throw, and nothing here catches it.
            string[] val = new string[] { request.Substring(0, 8), request.Substring(8) };   // Assume PID is 8 characters, otherwise detection will fail! Command string is the rest...
            if (OnCommandRequested != null)
            {
                ret = OnCommandRequested(this, new DataEventArgs<string[]>(val));
            }

            return ret;
        }


        #endregion


        #region Constructor

        /// <summary>
        /// Because the map is static, it is shared by every instance of this class in the process.
        /// It is read and written only under locker.
        /// </summary>
        static readonly Dictionary<string, ILantebexMsgEventCallback> clients = new Dictionary<string, ILantebexMsgEventCallback>();
        static object locker = new object();

        /// <summary>
        /// A value of -1 as the Timer due time and period equals Timeout.Infinite, which keeps the
        /// timer disabled.
        /// </summary>
        private int _periodStop = -1;
        /// <summary>
        /// Sets one minute between the first prune pass and each later one.
        /// </summary>
        private readonly TimeSpan _periodTimeout = new TimeSpan(0, 1, 0);

        


        public LantebexMsgServiceCore()
        {
            // The host receives this existing object, which the class's InstanceContextMode.Single
            // behavior allows. Both base addresses are local only.
            _svchost = new ServiceHost(this, new Uri[] { new Uri("net.tcp://127.0.0.1:30051/Privobex"), new Uri("net.pipe://localhost/Privobex") });
            var pipeendp = new NetNamedPipeBinding()
            {
                ReceiveTimeout = TimeSpan.MaxValue
            };
            // A ReceiveTimeout of MaxValue stops idle sessions from timing out, so a registered
            // callback stays usable without traffic.
            _svchost.AddServiceEndpoint(typeof(ILantebexMsgService), pipeendp, "PipeLantebexMsgMgmt/v1");
            // The TCP endpoint carries no security, so it listens on the loopback address named in
            // its base address alone, as the named pipe takes only local clients.
            var tcpendp = new NetTcpBinding()
            {
                Security = { Mode = SecurityMode.None },
                HostNameComparisonMode = HostNameComparisonMode.Exact,
                ReceiveTimeout = TimeSpan.MaxValue
            };
            // This relative address is appended to the TCP base address.
            _svchost.AddServiceEndpoint(typeof(ILantebexMsgService), tcpendp, "TcpLantebexMsMgmt/v1");
            // Every client keeps its session for its life. Mono's defaults admit only 10 sessions
            // (and 16 calls); these are the .NET Framework 4 defaults.
            _svchost.Description.Behaviors.Add(new System.ServiceModel.Description.ServiceThrottlingBehavior()
            {
                MaxConcurrentCalls = 16 * Environment.ProcessorCount,
                MaxConcurrentSessions = 100 * Environment.ProcessorCount,
                MaxConcurrentInstances = 116 * Environment.ProcessorCount
            });
            // The timer is created disarmed. Start arms it once the host has been opened.
            _periodMonitor = new System.Threading.Timer(TimerClientsCheck, this, _periodStop, _periodStop);
        }

        #endregion

        #region Private properties

        private ServiceHost _svchost;




        #endregion

        #region Public Methods
        public void Start()
        {
            if (_disposed)
            {
                return;
            }
            if (_svchost == null)
            {
                return;
            }

            try
            {
                _svchost.Open();
            }
            catch (Exception exp)
            {
                if (OnErrorLog != null)
                {
                    OnErrorLog(this, new DataEventArgs<string>(exp.Message));
                }
            }
            // The timer is armed even when Open failed above.
            _periodMonitor.Change(_periodTimeout, _periodTimeout);
        }

        public void Stop()
        {
            if (_disposed)
            {
                return;
            }
            if (_svchost == null)
            {
                return;
            }

            // The timer is disarmed before the host closes, so no further prune passes are
            // scheduled.
            _periodMonitor.Change(_periodStop, _periodStop);

            try
            {
                _svchost.Close();
            }
            catch (Exception exp)
            {
                if (OnErrorLog != null)
                {
                    OnErrorLog(this, new DataEventArgs<string>(exp.Message));
                }

            }
        }

        /// <summary>
        /// Message relay method...
        /// </summary>
        /// <param name="message"></param>
        public void SendMessage(string message)
        {
            if (_disposed)
            {
                return;
            }

            if (_svchost == null)
            {
                return;
            }

            // Messages are dropped silently unless the host is in the Opened state.
            if (_svchost.State != CommunicationState.Opened)
            {
                return;
            }

            // The lock is held for the whole broadcast, so registrations and pruning wait until
            // every callback call has returned.
            lock (locker)
            {
                var tmpclts = clients.Keys.ToList();
                foreach (string p in tmpclts)
                {
                    // A client that fails (e.g. one gone without unregistering) is reported and
                    // the message still goes to the others.
                    try
                    {
                        var cb = clients[p];
                        // Callbacks that are not open are skipped here but stay in the map until
                        // the timer removes them.
                        if (((ICommunicationObject)cb).State == CommunicationState.Opened)
                        {
                            // Each message is wrapped in '#' marks; for example, "ready" goes out
                            // as "#ready#".
                            cb.OnMessageEvents(string.Format("#{0}#", message));
                        }
                    }
                    catch (Exception exp)
                    {
                        if (OnErrorLog != null)
                        {
                            OnErrorLog(this, new DataEventArgs<string>(exp.Message));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Connected clients...
        /// </summary>
        /// <returns></returns>
        public List<string> GetClients()
        {
            // After disposal an empty list is returned. Otherwise the result is a copy of the
            // names, so callers cannot change the map through it.
            var ret = new List<string>();

            if (_disposed)
            {
                return ret;
            }

            lock (locker)
            {
                ret = clients.Keys.ToList();
            }
            return ret;
        }
        /// <summary>
        /// Service host ready?...
        /// </summary>
        public bool IsServiceReady
        {
            // Returns true only when the object is not disposed, the host exists and the host is
            // Opened.
            get
            {
                if (_disposed)
                {
                    return false;
                }
                if (_svchost == null)
                {
                    return false;
                }
                if (_svchost.State != CommunicationState.Opened)
                {
                    return false;
                }

                return true;
            }
        }


        #endregion


        #region Monitor Client Connections...

        /// <summary>
        /// Runs on each timer tick and removes every entry whose callback channel is in any state
        /// other than Opened, such as Closed or Faulted. It loops over a copy of the keys, because
        /// removing entries while enumerating the dictionary itself would throw.
        /// </summary>
        private void TimerClientsCheck(object state)
        {
            try
            {
                lock (locker)
                {
                    var tmpclts = clients.Keys.ToList();
                    foreach (string p in tmpclts)
                    {
                        var cb = clients[p];
                        if (((ICommunicationObject)cb).State != CommunicationState.Opened)
                        {
                            clients.Remove(p);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception ends the pass silently, leaving the remaining entries for the next
                // tick.
                return;
            }
        }

        #endregion


        #region IDisposable
        private readonly Timer _periodMonitor;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer calls the public Dispose, which passes true, so Stop and timer disposal
        /// also run from here.
        /// </summary>
        ~LantebexMsgServiceCore()
        {
            Dispose();
        }

        private bool _disposed = false;

        /// <summary>
        /// Stop runs before _disposed is set, because Stop returns early once the object is
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    Stop();
                    _periodMonitor.Dispose();
                }
                // From here on, Start, Stop and SendMessage do nothing, GetClients returns an
                // empty list and IsServiceReady is false.
                _disposed = true;
            }
        }


        #endregion
    }








}
