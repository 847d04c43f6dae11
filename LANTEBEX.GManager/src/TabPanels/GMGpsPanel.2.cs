/*
 * Shows live data from a serial receiver that sends NMEA sentences, on a tab panel. Opening scans
 * the serial ports at three baud rates until the interpreter accepts a line, then hooks
 * DataReceived. Each received line is marshalled to the UI thread and parsed by NmeaInterpreter,
 * whose events fill the summary labels, the satellite map and three signal graphs, one per
 * satellite system. Static flags record which of GPS, GLONASS and BeiDou have reported satellites.
 * They decide the satellite-count text, which drawings refresh, and where the GLONASS and BeiDou
 * boxes sit. Closing, leaving the tab or a system suspend closes the port and detaches the
 * handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.WinAPI;
using Microsoft.Win32;


namespace LANTEBEX.GManager.TabPanels
{
	public class GMGpsPanel : GMTabPanel
	{
		        /// <summary>
		        /// One interpreter per panel; Parse is only called from the UI-thread delegate in
		        /// ComPort_DataReceived, and its events are wired to the handlers below in the
		        /// constructor.
		        /// </summary>
		        private NmeaInterpreter interpreter = new NmeaInterpreter();

		        /// <summary>
		        /// Counts lines received since opening; the first seven are parsed but kept out of
		        /// the message log. Being static, this and the fields below are shared by every
		        /// instance of the panel.
		        /// </summary>
		        static int bRevOutPutStringStatus = 0;
                        static int iBDSateCNT = 0;   //檢查BD 衛星有無收到
                        static int iGLSateCNT = 0;   //檢查GLONASS衛星有無收到
                        /// <summary>
                        /// Set to 1 by interpreter_SatelliteReceived for type 0, the satellites
                        /// shown in the box titled USA GPS; only reset to 0 when the port is
                        /// opened.
                        /// </summary>
                        static int iGPSateCNT = 0;   //檢查USA GPS衛星有無收到
                        /// <summary>
                        /// Set to 1 by interpreter_SatelliteReceived for type 2, the GLONASS graph;
                        /// the checks below read this flag for GLONASS.
                        /// </summary>
                        static int iGNSateCNT = 0;   //檢查GLONASS衛星有無收到
                        static int iSatelliteType = 0;
                        /// <summary>
                        /// Latest in-view counts per talker, stored by
                        /// interpreter_SatellitesInViewReceived and shown according to which flags
                        /// are set.
                        /// </summary>
                        static int GP_SateInV = 0;
                        static int GL_SateInV = 0;
                        static int BD_SateInV = 0;
		

		/// <summary>
		/// Subscribes every interpreter event before any data can arrive. The handlers write to
		/// controls directly, which holds because Parse is invoked on the UI thread.
		/// </summary>
		public GMGpsPanel()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			interpreter.FixLost += new NmeaInterpreter.FixLostEventHandler(interpreter_FixLost);
			interpreter.FixObtained += new NmeaInterpreter.FixObtainedEventHandler(interpreter_FixObtained);
			interpreter.DateTimeChanged += new NmeaInterpreter.DateTimeChangedEventHandler(interpreter_DateTimeChanged);
			interpreter.LatitudeReceived += new NmeaInterpreter.LatitudeReceivedHandler(interpreter_LatitudeReceived);
			interpreter.LongitudeReceived += new NmeaInterpreter.LongitudeReceivedEventHandler(interpreter_LongitudeReceived);
			interpreter.SatelliteReceived += new NmeaInterpreter.SatelliteReceivedEventHandler(interpreter_SatelliteReceived);
			interpreter.SatellitesAllGPGSVReceived += new NmeaInterpreter.SatellitesAllGPGSVReceivedHandler(interpreter_SatellitesAllGPGSVReceived);
			interpreter.SatellitesAllGLGSVReceived += new NmeaInterpreter.SatellitesAllGLGSVReceivedHandler(interpreter_SatellitesAllGLGSVReceived);
			interpreter.SatellitesAllBDGSVReceived += new NmeaInterpreter.SatellitesAllBDGSVReceivedHandler(interpreter_SatellitesAllBDGSVReceived);
			interpreter.EllipsoidHeightReceived += new NmeaInterpreter.EllipsoidHeightReceivedEventHandler(interpreter_EllipsoidHeightReceived);
			interpreter.SatellitesInViewReceived += new NmeaInterpreter.SatellitesInViewReceivedEventHandler(interpreter_SatellitesInViewReceived);
			interpreter.FixedSatelliteReceived += new NmeaInterpreter.FixedSatelliteReceivedHandler(interpreter_FixedSatelliteReceived);
			// Closes the port when the system suspends; see SystemEvents_PowerModeChanged.
			SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
		}

		/// <summary>
		/// Reapplies the localized captions from Strings, then lets the base class update its own
		/// text.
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
		
		public Boolean IsGPSOpen()
		{
			return ComPort.IsOpen;
		}
		
		private void Button_GPS_Click(object sender, EventArgs e)
		{
			// Opening path: reset all state and displays, probe for a receiver, then either start
			// streaming or report that none was found.
			if (!ComPort.IsOpen)
			{
				ListBox_MsgLog.Items.Clear();

				bRevOutPutStringStatus = 0;

                                iBDSateCNT = 0;
                                iGLSateCNT = 0;
                                iGPSateCNT = 0;
                                iGNSateCNT = 0;
                                iSatelliteType = 0;
                                // Both signal boxes go back to the lower row at y 337 that
                                // InitializeComponent gives them, undoing moves made by the GSV
                                // handlers in a previous session.
                                GroupBoxBeiDou_Signal.Top = 337;
                                GroupBoxBeiDou_Signal.Left = 13;

				SateMap.ClearSatellites();
				SateGraph.ClearSatellites();

                                GLSateGraph.ClearSatellites();
                                BDSateGraph.ClearSatellites();


				SateMap.Refresh();
				SateGraph.Refresh();
                                GLSateGraph.Refresh();
                                BDSateGraph.Refresh();



				Label_Date.Text = "---";
				Label_Time.Text = "---";
				Label_Latitude.Text = "---";
				Label_Longitude.Text = "---";
				Label_Altitude.Text = "---";
				Label_Satellite.Text = "---";
				Label_Status.Text = "---";

                                GroupBoxBeiDou_Signal.Top = 337;
                                GroupBoxBeiDou_Signal.Left = 13;
                                GroupBoxGLONASS_Signal.Top = 337;
                                GroupBoxGLONASS_Signal.Left = 321;

				// The button is disabled during the probe, which runs synchronously on the UI
				// thread and can take several seconds per port.
				Button_GPS.Enabled = false;
				Button_GPS.Text = Strings.Gps_Status_Opening;	//"Opening...";
				Label_Status.Text = Strings.Gps_Status_Opening;	//"Opening...";


                                ArrayList alComPort = new ArrayList();

                                foreach (string comPort in SerialPort.GetPortNames())
                                    alComPort.Add(comPort);
                                // Ports are probed in the order set by this comparer, and the
                                // first port that yields a valid sentence wins.
                                alComPort.Sort(new StringComparer());
                        
                                foreach (string comPort in alComPort)
                                {
                                  #region  Test ComPort Bautd Rate

					int iType = 0;
					int iCount;
                                        // Tries 4800, then 9600, then 115200 baud on this port;
                                        // leaving the loop with the port still open means that
                                        // rate worked.
                                        for (iType = 0; iType < 3; iType++)
					{
                                          try
                                          {
                                                iCount = 0;
						if (iType == 0){ComPort.BaudRate = 4800;}
						else if(iType == 1){ComPort.BaudRate = 9600;}
						else if(iType == 2){ComPort.BaudRate = 115200;}

						ListBox_MsgLog.Items.Insert(0, comPort + " ,Baud Rate = " + ComPort.BaudRate);
						ListBox_MsgLog.Invalidate();
						// Forces the listbox to repaint now, because the blocking reads below keep
						// the message loop from painting.
						ListBox_MsgLog.Update();
                                        	ComPort.PortName = comPort;
                                        	// Overrides the 1000 ms set in InitializeComponent; a
                                        	// silent port throws TimeoutException after 2 s and
                                        	// lands in the catch.
                                        	ComPort.ReadTimeout = 2000;		// changeing to 2000
                                        	ComPort.Open();
                                        	ComPort.DiscardInBuffer();
                                        	ComPort.DiscardOutBuffer();
                                        	// Reads and drops one line, since the first line after
                                        	// opening may begin mid-sentence.
                                        	ComPort.ReadLine();

                                        	while (true)
                                        	{
                                            		string nmeaString = ComPort.ReadLine();
							// Lines containing $PSRFTXT are skipped without counting toward the
							// limit.
							if (!nmeaString.Contains("$PSRFTXT"))
							{
                                            				if (interpreter.IsValid(nmeaString)){ break;}
                                            				// Checked before the increment, so 61 invalid lines
                                            				// are tolerated; on the 62nd, iCount is 61, the port
                                            				// closes and the next rate is tried.
                                            				if (iCount > 60)
                                            				{
                                                				ComPort.Close();
                                                				break;
                                            				}
                                            				iCount++;
							}
                                        	}

                                        	if (ComPort.IsOpen)
                                            		break;
                                    	  }
                                    	  catch
                                    	  {
                                        	// A failure with the port open, such as a read
                                        	// timeout, closes it for the next try; a failure to
                                        	// open waits ReadTimeout / 2, which is 1000 ms here.
                                        	if (ComPort.IsOpen)
                                            		ComPort.Close();
                                        	else
                                            		Thread.Sleep(ComPort.ReadTimeout / 2);
                                    	  }
                                        } // Test BuarRate (for)
                                        if (ComPort.IsOpen){ break;}

                                        #endregion Test ComPort Bautd Rate


                                } // test ComPort (foreach)

                                if (ComPort.IsOpen)
                                {
                                	// The probe left the port open with the working PortName and
                                	// BaudRate. It is reopened with DataReceived attached so that
                                	// streaming starts only after validation. The close path
                                	// removes the handler again, so it is never attached twice.
                                	ComPort.Close();
					ComPort.DataReceived += new SerialDataReceivedEventHandler(ComPort_DataReceived);
                                	ComPort.Open();

                                	Button_GPS.Enabled = true;
					Button_GPS.Text = Strings.Gps_Btn_Close;//"Close GPS";
					Label_Status.Text = Strings.Gps_Status_Acquiring;//"Acquiring...";
				}
				else
				{
					ListBox_MsgLog.Items.Insert(0, Strings.GPS_Txt_NoGPS);
					// Major version above 5 selects the task dialog; older systems get a plain
					// message box with the same text.
					if (Environment.OSVersion.Version.Major > 5)
					{
						WinAPIs.TaskDialog(this.Handle, IntPtr.Zero, Strings.Gps_Desc_Timeout_1, Strings.Gps_Desc_Timeout_1,  Strings.Gps_Desc_Timeout_2, TaskDialogButtons.OK, TaskDialogIcon.Warning);
					}
					else
					{
						MessageBox.Show(Strings.Gps_Desc_Timeout_2, Strings.Gps_Desc_Timeout_1);
					}
					Button_GPS.Text = Strings.Gps_Btn_Open; //"Open GPS";
					Button_GPS.Enabled = true;
					Label_Status.Text = Strings.Gps_Status_Inactive; //"Inactive";
				}
			}
			else
			{
				// Closing path: once the port is closed and the handler detached, no further lines
				// reach the interpreter, and the displays keep their last values.
				ComPort.Close();
				ComPort.DataReceived -= new SerialDataReceivedEventHandler(ComPort_DataReceived);
				Button_GPS.Text = Strings.Gps_Btn_Open; //"Open GPS";
				Label_Status.Text = Strings.Gps_Status_Inactive; //"Inactive";
			}
		}
		
		/// <summary>
		/// Leaving the tab closes the port the same way the close button does, so no serial data is
		/// processed while the page is hidden.
		/// </summary>
		public override void Process_PageDeselected(object sender, EventArgs e)
		{
			if (ComPort.IsOpen)
			{
				ComPort.Close();
				ComPort.DataReceived -= new SerialDataReceivedEventHandler(ComPort_DataReceived);
				Button_GPS.Text = Strings.Gps_Btn_Open; //"Open GPS";
				Label_Status.Text = Strings.Gps_Status_Inactive;//"Inactive";
			}
			base.Process_PageDeselected (sender, e);
		}
		
		/// <summary>
		/// Runs on a thread-pool thread raised by SerialPort, so it only reads the line here and
		/// does all parsing and control updates inside BeginInvoke.
		/// </summary>
		void ComPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			try
			{
				if (ComPort.IsOpen)
				{
					string nmeaString = ComPort.ReadLine();
						
					byte[] nmeaByteArr = Encoding.ASCII.GetBytes(nmeaString);                                        
					// ReadLine ends at the newline, so an NMEA line keeps its trailing carriage
					// return (byte 13), which is removed before parsing. An empty line makes this
					// index -1 and throws; the outer catch then drops it.
					if (nmeaByteArr[nmeaByteArr.Length - 1] == 13)
                                        {
						nmeaString = nmeaString.Remove(nmeaString.Length - 1);
                                        }

					this.BeginInvoke((MethodInvoker)delegate
					{
					try
					{
					interpreter.Parse(nmeaString);

					try
					{
  					  	// Lines one to seven only raise the counter from 0 to 7; from the eighth
  					  	// line on, each line is logged.
  					  	if( bRevOutPutStringStatus > 6) {	
							ListBox_MsgLog.Items.Insert(0, nmeaString);
						}
						else
						{
							bRevOutPutStringStatus = bRevOutPutStringStatus + 1;						
						}
					}
					catch
					{ 
					}
							
					// New entries go to index 0, so removing index 99 drops the oldest and keeps
					// the log at 99 entries.
					if (ListBox_MsgLog.Items.Count == 100)
						ListBox_MsgLog.Items.RemoveAt(99);
					}
					catch {}
					});
				}
			}
			catch	{}
		}

		void interpreter_FixLost()
		{
			Label_Status.Text = Strings.Gps_Status_Acquiring;//"Acquiring...";
		}
		
		void interpreter_FixObtained()
		{
			Label_Status.Text = Strings.Gps_Status_Acquired;//"Acquired";
		}

		void interpreter_EllipsoidHeightReceived(double value, string unitstr)
		{
			Label_Altitude.Text = value.ToString() + " " + unitstr;
		}
		
		/// <summary>
		/// unitstr is the two-letter talker ("GP", "GL" or "BD"); the count is stored first and
		/// then shown for the set of systems seen so far.
		/// </summary>
		void interpreter_SatellitesInViewReceived(int value, string unitstr)
		{
                      if(unitstr == "GP") {  GP_SateInV = value; }
                      if(unitstr == "GL") {  GL_SateInV = value; }
                      if(unitstr == "BD") {  BD_SateInV = value; }

                      // Only these five flag combinations update the label; any other combination,
                      // such as all three systems, leaves its text unchanged.
                      if(iGPSateCNT == 1 && iGNSateCNT == 0 && iBDSateCNT == 0) { Label_Satellite.Text = GP_SateInV.ToString(); return; }
                      if(iGPSateCNT == 0 && iGNSateCNT == 1 && iBDSateCNT == 0) { Label_Satellite.Text = GL_SateInV.ToString(); return; }
                      if(iGPSateCNT == 0 && iGNSateCNT == 0 && iBDSateCNT == 1) { Label_Satellite.Text = BD_SateInV.ToString(); return; }

                      if(iGPSateCNT == 1 && iGNSateCNT == 1 && iBDSateCNT == 0) { Label_Satellite.Text = "GLONASS: " + GL_SateInV.ToString()  +  ", GPS: " + GP_SateInV.ToString(); return; }
                      if(iGPSateCNT == 1 && iGNSateCNT == 0 && iBDSateCNT == 1) { Label_Satellite.Text = "BeiDou: " + BD_SateInV.ToString()  +  ", GPS: " + GP_SateInV.ToString(); return; }


                }
		
		/// <summary>
		/// Called when a full set of GPS GSV sentences has arrived. The map is redrawn here only
		/// when GPS is the sole system seen; otherwise the GLONASS or BeiDou handler redraws it.
		/// </summary>
		void interpreter_SatellitesAllGPGSVReceived()
		{
                      if (iGPSateCNT == 1)
                      {
                        if(iBDSateCNT == 0 && iGNSateCNT == 0) { SateMap.RefreshGPSatelliteDrawing(); }
      			SateGraph.RefreshSatelliteDrawing();
                      }
		}

  		private void interpreter_SatellitesAllGLGSVReceived()
		{
                      if (iGNSateCNT == 1)
                      {
                      // Draws the map and both the GLONASS and GPS graphs, then clears them so the
                      // next cycle starts empty. GPS satellites added before this point appear in
                      // this drawing and are then discarded.
                      SateMap.RefreshSatelliteDrawing();
                      GLSateGraph.RefreshSatelliteDrawing();
                      SateGraph.RefreshSatelliteDrawing();

                      SateMap.ClearSatellites();
                      SateGraph.ClearSatellites();
                      GLSateGraph.ClearSatellites();
                      
                      // Moves the GLONASS box up to row 239: into the GPS box's spot at x 320 when
                      // GLONASS is alone, or the message log's spot at x 13 when GPS is also
                      // present; otherwise back to the lower row.
                      if(iGPSateCNT == 0 && iGNSateCNT == 1) { GroupBoxGLONASS_Signal.Top = 239; GroupBoxGLONASS_Signal.Left = 320; }
                      else if(iGPSateCNT == 1 && iGNSateCNT == 1) { GroupBoxGLONASS_Signal.Top = 239; GroupBoxGLONASS_Signal.Left = 13; }
                      else {GroupBoxGLONASS_Signal.Top = 337; GroupBoxGLONASS_Signal.Left = 321;}

                      }
                }
                
                private void interpreter_SatellitesAllBDGSVReceived()
		{
                      if (iBDSateCNT == 1)
                      {

                      // Same pattern for BeiDou, except that all four views are cleared, including
                      // the GLONASS graph.
                      SateMap.RefreshSatelliteDrawing();
                      BDSateGraph.RefreshSatelliteDrawing();

                      SateMap.ClearSatellites();
                      SateGraph.ClearSatellites();
                      GLSateGraph.ClearSatellites();
                      BDSateGraph.ClearSatellites();

                      if(iGPSateCNT == 0 && iBDSateCNT == 1) { GroupBoxBeiDou_Signal.Top = 239; GroupBoxBeiDou_Signal.Left = 320; }
                      else if(iGPSateCNT == 1 && iBDSateCNT == 1) { GroupBoxBeiDou_Signal.Top = 239; GroupBoxBeiDou_Signal.Left = 13; }
                      else {GroupBoxBeiDou_Signal.Top = 337; GroupBoxBeiDou_Signal.Left = 13;}

                      }
                }

		
		/// <summary>
		/// Passes the PRNs used in the fix to the map so they can be marked.
		/// </summary>
		void interpreter_FixedSatelliteReceived(int[] pseudoRandomCodes)
		{
			SateMap.SetFixedSatellite(pseudoRandomCodes);
		}

		void interpreter_LatitudeReceived(string latitude)
		{
			Label_Latitude.Text = latitude;
		}
		
		void interpreter_LongitudeReceived(string longitude)
		{
			Label_Longitude.Text = longitude;
		}
				
		void interpreter_DateTimeChanged(DateTime dateTime)
		{
			Label_Date.Text = dateTime.ToShortDateString();
			Label_Time.Text = dateTime.ToShortTimeString();
		}

		/// <summary>
		/// Every satellite goes onto the map; the graph it joins and the flag it raises depend on
		/// its type: 0 for GPS, 1 for BeiDou, 2 for GLONASS.
		/// </summary>
		void interpreter_SatelliteReceived(int pseudoRandomCode, int azimuth, int elevation, int signalToNoiseRatio, int iSatelliteType)
		{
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
                /// Only Suspend is handled; after resume the port stays closed until the user opens
                /// it again.
                /// </summary>
                void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
                {
                        if (e.Mode == PowerModes.Suspend)
                        {
				if (ComPort.IsOpen)
                                {
					ComPort.Close();
					ComPort.DataReceived -= new SerialDataReceivedEventHandler(ComPort_DataReceived);
					Button_GPS.Text = Strings.Gps_Btn_Open; //"Open GPS";
					Label_Status.Text = Strings.Gps_Status_Inactive;
				}
                      	}
		}
			
		 /// <summary>
		 /// ComPort is created with this.components as its container, so disposing the container
		 /// also disposes the serial port.
		 /// </summary>
		 protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The GLONASS and BeiDou signal boxes start on the lower row at y 337, from which the GSV
		/// handlers move them to row 239.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.PictureBox PicBox_Icon = new System.Windows.Forms.PictureBox();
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
						((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
			this.GroupBox_Summary.SuspendLayout();
			this.Groupbox_MsgLog.SuspendLayout();
                        this.GroupBoxGLONASS_Signal.SuspendLayout();
			this.GroupBox_Map.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SateMap)).BeginInit();
			this.GroupBox_Signal.SuspendLayout();
                        this.GroupBoxBeiDou_Signal.SuspendLayout();
			this.SuspendLayout();
			// 
			// PicBox_Icon
			// 
			PicBox_Icon.Image = global::LANTEBEX.GManager.Properties.Resources.icon_GPS;
			PicBox_Icon.Location = new System.Drawing.Point(11, 5);
			PicBox_Icon.Name = "PicBox_Icon";
			PicBox_Icon.Size = new System.Drawing.Size(94, 68);
			PicBox_Icon.TabIndex = 18;
			PicBox_Icon.TabStop = false;
			// 
			// Button_GPS
			// 
			this.Button_GPS.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
			this.Label_Header.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Header.Location = new System.Drawing.Point(111, 18);
			this.Label_Header.Name = "Label_Header";
			this.Label_Header.Size = new System.Drawing.Size(190, 37);
			this.Label_Header.TabIndex = 20;
			this.Label_Header.Text = "GPS Status";
			// 
			// Txt_SelItem
			// 
			this.Txt_SelItem.AutoSize = true;
			this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Txt_SelItem.Location = new System.Drawing.Point(117, 5);
			this.Txt_SelItem.Name = "Txt_SelItem";
			this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
			this.Txt_SelItem.TabIndex = 19;
			this.Txt_SelItem.Text = "Selected Item:";
			// 
			// Item_Date
			// 
			this.Item_Date.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Date.Location = new System.Drawing.Point(18, 21);
			this.Item_Date.Name = "Item_Date";
			this.Item_Date.Size = new System.Drawing.Size(203, 17);
			this.Item_Date.TabIndex = 22;
			this.Item_Date.Text = "Date Stamp:";
			this.Item_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Item_Time
			// 
			this.Item_Time.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Time.Location = new System.Drawing.Point(18, 38);
			this.Item_Time.Name = "Item_Time";
			this.Item_Time.Size = new System.Drawing.Size(203, 17);
			this.Item_Time.TabIndex = 23;
			this.Item_Time.Text = "Time Stamp:";
			this.Item_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Item_Latitude
			// 
			this.Item_Latitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Latitude.Location = new System.Drawing.Point(18, 55);
			this.Item_Latitude.Name = "Item_Latitude";
			this.Item_Latitude.Size = new System.Drawing.Size(203, 17);
			this.Item_Latitude.TabIndex = 24;
			this.Item_Latitude.Text = "Current Latitude:";
			this.Item_Latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Item_Longitude
			// 
			this.Item_Longitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Longitude.Location = new System.Drawing.Point(18, 72);
			this.Item_Longitude.Name = "Item_Longitude";
			this.Item_Longitude.Size = new System.Drawing.Size(203, 17);
			this.Item_Longitude.TabIndex = 25;
			this.Item_Longitude.Text = "Current Longitude:";
			this.Item_Longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Item_Altitude
			// 
			this.Item_Altitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Altitude.Location = new System.Drawing.Point(18, 89);
			this.Item_Altitude.Name = "Item_Altitude";
			this.Item_Altitude.Size = new System.Drawing.Size(203, 17);
			this.Item_Altitude.TabIndex = 26;
			this.Item_Altitude.Text = "Current Altitude:";
			this.Item_Altitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Item_Satellite
			// 
			this.Item_Satellite.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
			this.Item_Status.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Item_Status.Location = new System.Drawing.Point(18, 106);
			this.Item_Status.Name = "Item_Status";
			this.Item_Status.Size = new System.Drawing.Size(203, 17);
			this.Item_Status.TabIndex = 28;
			this.Item_Status.Text = "Acquisition Satus:";
			this.Item_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Date
			// 
			this.Label_Date.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Date.Location = new System.Drawing.Point(230, 21);
			this.Label_Date.Name = "Label_Date";
			this.Label_Date.Size = new System.Drawing.Size(107, 17);
			this.Label_Date.TabIndex = 29;
			this.Label_Date.Text = "---";
			this.Label_Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Time
			// 
			this.Label_Time.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Time.Location = new System.Drawing.Point(230, 38);
			this.Label_Time.Name = "Label_Time";
			this.Label_Time.Size = new System.Drawing.Size(107, 17);
			this.Label_Time.TabIndex = 30;
			this.Label_Time.Text = "---";
			this.Label_Time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Latitude
			// 
			this.Label_Latitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Latitude.Location = new System.Drawing.Point(230, 55);
			this.Label_Latitude.Name = "Label_Latitude";
			this.Label_Latitude.Size = new System.Drawing.Size(107, 17);
			this.Label_Latitude.TabIndex = 31;
			this.Label_Latitude.Text = "---";
			this.Label_Latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Longitude
			// 
			this.Label_Longitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Longitude.Location = new System.Drawing.Point(230, 72);
			this.Label_Longitude.Name = "Label_Longitude";
			this.Label_Longitude.Size = new System.Drawing.Size(107, 17);
			this.Label_Longitude.TabIndex = 32;
			this.Label_Longitude.Text = "---";
			this.Label_Longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Altitude
			// 
			this.Label_Altitude.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Altitude.Location = new System.Drawing.Point(230, 89);
			this.Label_Altitude.Name = "Label_Altitude";
			this.Label_Altitude.Size = new System.Drawing.Size(107, 17);
			this.Label_Altitude.TabIndex = 33;
			this.Label_Altitude.Text = "---";
			this.Label_Altitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Satellite
			// 
			this.Label_Satellite.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Satellite.Location = new System.Drawing.Point(230, 106);
			this.Label_Satellite.Name = "Label_Satellite";
			this.Label_Satellite.Size = new System.Drawing.Size(121, 17);
			this.Label_Satellite.TabIndex = 34;
			this.Label_Satellite.Text = "---";
			this.Label_Satellite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Status
			// 
			this.Label_Status.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Label_Status.Location = new System.Drawing.Point(230, 123);
			this.Label_Status.Name = "Label_Status";
			this.Label_Status.Size = new System.Drawing.Size(107, 17);
			this.Label_Status.TabIndex = 35;
			this.Label_Status.Text = "---";
			this.Label_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label_Satellite
			// 
			this.Label_Satellite.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
			this.Label_Status.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
			this.GroupBox_Summary.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
			this.Groupbox_MsgLog.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			// 
			// ListBox_MsgLog
			// 
			this.ListBox_MsgLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListBox_MsgLog.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
			this.GroupBoxGLONASS_Signal.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
			this.GroupBox_Map.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
			this.GroupBox_Signal.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
			// 
                        // GroupBoxBeiDou_Signal
                        // 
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
                        this.GroupBoxBeiDou_Signal.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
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
			this.Controls.Add(PicBox_Icon);
			this.Name = "GMGpsPanel";
			this.Size = new System.Drawing.Size(626, 450);
						((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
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
		
		private System.ComponentModel.IContainer components = null;        // Required for designer support - do not modify the following method contents using code editor.
		private System.Windows.Forms.Button Button_GPS;
		private System.Windows.Forms.Label Label_Header;
		private System.Windows.Forms.Label Txt_SelItem;
		private System.Windows.Forms.Label Item_Date;
		private System.Windows.Forms.Label Item_Time;
		private System.Windows.Forms.Label Item_Latitude;
		private System.Windows.Forms.Label Item_Longitude;
		private System.Windows.Forms.Label Item_Altitude;
		private System.Windows.Forms.Label Item_Satellite;
		private System.Windows.Forms.Label Item_Status;
		private System.Windows.Forms.Label Label_Date;
		private System.Windows.Forms.Label Label_Time;
		private System.Windows.Forms.Label Label_Latitude;
		private System.Windows.Forms.Label Label_Longitude;
		private System.Windows.Forms.Label Label_Altitude;
		private System.Windows.Forms.Label Label_Satellite;
		private System.Windows.Forms.Label Label_Status;
		
		Components.GMGroupBox GroupBox_Summary;
		Components.GMGroupBox Groupbox_MsgLog;
		Components.GMGroupBox GroupBox_Map;
		Components.GMGroupBox GroupBox_Signal;
		Components.GMGroupBox GroupBoxGLONASS_Signal;
                Components.GMGroupBox GroupBoxBeiDou_Signal;
                System.Windows.Forms.ListBox ListBox_MsgLog;
		/// <summary>
		/// Created with BaudRate 4800 and ReadTimeout 1000; the probe in Button_GPS_Click
		/// overwrites the port name, baud rate and timeout.
		/// </summary>
		System.IO.Ports.SerialPort ComPort;
		/// <summary>
		/// Graph in the USA GPS box, fed with type-0 satellites.
		/// </summary>
		Components.SatelliteGraph SateGraph;
		Components.SatelliteMap SateMap;
                /// <summary>
                /// Graph in the GLONASS box, fed with type-2 satellites.
                /// </summary>
                Components.SatelliteGraph GLSateGraph;
                /// <summary>
                /// Graph in the BeiDou box, fed with type-1 satellites.
                /// </summary>
                Components.SatelliteGraph BDSateGraph;
		System.Windows.Forms.TextBox txtCOMRATE;
		System.Windows.Forms.TextBox txtCOMPORT;

	}
}
