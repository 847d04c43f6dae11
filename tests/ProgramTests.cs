using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.Service;
using LANTEBEX.TestAP;
using LANTEBEX.Util;
using Xunit;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// CmdProxy, ExtAnt, RFCtrl and the test window, each through its own Main or form, against
    /// the running service and the registry store of the fixture.
    /// </summary>
    [Collection("Service")]
    public class ProgramTests
    {
        private readonly ServiceFixture _service;

        public ProgramTests(ServiceFixture service)
        {
            _service = service;
        }

        private static object RunMain(string program, string type, params string[] args)
        {
            MethodInfo tMain = Assembly.Load(program).GetType(type).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            return tMain.Invoke(null, new object[] { args });
        }

        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch tWatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (tWatch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return true;
        }

        private static T Control<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void CmdProxyQuickButtonStartsTheDefaultTargetWithItsArguments()
        {
            string tMark = Path.Combine(Path.GetTempPath(), "lantebex-p2-" + Guid.NewGuid().ToString("N"));
            LantebexReg.QuickButton.P2.Setting = "";
            LantebexReg.QuickButton.P2.Default = "/usr/bin/touch";
            LantebexReg.QuickButton.P2.args = tMark;

            RunCmdProxy("/P2");

            Assert.True(WaitFor(() => File.Exists(tMark)), "P2 did not start its target");
            File.Delete(tMark);
        }

        [Fact]
        public void CmdProxyRotatesTheScreen()
        {
            RunMain("CmdProxy", "CmdProxy.CmdProxy", "/R3");
            Assert.Equal(3, MiscAPI.getScreenRotation());
            RunMain("CmdProxy", "CmdProxy.CmdProxy", "/R0");
            Assert.Equal(0, MiscAPI.getScreenRotation());
        }

        /// <summary>
        /// CmdProxy as its own process (README), on the fixture's registry store: its window ends
        /// Mono's message loop of the process it runs in, and it loads GueGeM.dll by a path ending
        /// in "\GueGeM.dll", after which Mono finds the controller's library on LD_LIBRARY_PATH
        /// only, which a process reads when it starts.
        /// </summary>
        private static int RunCmdProxy(string option)
        {
            string tDir = Path.GetDirectoryName(typeof(CmdProxy.CmdProxyForm).Assembly.Location);
            ProcessStartInfo tStart = new ProcessStartInfo("mono", "\"" + Path.Combine(tDir, "CmdProxy.exe") + "\" " + option);
            tStart.UseShellExecute = false;
            tStart.EnvironmentVariables["LD_LIBRARY_PATH"] = tDir;
            using (Process tProcess = Process.Start(tStart))
            {
                Assert.True(tProcess.WaitForExit(30000));
                return tProcess.ExitCode;
            }
        }

        [Fact]
        public void CmdProxyTouchModeSwitchesStoreTheModeReadBack()
        {
            // /ETS1 asks the controller for mode 2, /ETS2 for mode 1.
            RunCmdProxy("/ETS1");
            Assert.Equal(new byte[] { 2, 0, 0, 0 }, LantebexReg.Osd.TouchScreenCfgBin);
            RunCmdProxy("/ETS2");
            Assert.Equal(new byte[] { 1, 0, 0, 0 }, LantebexReg.Osd.TouchScreenCfgBin);
        }

        [Fact]
        public void CmdProxyUnknownSwitchExitsWithoutItsWindow()
        {
            // The helper window stays 3 s; an unknown switch ends by itself before opening it.
            Stopwatch tWatch = Stopwatch.StartNew();
            Assert.Equal(0, RunCmdProxy("/NOSUCH"));
            Assert.True(tWatch.Elapsed < TimeSpan.FromSeconds(3));
        }

        [Fact]
        public void ExtAntSwitchesBetweenCustomPassThroughAndInternal()
        {
            LantebexReg.GManager.ExternalAntenna.AntennaGPS = true;
            LantebexReg.GManager.ExternalAntenna.Antenna3G = false;
            LantebexReg.GManager.ExternalAntenna.AntennaWlan = true;

            Assert.Equal(0, RunMain("ExtAnt", "ExtAnt.ExtAntennaCtrl", "/C"));
            Assert.True(LantebexReg.GManager.ExternalAntenna.Enabled);
            Assert.Equal(0xA, LantebexDriver.DioConfig & 0xE);

            // No argument switches over.
            Assert.Equal(0, RunMain("ExtAnt", "ExtAnt.ExtAntennaCtrl"));
            Assert.False(LantebexReg.GManager.ExternalAntenna.Enabled);
            Assert.Equal(0, LantebexDriver.DioConfig & 0xE);
        }

        [Fact]
        public void RFCtrlSetsARadioAndReadsItBack()
        {
            Assert.Equal(0, RunMain("RFCtrl", "RFCtrl.RFCtrl", "2", "0"));
            Assert.False(new LantebexDriver().Bios.IsBtOn());
            Assert.Equal(0, RunMain("RFCtrl", "RFCtrl.RFCtrl", "2"));

            Assert.Equal(1, RunMain("RFCtrl", "RFCtrl.RFCtrl", "2", "1"));
            Assert.True(new LantebexDriver().Bios.IsBtOn());
            Assert.Equal(2, RunMain("RFCtrl", "RFCtrl.RFCtrl", "5"));
        }

        [Fact]
        public void RFCtrlRefusesWrongArguments()
        {
            Assert.Equal(-1, RunMain("RFCtrl", "RFCtrl.RFCtrl"));
            Assert.Equal(-2, RunMain("RFCtrl", "RFCtrl.RFCtrl", "1", "5"));
            Assert.Equal(-3, RunMain("RFCtrl", "RFCtrl.RFCtrl", "x"));
            Assert.Equal(-3, RunMain("RFCtrl", "RFCtrl.RFCtrl", "6"));
        }

        [Fact]
        public void TestWindowButtonReachesTheServiceAndShowsTheReply()
        {
            using (Form1 tForm = new Form1())
            {
                tForm.Show();
                Control<Button>(tForm, "HelloButton").PerformClick();
                Assert.EndsWith("Return message: Hello from LANTEBEX Service", Control<TextBox>(tForm, "ReturnBox").Text);
                tForm.Close();
            }
        }

        [Fact]
        public void TestWindowShowsEventsAndFollowsTheBrightness()
        {
            using (Form1 tForm = new Form1())
            {
                tForm.Show();
                Control<Button>(tForm, "LSButton").PerformClick();
                Assert.EndsWith("SIMULATE LSEN: ok", Control<TextBox>(tForm, "ReturnBox").Text);
                Assert.True(WaitFor(() => Control<TextBox>(tForm, "EventBox").Text.Contains("LightSensor - ")));

                // The service's brightness keys tell the clients the new level.
                typeof(GarroLor).GetMethod("PostMessageToClients", BindingFlags.NonPublic | BindingFlags.Instance, null,
                    new Type[] { typeof(MsgMgrEvent.EventID), typeof(object), typeof(object) }, null)
                    .Invoke(_service.Service, new object[] { MsgMgrEvent.EventID.BrightnessUP, 3, null });
                Assert.True(WaitFor(() => Control<TrackBar>(tForm, "BrightnessBar").Value == 3));
                tForm.Close();
            }
        }
    }
}
