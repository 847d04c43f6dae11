/*
 * Declares WCF duplex contracts for a message service: clients register and unregister by name and
 * send text requests, and the service pushes event strings back through a callback; ProxyType
 * lists named pipe and TCP transports.
 */
using System.ServiceModel;
using LANTEBEX.Util.Mtclwcp;

namespace LANTEBEX.Util.Mtclwcp
{
    public enum ProxyType
    {
        NamePipe = 0,
        Tcp
    }

    /**********************************************************
     *  Client Callback Service
     * ********************************************************/
    [ServiceContract]
    interface ILantebexMsgEventCallback
    {
        /// <summary>
        /// One-way, so the service does not wait for the client to handle the event.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnMessageEvents(string message);
    }

    /**********************************************************
     *  ILantebexMsgService Service
     * ********************************************************/
    [ServiceContract(CallbackContract = typeof(ILantebexMsgEventCallback))]
    interface ILantebexMsgService
    {
        [OperationContract]
        bool RegisterClient(string clientName);

        [OperationContract]
        bool UnregisterClient(string clientName);

        [OperationContract]
        string ServiceRequest(string request);
    }
}
