using System;
using System.Collections.Generic;
using System.Globalization;
using LANTEBEX.GManager.Components;

namespace LANTEBEX.GManager.Util
{
    /// <summary>
    /// Reads NMEA 0183 sentences from a GPS receiver and reports what they carry through events:
    /// RMC gives the fix state, date, time and position, GGA the height, GSV the satellites in
    /// view and GSA the satellites used in the fix. Sentences whose checksum does not match are
    /// refused. Events are raised on the caller's thread.
    /// </summary>
    public class NmeaInterpreter
    {
        #region Delegates and events

        public delegate void FixLostEventHandler();
        public delegate void FixObtainedEventHandler();
        public delegate void DateTimeChangedEventHandler(DateTime dateTime);
        public delegate void LatitudeReceivedHandler(string latitude);
        public delegate void LongitudeReceivedEventHandler(string longitude);
        public delegate void SatelliteReceivedEventHandler(int pseudoRandomCode, int azimuth, int elevation, int signalToNoiseRatio, int satelliteType);
        public delegate void SatellitesAllGPGSVReceivedHandler();
        public delegate void SatellitesAllGLGSVReceivedHandler();
        public delegate void SatellitesAllBDGSVReceivedHandler();
        public delegate void EllipsoidHeightReceivedEventHandler(double value, string unit);
        public delegate void SatellitesInViewReceivedEventHandler(int count, string talker);
        public delegate void FixedSatelliteReceivedHandler(int[] pseudoRandomCodes);

        /// <summary>Raised when RMC turns from valid (A) to void (V), and for a first void RMC.</summary>
        public event FixLostEventHandler FixLost;
        /// <summary>Raised when RMC turns from void to valid, and for a first valid RMC.</summary>
        public event FixObtainedEventHandler FixObtained;
        /// <summary>RMC date and time (UTC), given in local time.</summary>
        public event DateTimeChangedEventHandler DateTimeChanged;
        /// <summary>RMC latitude, for example "48°07.038'N".</summary>
        public event LatitudeReceivedHandler LatitudeReceived;
        /// <summary>RMC longitude, for example "011°31.000'E".</summary>
        public event LongitudeReceivedEventHandler LongitudeReceived;
        /// <summary>One satellite of a GSV sentence; the last argument is an EN_SATELLLITE_TYPE.</summary>
        public event SatelliteReceivedEventHandler SatelliteReceived;
        /// <summary>The last GPS GSV sentence of a cycle has been read.</summary>
        public event SatellitesAllGPGSVReceivedHandler SatellitesAllGPGSVReceived;
        /// <summary>The last GLONASS GSV sentence of a cycle has been read.</summary>
        public event SatellitesAllGLGSVReceivedHandler SatellitesAllGLGSVReceived;
        /// <summary>The last BeiDou GSV sentence of a cycle has been read.</summary>
        public event SatellitesAllBDGSVReceivedHandler SatellitesAllBDGSVReceived;
        /// <summary>GGA height above the ellipsoid: altitude plus geoid separation, with its unit.</summary>
        public event EllipsoidHeightReceivedEventHandler EllipsoidHeightReceived;
        /// <summary>Satellites in view from the first GSV sentence of a cycle, with the talker ("GP", "GL", "BD", ...).</summary>
        public event SatellitesInViewReceivedEventHandler SatellitesInViewReceived;
        /// <summary>GSA: the satellites used in the fix.</summary>
        public event FixedSatelliteReceivedHandler FixedSatelliteReceived;

        #endregion

        /// <summary>
        /// Fix state of the last RMC sentence; null before the first one.
        /// </summary>
        private bool? _fixed;

        /// <summary>
        /// True for "$...*hh" where hh is the exclusive-or of the characters between '$' and '*'
        /// in hexadecimal. Surrounding white space (a trailing CR) is ignored.
        /// </summary>
        public bool IsValid(string sentence)
        {
            if (sentence == null)
                return false;
            sentence = sentence.Trim();

            int star = sentence.LastIndexOf('*');
            if (!sentence.StartsWith("$") || (star < 1) || (star != sentence.Length - 3))
                return false;

            int given;
            if (!int.TryParse(sentence.Substring(star + 1, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out given))
                return false;

            int sum = 0;
            for (int i = 1; i < star; i++)
            {
                sum ^= sentence[i];
            }
            return sum == given;
        }

        /// <summary>
        /// Parses one sentence and raises the events it carries. Returns false for a sentence
        /// that is not valid or not one of RMC, GGA, GSV and GSA.
        /// </summary>
        public bool Parse(string sentence)
        {
            if (!IsValid(sentence))
                return false;
            sentence = sentence.Trim();

            string[] words = sentence.Substring(1, sentence.LastIndexOf('*') - 1).Split(',');
            if (words[0].Length != 5)
                return false;

            string talker = words[0].Substring(0, 2);
            switch (words[0].Substring(2))
            {
                case "RMC":
                    return ParseRMC(words);
                case "GGA":
                    return ParseGGA(words);
                case "GSV":
                    return ParseGSV(talker, words);
                case "GSA":
                    return ParseGSA(words);
                default:
                    return false;
            }
        }

        #region Sentences

        /// <summary>
        /// $xxRMC,hhmmss.ss,A,ddmm.mm,N,dddmm.mm,E,speed,course,ddmmyy,...
        /// </summary>
        private bool ParseRMC(string[] words)
        {
            if (words.Length < 10)
                return false;

            bool isFixed = (words[2] == "A");
            if (_fixed != isFixed)
            {
                _fixed = isFixed;
                if (isFixed)
                {
                    if (FixObtained != null)
                        FixObtained();
                }
                else
                {
                    if (FixLost != null)
                        FixLost();
                }
            }

            DateTime utc;
            if ((words[1].Length >= 6) && (words[9].Length == 6) &&
                DateTime.TryParseExact(words[9] + words[1].Substring(0, 6), "ddMMyyHHmmss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out utc))
            {
                if (DateTimeChanged != null)
                    DateTimeChanged(utc.ToLocalTime());
            }

            if ((words[3].Length > 0) && (words[4].Length > 0) && (LatitudeReceived != null))
                LatitudeReceived(FormatPosition(words[3], words[4]));
            if ((words[5].Length > 0) && (words[6].Length > 0) && (LongitudeReceived != null))
                LongitudeReceived(FormatPosition(words[5], words[6]));
            return true;
        }

        /// <summary>
        /// $xxGGA,hhmmss.ss,lat,N,lon,E,quality,used,hdop,altitude,M,separation,M,...
        /// </summary>
        private bool ParseGGA(string[] words)
        {
            if (words.Length < 12)
                return false;

            decimal altitude;
            if (!decimal.TryParse(words[9], NumberStyles.Float, CultureInfo.InvariantCulture, out altitude))
                return true;

            decimal separation;
            if (decimal.TryParse(words[11], NumberStyles.Float, CultureInfo.InvariantCulture, out separation))
                altitude += separation;

            if (EllipsoidHeightReceived != null)
                EllipsoidHeightReceived((double)altitude, words[10]);
            return true;
        }

        /// <summary>
        /// $xxGSV,messages,number,in view,[prn,elevation,azimuth,snr] x 1..4
        /// </summary>
        private bool ParseGSV(string talker, string[] words)
        {
            int type;
            switch (talker)
            {
                case "GP":
                    type = (int)EN_SATELLLITE_TYPE.GPS;
                    break;
                case "GL":
                case "GN":
                    type = (int)EN_SATELLLITE_TYPE.GLS;
                    break;
                case "BD":
                case "GB":
                    type = (int)EN_SATELLLITE_TYPE.BDS;
                    break;
                case "GA":
                    type = (int)EN_SATELLLITE_TYPE.GAL;
                    break;
                default:
                    return false;
            }

            int messages, number, inView;
            if ((words.Length < 4) || !int.TryParse(words[1], out messages) || !int.TryParse(words[2], out number) ||
                !int.TryParse(words[3], out inView))
                return false;

            if ((number == 1) && (SatellitesInViewReceived != null))
                SatellitesInViewReceived(inView, talker);

            // Satellites come in groups of four fields; a field left over after them (the
            // signal id of newer receivers) is not one.
            for (int i = 4; i + 3 < words.Length; i += 4)
            {
                if (words[i].Length == 0)
                    continue;
                if (SatelliteReceived != null)
                    SatelliteReceived(ToInt(words[i]), ToInt(words[i + 2]), ToInt(words[i + 1]), ToInt(words[i + 3]), type);
            }

            if (number == messages)
            {
                if ((type == (int)EN_SATELLLITE_TYPE.GPS) && (SatellitesAllGPGSVReceived != null))
                    SatellitesAllGPGSVReceived();
                else if ((type == (int)EN_SATELLLITE_TYPE.GLS) && (SatellitesAllGLGSVReceived != null))
                    SatellitesAllGLGSVReceived();
                else if ((type == (int)EN_SATELLLITE_TYPE.BDS) && (SatellitesAllBDGSVReceived != null))
                    SatellitesAllBDGSVReceived();
            }
            return true;
        }

        /// <summary>
        /// $xxGSA,mode,fix,prn1..prn12,pdop,hdop,vdop
        /// </summary>
        private bool ParseGSA(string[] words)
        {
            if (words.Length < 15)
                return false;

            List<int> prns = new List<int>();
            for (int i = 3; i <= 14; i++)
            {
                if (words[i].Length > 0)
                    prns.Add(ToInt(words[i]));
            }

            if (FixedSatelliteReceived != null)
                FixedSatelliteReceived(prns.ToArray());
            return true;
        }

        #endregion

        /// <summary>
        /// "4807.038" and "N" give "48°07.038'N": the last two digits before the point and the
        /// fraction are minutes, the digits before them degrees.
        /// </summary>
        private static string FormatPosition(string value, string hemisphere)
        {
            int point = value.IndexOf('.');
            if (point < 0)
                point = value.Length;
            if (point < 2)
                return value + hemisphere;
            return value.Substring(0, point - 2) + "\u00B0" + value.Substring(point - 2) + "'" + hemisphere;
        }

        /// <summary>
        /// An empty or unreadable field counts as 0.
        /// </summary>
        private static int ToInt(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}
