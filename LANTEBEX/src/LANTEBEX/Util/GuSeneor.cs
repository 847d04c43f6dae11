/*
 * Wraps the Windows sensor platform's ambient light sensor and 3-axis accelerometer and turns
 * accelerometer readings into screen orientation events. The constructor binds the first sensor of
 * each type and hooks arrival, data and departure callbacks. Sensor callbacks only store the
 * newest g values under a lock and signal an event. A background worker started by
 * AutoRotationStart smooths those values, classifies the orientation and raises AutoRotated.
 * Start, stop and terminate requests reach that worker only through wait handles, and Dispose ends
 * it by setting the terminate handle and joining.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SAL.Sensors;
using SAL.Sensors.Light;
using SAL.Sensors.Motion;
using SAL.Internal;

namespace LANTEBEX.Util
{
    /// <summary>
    /// In Windows 7 use Microsoft Windows Sensor Platform SAL.
    /// </summary>
    public class GuSeneor : IDisposable
    {
        #region delegate and enum.
        /// <summary>
        /// delegate and enum.
        /// </summary>
        public delegate void AutoRotationHandler(Orientation newState);

        /// <summary>
        /// Numeric values are the ones the classifier assigns and that AutoRotated passes to
        /// handlers; Unknown is only the reset value used before a reading crosses a threshold.
        /// </summary>
        public enum Orientation
        {
            Unknown = -1,
            Landscape = 0,
            Portrait = 1,
            LandscapeFlipped = 2,
            PortraitFlipped = 3,
        }

        /// <summary>
        /// Gate checked by the data callback: only while it is Start do new readings wake the
        /// worker.
        /// </summary>
        enum RotateCtrl
        {
            Stop = 0,
            Start = 1,
        }

        #endregion

        #region private member.

        /// <summary>
        /// Event log source name used for every EventLog.WriteEntry call in this class.
        /// </summary>
        const string GuSALName = "GuSAL";
        /// <summary>
        /// Worker wait timeout in milliseconds while an accelerometer is bound; SLOWER_PERIOD
        /// replaces it while the worker is retrying to bind one.
        /// </summary>
        const int NORMAL_PERIOD = 2000;
        const int SLOWER_PERIOD = 6000;
        /// <summary>
        /// Capacity of _diagEventLogPool; InnerLogEvent drops the oldest entry once this many are
        /// queued.
        /// </summary>
        const int MAXLOGCOUNT = 10;

        /// <summary>
        /// Backing delegates for the three public events; their add and remove accessors update
        /// them with compare-and-swap loops rather than a lock.
        /// </summary>
        AutoRotationHandler autoRotationHandler;
        EventHandler dbgDataLogHandler;
        EventHandler acc3dSettingResumeHandler;

        bool _disposed = false;

        string _alsMfgName = "";
        AmbientLightSensor _als = null;
        /// <summary>
        /// Changes only when the external tool reports success, so it reflects the last confirmed
        /// interrupt setting.
        /// </summary>
        bool _alsInterruptDisabled = false;

        Accelerometer3D _acc3d = null;
        /// <summary>
        /// Latest raw X, Y, Z reading in g, written by the data callback under _rotateMutex and
        /// read by the worker.
        /// </summary>
        readonly float[] _acc3d_G = new float[3];
        /// <summary>
        /// Running average of readings that the orientation thresholds are tested against; reseeded
        /// from a fresh reading whenever the accelerometer is bound or rotation is started.
        /// </summary>
        readonly float[] _weightAvg_G = new float[3];

        /// <summary>
        /// Rotation computation varialbes.
        /// </summary>
        Thread _rotationThread = null;

        /// <summary>
        /// Lock taken by the data callback while it writes _acc3d_G.
        /// </summary>
        object _rotateMutex = new object();
        Orientation _currentOrientation = Orientation.Unknown;
        /// <summary>
        /// Timeout passed to WaitHandle.WaitAny; the timeout branch switches it between
        /// NORMAL_PERIOD and SLOWER_PERIOD.
        /// </summary>
        int _rotateCheckPeriod = NORMAL_PERIOD; // milliseconds = 2s
        /// <summary>
        /// The start and stop requests are auto-reset, so each Set wakes the worker once.
        /// </summary>
        AutoResetEvent _rotateStart = new AutoResetEvent(false);
        AutoResetEvent _rotateStop = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset so that once Dispose sets it, it stays signalled until the worker sees it.
        /// </summary>
        ManualResetEvent _rotateTerminate = new ManualResetEvent(false);
        /// <summary>
        /// Manual-reset; stays set until the worker has processed the reading, so several callbacks
        /// in a row collapse into one evaluation.
        /// </summary>
        ManualResetEvent _accelDataChanged = new ManualResetEvent(false);
        /// <summary>
        /// Written by AutoRotationStart and by the worker, read by the data callback on the
        /// sensor's thread.
        /// </summary>
        RotateCtrl _rotateCtrl = RotateCtrl.Stop;
        /// <summary>
        /// True only while DiagnosticAuxRotateState drains the queue, telling InnerLogEvent not to
        /// enqueue during the drain.
        /// </summary>
        bool _bDiagTriggered = false;

        //For diagnostic
        Queue<string> _diagEventLogPool = new Queue<string>();
        /// <summary>
        /// Used for the hourly uptime message; reset on each start request.
        /// </summary>
        DateTime _lastStartTime = DateTime.Now;
        /// <summary>
        /// Milliseconds of timeout waits counted while an accelerometer is bound; 3600000 divided
        /// by the 2000 ms period is 1800 timeouts, about one hour.
        /// </summary>
        long _timeTicks = 0;

        #endregion

        #region public interface.

        /// <summary>
        /// ctor
        /// </summary>
        public GuSeneor()
        {
            // Subscribing to arrivals before probing lets a sensor that shows up later still be
            // bound. A failure is only logged, so the object is still built, possibly with no
            // sensors bound.
            try
            {
                SensorManager.SensorEnter += new SensorEnterEventHandler(SensorManager_SensorEnter);
                InitAls();
                InitAcceleroMeter();
            }
            catch (COMException exc)
            {
                int errCode = exc.ErrorCode;
                EventLog.WriteEntry(GuSALName, "GuSAL(GuSensor):" + exc.Message);
            }
            catch (Exception exc)
            {
                EventLog.WriteEntry(GuSALName, "GuSAL(GuSensor):" + exc.Message);
            }
        }

        /// <summary>
        /// Runs when the platform reports a new sensor, and rebinds only when an accelerometer
        /// arrives and none is bound, for example after Accel3D_OnLeaveHandler cleared _acc3d.
        /// </summary>
        void SensorManager_SensorEnter(Sensor sensor, SensorState state)
        {
            if ((sensor.TypeID == SensorTypes.Accelerometer3d) && (_acc3d == null))
            {
                InitAcceleroMeter();
                if (acc3dSettingResumeHandler != null)
                {
                    // Tells subscribers the accelerometer came back so they can reapply their
                    // settings; the sender and the arguments are both null.
                    acc3dSettingResumeHandler(null, null);
                }
            }
        }

        /// <summary>
        /// Binds the first ambient light sensor the platform lists and caches its manufacturer
        /// string; with none present, _als stays null and the name stays empty.
        /// </summary>
        void InitAls()
        {
            Sensor[] sensorArray = null;
            sensorArray = SensorManager.GetSensorsByType(SensorTypes.AmbientLight);

            if (sensorArray != null && sensorArray.Length > 0)
            {
                // Only the first sensor of the array is used; any other ambient light sensors are
                // ignored.
                _als = (AmbientLightSensor)sensorArray[0];
                _alsMfgName = (string)_als.GetProperty(SensorPropertyKeys.SENSOR_PROPERTY_MANUFACTURER);
            }
        }

        /// <summary>
        /// Runs the helper tool in the STMLibs folder beside this assembly to switch the light
        /// sensor interrupt, and reports success only when the tool exits with code 0. Any
        /// exception, such as a missing tool, makes it return false.
        /// </summary>
        bool DisableSTMLightSensorInterrupt(bool disable)
        {
            bool Success = false;
            try
            {
                // The tool path is built from the folder of the running assembly, not from the
                // process's current directory.
                string thispath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                System.Diagnostics.Process extProcess = new System.Diagnostics.Process();
                extProcess.StartInfo.FileName = thispath + "\\STMLibs\\STMicroSensorHubTool.exe";
                extProcess.StartInfo.WorkingDirectory = thispath + "\\STMLibs";
                // For example, disable = true gives the arguments "/als_cal -interrupt -disable".
                extProcess.StartInfo.Arguments = "/als_cal -interrupt -" + (disable ? "disable" : "enable");
                extProcess.StartInfo.UseShellExecute = false;
                extProcess.StartInfo.RedirectStandardOutput = true;
                extProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                extProcess.StartInfo.CreateNoWindow = true;
                extProcess.Start();
                // Reading all of standard output before WaitForExit keeps the child from blocking
                // on a full output pipe.
                string str = extProcess.StandardOutput.ReadToEnd();
                extProcess.WaitForExit();
                // Success rests only on the exit code; the captured output is passed to the debug
                // log and not parsed.
                if (extProcess.ExitCode == 0)
                {
                    Success = true;
                }
                if (dbgDataLogHandler != null)
                {
                    string logMsg = "ALS:(" + _alsMfgName + ") LightSensor interrupt disable:" + disable.ToString() + "(" + str + ")";
                    dbgDataLogHandler(logMsg, new EventArgs());
                }
            }
            catch (Exception)
            {
            }            
            return Success;            
        }

        void DisableLightSensorInterrupt(bool disable)
        {
            // The tool is tried only when the cached manufacturer name contains "STM"; for any
            // other sensor, or with no sensor bound, the request does nothing and the flag keeps
            // its old value.
            if ((_alsMfgName.Contains("STM")) && DisableSTMLightSensorInterrupt(disable))
            {
                _alsInterruptDisabled = disable;
            }
        }

        /// <summary>
        /// Reading it gives the last confirmed state, which can differ from the value just assigned
        /// if the tool failed.
        /// </summary>
        public bool DisableLightSensorINT
        {
            get
            {
                return _alsInterruptDisabled;
            }
            set
            {
                bool disable = value;
                DisableLightSensorInterrupt(disable);
            }
        }

        /// <summary>
        /// Binds the first accelerometer found, seeds both the raw and the averaged vectors from
        /// one immediate report, and subscribes to its data and departure callbacks. When none is
        /// found and none was bound before, it leaves everything unchanged.
        /// </summary>
        void InitAcceleroMeter()
        {
            Sensor[] sensorArray = null;         
            sensorArray = SensorManager.GetSensorsByType(SensorTypes.Accelerometer3d);
            
            if (sensorArray != null && sensorArray.Length > 0)
            {
                _acc3d = (Accelerometer3D)sensorArray[0];
            }

            if (_acc3d != null)
            {
                // Reads one report synchronously so orientation starts from the current pose
                // rather than from zeros.
                Accelerometer3DReport report = (Accelerometer3DReport)_acc3d.GetDataReport();
                _acc3d_G[0] = report.AxisX_G;
                _acc3d_G[1] = report.AxisY_G;
                _acc3d_G[2] = report.AxisZ_G;

                // Copying the raw reading into the average means the first smoothing step averages
                // like with like.
                Array.Copy(_acc3d_G, _weightAvg_G, _weightAvg_G.Length);
                // The departure handler unhooks both subscriptions and clears _acc3d, so rebinding
                // can happen later from SensorEnter or from the worker's timeout branch.
                _acc3d.DataUpdated += new SensorDataUpdatedEventHandler(Accel3D_DataUpdated);
                _acc3d.SensorLeave += new SensorLeaveEventHandler(Accel3D_OnLeaveHandler);
                                
                string logMsg = "ACC3D:" + _acc3d.SensorID.ToString();
                EventLog.WriteEntry(GuSALName, logMsg);
                if (dbgDataLogHandler != null)
                {
                    dbgDataLogHandler(logMsg, new EventArgs());
                }
            }
        }

        /// <summary>
        /// dtor
        /// </summary>
        ~GuSeneor()
        {
            // The finalizer passes false, so it does not touch the worker thread or the sensor
            // references.
            Dispose(false);
        }

        /// <summary>
        /// IDispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released everything, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose resource
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls harmless, and AutoRotationStart and AutoRotationStop
            // check it so no request is sent after disposal.
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    // Dispose managed resources.
                    if (_rotationThread != null)
                    {
                        // Setting terminate makes the worker reach case 3 and return; Join then
                        // blocks until it has.
                        _rotateTerminate.Set();
                        _rotationThread.Join();

                        if (_rotationThread.ThreadState != System.Threading.ThreadState.Stopped)
                        {
                            _rotationThread.Abort();
                        }
                    }

                    // Clearing the references stops later calls here from using the sensors; the
                    // sensor platform's event subscriptions are not removed.
                    _als = null;
                    _acc3d = null;
                }
            }
        }

        /// <summary>
        /// Determine if ambient light sensor is supported in host system.
        /// </summary>
        public static bool IsAmbientLightSupport()
        {
            bool bSupported = false;

            // Returns false without touching the sensor platform when CoreHelpers reports a system
            // other than Windows 7.
            if (!CoreHelpers.RunningOnWin7)
            {
                return false;
            }

            try
            {                
                Sensor[] sensorArray = SensorManager.GetSensorsByType(SensorTypes.AmbientLight);

                if (sensorArray != null && sensorArray.Length > 0)
                {
                    bSupported = true;
                }
                else
                {
                    // An empty result is turned into an exception so the same catch logs it; the
                    // method still returns false. Exceptions of other types are not caught here.
                    throw new SensorPlatformException(
                        "No AmbientLightSensor exist.",
                        unchecked((int)0x80070490)
                        );
                }
            }
            catch (COMException exc)
            {
                int errCode = exc.ErrorCode;
                EventLog.WriteEntry(GuSALName, "COMEX(ALS):" + exc.Message);
            }
            catch (SensorPlatformException exc)
            {
                int errCode = exc.ErrorCode;
                EventLog.WriteEntry(GuSALName, "SPEX(ALS):" + exc.Message);
            }

            // True only when at least one ambient light sensor was listed.
            return bSupported;
        }

        /// <summary>
        /// The single object parameter fits a timer or thread-pool callback; the probe's result is
        /// discarded, so only its event log entries remain.
        /// </summary>
        public static void NullSensorEnumerated(object state)
        {
            Is3AxisAcceleroMeterSupport();
        }

        /// <summary>
        /// Determine if 3-axis accelerometer sensor is supported in host system.
        /// </summary>
        public static bool Is3AxisAcceleroMeterSupport()
        {
            // Same probe as IsAmbientLightSupport, applied to 3-axis accelerometers.
            bool bSupported = false;            

            if (!CoreHelpers.RunningOnWin7)
            {
                return false;
            }

            try
            {
                Sensor[] sensorArray = SensorManager.GetSensorsByType(SensorTypes.Accelerometer3d);

                if (sensorArray != null && sensorArray.Length > 0)
                {
                    bSupported = true;
                }
                else
                {
                    throw new SensorPlatformException(
                        "No 3 Axis AcceleroMeter Sensor exist.",
                        unchecked((int)0x80070490)
                        );
                }
            }
            catch (COMException exc)
            {
                int errCode = exc.ErrorCode;
                EventLog.WriteEntry(GuSALName, "COMEX(ACC3d):" + exc.Message);
            }
            catch (SensorPlatformException exc)
            {
                int errCode = exc.ErrorCode;
                EventLog.WriteEntry(GuSALName, "SPEX(ACC3d)" + exc.Message);
            }

            return bSupported;
        }

        /// <summary>
        /// Report reported data.
        /// </summary>
        void Accel3D_DataUpdated(Sensor sensor, SensorDataReport dataReport)
        {
            // Runs on the sensor platform's thread. It only records the reading and signals the
            // worker, so classification never runs on this thread.
            Accelerometer3DReport report = (Accelerometer3DReport)dataReport;
 			bool lockTkn = false;
            try
            {
                // handle acc values.
                System.Threading.Monitor.Enter(this._rotateMutex, ref lockTkn);
                this._acc3d_G[0] = report.AxisX_G;
                this._acc3d_G[1] = report.AxisY_G;
                this._acc3d_G[2] = report.AxisZ_G;
            }
            finally
            {
                if (lockTkn) System.Threading.Monitor.Exit(this._rotateMutex);
            }

            // make the rotate thread do the job of evaluating acc data.
            //  to keep this(winforms) thread releasing ASAP.
            if (this._rotateCtrl == RotateCtrl.Start)
            {
                // While rotation is stopped, readings are still stored but the worker is not
                // woken; the next start request reseeds from a fresh report anyway.
                this._accelDataChanged.Set();
            }
            
            if (dbgDataLogHandler != null)
            {
                // The debug handlers receive the live reading array itself as the sender, not a
                // copy.
                dbgDataLogHandler(this._acc3d_G, new EventArgs());
            }
        }

        /// <summary>
        /// Called when the bound accelerometer goes away. It removes both subscriptions and clears
        /// _acc3d, which later makes the worker's timeout branch retry binding.
        /// </summary>
        void Accel3D_OnLeaveHandler(Sensor sensor, Guid sensorID)
        {
            string logMsg = "Sensor leave(" + sensorID.ToString() + ")";
            EventLog.WriteEntry(GuSALName, logMsg);
            if (dbgDataLogHandler != null)
            {
                dbgDataLogHandler(logMsg, new EventArgs());
            }

            // Removing with a new delegate instance works because delegate equality compares the
            // target and the method.
            _acc3d.DataUpdated -= new SensorDataUpdatedEventHandler(Accel3D_DataUpdated);
            _acc3d.SensorLeave -= new SensorLeaveEventHandler(Accel3D_OnLeaveHandler);

            // A null _acc3d is what SensorManager_SensorEnter and the worker's timeout branch both
            // test before rebinding.
            _acc3d = null;
        }

        /// <summary>
        /// Worker loop: waits on four handles with a timeout and acts on whichever fires. It
        /// handles new data, stop, start, terminate, and on timeout it either retries binding the
        /// sensor or counts uptime. Any exception ends the loop and is logged, and the thread
        /// exits.
        /// </summary>
        void RotationLogicFunction()
        {
            try
            {
                // Gives the uptime message a base time even before the first start request.
                _lastStartTime = DateTime.Now;
                EventLog.WriteEntry(GuSALName, "Rotation logic start");

                bool bRunning = true;
                while (bRunning)
                {
                    int evtIdx;
                    Orientation newState;

                    // A new handle array is built on every pass. When several handles are set,
                    // WaitAny returns the lowest index, so pending data is evaluated before a
                    // stop, start or terminate in the same pass.
                    evtIdx = WaitHandle.WaitAny(new WaitHandle[] {
						this._accelDataChanged, this._rotateStop, this._rotateStart, this._rotateTerminate
					}, this._rotateCheckPeriod);

                    // Indexes 0 to 3 follow the order of the array above; 258 is the value WaitAny
                    // returns on timeout (WaitHandle.WaitTimeout).
                    switch (evtIdx)
                    {
                        case 0: //_acc3d changed!
                            // Each axis is averaged with the newest reading, halving the weight of
                            // older samples. For example, Y at -0.6 and a reading of -1.0 gives
                            // -0.8, which does not pass the strict < -0.8 test; a second -1.0
                            // gives -0.9, which selects Landscape if |X| < 0.3. When no rule
                            // matches, the previous orientation is kept; Z is only logged.
                            newState = this._currentOrientation;
                            // handle acc value
                            this._weightAvg_G[0] = (this._weightAvg_G[0] + this._acc3d_G[0]) / 2;
                            this._weightAvg_G[1] = (this._weightAvg_G[1] + this._acc3d_G[1]) / 2;
                            this._weightAvg_G[2] = (this._weightAvg_G[2] + this._acc3d_G[2]) / 2;

                            // update Orientation state only when greater than threshold.            
                            //  Landscape = 0,
                            if ((this._weightAvg_G[1] < -0.8f) &&
                                (Math.Abs(this._weightAvg_G[0]) < 0.3f))
                            {
                                newState = Orientation.Landscape;
                            }
                            //  Portrait = 1,
                            else if ((this._weightAvg_G[0] > 0.8f) &&
                                (Math.Abs(this._weightAvg_G[1]) < 0.3f))
                            {
                                newState = Orientation.Portrait;
                            }
                            //  LandsacpeFlipped = 2,
                            else if ((this._weightAvg_G[1] > 0.8f) &&
                                (Math.Abs(this._weightAvg_G[0]) < 0.3f))
                            {
                                newState = Orientation.LandscapeFlipped;
                            }
                            //  PortraitFlipped = 3,
                            else if ((this._weightAvg_G[0] < -0.8f) &&
                                (Math.Abs(this._weightAvg_G[1]) < 0.3f))
                            {
                                newState = Orientation.PortraitFlipped;
                            }

                            // Handlers fire only on a real change. After a start request, the
                            // orientation is Unknown, so the first reading that matches any rule
                            // is reported.
                            if ((autoRotationHandler != null) && (newState != this._currentOrientation))
                            {                                
                                InnerLogEvent(
                                    String.Format("AR new state:{0} [x:{1}, y:{2}, z:{3}]",
                                    newState.ToString(),
                                    this._weightAvg_G[0],
                                    this._weightAvg_G[1],
                                    this._weightAvg_G[2])
                                    );

                                autoRotationHandler(newState);
                            }

                            // The state is stored even without subscribers, so later subscribers
                            // are told only about changes from this point.
                            this._currentOrientation = newState;
                            // Cleared only after the reading is processed, so a callback arriving
                            // during processing can have its signal lost; its values are still
                            // used on the next evaluation.
                            this._accelDataChanged.Reset();
                            break;

                        case 1: //AutoRotationStop();
                            // Stop only closes the data gate; the thread keeps running and still
                            // handles timeouts, start and terminate.
                            this._rotateCtrl = RotateCtrl.Stop;                            
                            this._rotateStop.Reset();
                            InnerLogEvent("AR STOP called.");
                            break;

                        case 2: //AutoRotationStart();
                            // The gate is opened and the orientation forgotten, so the first
                            // classification after the restart is always reported when it matches
                            // a rule.
                            this._rotateCtrl = RotateCtrl.Start;
                            // Reseeding from a synchronous report, then signalling data, makes the
                            // next loop pass classify the current pose at once instead of waiting
                            // for the sensor's next update.
                            this._currentOrientation = Orientation.Unknown;
                                    
                            if (this._acc3d != null)
                            {
                                Accelerometer3DReport report = (Accelerometer3DReport)_acc3d.GetDataReport();
                                this._acc3d_G[0] = report.AxisX_G;
                                this._acc3d_G[1] = report.AxisY_G;
                                this._acc3d_G[2] = report.AxisZ_G;

                                Array.Copy(_acc3d_G, _weightAvg_G, _weightAvg_G.Length);
                                this._accelDataChanged.Set();
                            }

                            this._rotateStart.Reset();
                            this._lastStartTime = DateTime.Now;
                            InnerLogEvent("AR START called.");
                            break;

                        case 3: //_rotateTerminate
                            InnerLogEvent("AR going to terminate.");
                            return;

                        // On timeout, a missing sensor switches the wait to the 6 s period and
                        // tries to bind again; only a COMException from that attempt is caught
                        // here, and any other exception ends the worker.
                        case 258: //Timeout, try to re-init acc monitor.
                            if (this._acc3d == null)
                            {
                                // The slower period stays in effect until a timeout finds the
                                // sensor bound again.
                                this._rotateCheckPeriod = SLOWER_PERIOD;
                                try
                                {
                                    InnerLogEvent("AR: ACC3D is NULL, and trying re-init.");
                                    InitAcceleroMeter();
                                }
                                catch (COMException exc)
                                {
                                    if (dbgDataLogHandler != null)
                                    {
                                        string logMsg = exc.Message;
                                        dbgDataLogHandler(logMsg, new EventArgs());
                                    }
                                }
                            }
                            else
                            {
                                this._rotateCheckPeriod = NORMAL_PERIOD;
                                // Counts only timeouts with a bound sensor, so the hourly message
                                // reflects roughly an hour of quiet waiting, not wall-clock time.
                                _timeTicks += NORMAL_PERIOD;
                                // With 2000 ms steps the counter hits a multiple of 3600000 every
                                // 1800 timeouts, then resets.
                                if (_timeTicks % 3600000L == 0)
                                {
                                    _timeTicks = 0L;
                                    InnerLogEvent("AR: Thread had working " 
                                        + DateTime.Now.Subtract(_lastStartTime).ToString()
                                        + " after last started.");
                                }
                            }
                            break;

                        // Any index outside the cases above ends the loop and leads to the error
                        // entry below.
                        default:
                            bRunning = false;
                            break;
                    }
                    
                }


                // Reached only when the loop exits through the default branch; the terminate path
                // returns first and skips this entry.
                EventLog.WriteEntry(GuSALName, "Rotation logic unknown error");
            }
            catch (Exception exc)
            {
                // Exceptions from classification, reseeding or handlers end the thread; the
                // messages go to the debug handlers and the event log.
                if (dbgDataLogHandler != null)
                {
                    string logMsg = exc.Message;
                    dbgDataLogHandler(logMsg, new EventArgs());
                }

                EventLog.WriteEntry(GuSALName, "Rotation logic: " + exc.Message);

            }            
        }

        /// <summary>
        /// Creates the worker on the first call, only if an accelerometer is bound and CoreHelpers
        /// reports OS 6.1, then sends a start request. Later calls reuse the existing thread and
        /// only send the request.
        /// </summary>
        public void AutoRotationStart()
        {
            if (_disposed)
            {
                return ;
            }

            // If no accelerometer is bound at this point, no thread is made and the call does
            // nothing.
            if ((this._rotationThread == null) && (_acc3d != null) && 
                CoreHelpers.RunningAtOS6_1 )
            {                
                this._rotateCtrl = RotateCtrl.Start;
                this._rotationThread = new Thread(new ThreadStart(this.RotationLogicFunction));
                this._rotationThread.Name = "GuSensorAuxRotation";
                this._rotationThread.Start();
            }

            // The start request makes the worker run case 2, which resets the orientation and
            // reseeds the average.
            if (this._rotationThread != null)
            {
                this._rotateStart.Set();
            }
        }

        /// <summary>
        /// Sends a stop request to an existing worker; with no thread, or after Dispose, it returns
        /// at once.
        /// </summary>
        public void AutoRotationStop()
        {
            if (_disposed)
            {
                return;
            }

            if (this._rotationThread == null)
            {
                return;
            }

            // Auto-reset handle: one Set produces one stop pass in the worker.
            _rotateStop.Set();
        }
        
        #endregion

        #region auxillary functions.

        /// <summary>
        /// Raised on the worker thread with the new orientation, so handlers must marshal to a UI
        /// thread themselves.
        /// </summary>
        public event AutoRotationHandler AutoRotated
        {
            add
            {
                // Retries Delegate.Combine until CompareExchange confirms no other thread replaced
                // the delegate between the read and the write.
                AutoRotationHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.autoRotationHandler;
                    newHandler = (AutoRotationHandler)Delegate.Combine(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.autoRotationHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                AutoRotationHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.autoRotationHandler;
                    newHandler = (AutoRotationHandler)Delegate.Remove(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.autoRotationHandler, newHandler, oldHandler) != oldHandler);
            }
        }

        /// <summary>
        /// Handlers receive a string or the raw reading array as the sender, with empty EventArgs.
        /// </summary>
        public event EventHandler DbgDataLog
        {
            add
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.dbgDataLogHandler;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.dbgDataLogHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.dbgDataLogHandler;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.dbgDataLogHandler, newHandler, oldHandler) != oldHandler);
            }
        }

        /// <summary>
        /// Raised from SensorManager_SensorEnter after an accelerometer is rebound, with a null
        /// sender and null arguments.
        /// </summary>
        public event EventHandler Acc3DResumeSetting
        {
            add
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.acc3dSettingResumeHandler;
                    newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.acc3dSettingResumeHandler, newHandler, oldHandler) != oldHandler);
            }
            remove
            {
                EventHandler oldHandler, newHandler;
                do
                {
                    oldHandler = this.acc3dSettingResumeHandler;
                    newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
                }
                while (Interlocked.CompareExchange(ref this.acc3dSettingResumeHandler, newHandler, oldHandler) != oldHandler);
            }
        }

        public bool IsDisposed
        {
            get
            {
                return _disposed;
            }
        }

        /// <summary>
        /// Writes a snapshot of the worker thread's name, id, liveness and state, followed by the
        /// queued recent events, to the event log and the debug handlers. The queue is emptied in
        /// the process.
        /// </summary>
        public void DiagnosticAuxRotateState()
        {
            string diagMsg = "none";

            // Setting the flag stops InnerLogEvent from adding to the queue while it is being
            // drained.
            if (!_bDiagTriggered)
            {
                _bDiagTriggered = true;
            }

            if (this._rotationThread != null)
            {
                diagMsg = String.Format("Thread:{0}, id:{1}, IsAlive:{2}, ThreadState:{3}\n",
                    this._rotationThread.Name,
                    this._rotationThread.ManagedThreadId,
                    this._rotationThread.IsAlive.ToString(),
                    this._rotationThread.ThreadState.ToString());                
            }
            else
            {
                diagMsg = "Thread not exist.\n";
            }

            // Dequeues everything, oldest first, so each logged event appears in only one report.
            if (_diagEventLogPool.Count > 0)
            {
                diagMsg += "Recently logged event:\n";
                do
                {
                    diagMsg += _diagEventLogPool.Dequeue() + "\n";
                } while (_diagEventLogPool.Count > 0);
            }

            // Queueing resumes once the drain is done.
            _bDiagTriggered = false;

            EventLog.WriteEntry(GuSALName, "Component Diagnostic: " + diagMsg);

            if (dbgDataLogHandler != null)
            {
                dbgDataLogHandler(diagMsg, new EventArgs());
            }
        }
        
        #endregion

        #region inner functions.
        
        /// <summary>
        /// Records a message in the fixed-size recent-event queue with a date and millisecond
        /// timestamp, then forwards it unchanged to the debug handlers.
        /// </summary>
        void InnerLogEvent(string msg)
        {
            if (!_bDiagTriggered)
            {
                DateTime dt = DateTime.Now;
                // At capacity the oldest entry is dropped first, so at most MAXLOGCOUNT (10)
                // entries are kept.
                if (_diagEventLogPool.Count == MAXLOGCOUNT)
                {                                
                    _diagEventLogPool.Dequeue();
                }
                _diagEventLogPool.Enqueue(
                    String.Format(
                    "[{0},{1}] : {2}",
                    dt.ToString("yyyy-MM-dd"), dt.ToString("HH:mm:ss.fff"), msg)
                    );
            }

            if (dbgDataLogHandler != null)
            {
                dbgDataLogHandler(msg, new EventArgs());
            }
        }
        #endregion
    }
}
