// Stand-in for the Windows sensor platform wrapper (SAL) that GuGps and GuSeneor sit on:
// a machine with no sensors, except a GPS receiver when the environment variable
// LANTEBEX_GPS_NMEA names a file of NMEA sentences (one a line). That receiver reads the file from
// its start while someone listens for its data, then waits for more lines as a receiver waits for
// the next fix, and reports each line as one data report. No sensor ever arrives later; the sensor
// classes only give the members the callers use.
using System;
using System.IO;
using SAL.Sensors.Location;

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
        /// The attached sensors of the type: the GPS receiver fed from LANTEBEX_GPS_NMEA, if that
        /// file is there, else none.
        /// </summary>
        public static Sensor[] GetSensorsByType(Guid sensorType)
        {
            string tNmeaFile = Environment.GetEnvironmentVariable("LANTEBEX_GPS_NMEA");
            if (sensorType == SensorTypes.LocationGps && !string.IsNullOrEmpty(tNmeaFile) && File.Exists(tNmeaFile))
            {
                return new Sensor[] { new GpsSensor(tNmeaFile) };
            }
            return new Sensor[0];
        }
    }

    public class Sensor
    {
        public Guid TypeID { get; protected set; }
        public Guid SensorID { get; protected set; }
        public SensorState State { get; protected set; }

        private SensorDataUpdatedEventHandler _dataUpdated;

#pragma warning disable 67
        public event SensorStateChangedEventHandler StateChanged;
        public event SensorLeaveEventHandler SensorLeave;
#pragma warning restore 67

        /// <summary>
        /// The device delivers data while someone listens: from the first handler added until
        /// the last is removed.
        /// </summary>
        public event SensorDataUpdatedEventHandler DataUpdated
        {
            add
            {
                bool tFirst = _dataUpdated == null;
                _dataUpdated += value;
                if (tFirst)
                {
                    StartReports();
                }
            }
            remove
            {
                _dataUpdated -= value;
                if (_dataUpdated == null)
                {
                    StopReports();
                }
            }
        }

        protected virtual void StartReports()
        {
        }

        protected virtual void StopReports()
        {
        }

        protected void OnDataUpdated(SensorDataReport dataReport)
        {
            SensorDataUpdatedEventHandler tHandler = _dataUpdated;
            if (tHandler != null)
            {
                tHandler(this, dataReport);
            }
        }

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
