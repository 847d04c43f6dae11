using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANTEBEX.GManager;
using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Util;
using LANTEBEX.Util;
using Xunit;

namespace LANTEBEX.Tests
{
    public class NmeaInterpreterTests
    {
        [Fact]
        public void RmcAndGgaGiveFixTimePositionAndHeight()
        {
            NmeaInterpreter nmea = new NmeaInterpreter();
            List<string> seen = new List<string>();
            DateTime time = DateTime.MinValue;
            nmea.FixObtained += () => seen.Add("fix");
            nmea.FixLost += () => seen.Add("lost");
            nmea.DateTimeChanged += t => time = t;
            nmea.LatitudeReceived += s => seen.Add(s);
            nmea.LongitudeReceived += s => seen.Add(s);
            nmea.EllipsoidHeightReceived += (v, unit) => seen.Add(v + " " + unit);

            Assert.True(nmea.Parse("$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r"));
            Assert.True(nmea.Parse("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47"));
            Assert.True(nmea.Parse("$GPRMC,123520,V,,,,,,,230394,,*39"));

            Assert.Equal(new[] { "fix", "48\u00B007.038'N", "011\u00B031.000'E", "592.3 M", "lost" }, seen);
            Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 20, DateTimeKind.Utc), time.ToUniversalTime());
        }

        [Fact]
        public void GsvAndGsaGiveSatellitesBySystemAndTheFixedOnes()
        {
            NmeaInterpreter nmea = new NmeaInterpreter();
            List<string> seen = new List<string>();
            nmea.SatellitesInViewReceived += (count, talker) => seen.Add(talker + " in view " + count);
            nmea.SatelliteReceived += (prn, azimuth, elevation, snr, type) => seen.Add(string.Format("{0}:{1}/{2}/{3}/{4}", prn, azimuth, elevation, snr, type));
            nmea.SatellitesAllGPGSVReceived += () => seen.Add("GP done");
            nmea.SatellitesAllGLGSVReceived += () => seen.Add("GL done");
            nmea.SatellitesAllBDGSVReceived += () => seen.Add("BD done");
            nmea.FixedSatelliteReceived += prns => seen.Add("fixed " + string.Join(",", prns));

            nmea.Parse("$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75");
            Assert.Equal(new[] { "GP in view 8", "1:83/40/46/0", "2:308/17/41/0", "12:344/7/39/0", "14:228/22/45/0" }, seen);

            seen.Clear();
            nmea.Parse("$GPGSV,2,2,08,15,10,050,30,16,05,100,,18,60,200,35,21,30,300,25*7E");
            Assert.Equal("16:100/5/0/0", seen[1]);
            Assert.Equal("GP done", seen[4]);

            seen.Clear();
            nmea.Parse("$GLGSV,1,1,02,65,45,120,38,66,12,240,*68");
            nmea.Parse("$BDGSV,1,1,01,201,50,010,40*6A");
            nmea.Parse("$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39");
            // The GPS page routes type 2 to the GLONASS graph and type 1 to the BeiDou graph.
            Assert.Equal(new[] { "GL in view 2", "65:120/45/38/2", "66:240/12/0/2", "GL done",
                "BD in view 1", "201:10/50/40/1", "BD done", "fixed 4,5,9,12,24" }, seen);
        }

        [Fact]
        public void BadChecksumIsRefused()
        {
            NmeaInterpreter nmea = new NmeaInterpreter();
            int events = 0;
            nmea.FixObtained += () => events++;
            nmea.LatitudeReceived += s => events++;

            Assert.True(nmea.IsValid("$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A"));
            Assert.False(nmea.IsValid("$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6B"));
            Assert.False(nmea.Parse("$GPRMC,123519,A,4807.039,N,01131.000,E,022.4,084.4,230394,003.1,W*6A"));
            Assert.False(nmea.IsValid("GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W"));
            Assert.False(nmea.IsValid("$PSRFTXT,Version"));
            Assert.Equal(0, events);
        }
    }

    public class SatelliteDrawingTests
    {
        private static List<int> Field(Control c, string name)
        {
            return (List<int>)c.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
        }

        /// <summary>
        /// Painted with only a corner of the control to redraw, the sky map and the signal graph
        /// still lay out over the whole control, and both take more than 48 satellites.
        /// </summary>
        [Fact]
        public void SkyMapAndSignalGraphLayOutOnTheWholeControlWithOver48Satellites()
        {
            SatelliteMap map = new SatelliteMap { Size = new Size(300, 300) };
            SatelliteGraph graph = new SatelliteGraph { Size = new Size(60 * 24, 120) };
            for (int prn = 1; prn <= 60; prn++)
            {
                map.AddOneSatellite(prn, 0, 90, 40, 0);
                graph.AddOneSatellite(prn, 0, 90, 40, 0);
            }
            map.RefreshSatelliteDrawing();
            graph.RefreshSatelliteDrawing();

            using (Bitmap bitmap = new Bitmap(60 * 24, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                MethodInfo onPaint = typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance);
                onPaint.Invoke(map, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 40, 40)) });
                onPaint.Invoke(graph, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 100, 40)) });
            }

            // At the zenith a satellite's circle is centred on the control: (150, 150) less 9.
            Assert.Equal(141, Field(map, "SatelliteMsgX")[59]);
            Assert.Equal(141, Field(map, "SatelliteMsgY")[59]);
            Assert.Equal(60 * 24 - 24, Field(graph, "SatelliteMsgX")[59]);
        }
    }

    public class EEcoLogicTests
    {
        [Fact]
        public void SavedSettingsLoadBackAndDefaultsStayApart()
        {
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EEco.xml");
            File.Delete(saved);
            try
            {
                EEcoSettings defaults = EEcoLogic.LoadSettings(false);
                Assert.Equal(6, defaults.Devices.Count);

                defaults.Enable = 1;
                defaults.BatteryLevel = 35;
                defaults.Devices[1].Enable = 0;
                EEcoLogic.SaveSettings(defaults);

                EEcoSettings back = EEcoLogic.LoadSettings(false);
                Assert.Equal(1, back.Enable);
                Assert.Equal(35, back.BatteryLevel);
                Assert.Equal(new[] { "WLAN", "WWAN" }, new[] { back.Devices[0].Tag, back.Devices[1].Tag });
                Assert.Equal(0, back.Devices[1].Enable);
                Assert.Equal(1, back.Devices[1].Valid);

                Assert.Equal(0, EEcoLogic.LoadSettings(true).Enable);
            }
            finally
            {
                File.Delete(saved);
            }
        }
    }
}
