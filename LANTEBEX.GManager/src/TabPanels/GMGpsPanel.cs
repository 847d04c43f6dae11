/*
 * Shows live satellite-receiver data: date, time, position, altitude, fix status, a sky map,
 * per-constellation signal graphs and a rolling log of raw sentences. Data comes from one of two
 * sources. One is a sensor object (GuGps) that pushes NMEA text. The other is a serial port, found
 * by probing each port at three baud rates until a valid NMEA sentence arrives. Both sources feed
 * lines into one shared NmeaInterpreter, whose events update the controls after marshalling onto
 * the UI thread with Invoke. Static 0/1 flags record which constellations have reported
 * satellites; they choose the satellites-in-view text and where the GLONASS and BeiDou signal
 * boxes are placed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.GManager.Properties;
using LANTEBEX.GManager.Util;
using LANTEBEX.Util;
using LANTEBEX.WinAPI;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// The GMTabPanel overrides used here are ChangeLanguage, SetProgramFontName,
    /// Process_PageSelected and Process_PageDeselected.
    /// </summary>
    public class GMGpsPanel : GMTabPanel
    {
        #region Fields

        // ReSharper disable once UnusedField.Local
        private static int bRevOutPutStringStatus;

        // ReSharper disable InconsistentNaming
        private static int iBDSateCNT;
        private static int iGLSateCNT;
        /// <summary>
        /// iGPSateCNT, iGNSateCNT and iBDSateCNT act as 0/1 flags. interpreter_SatelliteReceived
        /// sets them to 1 for satellite types 0, 2 and 1, and only LegacyComStartProcess resets
        /// them to 0 when it opens the port. They are static, so every instance of the panel shares
        /// them.
        /// </summary>
        private static int iGPSateCNT;
        private static int iGNSateCNT;
        // ReSharper restore InconsistentNaming

        private static int iSatelliteType;
        /// <summary>
        /// These hold the latest satellites-in-view count for the "GP", "GL" and "BD" talkers, and
        /// keep it until the same talker reports again.
        /// </summary>
        private static int GP_SateInV;
        private static int GL_SateInV;
        private static int BD_SateInV;

        /// <summary>
        /// Both data paths call Parse on this single interpreter. ComPort_DataReceived calls it
        /// from the thread SerialPort uses for DataReceived, which is not the UI thread, so every
        /// handler below checks InvokeRequired.
        /// </summary>
        private readonly NmeaInterpreter interpreter = new NmeaInterpreter();

        /// <summary>
        /// Process_PageSelected sets this from a background task. Button_GPS_Click reads it to pick
        /// the sensor path over the serial path.
        /// </summary>
        private bool _bUseGpsSensor;
        /// <summary>
        /// A non-null value means the sensor connection is open; SensorViewProcess switches between
        /// null and a live instance.
        /// </summary>
        private GuGps _gpsSensor;
        private IContainer components;
        private Button Button_GPS;
        private Label Label_Header;
        private Label Txt_SelItem;
        private Label Item_Date;
        private Label Item_Time;
        private Label Item_Latitude;
        private Label Item_Longitude;
        private Label Item_Altitude;
        private Label Item_Satellite;
        private Label Item_Status;
        private Label Label_Date;
        private Label Label_Time;
        private Label Label_Latitude;
        private Label Label_Longitude;
        private Label Label_Altitude;
        private Label Label_Satellite;
        private Label Label_Status;
        private GMGroupBox GroupBox_Summary;
        private GMGroupBox Groupbox_MsgLog;
        private GMGroupBox GroupBox_Map;
        private GMGroupBox GroupBox_Signal;
        private ListBox ListBox_MsgLog;
        private SerialPort ComPort;
        private SatelliteGraph SateGraph;
        private SatelliteMap SateMap;
        private GMGroupBox GroupBoxGLONASS_Signal;
        private SatelliteGraph GLSateGraph;
        private GMGroupBox GroupBoxBeiDou_Signal;
        private SatelliteGraph BDSateGraph;
        private TextBox txtCOMRATE;
        private TextBox txtCOMPORT;

        #endregion

        #region Constructor

        public GMGpsPanel()
        {
            // The designer controls must exist before the font can be applied to them and before
            // any handler can touch them.
            InitializeComponent();

            SetProgramFontName(this, Program.FontName);

            // The interpreter handlers are attached once and stay attached for the panel's
            // lifetime, whichever data source is active.
            interpreter.FixLost += interpreter_FixLost;
            interpreter.FixObtained += interpreter_FixObtained;
            interpreter.DateTimeChanged += interpreter_DateTimeChanged;
            interpreter.LatitudeReceived += interpreter_LatitudeReceived;
            interpreter.LongitudeReceived += interpreter_LongitudeReceived;
            interpreter.SatelliteReceived += interpreter_SatelliteReceived;
            interpreter.SatellitesAllGPGSVReceived += interpreter_SatellitesAllGPGSVReceived;
            interpreter.SatellitesAllGLGSVReceived += interpreter_SatellitesAllGLGSVReceived;
            interpreter.SatellitesAllBDGSVReceived += interpreter_SatellitesAllBDGSVReceived;
            interpreter.EllipsoidHeightReceived += interpreter_EllipsoidHeightReceived;
            interpreter.SatellitesInViewReceived += interpreter_SatellitesInViewReceived;
            interpreter.FixedSatelliteReceived += interpreter_FixedSatelliteReceived;

            // PowerModeChanged is a static system event, so the handler can run on a thread other
            // than the UI thread.
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            VisibleChanged += GMGpsPanel_VisibleChanged;
        }
        
        /// <summary>
        /// Every time the panel becomes visible, it runs the page-selected logic, which includes
        /// sensor detection. Becoming hidden does not call the deselect logic.
        /// </summary>
        private void GMGpsPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                Process_PageSelected(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// The method walks the control tree by exact type, so a subclass of Panel or GMGroupBox
        /// does not match. Group boxes and plain Panels are searched recursively. A GMGroupBox also
        /// gets a new title font in the new family that keeps the old size, style and unit. Every
        /// other child passes the whole parent to the base method, once for each such child.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    var obj = c as GMGroupBox;
                    obj.TitleFont = new Font(fontName, obj.TitleFont.Size, obj.TitleFont.Style, obj.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        /// <summary>
        /// ChangeLanguage resets the button to its "open" caption whatever the connection state is.
        /// </summary>
        public override void ChangeLanguage()
        {
            Label_Header.Text = Strings.Tab_GPS;
            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            Button_GPS.Text = Strings.Gps_Btn_Open;
            GroupBox_Map.Text = Strings.Gps_Item_SateMap;
            GroupBox_Signal.Text = Strings.Gps_Item_Signal;
            GroupBoxBeiDou_Signal.Text = Strings.Gps_Item_BeiDou_Signal;
            GroupBoxGLONASS_Signal.Text = Strings.Gps_Item_GLONASS_Signal;
            Groupbox_MsgLog.Text = Strings.Gps_Txt_MsgLog;
            GroupBox_Summary.Text = Strings.Gps_Item_DataSummary;
            Item_Date.Text = Strings.Gps_Item_DataStamp;
            Item_Time.Text = Strings.Gps_Item_TimeStamp;
            Item_Latitude.Text = Strings.Gps_Item_Latitude;
            Item_Longitude.Text = Strings.Gps_Item_Longtitude;
            Item_Altitude.Text = Strings.Gps_Item_Altitude;
            Item_Satellite.Text = Strings.Gps_Item_NomOfSate;
            Item_Status.Text = Strings.Gps_Item_Status;

            base.ChangeLanguage();
        }

        /// <summary>
        /// IsGPSOpen reports only the serial port; an open sensor connection returns false here.
        /// </summary>
        public bool IsGPSOpen()
        {
            return ComPort.IsOpen;
        }

        /// <summary>
        /// GetDpiFactor returns the screen DPI as a ratio of 96. For example, at 144 DPI the factor
        /// is 1.5, so a layout value of 337 becomes (int)505.5 = 505. The layout coordinates used
        /// with it are written for 96 DPI.
        /// </summary>
        private PointF GetDpiFactor()
        {
            float dpiX = 0, dpiY = 0;
            float dpiReference = 96;
            Graphics g = CreateGraphics();
            try
            {
                dpiX = g.DpiX;
                dpiY = g.DpiY;
            }
            finally
            {
                g.Dispose();
            }
            return new PointF(dpiX / dpiReference, dpiY / dpiReference);
        }

        /// <summary>
        /// SensorViewProcess toggles the sensor connection. The handlers are detached before
        /// Dispose, so the disposed sensor no longer calls into the panel.
        /// </summary>
        private void SensorViewProcess()
        {
            if (_gpsSensor == null)
            {
                _gpsSensor = new GuGps();
                _gpsSensor.NmeaSentences += _gpsSensor_NmeaSentences;
                _gpsSensor.SensorStateChanged += _gpsSensor_SensorStateChanged;
                Button_GPS.Text = Strings.Gps_Btn_Close;
                Label_Status.Text = Strings.Gps_Status_Acquiring;
            }
            else
            {
                _gpsSensor.NmeaSentences -= _gpsSensor_NmeaSentences;
                _gpsSensor.SensorStateChanged -= _gpsSensor_SensorStateChanged;
                _gpsSensor.Dispose();
                _gpsSensor = null;
                Button_GPS.Text = Strings.Gps_Btn_Open;
                Label_Status.Text = Strings.Gps_Status_Inactive;
            }
        }

        /// <summary>
        /// The sender carries the raw NMEA text, not the event args. Each piece split on '\n' is
        /// parsed and then logged synchronously on the UI thread. An exception from parsing or from
        /// Invoke is caught and dropped, and the remaining pieces of that chunk are skipped.
        /// </summary>
        private void _gpsSensor_NmeaSentences(object sender, EventArgs e)
        {
            try
            {
                var str = sender as string;
                if (sender == null)
                {
                    return;
                }

                foreach (string sentence in str.Split('\n'))
                {
                    interpreter.Parse(sentence);
                    this.Invoke(new AddDataToMsgLogDelegate(AddDataToMessageLog), new object[] { sentence });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// With a detected sensor, the button toggles the sensor; otherwise it toggles the serial
        /// port. Both paths then recolour the button.
        /// </summary>
        private void Button_GPS_Click(object sender, EventArgs e)
        {
            if (_bUseGpsSensor)
            {
                SensorViewProcess();
                Sensor_UIupdated();
                return;
            }

            LegacyComStartProcess();
            Sensor_UIupdated();
        }

        /// <summary>
        /// The open branch blocks the UI thread while it probes ports. It resets the flags, graphs
        /// and labels, then tries every port at 4800, 9600 and 115200 baud until a valid sentence
        /// is read. The close branch detaches the handler and closes the port.
        /// </summary>
        private void LegacyComStartProcess()
        {
            var scale = GetDpiFactor();
            
            //Open GPS
            if (!ComPort.IsOpen)
            {
                //Init
                ListBox_MsgLog.Items.Clear();
                // Resetting this counter means the first seven lines after each open are again
                // kept out of the log by ComPort_DataReceived.
                bRevOutPutStringStatus = 0;
                iBDSateCNT = 0;
                iGLSateCNT = 0;
                iGPSateCNT = 0;
                iGNSateCNT = 0;
                iSatelliteType = 0;
                // The BeiDou and GLONASS boxes go back to their default DPI-scaled positions,
                // undoing any move made by the all-GSV handlers in an earlier session.
                GroupBoxBeiDou_Signal.Top = (int)(337*scale.Y);
                GroupBoxBeiDou_Signal.Left = (int)(13*scale.X);
                SateMap.ClearSatellites();
                SateGraph.ClearSatellites();
                GLSateGraph.ClearSatellites();
                BDSateGraph.ClearSatellites();
                SateMap.Refresh();
                SateGraph.Refresh();
                GLSateGraph.Refresh();
                BDSateGraph.Refresh();
                Label_Date.Text = @"---";
                Label_Time.Text = @"---";
                Label_Latitude.Text = @"---";
                Label_Longitude.Text = @"---";
                Label_Altitude.Text = @"---";
                Label_Satellite.Text = @"---";
                Label_Status.Text = @"---";
                GroupBoxBeiDou_Signal.Top = (int)(337 * scale.Y);
                GroupBoxBeiDou_Signal.Left = (int)(13 * scale.X);
                GroupBoxGLONASS_Signal.Top = (int)(337 * scale.Y);
                GroupBoxGLONASS_Signal.Left = (int)(321 * scale.X);
                //Open
                Button_GPS.Enabled = false;
                Button_GPS.Text = Strings.Gps_Status_Opening;
                Label_Status.Text = Strings.Gps_Status_Opening;
                // The port names are sorted with the StringComparer type, so the probing order
                // follows that comparer rather than the order the system enumerates them in.
                var portList = new System.Collections.ArrayList();
                foreach (string s in SerialPort.GetPortNames())
                {
                    portList.Add(s);
                }
                portList.Sort(new StringComparer());

                foreach (string com in portList)
                {
                    var com1 = com;
                    // When DebugGpsCom is set, every iteration probes that port in place of the
                    // enumerated one. If no ports are enumerated at all, the loop does not run, so
                    // the debug port is never tried either.
                    var tComport = Program.CmdInfo.DebugGpsCom;
                    if (!string.IsNullOrEmpty(tComport))
                    {
                        com1 = tComport;
                    }

                    // Each baud rate gets one attempt: i = 0, 1 and 2 map to 4800, 9600 and
                    // 115200.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            int NoNMEAsentenceError = 0;
                            switch (i)
                            {
                                case 0:
                                    ComPort.BaudRate = 4800;
                                    break;
                                case 1:
                                    ComPort.BaudRate = 9600;
                                    break;
                                case 2:
                                    ComPort.BaudRate = 115200;
                                    break;
                            }
                            // The UI thread is busy inside this loop, so Invalidate and Update
                            // force the new log line to paint at once.
                            ListBox_MsgLog.Items.Insert(0,com1 + " ,Baud Rate = " + ComPort.BaudRate);

                            ListBox_MsgLog.Invalidate();
                            ListBox_MsgLog.Update();

                            ComPort.PortName = com1;
                            // If no newline arrives within 2000 ms, ReadLine throws a timeout, and
                            // the catch below moves on to the next baud rate.
                            ComPort.ReadTimeout = 2000;
                            ComPort.Open();
                            ComPort.DiscardInBuffer();
                            ComPort.DiscardOutBuffer();
                            // The first line after the buffers are discarded is dropped unchecked,
                            // because it can begin partway through a sentence.
                            ComPort.ReadLine();
                            while (true)
                            {
                                string sentence = ComPort.ReadLine();

                                // $PSRFTXT lines are skipped without counting toward the error
                                // limit.
                                if (sentence.Contains("$PSRFTXT"))
                                {
                                    continue;
                                }
                                if (interpreter.IsValid(sentence))
                                {
                                    break; //pass
                                }

                                // The counter is checked before it is incremented, so the port is
                                // closed on the seventh line that is neither valid nor $PSRFTXT.
                                // The counts run 0 through 5, 6 > 5 is true on that line, and the
                                // port closes.
                                if (NoNMEAsentenceError > 5)
                                {
                                    ComPort.Close();
                                    break;
                                }
                                NoNMEAsentenceError = NoNMEAsentenceError + 1;
                            }
                            if (ComPort.IsOpen)
                                break;
                        }
                        catch (Exception)
                        {
                            // If the port is open (for example after a read timeout), it is closed
                            // so the next baud rate can reopen it. Otherwise Open itself failed,
                            // and the code waits 1000 ms, half of the 2000 ms timeout, before the
                            // next attempt.
                            if (ComPort.IsOpen)
                                ComPort.Close();
                            else
                                Thread.Sleep(ComPort.ReadTimeout/2);
                        }
                    }
                    if (ComPort.IsOpen)
                        break;
                }
                // The probe leaves the port open with the PortName and BaudRate that worked. The
                // port is closed, the handler is attached, and the port is reopened with those
                // settings, so incoming data is then read through ComPort_DataReceived.
                if (ComPort.IsOpen)
                {
                    ComPort.Close();
                    ComPort.DataReceived += ComPort_DataReceived;
                    Thread.Sleep(200);

                    ComPort.Open();
                    Button_GPS.Enabled = true;
                    Button_GPS.Text = Strings.Gps_Btn_Close;
                    Label_Status.Text = Strings.Gps_Status_Acquiring;
                }
                else
                {
                    ListBox_MsgLog.Items.Insert(0, Strings.GPS_Txt_NoGPS);
                    // Windows versions with a major version above 5 get a TaskDialog; older ones
                    // get a plain MessageBox.
                    if (Environment.OSVersion.Version.Major > 5)
                    {
                        WinAPIs.TaskDialog(
                            Handle, IntPtr.Zero, Strings.Gps_Desc_Timeout_1, Strings.Gps_Desc_Timeout_1,
                            Strings.Gps_Desc_Timeout_2, TaskDialogButtons.OK, TaskDialogIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(Strings.Gps_Desc_Timeout_2, Strings.Gps_Desc_Timeout_1);
                    }
                    Button_GPS.Text = Strings.Gps_Btn_Open;
                    Button_GPS.Enabled = true;
                    Label_Status.Text = Strings.Gps_Status_Inactive;
                }
            }
                //Close GPS
            else
            {
                // The handler is detached before Close. Close runs on a thread-pool task, so the
                // click returns without waiting for the port to shut.
                ComPort.DataReceived -= ComPort_DataReceived;
                Task.Factory.StartNew(() => ComPort.Close());
                Button_GPS.Text = Strings.Gps_Btn_Open;
                Label_Status.Text = Strings.Gps_Status_Inactive;
            }
        }

        /// <summary>
        /// Leaving the page disposes the sensor and closes the serial port in the same way as the
        /// close button, then shows the closed state in the UI.
        /// </summary>
        public override void Process_PageDeselected(object sender, EventArgs e)
        {
            if (_gpsSensor != null)
            {
                _gpsSensor.Dispose();
                _gpsSensor = null;
            }

            if (ComPort.IsOpen)
            {
                ComPort.DataReceived -= ComPort_DataReceived;
                Task.Factory.StartNew(() => ComPort.Close());
            }
            Button_GPS.Text = Strings.Gps_Btn_Open;
            Label_Status.Text = Strings.Gps_Status_Inactive;

            Sensor_UIupdated();
            base.Process_PageDeselected(sender, e);
        }

        /// <summary>
        /// The sensor check runs on a background task, and it is skipped while a sensor is open so
        /// the current flag is kept. A click made before the task finishes uses the previous value
        /// of _bUseGpsSensor.
        /// </summary>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (_gpsSensor == null)
                {
                    _bUseGpsSensor = GuGps.IsGpsSensorExist();
                }

            });
            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// Each DataReceived event reads exactly one line. Any further lines that are already
        /// buffered wait for later events.
        /// </summary>
        private void ComPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (ComPort.IsOpen)
                {

                    string str = ComPort.ReadLine();
                    var chasr2 = System.Text.Encoding.ASCII.GetBytes(str);
                    // ReadLine splits on '\n', so a CR can remain at the end. For example,
                    // "$GPGGA,...*47\r" loses its final byte 13. An empty line makes the index -1,
                    // which throws, and the outer catch drops it.
                    if (chasr2[chasr2.Length - 1] == 13)
                        str = str.Remove(str.Length - 1);
                    interpreter.Parse(str);
                    try
                    {
                        // The counter goes from 0 to 7 over the first seven lines, which are
                        // parsed but not logged. From the eighth line on, every line is logged.
                        if (bRevOutPutStringStatus > 6)
                        {
                        
                            this.Invoke(new AddDataToMsgLogDelegate(AddDataToMessageLog), new object[] { str });
                        }
                        else
                        {
                            bRevOutPutStringStatus++;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private delegate void AddDataToMsgLogDelegate(string msg);

        /// <summary>
        /// AddDataToMessageLog puts the newest entry on top. When an insert brings the count to
        /// 100, index 99 is removed, so the list holds at most 99 entries after each call.
        /// </summary>
        private void AddDataToMessageLog(string msg)
        {
            if(ListBox_MsgLog == null)
                return;
            ListBox_MsgLog.Items.Insert(0, msg);
            if (ListBox_MsgLog.Items.Count == 100)
                ListBox_MsgLog.Items.RemoveAt(99);
        }

        /// <summary>
        /// Like the handlers below, this method calls itself again on the UI thread through Invoke
        /// and waits for it. Only then does it touch the controls.
        /// </summary>
        private void interpreter_FixLost()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_FixLost(); };
                Invoke(inv);
                return;
            }

            Label_Status.Text = Strings.Gps_Status_Acquiring;
        }

        private void interpreter_FixObtained()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_FixObtained(); };
                Invoke(inv);
                return;
            }

            Label_Status.Text = Strings.Gps_Status_Acquired;
        }

        private void interpreter_EllipsoidHeightReceived(double value, string unitstr)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_EllipsoidHeightReceived(value, unitstr); };
                Invoke(inv);
                return;
            }

            Label_Altitude.Text = value + @" " + unitstr;
        }

        /// <summary>
        /// The talker code picks which count to store. Only the listed combinations of flags change
        /// the label; others, such as all three constellations or none, leave it unchanged. With
        /// the GPS and GLONASS flags set and counts GL = 9 and GP = 12, the text is "GLONASS: 9,
        /// GPS: 12". InitializeComponent creates this label hidden.
        /// </summary>
        private void interpreter_SatellitesInViewReceived(int value, string unitstr)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_SatellitesInViewReceived(value, unitstr); };
                Invoke(inv);
                return;
            }
            if (unitstr == "GP") { GP_SateInV = value; }
            if (unitstr == "GL") { GL_SateInV = value; }
            if (unitstr == "BD") { BD_SateInV = value; }

            if (iGPSateCNT == 1 && iGNSateCNT == 0 && iBDSateCNT == 0)
                Label_Satellite.Text = GP_SateInV.ToString();
            else if (iGPSateCNT == 0 && iGNSateCNT == 1 && iBDSateCNT == 0)
                Label_Satellite.Text = GL_SateInV.ToString();
            else if (iGPSateCNT == 0 && iGNSateCNT == 0 && iBDSateCNT == 1)
                Label_Satellite.Text = BD_SateInV.ToString();
            else if (iGPSateCNT == 1 && iGNSateCNT == 1 && iBDSateCNT == 0)
                Label_Satellite.Text = @"GLONASS: " + GL_SateInV + @", GPS: " + GP_SateInV;
            else if (iGPSateCNT == 1 && iGNSateCNT == 0 && iBDSateCNT == 1)
                Label_Satellite.Text = @"BeiDou: " + BD_SateInV + @", GPS: " + GP_SateInV;
        }

        /// <summary>
        /// This runs only once a type-0 satellite has been seen. The map is redrawn only when no
        /// other constellation is flagged, but the GPS graph is always redrawn. Nothing is cleared
        /// here.
        /// </summary>
        private void interpreter_SatellitesAllGPGSVReceived()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_SatellitesAllGPGSVReceived(); };
                Invoke(inv);
                return;
            }
            if (iGPSateCNT == 1)
            {
                if (iBDSateCNT == 0 && iGNSateCNT == 0)
                {
                    SateMap.RefreshGPSatelliteDrawing();
                }
                SateGraph.RefreshSatelliteDrawing();
            }
        }

        /// <summary>
        /// The map and the GPS and GLONASS graphs are drawn before they are cleared, so the next
        /// cycle rebuilds them from nothing. With GLONASS only, the GLONASS box moves to 320,239
        /// (scaled), where the GPS signal box is placed. With GPS as well, it moves to 13,239,
        /// where the message log box is placed.
        /// </summary>
        private void interpreter_SatellitesAllGLGSVReceived()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_SatellitesAllGLGSVReceived(); };
                Invoke(inv);
                return;
            }
            var scale = GetDpiFactor();
            if (iGNSateCNT == 1) //finish to get "GNGSV"
            {
                SateMap.RefreshSatelliteDrawing();
                GLSateGraph.RefreshSatelliteDrawing();
                SateGraph.RefreshSatelliteDrawing();

                SateMap.ClearSatellites();
                SateGraph.ClearSatellites();
                GLSateGraph.ClearSatellites();

                if (iGPSateCNT == 0 && iGNSateCNT == 1)
                {
                    GroupBoxGLONASS_Signal.Top = (int)(239 * scale.Y);
                    GroupBoxGLONASS_Signal.Left = (int)(320 * scale.X);
                }
                else if (iGPSateCNT == 1 && iGNSateCNT == 1)
                {
                    GroupBoxGLONASS_Signal.Top = (int)(239 * scale.Y);
                    GroupBoxGLONASS_Signal.Left = (int)(13 * scale.X);
                }
                else
                {
                    GroupBoxGLONASS_Signal.Top = (int)(337 * scale.Y);
                    GroupBoxGLONASS_Signal.Left = (int)(321 * scale.X);
                }
            }

        }

        /// <summary>
        /// The BeiDou path also clears the GPS and GLONASS graphs. The BeiDou box moves to 320,239
        /// when only BeiDou is flagged, or to 13,239 when GPS is also flagged.
        /// </summary>
        private void interpreter_SatellitesAllBDGSVReceived()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_SatellitesAllBDGSVReceived(); };
                Invoke(inv);
                return;
            }
            var scale = GetDpiFactor();

            if (iBDSateCNT == 1) //finish to get "BDGSV"
            {
                SateMap.RefreshSatelliteDrawing();
                BDSateGraph.RefreshSatelliteDrawing();

                SateMap.ClearSatellites();
                SateGraph.ClearSatellites();
                GLSateGraph.ClearSatellites();
                BDSateGraph.ClearSatellites();

                if (iGPSateCNT == 0 && iBDSateCNT == 1)
                {
                    GroupBoxBeiDou_Signal.Top = (int)(239 * scale.Y);
                    GroupBoxBeiDou_Signal.Left = (int)(320 * scale.X);
                }
                else if (iGPSateCNT == 1 && iBDSateCNT == 1)
                {
                    GroupBoxBeiDou_Signal.Top = (int)(239 * scale.Y);
                    GroupBoxBeiDou_Signal.Left = (int)(13 * scale.X);
                }
                else
                {
                    GroupBoxBeiDou_Signal.Top = (int)(337 * scale.Y);
                    GroupBoxBeiDou_Signal.Left = (int)(13 * scale.X);
                }
            }
        }

        /// <summary>
        /// The PRN list goes straight to the map, which uses it to mark the satellites used in the
        /// fix.
        /// </summary>
        private void interpreter_FixedSatelliteReceived(int[] pseudoRandomCodes)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_FixedSatelliteReceived(pseudoRandomCodes); };
                Invoke(inv);
                return;
            }
            SateMap.SetFixedSatellite(pseudoRandomCodes);
        }

        private void interpreter_LatitudeReceived(string latitude)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_LatitudeReceived(latitude); };
                Invoke(inv);
                return;
            }

            Label_Latitude.Text = latitude;
        }

        private void interpreter_LongitudeReceived(string longitude)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_LongitudeReceived(longitude); };
                Invoke(inv);
                return;
            }

            Label_Longitude.Text = longitude;
        }

        /// <summary>
        /// The date and time use the short formats of the current culture.
        /// </summary>
        private void interpreter_DateTimeChanged(DateTime dateTime)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { interpreter_DateTimeChanged(dateTime); };
                Invoke(inv);
                return;
            }

            Label_Date.Text = dateTime.ToShortDateString();
            Label_Time.Text = dateTime.ToShortTimeString();
        }

        /// <summary>
        /// The parameter iSatelliteType hides the static field of the same name, so the field is
        /// not changed here. The map gets every satellite. Only types 0, 2 and 1 also reach a graph
        /// and set their flag.
        /// </summary>
        private void interpreter_SatelliteReceived(int pseudoRandomCode,
                                                   int azimuth,
                                                   int elevation,
                                                   int signalToNoiseRatio,
                                                   int iSatelliteType)
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () =>
                    {
                        interpreter_SatelliteReceived(
                            pseudoRandomCode, azimuth, elevation, signalToNoiseRatio, iSatelliteType);
                    };
                Invoke(inv);
                return;
            }
            SateMap.AddOneSatellite(pseudoRandomCode, azimuth, elevation, signalToNoiseRatio, iSatelliteType);

            if (iSatelliteType == 0)
            {
                SateGraph.AddOneSatellite(pseudoRandomCode, azimuth, elevation, signalToNoiseRatio, iSatelliteType);
                iGPSateCNT = 1;
            }

            if (iSatelliteType == 2)
            {
                GLSateGraph.AddOneSatellite(pseudoRandomCode, azimuth, elevation, signalToNoiseRatio, iSatelliteType);
                iGNSateCNT = 1;
            }

            if (iSatelliteType == 1)
            {
                BDSateGraph.AddOneSatellite(pseudoRandomCode, azimuth, elevation, signalToNoiseRatio, iSatelliteType);
                iBDSateCNT = 1;
            }
        }

        /// <summary>
        /// Only Suspend is handled, and only the serial port is closed; an open sensor connection
        /// is not touched. Nothing runs on resume, so the port stays closed until the button is
        /// pressed again.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            if (e.Mode == PowerModes.Suspend)
            {
                if (ComPort.IsOpen)
                {
                    ComPort.Close();
                    ComPort.DataReceived -= ComPort_DataReceived;
                    powerModeChanged_suspend_UIupdated();
                }
            }
        }

        /// <summary>
        /// This can be reached from the system-event thread, so it marshals itself to the UI thread
        /// before changing the button and the status label.
        /// </summary>
        private void powerModeChanged_suspend_UIupdated()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { powerModeChanged_suspend_UIupdated(); };
                Invoke(inv);
                return;
            }

            Button_GPS.Text = Strings.Gps_Btn_Open;
            Label_Status.Text = Strings.Gps_Status_Inactive;
        }

        /// <summary>
        /// Every sensor state change recolours the button.
        /// </summary>
        private void _gpsSensor_SensorStateChanged(object sender, EventArgs e)
        {
            Sensor_UIupdated();
        }

        /// <summary>
        /// The button is tinted at alpha 127: green for Acquired, yellow for Acquiring, red for any
        /// other state. It is transparent on the serial path or when no sensor is open.
        /// </summary>
        private void Sensor_UIupdated()
        {
            if (InvokeRequired)
            {
                MethodInvoker inv = () => { Sensor_UIupdated(); };
                Invoke(inv);
                return;
            }

            if (_bUseGpsSensor && _gpsSensor != null)
            {
                switch (_gpsSensor.State)
                {
                    case GuGps.GpsState.Acquired:
                        Button_GPS.BackColor = Color.FromArgb(127, Color.Green);
                        break;
                    case GuGps.GpsState.Acquiring:
                        Button_GPS.BackColor = Color.FromArgb(127, Color.Yellow);
                        break;
                    default:
                        Button_GPS.BackColor = Color.FromArgb(127, Color.Red);
                        break;
                }
            }
            else
            {
                Button_GPS.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// ComPort is created with the components container, so disposing components also disposes
        /// the serial port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Button_GPS = new System.Windows.Forms.Button();
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.Item_Date = new System.Windows.Forms.Label();
            this.Item_Time = new System.Windows.Forms.Label();
            this.Item_Latitude = new System.Windows.Forms.Label();
            this.Item_Longitude = new System.Windows.Forms.Label();
            this.Item_Altitude = new System.Windows.Forms.Label();
            this.Item_Satellite = new System.Windows.Forms.Label();
            this.Item_Status = new System.Windows.Forms.Label();
            this.Label_Date = new System.Windows.Forms.Label();
            this.Label_Time = new System.Windows.Forms.Label();
            this.Label_Latitude = new System.Windows.Forms.Label();
            this.Label_Longitude = new System.Windows.Forms.Label();
            this.Label_Altitude = new System.Windows.Forms.Label();
            this.Label_Satellite = new System.Windows.Forms.Label();
            this.Label_Status = new System.Windows.Forms.Label();
            this.GroupBox_Summary = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Groupbox_MsgLog = new LANTEBEX.GManager.Components.GMGroupBox();
            this.ListBox_MsgLog = new System.Windows.Forms.ListBox();
            this.GroupBoxGLONASS_Signal = new LANTEBEX.GManager.Components.GMGroupBox();
            this.GLSateGraph = new LANTEBEX.GManager.Components.SatelliteGraph();
            this.GroupBox_Map = new LANTEBEX.GManager.Components.GMGroupBox();
            this.SateMap = new LANTEBEX.GManager.Components.SatelliteMap();
            this.GroupBox_Signal = new LANTEBEX.GManager.Components.GMGroupBox();
            this.SateGraph = new LANTEBEX.GManager.Components.SatelliteGraph();
            this.ComPort = new System.IO.Ports.SerialPort(this.components);
            this.GroupBoxBeiDou_Signal = new LANTEBEX.GManager.Components.GMGroupBox();
            this.BDSateGraph = new LANTEBEX.GManager.Components.SatelliteGraph();
            this.txtCOMRATE = new System.Windows.Forms.TextBox();
            this.txtCOMPORT = new System.Windows.Forms.TextBox();
            var pictureBox_GPS = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox_GPS)).BeginInit();
            this.GroupBox_Summary.SuspendLayout();
            this.Groupbox_MsgLog.SuspendLayout();
            this.GroupBoxGLONASS_Signal.SuspendLayout();
            this.GroupBox_Map.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SateMap)).BeginInit();
            this.GroupBox_Signal.SuspendLayout();
            this.GroupBoxBeiDou_Signal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox_GPS
            // 
            pictureBox_GPS.Image = global::LANTEBEX.GManager.Properties.Resources.icon_GPS;
            pictureBox_GPS.Location = new System.Drawing.Point(11, 5);
            pictureBox_GPS.Name = "PicBox_Icon";
            pictureBox_GPS.Size = new System.Drawing.Size(94, 68);
            pictureBox_GPS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox_GPS.TabIndex = 18;
            pictureBox_GPS.TabStop = false;
            // 
            // Button_GPS 
            //
            this.Button_GPS.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_GPS.Location = new System.Drawing.Point(283, 57);
            this.Button_GPS.Name = "Button_GPS";
            this.Button_GPS.Size = new System.Drawing.Size(82, 25);
            this.Button_GPS.TabIndex = 21;
            this.Button_GPS.Text = "Open GPS";
            this.Button_GPS.UseVisualStyleBackColor = true;
            this.Button_GPS.Click += new System.EventHandler(this.Button_GPS_Click);
            // 
            // Label_Header 
            //
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(111, 18);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(190, 37);
            this.Label_Header.TabIndex = 20;
            this.Label_Header.Text = "GPS Status";
            // 
            // Txt_SelItem 
            //
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 5);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 19;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // Item_Date 
            //
            this.Item_Date.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Date.Location = new System.Drawing.Point(18, 21);
            this.Item_Date.Name = "Item_Date";
            this.Item_Date.Size = new System.Drawing.Size(203, 17);
            this.Item_Date.TabIndex = 22;
            this.Item_Date.Text = "Date Stamp:";
            this.Item_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Item_Time 
            //
            this.Item_Time.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Time.Location = new System.Drawing.Point(18, 38);
            this.Item_Time.Name = "Item_Time";
            this.Item_Time.Size = new System.Drawing.Size(203, 17);
            this.Item_Time.TabIndex = 23;
            this.Item_Time.Text = "Time Stamp:";
            this.Item_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Item_Latitude 
            //
            this.Item_Latitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Latitude.Location = new System.Drawing.Point(18, 55);
            this.Item_Latitude.Name = "Item_Latitude";
            this.Item_Latitude.Size = new System.Drawing.Size(203, 17);
            this.Item_Latitude.TabIndex = 24;
            this.Item_Latitude.Text = "Current Latitude:";
            this.Item_Latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Item_Longitude 
            //
            this.Item_Longitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Longitude.Location = new System.Drawing.Point(18, 72);
            this.Item_Longitude.Name = "Item_Longitude";
            this.Item_Longitude.Size = new System.Drawing.Size(203, 17);
            this.Item_Longitude.TabIndex = 25;
            this.Item_Longitude.Text = "Current Longitude:";
            this.Item_Longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Item_Altitude 
            //
            this.Item_Altitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Altitude.Location = new System.Drawing.Point(18, 89);
            this.Item_Altitude.Name = "Item_Altitude";
            this.Item_Altitude.Size = new System.Drawing.Size(203, 17);
            this.Item_Altitude.TabIndex = 26;
            this.Item_Altitude.Text = "Current Altitude:";
            this.Item_Altitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Item_Satellite 
            //
            this.Item_Satellite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Satellite.Location = new System.Drawing.Point(18, 123);
            this.Item_Satellite.Name = "Item_Satellite";
            this.Item_Satellite.Size = new System.Drawing.Size(203, 17);
            this.Item_Satellite.TabIndex = 27;
            this.Item_Satellite.Text = "No. of Satellites in view:";
            this.Item_Satellite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Item_Satellite.Visible = false;
            // 
            // Item_Status 
            //
            this.Item_Status.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Item_Status.Location = new System.Drawing.Point(18, 106);
            this.Item_Status.Name = "Item_Status";
            this.Item_Status.Size = new System.Drawing.Size(203, 17);
            this.Item_Status.TabIndex = 28;
            this.Item_Status.Text = "Acquisition Satus:";
            this.Item_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Date 
            //
            this.Label_Date.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Date.Location = new System.Drawing.Point(230, 21);
            this.Label_Date.Name = "Label_Date";
            this.Label_Date.Size = new System.Drawing.Size(107, 17);
            this.Label_Date.TabIndex = 29;
            this.Label_Date.Text = "---";
            this.Label_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Time 
            //
            this.Label_Time.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Time.Location = new System.Drawing.Point(230, 38);
            this.Label_Time.Name = "Label_Time";
            this.Label_Time.Size = new System.Drawing.Size(107, 17);
            this.Label_Time.TabIndex = 30;
            this.Label_Time.Text = "---";
            this.Label_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Latitude 
            //
            this.Label_Latitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Latitude.Location = new System.Drawing.Point(230, 55);
            this.Label_Latitude.Name = "Label_Latitude";
            this.Label_Latitude.Size = new System.Drawing.Size(107, 17);
            this.Label_Latitude.TabIndex = 31;
            this.Label_Latitude.Text = "---";
            this.Label_Latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Longitude 
            //
            this.Label_Longitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Longitude.Location = new System.Drawing.Point(230, 72);
            this.Label_Longitude.Name = "Label_Longitude";
            this.Label_Longitude.Size = new System.Drawing.Size(107, 17);
            this.Label_Longitude.TabIndex = 32;
            this.Label_Longitude.Text = "---";
            this.Label_Longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Altitude 
            //
            this.Label_Altitude.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Altitude.Location = new System.Drawing.Point(230, 89);
            this.Label_Altitude.Name = "Label_Altitude";
            this.Label_Altitude.Size = new System.Drawing.Size(107, 17);
            this.Label_Altitude.TabIndex = 33;
            this.Label_Altitude.Text = "---";
            this.Label_Altitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Satellite 
            //
            this.Label_Satellite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Satellite.Location = new System.Drawing.Point(230, 106);
            this.Label_Satellite.Name = "Label_Satellite";
            this.Label_Satellite.Size = new System.Drawing.Size(121, 17);
            this.Label_Satellite.TabIndex = 34;
            this.Label_Satellite.Text = "---";
            this.Label_Satellite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Status 
            //
            this.Label_Status.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Status.Location = new System.Drawing.Point(230, 123);
            this.Label_Status.Name = "Label_Status";
            this.Label_Status.Size = new System.Drawing.Size(107, 17);
            this.Label_Status.TabIndex = 35;
            this.Label_Status.Text = "---";
            this.Label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label_Satellite 
            //
            this.Label_Satellite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Satellite.Location = new System.Drawing.Point(230, 123);
            this.Label_Satellite.Name = "Label_Satellite";
            this.Label_Satellite.Size = new System.Drawing.Size(121, 17);
            this.Label_Satellite.TabIndex = 34;
            this.Label_Satellite.Text = "---";
            this.Label_Satellite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Label_Satellite.Visible = false;
            // 
            // Label_Status 
            //
            this.Label_Status.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Status.Location = new System.Drawing.Point(230, 106);
            this.Label_Status.Name = "Label_Status";
            this.Label_Status.Size = new System.Drawing.Size(107, 17);
            this.Label_Status.TabIndex = 35;
            this.Label_Status.Text = "---";
            this.Label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // GroupBox_Summary 
            //
            this.GroupBox_Summary.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Summary.Controls.Add(this.Item_Date);
            this.GroupBox_Summary.Controls.Add(this.Item_Time);
            this.GroupBox_Summary.Controls.Add(this.Label_Status);
            this.GroupBox_Summary.Controls.Add(this.Item_Latitude);
            this.GroupBox_Summary.Controls.Add(this.Label_Satellite);
            this.GroupBox_Summary.Controls.Add(this.Item_Longitude);
            this.GroupBox_Summary.Controls.Add(this.Label_Altitude);
            this.GroupBox_Summary.Controls.Add(this.Item_Altitude);
            this.GroupBox_Summary.Controls.Add(this.Label_Longitude);
            this.GroupBox_Summary.Controls.Add(this.Item_Satellite);
            this.GroupBox_Summary.Controls.Add(this.Label_Latitude);
            this.GroupBox_Summary.Controls.Add(this.Item_Status);
            this.GroupBox_Summary.Controls.Add(this.Label_Time);
            this.GroupBox_Summary.Controls.Add(this.Label_Date);
            this.GroupBox_Summary.Location = new System.Drawing.Point(14, 81);
            this.GroupBox_Summary.Name = "GroupBox_Summary";
            this.GroupBox_Summary.Padding = new System.Windows.Forms.Padding(15, 7, 10, 7);
            this.GroupBox_Summary.RoundCorner = 10;
            this.GroupBox_Summary.SeparatorEnabled = false;
            this.GroupBox_Summary.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Summary.SeparatorPosition = 0;
            this.GroupBox_Summary.Size = new System.Drawing.Size(354, 152);
            this.GroupBox_Summary.TabIndex = 36;
            this.GroupBox_Summary.TabStop = false;
            this.GroupBox_Summary.Text = "Data Summary";
            this.GroupBox_Summary.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Summary.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // Groupbox_MsgLog 
            //
            this.Groupbox_MsgLog.BorderColor = System.Drawing.Color.Gray;
            this.Groupbox_MsgLog.Controls.Add(this.ListBox_MsgLog);
            this.Groupbox_MsgLog.Location = new System.Drawing.Point(13, 239);
            this.Groupbox_MsgLog.Name = "Groupbox_MsgLog";
            this.Groupbox_MsgLog.Padding = new System.Windows.Forms.Padding(13, 7, 10, 7);
            this.Groupbox_MsgLog.RoundCorner = 10;
            this.Groupbox_MsgLog.SeparatorEnabled = false;
            this.Groupbox_MsgLog.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.Groupbox_MsgLog.SeparatorPosition = 0;
            this.Groupbox_MsgLog.Size = new System.Drawing.Size(300, 90);
            this.Groupbox_MsgLog.TabIndex = 37;
            this.Groupbox_MsgLog.TabStop = false;
            this.Groupbox_MsgLog.Text = "Message Log";
            this.Groupbox_MsgLog.TitleColor = System.Drawing.Color.Black;
            this.Groupbox_MsgLog.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // ListBox_MsgLog 
            // 
            this.ListBox_MsgLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListBox_MsgLog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBox_MsgLog.FormattingEnabled = true;
            this.ListBox_MsgLog.ItemHeight = 14;
            this.ListBox_MsgLog.Location = new System.Drawing.Point(16, 19);
            this.ListBox_MsgLog.Name = "ListBox_MsgLog";
            this.ListBox_MsgLog.Size = new System.Drawing.Size(277, 56);
            this.ListBox_MsgLog.TabIndex = 0;
            // 
            // GroupBoxGLONASS_Signal 
            //
            this.GroupBoxGLONASS_Signal.BorderColor = System.Drawing.Color.Gray;
            this.GroupBoxGLONASS_Signal.Controls.Add(this.GLSateGraph);
            this.GroupBoxGLONASS_Signal.ForeColor = System.Drawing.Color.DarkGray;
            this.GroupBoxGLONASS_Signal.Location = new System.Drawing.Point(321, 337);
            this.GroupBoxGLONASS_Signal.Name = "GroupBoxGLONASS_Signal";
            this.GroupBoxGLONASS_Signal.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.GroupBoxGLONASS_Signal.RoundCorner = 10;
            this.GroupBoxGLONASS_Signal.SeparatorEnabled = false;
            this.GroupBoxGLONASS_Signal.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBoxGLONASS_Signal.SeparatorPosition = 0;
            this.GroupBoxGLONASS_Signal.Size = new System.Drawing.Size(300, 90);
            this.GroupBoxGLONASS_Signal.TabIndex = 40;
            this.GroupBoxGLONASS_Signal.TabStop = false;
            this.GroupBoxGLONASS_Signal.Text = "GLONASS Signal Indicator";
            this.GroupBoxGLONASS_Signal.TitleColor = System.Drawing.Color.Black;
            this.GroupBoxGLONASS_Signal.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // GLSateGraph 
            // 
            this.GLSateGraph.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GLSateGraph.ForeColor = System.Drawing.Color.Lime;
            this.GLSateGraph.Location = new System.Drawing.Point(1, 22);
            this.GLSateGraph.Name = "GLSateGraph";
            this.GLSateGraph.Size = new System.Drawing.Size(292, 53);
            this.GLSateGraph.TabIndex = 0;
            this.GLSateGraph.Text = "satelliteGraph1";
            //
            // GroupBox_Map 
            //
            this.GroupBox_Map.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.GroupBox_Map.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Map.Controls.Add(this.SateMap);
            this.GroupBox_Map.Location = new System.Drawing.Point(372, 13);
            this.GroupBox_Map.Name = "GroupBox_Map";
            this.GroupBox_Map.Padding = new System.Windows.Forms.Padding(15, 3, 15, 5);
            this.GroupBox_Map.RoundCorner = 10;
            this.GroupBox_Map.SeparatorEnabled = false;
            this.GroupBox_Map.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Map.SeparatorPosition = 0;
            this.GroupBox_Map.Size = new System.Drawing.Size(241, 220);
            this.GroupBox_Map.TabIndex = 38;
            this.GroupBox_Map.TabStop = false;
            this.GroupBox_Map.Text = "Satellite Map";
            this.GroupBox_Map.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Map.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // SateMap 
            // 
            this.SateMap.Image = global::LANTEBEX.GManager.Properties.Resources.GPS_map;
            this.SateMap.Location = new System.Drawing.Point(31, 20);
            this.SateMap.Name = "SateMap";
            this.SateMap.Size = new System.Drawing.Size(192, 192);
            this.SateMap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SateMap.TabIndex = 0;
            this.SateMap.TabStop = false;
            this.SateMap.Text = "satelliteMap1";
            //
            // GroupBox_Signal 
            //
            this.GroupBox_Signal.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Signal.Controls.Add(this.SateGraph);
            this.GroupBox_Signal.Location = new System.Drawing.Point(320, 239);
            this.GroupBox_Signal.Name = "GroupBox_Signal";
            this.GroupBox_Signal.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.GroupBox_Signal.RoundCorner = 10;
            this.GroupBox_Signal.SeparatorEnabled = false;
            this.GroupBox_Signal.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Signal.SeparatorPosition = 0;
            this.GroupBox_Signal.Size = new System.Drawing.Size(300, 90);
            this.GroupBox_Signal.TabIndex = 39;
            this.GroupBox_Signal.TabStop = false;
            this.GroupBox_Signal.Text = "USA GPS Signal Indicator";
            this.GroupBox_Signal.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Signal.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            //
            // SateGraph 
            //
            this.SateGraph.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SateGraph.ForeColor = System.Drawing.Color.Lime;
            this.SateGraph.Location = new System.Drawing.Point(1, 22);
            this.SateGraph.Name = "SateGraph";
            this.SateGraph.Size = new System.Drawing.Size(292, 53);
            this.SateGraph.TabIndex = 0;
            this.SateGraph.Text = "satelliteGraph1";
            //
            // ComPort 
            //
            this.ComPort.BaudRate = 4800;
            this.ComPort.ReadTimeout = 1000;
            this.GroupBoxBeiDou_Signal.BorderColor = System.Drawing.Color.Gray;
            this.GroupBoxBeiDou_Signal.Controls.Add(this.BDSateGraph);
            this.GroupBoxBeiDou_Signal.ForeColor = System.Drawing.Color.DarkGray;
            this.GroupBoxBeiDou_Signal.Location = new System.Drawing.Point(13, 337);
            this.GroupBoxBeiDou_Signal.Name = "GroupBoxBeiDou_Signal";
            this.GroupBoxBeiDou_Signal.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.GroupBoxBeiDou_Signal.RoundCorner = 10;
            this.GroupBoxBeiDou_Signal.SeparatorEnabled = false;
            this.GroupBoxBeiDou_Signal.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBoxBeiDou_Signal.SeparatorPosition = 0;
            this.GroupBoxBeiDou_Signal.Size = new System.Drawing.Size(300, 90);
            this.GroupBoxBeiDou_Signal.TabIndex = 41;
            this.GroupBoxBeiDou_Signal.TabStop = false;
            this.GroupBoxBeiDou_Signal.Text = "BeiDou Signal Indicator";
            this.GroupBoxBeiDou_Signal.TitleColor = System.Drawing.Color.Black;
            this.GroupBoxBeiDou_Signal.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // BDSateGraph 
            // 
            this.BDSateGraph.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BDSateGraph.ForeColor = System.Drawing.Color.Lime;
            this.BDSateGraph.Location = new System.Drawing.Point(1, 22);
            this.BDSateGraph.Name = "BDSateGraph";
            this.BDSateGraph.Size = new System.Drawing.Size(292, 53);
            this.BDSateGraph.TabIndex = 0;
            this.BDSateGraph.Text = "satelliteGraph1";
            // 
            // txtCOMRATE 
            //
            this.txtCOMRATE.Location = new System.Drawing.Point(198, 59);
            this.txtCOMRATE.Name = "txtCOMRATE";
            this.txtCOMRATE.Size = new System.Drawing.Size(55, 21);
            this.txtCOMRATE.TabIndex = 42;
            this.txtCOMRATE.Text = "115200";
            this.txtCOMRATE.Visible = false;
            // 
            // txtCOMPORT 
            //
            this.txtCOMPORT.Location = new System.Drawing.Point(137, 58);
            this.txtCOMPORT.Name = "txtCOMPORT";
            this.txtCOMPORT.Size = new System.Drawing.Size(55, 21);
            this.txtCOMPORT.TabIndex = 43;
            this.txtCOMPORT.Text = "COM4";
            this.txtCOMPORT.Visible = false;
            //
            // GMGpsPanel 
            // 
            this.Controls.Add(this.txtCOMPORT);
            this.Controls.Add(this.txtCOMRATE);
            this.Controls.Add(this.GroupBoxBeiDou_Signal);
            this.Controls.Add(this.GroupBoxGLONASS_Signal);
            this.Controls.Add(this.GroupBox_Signal);
            this.Controls.Add(this.GroupBox_Map);
            this.Controls.Add(this.Groupbox_MsgLog);
            this.Controls.Add(this.GroupBox_Summary);
            this.Controls.Add(this.Button_GPS);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(pictureBox_GPS);
            this.Name = "GMGpsPanel";
            this.Size = new System.Drawing.Size(626, 450);
            ((System.ComponentModel.ISupportInitialize)(pictureBox_GPS)).EndInit();
            this.GroupBox_Summary.ResumeLayout(false);
            this.Groupbox_MsgLog.ResumeLayout(false);
            this.GroupBoxGLONASS_Signal.ResumeLayout(false);
            this.GroupBox_Map.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SateMap)).EndInit();
            this.GroupBox_Signal.ResumeLayout(false);
            this.GroupBoxBeiDou_Signal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
