/*
 * Connects this process to a local message service over a WCF duplex channel carried by TCP or a
 * named pipe, and wraps that channel in a public proxy that sends commands and raises parsed
 * events. LantebexMsgClientCore builds the channel factory and registers its instance name. When a
 * Connect leaves it unregistered and auto reconnect is on, a three-second timer retries
 * CreateConnection until registration succeeds. Service pushes arrive through OnMessageEvents,
 * move to the thread pool and are raised as OnReceivedMessage, while transport errors are reported
 * as text on OnErrorLog instead of being thrown. LantebexMsgProxy owns one core, turns pushed
 * "#a,b#" messages into string arrays and passes request replies to MessageMgr.ReturnStringParser;
 * callers must Connect before sending.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;

namespace LANTEBEX.Util.Mtclwcp
{
    /// <summary>
    /// UseSynchronizationContext = false keeps WCF from marshalling service callbacks onto the
    /// synchronization context of the thread that created the channel.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false)]
    internal class LantebexMsgClientCore : ILantebexMsgEventCallback, IDisposable
    {
        /// <summary>
        /// Raised on a thread-pool thread, one work item per pushed message, so handlers may run
        /// concurrently and message order is not guaranteed.
        /// </summary>
        public event EventHandler<DataEventArgs<string>> OnReceivedMessage;
        /// <summary>
        /// Raised synchronously on whichever thread hit the error: the caller of Connect, Close or
        /// SendRequest, or the retry timer's thread.
        /// </summary>
        public event EventHandler<DataEventArgs<string>> OnErrorLog;

        /// <summary>
        /// to handle all event from MsgMgr
        /// </summary>
        public void OnMessageEvents(String message)
        {
            // Queuing lets this callback return to the service at once, so a slow
            // OnReceivedMessage handler does not hold the WCF callback thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(RaiseMessageEventThread), message);
        }


        private bool _disposed;

        private String _instanceName;
        private bool _connected;
        private ProxyType _proxyType;
        private ILantebexMsgService _pipeProxy;
        private DuplexChannelFactory<ILantebexMsgService> _pipeFactory;
        private Timer _connectionTimer;
        /// <summary>
        /// Used as both due time and period, Timeout.Infinite keeps the timer stopped.
        /// </summary>
        private int _timerStopPeriod = Timeout.Infinite;
        /// <summary>
        /// Delay before the first reconnect attempt and the interval between later ones.
        /// </summary>
        private TimeSpan _timerStratPeriod = new TimeSpan(0, 0, 3); //3sec
        private bool _autoReconnect;

        public LantebexMsgClientCore(String instanceName, bool autoReconnect = true)
        {
            _instanceName = instanceName;
            // Created stopped; this instance is the state the callback receives.
            _connectionTimer = new Timer(LantebexMsgConnectionTimerCallback, this, _timerStopPeriod, _timerStopPeriod);
            _autoReconnect = autoReconnect;
            // The LANTEBEX_PROXYTYPE setting (NamePipe or Tcp) names the transport; unset means the
            // named pipe.
            Enum.TryParse(Environment.GetEnvironmentVariable("LANTEBEX_PROXYTYPE"), true, out _proxyType);
        }


        ~LantebexMsgClientCore()
        {
            // Only Dispose() closes the connection: at finalization the timer and the channel may
            // be gone already (Mono cannot start the timer's thread while the process exits).
            Dispose(false);
        }

        public bool IsReady
        {
            get
            {
                if (true == _connected)
                {
                    return true;
                }
                // A factory in the Opened state counts as ready even while _connected is false,
                // and in that case SendRequest still answers "Service disconnected".
                if ((null != _pipeFactory) && (CommunicationState.Opened == _pipeFactory.State))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Each tick builds a fresh factory and registers again; a failure is only logged, and the
        /// timer keeps firing until a tick leaves _connected true.
        /// </summary>
        private void LantebexMsgConnectionTimerCallback(object state)
        {
            LantebexMsgClientCore client = state as LantebexMsgClientCore;

            try
            {
                client.CreateConnection();
            }
            catch (Exception ex)
            {
                client.RaiseErrorLogEvent(ex.Message);
            }
            finally
            {
                // Stopping only on success makes this a retry loop: with the service down, ticks
                // at 3, 6 and 9 s fail, and the first tick after the service starts registers and
                // stops the timer.
                if (true == _connected)
                {
                    client._connectionTimer.Change(client._timerStopPeriod, client._timerStopPeriod);
                }
            }
        }

        /// <summary>
        /// Replaces _pipeFactory and _pipeProxy on every call, and new InstanceContext(this) routes
        /// service callbacks to OnMessageEvents on this object. _connected takes RegisterClient's
        /// answer, and keeps its previous value if any step throws.
        /// </summary>
        private void CreateConnection()
        {
            if (ProxyType.Tcp == _proxyType)
            {
                NetTcpBinding _TcpBinding = new NetTcpBinding(SecurityMode.None);
                _TcpBinding.Name = _instanceName;
                _pipeFactory = new DuplexChannelFactory<ILantebexMsgService>(new InstanceContext(this), _TcpBinding, new EndpointAddress("net.tcp://127.0.0.1:30051/Privobex/TcpLantebexMsMgmt/v1"));
            }
            else
            {
                NetNamedPipeBinding _PipeBinding = new NetNamedPipeBinding();
                _PipeBinding.Name = _instanceName;
                _pipeFactory = new DuplexChannelFactory<ILantebexMsgService>(new InstanceContext(this), _PipeBinding, new EndpointAddress("net.pipe://localhost/Privobex/PipeLantebexMsgMgmt/v1"));
            }
            _pipeProxy = _pipeFactory.CreateChannel();
            _connected = _pipeProxy.RegisterClient(_instanceName);
        }

        /// <summary>
        /// Returns true whenever CreateConnection throws nothing, even if RegisterClient answered
        /// false, so the registration outcome is seen through IsReady. Exceptions are logged and
        /// give false.
        /// </summary>
        public bool Connect(bool reConnect = false)
        {
            if (true == _disposed)
            {
                return false;
            }
            // reConnect = true forces a new factory and a new registration although already
            // connected.
            if ((true == _connected) && (false == reConnect))
            {
                return true;
            }

            try
            {
                CreateConnection();
                return true;
            }
            catch (EndpointNotFoundException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (Exception ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            finally
            {
                // Runs on success and failure alike: any attempt that leaves the client
                // unregistered starts the timer, first tick after 3 s, then every 3 s.
                if ((false == _connected) && (true == _autoReconnect))
                {
                    _connectionTimer.Change(_timerStratPeriod, _timerStratPeriod);
                }
            }

            return false;
        }

        /// <summary>
        /// Does not mark the object disposed, so Connect can register again later, but auto
        /// reconnect stays off from here on.
        /// </summary>
        public void Close()
        {
            if (true == _disposed)
            {
                return;
            }

            try
            {
                // Unregisters only after a successful registration; errors are logged and never
                // skip the cleanup in finally.
                if (true == _connected)
                {
                    _pipeProxy.UnregisterClient(_instanceName);
                }
            }
            catch (EndpointNotFoundException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (Exception ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            finally
            {
                _connected = false;
                // With auto reconnect off, a later failing Connect or SendRequest no longer starts
                // the timer.
                _autoReconnect = false;
                _connectionTimer.Change(_timerStopPeriod, _timerStopPeriod);
                if (null != _pipeFactory)
                {
                    _pipeFactory.Abort();
                }
            }
        }

        /// <summary>
        /// Failures come back as the texts "Object disposed" or "Service disconnected" instead of
        /// exceptions, so callers see them in place of a service reply.
        /// </summary>
        public string SendRequest(String message)
        {
            if (true == _disposed)
            {
                return "Object disposed";
            }
            if (false == _connected)
            {
                return "Service disconnected";
            }

            try
            {
                // The request is the process id as eight lowercase hex digits, '#', the message
                // and a closing '#': process 4660 sending X gives "00001234#X#".
                String processId = Process.GetCurrentProcess().Id.ToString("x8");
                return _pipeProxy.ServiceRequest(String.Format("{0}#{1}#", processId, message));
            }
            catch (EndpointNotFoundException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (CommunicationObjectFaultedException ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }
            catch (Exception ex)
            {
                RaiseErrorLogEvent(ex.Message);
            }

            // A transport error gives the same reply as never having connected; the details go
            // only to OnErrorLog. The broken channel is dropped, so IsReady turns false until a
            // Connect, or the retry timer where auto reconnect is on, registers again.
            _connected = false;
            _pipeFactory.Abort();
            if (true == _autoReconnect)
            {
                _connectionTimer.Change(_timerStratPeriod, _timerStratPeriod);
            }
            return "Service disconnected";
        }

        /// <summary>
        /// With no handler attached the error text is dropped.
        /// </summary>
        private void RaiseErrorLogEvent(string errorMsg)
        {
            if (null != OnErrorLog)
            {
                OnErrorLog(this, new DataEventArgs<string>(errorMsg));
            }
        }

        /// <summary>
        /// Thread-pool side of OnMessageEvents; state is the pushed string.
        /// </summary>
        private void RaiseMessageEventThread(object state)
        {
            string msg = state as string;
            if (null != OnReceivedMessage)
            {
                OnReceivedMessage(this, new DataEventArgs<string>(msg));
            }
        }

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Close runs before _disposed is set, because Close returns at once on a disposed object;
        /// the finalizer path only sets the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (false == _disposed)
            {
                if (disposing)
                {
                    Close();
                }

                _disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Public face of the core: owns one LantebexMsgClientCore with auto reconnect on and
    /// translates its events and replies.
    /// </summary>
    public class LantebexMsgProxy : IDisposable
    {
        private bool _disposed;
        private LantebexMsgClientCore _proxy;

        public event EventHandler ReceivedMessage;
        public event EventHandler ErrorLogged;

        public LantebexMsgProxy(String clientInstanceName)
        {
            String processId = Process.GetCurrentProcess().Id.ToString("x8");
            // The instance name is the caller's name, '-', and the process id in eight hex digits,
            // e.g. "Viewer" in process 4660 becomes "Viewer-00001234". Nothing connects until
            // Connect is called.
            _proxy = new LantebexMsgClientCore(String.Format("{0}-{1}", clientInstanceName, processId), true);
            _proxy.OnReceivedMessage += _proxy_OnReceivedMessage;
            _proxy.OnErrorLog += _proxy_OnErrorLog;
        }

        private void _proxy_OnErrorLog(object sender, DataEventArgs<string> e)
        {
            if (null != ErrorLogged)
            {
                // The error text travels as the sender with empty EventArgs, so ErrorLogged
                // handlers must cast sender to string.
                ErrorLogged(e.Value, new EventArgs());
            }
        }

        private void _proxy_OnReceivedMessage(object sender, DataEventArgs<string> e)
        {
            String msg = e.Value;
            // Only messages framed as '#...#' with at least one character inside pass; "##" and
            // text missing either hash are dropped without notice.
            if ((2 >= msg.Length) || (false == msg.StartsWith("#")) || (false == msg.EndsWith("#")))
            {
                return;
            }

            // Strips the outer hashes and splits on commas: "#A,B,C#" gives ["A","B","C"], which
            // becomes the sender of ReceivedMessage.
            String Content = msg.Substring(1, msg.Length - 2);
            string[] Str = Content.Split(new char[] { ',' });

            if (null != ReceivedMessage)
            {
                ReceivedMessage(Str, new EventArgs());
            }
        }

        public void Connect(bool reConnect = false)
        {
            if (true == _disposed)
            {
                return;
            }
            if (null == _proxy)
            {
                return;
            }

            // The core's boolean result is discarded; IsReady tells whether registration
            // succeeded.
            _proxy.Connect(reConnect);
        }

        public void Close()
        {
            if (true == _disposed)
            {
                return;
            }
            if (null == _proxy)
            {
                return;
            }

            // Keeps the core for a later Connect, with its auto reconnect now off.
            _proxy.Close();
        }

        public bool IsReady
        {
            get
            {
                if (true == _disposed)
                {
                    return false;
                }
                if (null == _proxy)
                {
                    return false;
                }

                return _proxy.IsReady;
            }
        }

        #region IDisposable
        ~LantebexMsgProxy()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (false == _disposed)
            {
                if (disposing && (null != _proxy))
                {
                    // Disposing the core also closes and unregisters it.
                    _proxy.Dispose();
                }
                _disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// An empty command or a connection that is not ready gives a default MessageStruct without
        /// contacting the service; otherwise the reply, including the core's "Service disconnected"
        /// text, goes to MessageMgr.ReturnStringParser.
        /// </summary>
        public MessageMgr.MessageStruct SendCommand2(String CommandString)
        {
            MessageMgr.MessageStruct tempMessage = new MessageMgr.MessageStruct();

            if (String.IsNullOrEmpty(CommandString))
            {
                return tempMessage;
            }
            if (false == IsReady)
            {
                return tempMessage;
            }

            return MessageMgr.ReturnStringParser(_proxy.SendRequest(CommandString));
        }

        public MessageMgr.MessageStruct SendCommandEX(String CmdString)
        {
            MessageMgr.MessageStruct tempMessage = SendCommand2(CmdString);
            return tempMessage;
        }
        public MessageMgr.MessageStruct SendCommandEX(MessageMgr.CommandSet Cmd, params object[] args)
        {
            MessageMgr.MessageStruct tempMessage = new MessageMgr.MessageStruct();

            if (false == IsReady)
            {
                return tempMessage;
            }

            // The command line is the enum member's name followed by each argument's ToString,
            // comma separated: a member Run with arguments 5 and "on" gives "Run,5,on".
            String CmdString = Cmd.ToString();
            foreach (Object obj in args)
            {
                CmdString = CmdString + "," + obj.ToString();
            }
            return MessageMgr.ReturnStringParser(_proxy.SendRequest(CmdString));
        }
    }
}
