/*
 * Defines the XML shape for these settings under XmlSerializer: an EECO root with Enable,
 * BatteryLevel and an EEDevs list of EEDev items, each written with Tag, V and E elements.
 */
using System;
using System.Collections.Generic;


using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace LANTEBEX.Util
{
    [Serializable]
    [XmlRoot("EECO")]
    public class EEcoSettings
    {
        public int Enable = 0;
        public int BatteryLevel = 0;
        [XmlArray("EEDevs"), XmlArrayItem("EEDev")]
        public List<EEDev> Devices= new List<EEDev>();
    }

    [Serializable]
    public class EEDev
    {
        [XmlText, XmlElement(ElementName="Tag")]
        public string Tag { get; set; }
        [XmlElement(ElementName = "V")]
        public int Valid { get; set; }
        [XmlElement(ElementName = "E")]
        public int Enable { get; set; }

        /// <summary>
        /// Fills all three properties in one call; EEDev keeps its implicit parameterless
        /// constructor, which XmlSerializer needs.
        /// </summary>
        public static EEDev CreateEEDev(string tag, int valid, int enable)
        {
            EEDev dev = new EEDev();
            dev.Tag = tag;
            dev.Valid = valid;
            dev.Enable = enable;

            return dev;
        }
    }
}
