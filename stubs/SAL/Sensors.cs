// Stand-in for the Windows sensor platform wrapper (SAL) that 011 GuGps and GuSeneor sit on:
// a machine with no sensors. SensorManager finds none and no sensor ever arrives, so no Sensor
// object is made; the sensor classes only give the members the callers use.
using System;

namespace SAL.Sensors
{
    public enum SensorState
    {
        Ready = 0,
        NotAvailable = 1,
        NoData = 2,
        Initializing = 3,
        AccessDenied = 4,
        Error = 5
    }

    public delegate void SensorEnterEventHandler(Sensor sensor, SensorState state);
    public delegate void SensorStateChangedEventHandler(Sensor sensor, SensorState state);
    public delegate void SensorDataUpdatedEventHandler(Sensor sensor, SensorDataReport dataReport);
    public delegate void SensorLeaveEventHandler(Sensor sensor, Guid sensorID);

    /// <summary>
    /// Sensor type IDs (SENSOR_TYPE_* of the Windows SDK).
    /// </summary>
    public static class SensorTypes
    {
        public static readonly Guid LocationGps = new Guid("ed4ca589-327a-4ff9-a560-91da4b48275e");
        public static readonly Guid AmbientLight = new Guid("97f115c8-599a-4153-8894-d2d12899918a");
        public static readonly Guid Accelerometer3d = new Guid("c2fb0f5f-e2d2-4c78-bcd0-352a9582819d");
    }

    public static class SensorPropertyKeys
    {
        public const string SENSOR_PROPERTY_MANUFACTURER = "Manufacturer";
    }

    public static class SensorManager
    {
        // No device is attached here, so no sensor enters.
#pragma warning disable 67
        public static event SensorEnterEventHandler SensorEnter;
#pragma warning restore 67

        /// <summary>
        /// The attached sensors of the type: none on this machine.
        /// </summary>
        public static Sensor[] GetSensorsByType(Guid sensorType)
        {
            return new Sensor[0];
        }
    }

    public class Sensor
    {
        public Guid TypeID { get; protected set; }
        public Guid SensorID { get; protected set; }
        public SensorState State { get; protected set; }

#pragma warning disable 67
        public event SensorStateChangedEventHandler StateChanged;
        public event SensorDataUpdatedEventHandler DataUpdated;
        public event SensorLeaveEventHandler SensorLeave;
#pragma warning restore 67

        /// <summary>
        /// The latest data report: none, no device delivers data here.
        /// </summary>
        public SensorDataReport GetDataReport()
        {
            return null;
        }

        /// <summary>
        /// A property of the device: none, no device is behind the sensor here.
        /// </summary>
        public object GetProperty(string key)
        {
            return null;
        }
    }

    public class SensorDataReport
    {
    }
}
