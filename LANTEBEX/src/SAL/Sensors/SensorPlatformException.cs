using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace SAL.Sensors
{
    [Serializable()]
    public class SensorPlatformException : System.Exception
    {
        /// <summary>
        /// Holds the code passed to the message-and-code constructor; every other constructor
        /// leaves it at 0.
        /// </summary>
        private int _errorCode;

        /// <summary>
        /// Called by the runtime serializer to rebuild the exception from stored data, passing both
        /// arguments on to the base class.
        /// </summary>
        protected SensorPlatformException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public SensorPlatformException(string message)
            : base(message)
        {

        }

        public SensorPlatformException() 
            : base()
        {
        }

        public SensorPlatformException(string message, System.Exception innerException) 
            : base(message, innerException)
        {            
        }

        /// <summary>
        /// Pairs a message with a numeric code; no inner exception is kept.
        /// </summary>
        public SensorPlatformException(string message, int errorCode)
            : base(message)
        {
            this._errorCode = errorCode;
        }

        /// <summary>
        /// Read-only; gives 0 when the exception was built without a code.
        /// </summary>
        public int ErrorCode
        {
            get { return this._errorCode; }
        }
    }
}
