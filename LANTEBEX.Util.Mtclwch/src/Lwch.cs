/*
 * Defines WCF contracts for a messaging service in two forms: a duplex contract where named
 * clients register, send string requests and receive pushed messages through a one-way callback,
 * and a web contract exposing matching operations as GET URIs that return XML-formatted strings. A
 * generic EventArgs subclass carries one value to event handlers.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace LANTEBEX.Util.Mtclwch
{
    // -----------------------------------------------------
    // LANTEBEX.Util.Mtclwch INTERFACE(s)
    // -----------------------------------------------------



    public class DataEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and exposed read-only through Value.
        /// </summary>
        T _t;
        public DataEventArgs(T t)
        {
            _t = t;
        }
        public T Value { get { return _t; } }
    }

    // The WCF service interface.
    // The client can use to call ServiceInterface methods.
    [ServiceContract(CallbackContract = typeof(ILantebexMsgEventCallback))]
    interface ILantebexMsgService
    {
        /// <summary>
        /// Callbacks through ILantebexMsgEventCallback need a duplex-capable binding.
        /// </summary>
        [OperationContract]
        bool RegisterClient(string clientName);

        [OperationContract]
        bool UnregisterClient(string clientName);

        [OperationContract]
        string ServiceRequest(string request);
    }

    // The WCF service interface.
    // A LANTEBEX WCF type service.
    // The client can use to call ServiceInterface methods.
    [ServiceContract]
    interface ILantebexMsgServiceU
    {
        [OperationContract]
        [WebInvoke(Method = "GET", RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "REGC/{clientName}")]
        string RegisterClient(string clientName);

        [OperationContract]
        [WebInvoke(Method = "GET", RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "UNREGC/{clientName}")]
        string UnregisterClient(string clientName);

        /// <summary>
        /// clientId comes from the path, while cmd and pid come from the req and pid query
        /// parameters, so GET SERVICEREQ/abc/?req=x&amp;pid=7 calls ServiceRequest("abc", "x",
        /// "7").
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", RequestFormat = WebMessageFormat.Xml, BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Xml, UriTemplate = "SERVICEREQ/{clientId}/?req={cmd}&pid={pid}")]
        string ServiceRequest(string clientId, string cmd, string pid);
    }

    [ServiceContract]
    interface ILantebexMsgEventCallback
    {
        /// <summary>
        /// The service does not wait for the client to handle the message, and WCF requires one-way
        /// operations to return void.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OnMessageEvents(string message);
    }

}
