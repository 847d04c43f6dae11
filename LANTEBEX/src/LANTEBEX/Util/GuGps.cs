/*
 * Wraps the first location GPS sensor that SensorManager reports, keeps a simplified three-value
 * state for it and relays its events to subscribers. The constructor subscribes to
 * SensorManager.SensorEnter and then calls InitGps, which takes sensors[0], hooks its
 * StateChanged, DataUpdated and SensorLeave handlers and maps its current state. On SensorLeave,
 * DeInit unhooks the sensor and resets both states. A later GPS SensorEnter re-runs InitGps while
 * no sensor is held. Dispose unhooks SensorEnter and, when disposing, releases the sensor.
 */
using System;
using SAL.Sensors;
using SAL.Sensors.Location;
using SAL.Internal;

namespace LANTEBEX.Util
{
    public class GuGps
    {
        /// <summary>
        /// Collapses SensorState into three values: NoData gives Acquiring, Ready gives Acquired,
        /// and every other state gives NotAvailable.
        /// </summary>
        public enum GpsState
        {
            NotAvailable,
            Acquired,
            Acquiring
        }

        public event EventHandler SensorStateChanged;
        /// <summary>
        /// Handlers receive the NMEA sentence string as the sender argument, with empty EventArgs.
        /// </summary>
        public event EventHandler NmeaSentences;

        private bool _disposed;
        private GpsSensor _geoGps;
        private GpsState _gpsState;
        /// <summary>
        /// Raw sensor state, kept alongside the mapped _gpsState and reset to NotAvailable by
        /// DeInit.
        /// </summary>
        private SensorState _state = SensorState.NotAvailable;

        public static bool IsGpsSensorExist()
        {
            bool bGps = false;

            // Returns false without querying any sensors when CoreHelpers.RunningOnWin7 is false.
            if (!CoreHelpers.RunningOnWin7)
                return bGps;

            // A COMException or SensorPlatformException from the query leaves the result false;
            // other exceptions propagate to the caller.
            try
            {
                Sensor[] sensors = SensorManager.GetSensorsByType(SensorTypes.LocationGps);
                if (sensors != null && sensors.Length > 0)
                {
                    bGps = true;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Int32 errCode = ex.ErrorCode;
            }
            catch (SensorPlatformException ex)
            {
                Int32 errCode = ex.ErrorCode;
            }

            return bGps;
        }

        public GpsState State
        {
            get { return _gpsState; }
        }

        /// <summary>
        /// True only between a successful InitGps and the next DeInit.
        /// </summary>
        public bool IsSensorExist
        {
            get
            {
                if (_geoGps == null)
                    return false;

                return true;
            }
        }

        public GuGps()
        {
            // Any exception is swallowed, so construction still succeeds with no sensor held, and
            // a later SensorEnter can supply one.
            try
            {
                //GPS SENSOR
                SensorManager.SensorEnter += new SensorEnterEventHandler(SensorManager_SensorEnter);
                InitGps();
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                Int32 errCode = ex.ErrorCode;
            }
            catch { } //no UI here 
        }

        void SensorManager_SensorEnter(Sensor sensor, SensorState state)
        {
            if (sensor.TypeID == SensorTypes.LocationGps)
            {
                // Only one sensor is adopted at a time; GPS sensors entering while one is held are
                // ignored.
                if (_geoGps == null)
                {
                    InitGps();
                    if (this.SensorStateChanged != null)
                        this.SensorStateChanged(this, new EventArgs());
                }
            }
        }

        void InitGps()
        {
            Sensor[] sensors = SensorManager.GetSensorsByType(SensorTypes.LocationGps);
            if (sensors != null && sensors.Length > 0)
            {
                // Only the first sensor returned is used, and it is cast to GpsSensor.
                _geoGps = (GpsSensor)sensors[0];
                _geoGps.StateChanged +=new SensorStateChangedEventHandler(_geoGps_StateChanged);
                _geoGps.DataUpdated += new SensorDataUpdatedEventHandler(_geoGps_DataUpdated);
                _geoGps.SensorLeave += new SensorLeaveEventHandler(_geoGps_SensorLeave);

                _state = _geoGps.State;
                // Defaults to NotAvailable, so an initial state such as Initializing or Error maps
                // to NotAvailable.
                _gpsState = GpsState.NotAvailable;
                if (_state == SensorState.NoData)
                    _gpsState = GpsState.Acquiring;
                else if (_state == SensorState.Ready)
                    _gpsState = GpsState.Acquired;
            }
        }

        void DeInit()
        {
            // The null check lets DeInit be called repeatedly. Removing the handlers stops the
            // released sensor from calling back into this object.
            if(_geoGps != null)
            {
                _geoGps.StateChanged -=new SensorStateChangedEventHandler(_geoGps_StateChanged);
                _geoGps.DataUpdated -= new SensorDataUpdatedEventHandler(_geoGps_DataUpdated);
                _geoGps.SensorLeave -= new SensorLeaveEventHandler(_geoGps_SensorLeave);
                _geoGps = null;

                _state = SensorState.NotAvailable;
                _gpsState = GpsState.NotAvailable;
            }
        }

        void _geoGps_SensorLeave(Sensor sensor, Guid sensorID)
        {
            // After DeInit, IsSensorExist is false, which lets the next GPS SensorEnter re-adopt a
            // sensor.
            DeInit();
            if (this.SensorStateChanged != null)
                this.SensorStateChanged(this, new EventArgs());
        }

        void _geoGps_EventReceived(Sensor sensor, Guid eventID, SensorDataReport dataReport)
        {
            
        }

        void _geoGps_DataUpdated(Sensor sensor, SensorDataReport dataReport)
        {
            GpsSensorDataReport dr = dataReport as GpsSensorDataReport;
            // Reads the NMEA text from the GPS-specific report.
            string data = dr.NmeaSentences;
            if (this.NmeaSentences != null)
                this.NmeaSentences(data, new EventArgs());
        }

        void _geoGps_StateChanged(Sensor sensor, SensorState state)
        {
            // The raw state is stored first. A state not listed in the switch leaves _gpsState
            // unchanged, but SensorStateChanged still fires.
            _state = state;

            switch (state)
            {
                case SensorState.AccessDenied:
                    _gpsState = GpsState.NotAvailable;
                    break;
                case SensorState.Error:
                    _gpsState = GpsState.NotAvailable;
                    break;
                case SensorState.Initializing:
                    _gpsState = GpsState.NotAvailable;
                    break;
                case SensorState.NoData:
                    _gpsState = GpsState.Acquiring;
                    break;
                case SensorState.NotAvailable:
                    _gpsState = GpsState.NotAvailable;
                    break;
                case SensorState.Ready:
                    _gpsState = GpsState.Acquired;
                    break;
            }
            if (this.SensorStateChanged != null)
                this.SensorStateChanged(this, new EventArgs());
        }

        ~GuGps()
        {
            Dispose();
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Setting _disposed before unhooking makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                _disposed = true;

                //GPS SENSOR
                SensorManager.SensorEnter -= new SensorEnterEventHandler(SensorManager_SensorEnter);

                // The sensor handlers are released only on the disposing path, while SensorEnter
                // is unhooked on both paths.
                if (disposing)
                {
                    DeInit();
                }
            }
        }
    }
}
