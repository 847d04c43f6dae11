/*
 * Wraps two message service cores behind one object: one whose command, registration and error
 * events are forwarded as this class's events, and a web JSON core whose command requests alone
 * are forwarded. The constructor creates both cores and subscribes private handlers.
 * StartMessageHost and StopMessageHost act on both cores, while broadcasting, the client list and
 * readiness use only the first. Command requests from either core reach the single CommandRequest
 * event, and its returned string becomes the reply. Once disposed, start, stop and readiness do
 * nothing or report false.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace LANTEBEX.Util.Mtclwch
{
    /// <summary>
    /// Message host service.
    /// </summary>
    public class LantebexMsgHost : IDisposable
    {
        #region Public Events

        /// <summary>
        /// The handler returns the reply string, and the sender argument carries the request
        /// payload rather than the raising object.
        /// </summary>
        public delegate string RequestEventHandler(object sender, EventArgs e);
        public event RequestEventHandler CommandRequest;
        public event EventHandler ClientRegistered;
        public event EventHandler ClientUnregistered;
        public event EventHandler ErrorLogged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor...
        /// </summary>
        public LantebexMsgHost()
        {
            // Initialize for Windows
            _host = new LantebexMsgServiceCore();
            // Each handler re-raises with e.Value as sender; Dispose later removes them with new
            // delegates, which works because delegates compare equal by target and method.
            _host.OnCommandRequested += new LantebexMsgServiceCore.RequestEventHandler<DataEventArgs<string[]>>(_host_OnCommandRequested);
            _host.OnClientRegister += new EventHandler<DataEventArgs<string>>(_host_OnClientRegister);
            _host.OnClientUnregister += new EventHandler<DataEventArgs<string>>(_host_OnClientUnregister);
            _host.OnErrorLog += new EventHandler<DataEventArgs<string>>(_host_OnErrorLog);

            // Initialize for Uwp (Service will not be started here)
            _hostUwp = new LantebexMsgServiceCoreUwp();
            // Only command requests are taken from this core; its registration and error events
            // are not subscribed.
            _hostUwp.OnCommandRequested += new LantebexMsgServiceCoreUwp.RequestEventHandler<DataEventArgs<string[]>>(_host_OnCommandRequestedUwp);
        }
        
        /// <summary>
        /// Start WCF service...
        /// </summary>
        public void StartMessageHost()
        {
            if (_disposed)
            {
                return;
            }
            if (_host != null)
            {
                // The two cores are started independently; the second starts whatever the first
                // one did.
                _host.Start();
            }
            if (_hostUwp != null)
            {
                _hostUwp.Start();
            }
             
        }

        /// <summary>
        /// Stop WCF service...
        /// </summary>
        public void StopMessageHost()
        {
            if (_disposed)
            {
                return;
            }
            if (_host != null)
            {
                _host.Stop();
            }
            if (_hostUwp != null)
            {
                _hostUwp.Stop();
            }
        }

        /// <summary>
        /// Send message...
        /// </summary>
        /// <param name="message">message to be sent.</param>
        public void BroadcastMessage(string message)
        {
            // Broadcasts go through the first core only, so the web core plays no part in them.
            if (_host == null)
            {
                return;
            }
            _host.SendMessage(message);
        }

        /// <summary>
        /// Connected clients...
        /// </summary>
        public List<string> GetClients
        {
            get
            {
                if (_host == null)
                {
                    return null;
                }
                else
                {
                    return _host.GetClients();
                }
            }
        }
        /// <summary>
        /// Window host ready?...
        /// </summary>
        public bool IsHostReady
        {
            get
            {
                if (_disposed)
                {
                    return false;
                }
                if (_host == null)
                {
                    return false;
                }
                // Readiness reflects only the first core; the web core's state is not checked.
                return _host.IsServiceReady;
            }
        }

        #endregion

        #region Private Variable and Methods

        private void _host_OnErrorLog(object sender, DataEventArgs<string> e)
        {
            if (ErrorLogged != null)
            {
                // The message string is passed as sender with empty EventArgs, so subscribers cast
                // sender to string to read it.
                ErrorLogged(e.Value, new EventArgs());
            }
        }

        private void _host_OnClientUnregister(object sender, DataEventArgs<string> e)
        {
            if (ClientUnregistered != null)
            {
                ClientUnregistered(e.Value, new EventArgs());
            }
        }

        private void _host_OnClientRegister(object sender, DataEventArgs<string> e)
        {
            if (ClientRegistered != null)
            {
                ClientRegistered(e.Value, new EventArgs());
            }
        }

        private string _host_OnCommandRequested(object sender, DataEventArgs<string[]> e)
        {
            // "ERR" is the reply when no one subscribes; with several subscribers the multicast
            // call returns only the last handler's result.
            string res = "ERR";
            if (CommandRequest != null)
            {
                res = CommandRequest(e.Value, new EventArgs());
            }
            return res;
        }

        /// <summary>
        /// Same logic as the first core's handler, kept as a separate method so Dispose can
        /// unsubscribe it from the web core.
        /// </summary>
        private string _host_OnCommandRequestedUwp(object sender, DataEventArgs<string[]> e)
        {
            string res = "ERR";
            if (CommandRequest != null)
            {
                res = CommandRequest(e.Value, new EventArgs());
            }
            return res;
        }


        private LantebexMsgServiceCore _host;
        private LantebexMsgServiceCoreUwp _hostUwp;


        #endregion

        #region Dispose/Destructor
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~LantebexMsgHost()
        {
            Dispose();
        }

        /// <summary>
        /// Set once by Dispose(bool); afterwards start, stop and IsHostReady short-circuit.
        /// </summary>
        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Stopping has to happen before _disposed is set, because StopMessageHost
                    // returns at once when the flag is true.
                    StopMessageHost();
                    if (_host != null)
                    {
                        _host.OnCommandRequested -= new LantebexMsgServiceCore.RequestEventHandler<DataEventArgs<string[]>>(_host_OnCommandRequested);
                        _host.OnClientRegister -= new EventHandler<DataEventArgs<string>>(_host_OnClientRegister);
                        _host.OnClientUnregister -= new EventHandler<DataEventArgs<string>>(_host_OnClientUnregister);
                        _host.OnErrorLog -= new EventHandler<DataEventArgs<string>>(_host_OnErrorLog);
                    }
                    if (_hostUwp != null)
                    {
                        _hostUwp.OnCommandRequested -= new LantebexMsgServiceCoreUwp.RequestEventHandler<DataEventArgs<string[]>>(_host_OnCommandRequestedUwp);
                    }
                }
                _disposed = true;
            }
        }


        #endregion
    }

}
