// Stand-in for the Windows sensor platform wrapper (SAL): the sensor classes GuGps and
// GuSeneor cast to, with only the members they read. Only the GPS receiver is ever made here,
// fed from a file of NMEA sentences (see SensorManager).
using System;
using System.IO;
using System.Threading;

namespace SAL.Sensors.Location
{
    public class GpsSensor : Sensor
    {
        private readonly string _nmeaFile;
        private volatile bool _reporting;

        internal GpsSensor(string nmeaFile)
        {
            _nmeaFile = nmeaFile;
            TypeID = SensorTypes.LocationGps;
            SensorID = Guid.NewGuid();
            State = SensorState.Ready;
        }

        protected override void StartReports()
        {
            _reporting = true;
            Thread tReader = new Thread(ReadSentences);
            tReader.IsBackground = true;
            tReader.Start();
        }

        protected override void StopReports()
        {
            _reporting = false;
        }

        private void ReadSentences()
        {
            // A receiver sends its first sentences about a second after it starts, as real ones do;
            // the listener that started it subscribes its own handlers in that time.
            Thread.Sleep(1000);
            using (StreamReader tReader = new StreamReader(new FileStream(_nmeaFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (_reporting)
                {
                    string tLine = tReader.ReadLine();
                    if (tLine == null)
                    {
                        Thread.Sleep(200);
                    }
                    else if (_reporting)
                    {
                        OnDataUpdated(new GpsSensorDataReport(tLine));
                    }
                }
            }
        }
    }

    public class GpsSensorDataReport : SensorDataReport
    {
        internal GpsSensorDataReport(string nmeaSentences)
        {
            NmeaSentences = nmeaSentences;
        }

        public string NmeaSentences { get; protected set; }
    }
}

namespace SAL.Sensors.Light
{
    public class AmbientLightSensor : Sensor
    {
    }
}

namespace SAL.Sensors.Motion
{
    public class Accelerometer3D : Sensor
    {
    }

    public class Accelerometer3DReport : SensorDataReport
    {
        public float AxisX_G { get; protected set; }
        public float AxisY_G { get; protected set; }
        public float AxisZ_G { get; protected set; }
    }
}
