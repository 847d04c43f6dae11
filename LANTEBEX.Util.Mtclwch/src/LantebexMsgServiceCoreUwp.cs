/*
 * Serves the web JSON contract over HTTP through a WebHttpBinding endpoint, with this object as
 * the single service instance handed to its own ServiceHost. The constructor builds the host and
 * its endpoint; Start and Stop open and close it and swallow any exception, so failures go
 * unreported. Registration calls answer "OK" without keeping any state. ServiceRequest packs its
 * arguments into a two-element array, passes it to the OnCommandRequested handler and returns that
 * handler's string to the client.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Web;


namespace LANTEBEX.Util.Mtclwch
{
    /// <summary>
    /// WCF Core service for Uwp/JSON...
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = true)]
    internal class LantebexMsgServiceCoreUwp : ILantebexMsgServiceU, IDisposable
    {
        #region Public Attributes

        static object locker = new object();

        #endregion

        #region Public Events
        /// <summary>
        /// Unlike EventHandler, this delegate returns a string, which becomes the reply sent to the
        /// client.
        /// </summary>
        public delegate string RequestEventHandler<TEventArgs>(object sender, TEventArgs e);
        public event RequestEventHandler<DataEventArgs<string[]>> OnCommandRequested;
        public event EventHandler<DataEventArgs<string>> OnClientRegister;
        public event EventHandler<DataEventArgs<string>> OnClientUnregister;
        public event EventHandler<DataEventArgs<string>> OnErrorLog;


        #endregion

        #region ILantebexMsgServiceU Members

        /// <summary>
        /// Client registration... Not used for UWP
        /// </summary>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public string RegisterClient(string clientName)
        {
             // Returns "OK" every time; no client list is kept by this class.
             return "OK";
        }

        /// <summary>
        /// Client unregistration... Not used for UWP
        /// </summary>
        /// <param name="clientName"></param>
        /// <returns></returns>
        public string UnregisterClient(string clientName)
        {
            return "OK";
        }

        /// <summary>
        /// Client request...
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="cmd"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        public string ServiceRequest(string clientId, string cmd, string pid)
        {
            // "ERR" is returned when pid or cmd is null or when no handler is subscribed.
            string ret = "ERR";
            if (pid == null || cmd == null)
            {
                return ret;
            }
            // For pid "12" and cmd "run" the array is {"12", "#run#"}; clientId is not passed on.
            string[] val = new string[] { pid, string.Format("#{0}#", cmd) };    // Clientid might be meaningless in this case...
            if (OnCommandRequested != null)
            {
                ret = OnCommandRequested(this, new DataEventArgs<string[]>(val));
            }

            return ret;
        }

        #endregion


        #region Constructor

        public LantebexMsgServiceCoreUwp()
        {
            // Handing this object to ServiceHost requires InstanceContextMode.Single, set in the
            // class attribute, so every request is served by this same instance.
            _svchost = new ServiceHost(this, new Uri[] { new Uri("http://localhost:30052/PRIVOBEX") });
            WebHttpBinding endp = new WebHttpBinding()
            {
                Security = { Mode = WebHttpSecurityMode.None }
            };
            // The relative endpoint address is appended to the host's base address.
            var tep = _svchost.AddServiceEndpoint(typeof(ILantebexMsgServiceU), endp, "ULantebexMsMgmt/v1");
            // WebHttpBehavior is what lets the endpoint serve web-style HTTP calls; without it the
            // WebHttpBinding endpoint would not dispatch them.
            tep.Behaviors.Add(new WebHttpBehavior());

        }

        #endregion

        #region Private Attributes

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
                // An exception from Open is swallowed, leaving the host unopened with no report to
                // the caller.
                _svchost.Open();
            }
            catch (Exception)
            {
                return;
            }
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


            try
            {
                // Exceptions from Close are swallowed in the same way.
                _svchost.Close();
            }
            catch (Exception)
            {
                return;
            }
        }

        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~LantebexMsgServiceCoreUwp()
        {
            Dispose();
        }

        private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Stop runs before _disposed is set, because Stop returns early once the flag
                    // is true.
                    Stop();
                }
                _disposed = true;
            }
        }


        #endregion
    }








}
