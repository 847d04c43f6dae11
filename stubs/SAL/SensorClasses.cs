// Stand-in for the Windows sensor platform wrapper (SAL): the sensor classes 011 GuGps and
// GuSeneor cast to, with only the members they read. No device makes them here.
namespace SAL.Sensors.Location
{
    public class GpsSensor : Sensor
    {
    }

    public class GpsSensorDataReport : SensorDataReport
    {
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
