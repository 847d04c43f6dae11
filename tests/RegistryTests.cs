using System;
using System.ComponentModel;
using System.IO;
using LANTEBEX.Util;
using Xunit;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// The settings go through RegOp's advapi32 calls into the registry stand-in's store, which
    /// is emptied for each test run and so starts from the shipped LANTEBEX.reg.
    /// </summary>
    public class RegistryTests
    {
        static RegistryTests()
        {
            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-registry");
            if (Directory.Exists(store))
                Directory.Delete(store, true);
            Environment.SetEnvironmentVariable("LANTEBEX_REGISTRY", store);
        }

        [Fact]
        public void SettingsReadTheShippedDefaultsAndReadBackWhatWasWritten()
        {
            Assert.Equal("F110", LantebexReg.Osd.ModelName);
            // The stored name: DisplayName is an in-memory copy that GManager's Eco page renames.
            Assert.Equal("Off", LantebexReg.Eco.UsedMode.RegistryKeyName);
            Assert.Equal(3, LantebexReg.GManager.Monitor.Interval);

            LantebexReg.GManager.Ignition.DelayTime = 45;
            LantebexReg.Osd.Language = "de-DE";
            LantebexReg.Osd.TouchScreenCfgBin = new byte[] { 1, 0, 2, 0xFF };

            Assert.Equal(45, LantebexReg.GManager.Ignition.DelayTime);
            Assert.Equal(45, LantebexReg.GetIntValue(@"software\lantebex\gmanager\IGNITION", "delaytime"));
            Assert.Equal("de-DE", LantebexReg.Osd.Language);
            Assert.Equal(new byte[] { 1, 0, 2, 0xFF }, LantebexReg.Osd.TouchScreenCfgBin);
        }

        [Fact]
        public void AKeyThatIsNotThereTakesTheErrorPath()
        {
            Win32Exception read = Assert.Throws<Win32Exception>(() => LantebexReg.GetIntValue(@"SOFTWARE\LANTEBEX\NoSuchKey", "Enabled"));
            Win32Exception write = Assert.Throws<Win32Exception>(() => LantebexReg.SetIntValue(@"SOFTWARE\LANTEBEX\NoSuchKey", "Enabled", 1));

            Assert.Equal(2, read.NativeErrorCode);
            Assert.Equal(2, write.NativeErrorCode);
            Assert.False(ClassRoot.IsPDFSuppot);
        }
    }
}
