using System;
using System.IO;
using System.Xml.Serialization;

namespace LANTEBEX.Util
{
    /// <summary>
    /// Keeps the E-Eco settings as XML files in the programs' folder, where GManager saves them and
    /// the service reads them: EEcoDefault.xml holds the defaults that ship with the programs,
    /// EEco.xml the user's settings once they are saved.
    /// </summary>
    public static class EEcoLogic
    {
        const string SettingsFileName = "EEco.xml";
        const string DefaultFileName = "EEcoDefault.xml";

        static string ProgramFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// The user's settings, or the defaults when loadDefault is set or nothing is saved yet.
        /// Returns null when the file cannot be read as settings.
        /// </summary>
        public static EEcoSettings LoadSettings(bool loadDefault)
        {
            string path = Path.Combine(ProgramFolder, SettingsFileName);
            if (loadDefault || !File.Exists(path))
                path = Path.Combine(ProgramFolder, DefaultFileName);

            try
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    return (EEcoSettings)new XmlSerializer(typeof(EEcoSettings)).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the user's settings, replacing any saved before.
        /// </summary>
        public static void SaveSettings(EEcoSettings settings)
        {
            string path = Path.Combine(ProgramFolder, SettingsFileName);
            using (FileStream fs = File.Create(path))
            {
                new XmlSerializer(typeof(EEcoSettings)).Serialize(fs, settings);
            }
        }
    }
}
