using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANTEBEX.GManager;
using LANTEBEX.GManager.Components;
using LANTEBEX.LantebexDriverAPI;
using LANTEBEX.Util;
using Xunit;

namespace LANTEBEX.Tests
{
    /// <summary>
    /// GManager's pages as the program joins them: GMMainForm made and shown as Program.Main does
    /// (its Load connects to the service on localhost and joins every page), the page selected on
    /// the tab control, Apply clicked. The device is the stand-in inside the service.
    /// </summary>
    [Collection("Service")]
    public class GManagerPageTests
    {
        static GManagerPageTests()
        {
            // The answer a person gives to every task dialog (comctl32 stand-in).
            Environment.SetEnvironmentVariable("LANTEBEX_TASKDIALOG", "YES,OK");
        }

        #region Joining

        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs the window's messages until done holds (or 10 s pass).
        /// </summary>
        private static bool Pump(Func<bool> done = null, int ms = 300)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < (done == null ? ms : 10000))
            {
                Application.DoEvents();
                if (done != null && done())
                    return true;
                System.Threading.Thread.Sleep(20);
            }
            return done == null;
        }

        private static void PageConf(string name, int value)
        {
            LantebexReg.SetIntValue(@"SOFTWARE\LANTEBEX\GManager\PageConf", name, value);
        }

        private static GMMainForm Open()
        {
            GMMainForm form = new GMMainForm();
            form.Show();
            Pump();
            return form;
        }

        private static void Close(GMMainForm form)
        {
            Call(form, "MenuItemExit_Click", null, EventArgs.Empty);
            Pump();
        }

        private static TabControl Tabs(GMMainForm form)
        {
            return Field<TabControl>(form, "TabControl_Main");
        }

        /// <summary>
        /// Selects the page named TabPage_key and answers its panel.
        /// </summary>
        private static T Page<T>(GMMainForm form, string key) where T : GMTabPanel
        {
            TabControl tabs = Tabs(form);
            tabs.SelectedTab = tabs.TabPages["TabPage_" + key];
            Pump();
            return (T)tabs.SelectedTab.Controls[0];
        }

        /// <summary>
        /// A click by the user on a check box or radio button (OnClick: AutoCheck, then Click).
        /// </summary>
        private static void UserClick(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Pump();
        }

        private static void Click(GMMainForm form, string button)
        {
            Field<Button>(form, button).PerformClick();
            Pump();
        }

        #endregion

        [Fact]
        public void WindowOpensWithTheConfiguredPagesAndSystemShowsTheDeviceValues()
        {
            GMMainForm form = Open();
            try
            {
                // The tray icon with its menu, the System page, then the pages PageConf turns on
                // (the shipped defaults; Barcode with the scan module, LifeSupport as the device
                // reports) in their order.
                Assert.True(Field<NotifyIcon>(form, "NotifyIcon_GM").Visible);
                Assert.Same(Field<ContextMenuStrip>(form, "MenuStripMain"), Field<NotifyIcon>(form, "NotifyIcon_GM").ContextMenuStrip);
                TabControl tabs = Tabs(form);
                Assert.Equal(new[] { "System", "Battery", "Eco", "EEco", "Backlit", "LightSensor", "UsbCharge", "Docking", "Antenna",
                    "Ignition", "Mic", "Buttons", "Barcode", "Monitor", "GPS", "LifeSupport" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Name.Substring("TabPage_".Length)));
                var panel = (LANTEBEX.GManager.TabPanels.GMSystemPanel)tabs.TabPages[0].Controls[0];
                Assert.True(Pump(() => Field<Label>(panel, "Label_Batt").Text == "75%"));
                Assert.Equal("F110", Field<Label>(panel, "Label_Model").Text);
                Assert.StartsWith("Microsoft Windows 10", Field<Label>(panel, "Label_OSName").Text);

                TreeView tree = Field<TreeView>(panel, "TreeView_SysInfo");
                ListView list = Field<ListView>(panel, "ListView_SysInfo");
                tree.SelectedNode = tree.Nodes.Find("Node_Temperature", true)[0];
                Assert.True(Pump(() => list.Items.Count > 0 && list.Items[0].SubItems[1].Text.StartsWith(" 52 ")));
                tree.SelectedNode = tree.Nodes.Find("Node_FANSpeed", true)[0];
                Assert.True(Pump(() => list.Items.Count > 1 && list.Items[1].SubItems[1].Text == "2400 rpm"));
                // A WMI class this machine has: its processor.
                tree.SelectedNode = tree.Nodes.Find("Node_CPU", true)[0];
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "NumberOfLogicalProcessors" && i.SubItems[1].Text == Environment.ProcessorCount.ToString());
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void BatteryChargeModeFollowsTheDeviceAndGaugeResetRunsItsStages()
        {
            LantebexDriver.ChargeMode = 1;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMBatteryPanel>(form, "Battery");
                Assert.Equal("4400 mAh", Field<Label>(panel, "Label_Batt_DC").Text);
                Assert.True(Field<RadioButton>(panel, "RButton_ChargeMode2").Checked);
                Assert.False(Field<Button>(panel, "Button_GaugeReset").Enabled);

                Field<RadioButton>(panel, "RButton_ChargeMode1").Checked = true;
                Click(form, "Button_Apply");
                Assert.Equal(0, LantebexDriver.ChargeMode);
                Assert.True(Field<Button>(panel, "Button_GaugeReset").Enabled);

                // Gauge reset: the confirmation is answered Yes and the form runs modally; the
                // device's learn cycle is stepped through its stages while it is shown.
                List<string> stages = new List<string>();
                Timer drive = new Timer();
                drive.Interval = 200;
                drive.Tick += (s, e) =>
                {
                    drive.Stop();
                    GMGaugeResetForm gr = null;
                    foreach (Form f in Application.OpenForms)
                        gr = (f as GMGaugeResetForm) ?? gr;
                    stages.Add(LantebexDriver.BattLearnState.ToString());
                    foreach (int stage in new[] { 3, 7, 9, 0 })
                    {
                        LantebexDriver.BattLearnState = stage;
                        typeof(GMGaugeResetForm).GetField("TickCount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gr, 0);
                        Call(gr, "UpdateTimer_Tick", null, EventArgs.Empty);
                        stages.Add(Field<ProgressBar>(gr, "ProBar_Batt").Value + (Field<Label>(gr, "Label_Progress4").Text == "" ? "" : " done"));
                    }
                    Field<Button>(gr, "Button_Cancel").PerformClick();
                };
                drive.Start();
                Field<Button>(panel, "Button_GaugeReset").PerformClick();

                Assert.Equal(new[] { "3", "0", "58", "74", "100 done" }, stages);
                Assert.Equal(0, LantebexDriver.BattLearnState);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void EcoProfileItemAndPowerSchemeAreAppliedAndReadBack()
        {
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMEcoPanel>(form, "Eco");
                Field<ListBox>(panel, "ListBox_Profile").SelectedIndex = 1;
                EcoItemPanel wlan = Field<EcoItemPanel>(panel, "Panel_WLAN");
                EcoItemComboBox scheme = Field<EcoItemComboBox>(panel, "Panel_PwrScheme");
                Assert.Equal(LantebexReg.Eco.Modes[1].WLan.Setting, wlan.Checked);

                wlan.Checked = !wlan.Checked;
                for (int i = 0; i < scheme.Items.Count; i++)
                    if (((VistaPS)scheme.Items[i]).guid == new Guid("a1841308-3541-4fab-bc81-f71556f20b4a"))
                        scheme.SelectedIndex = i;
                Click(form, "Button_Apply");

                Assert.Equal(wlan.Checked, LantebexReg.Eco.Modes[1].WLan.Setting);
                Assert.Equal("a1841308-3541-4fab-bc81-f71556f20b4a", LantebexReg.Eco.Modes[1].PowerScheme.SettingGuid);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void EEcoSettingsAreSavedAndTheServiceIsTold()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EEco.xml"));
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMEEcoPanel>(form, "EEco");
                CheckBox enable = Field<CheckBox>(panel, "EEcoEnCheck");
                Assert.False(enable.Checked);

                enable.Checked = true;
                Click(form, "Button_Apply");
                Assert.Equal(1, EEcoLogic.LoadSettings(false).Enable);
            }
            finally
            {
                Close(form);
                File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EEco.xml"));
            }
        }

        [Fact]
        public void BacklitDimmingIsStoredAndDefaultRestoresIt()
        {
            LantebexReg.GManager.Backlit.AcDimSettingUser = 0;
            LantebexReg.GManager.Backlit.DcDimSettingUser = 0;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMBacklitPanel>(form, "Backlit");
                EcoItemComboBox ac = Field<EcoItemComboBox>(panel, "bckltItem_autoDimAc");
                Assert.Equal(0, ac.SelectedIndex);

                ac.SelectedIndex = 2;
                Field<EcoItemComboBox>(panel, "bckltItem_autoDimDc").SelectedIndex = 1;
                Click(form, "Button_Apply");
                Assert.Equal(2, LantebexReg.GManager.Backlit.AcDimSettingUser);
                Assert.Equal(1, LantebexReg.GManager.Backlit.DcDimSettingUser);

                Field<Button>(panel, "Button_Default").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(LantebexReg.GManager.Backlit.AcDimSetting, LantebexReg.GManager.Backlit.AcDimSettingUser);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void BacklitPageShowsWithStoredOptionsTooShortToList()
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\LANTEBEX\GManager\Backlit"))
                key.SetValue("BacklitDimOpt", new byte[4], Microsoft.Win32.RegistryValueKind.Binary);
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMBacklitPanel>(form, "Backlit");
                Assert.Empty(Field<EcoItemComboBox>(panel, "bckltItem_autoDimAc").Items);
            }
            finally
            {
                Close(form);
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\LANTEBEX\GManager\Backlit"))
                    key.DeleteValue("BacklitDimOpt");
            }
        }

        [Fact]
        public void LightSensorShowsTheLuxWhileOnAndApplySetsModeAndKeyboardLight()
        {
            LantebexDriver.LightSensor = 1;
            LantebexDriver.LightSensorConfig = 0x0C;
            LantebexDriver.AutoKeyBacklit = 1;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMLightSensorPanel>(form, "LightSensor");
                // 120 lux from the sensor is level 470 on this model's readable scale (GLSRLUX).
                Assert.Equal("470", Field<Label>(panel, "Label_Lux").Text);

                // The simple page offers no mode or keyboard choice: Apply puts back Normal and
                // leaves the keyboard light it did not show as it is.
                Field<Button>(form, "Button_Apply").Enabled = true;
                Click(form, "Button_Apply");
                Assert.Equal(0x0A, LantebexDriver.LightSensorConfig);
                Assert.Equal(1, LantebexDriver.AutoKeyBacklit);

                LantebexDriver.LightSensor = 0;
                Call(panel, "UpdateTimer_Tick", null, EventArgs.Empty);
                Assert.NotEqual("470", Field<Label>(panel, "Label_Lux").Text);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void LightSensor1KeyboardLightFollowsTheDeviceAndIsApplied()
        {
            PageConf("LightSensor", 0);
            PageConf("LightSensor1", 1);
            LantebexDriver.AutoKeyBacklit = 1;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMLightSensorPanel1>(form, "LightSensor");
                CheckBox akb = Field<CheckBox>(panel, "CheckBox_AKB");
                Assert.True(akb.Checked);

                akb.Checked = false;
                Click(form, "Button_Apply");
                Assert.Equal(0, LantebexDriver.AutoKeyBacklit);
            }
            finally
            {
                Close(form);
                PageConf("LightSensor", 1);
                PageConf("LightSensor1", 0);
            }
        }

        [Fact]
        public void UsbPowerOffChargingFollowsTheDeviceAndIsApplied()
        {
            LantebexDriver.UsbChargeConfig = 0x80;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMUCPanel>(form, "UsbCharge");
                CheckBox charge = Field<CheckBox>(panel, "CheckBox_Control_PwrOffCharge");
                Assert.True(charge.Enabled);
                Assert.False(charge.Checked);

                charge.Checked = true;
                Click(form, "Button_Apply");
                Assert.Equal(0xC0, LantebexDriver.UsbChargeConfig);

                // Turned off elsewhere; a page select whose query is not answered sends nothing.
                LantebexDriver.UsbChargeConfig = 0x80;
                FieldInfo mgr = typeof(GMTabPanel).GetField("_garroLorMgr", BindingFlags.NonPublic | BindingFlags.Instance);
                object connected = mgr.GetValue(panel);
                mgr.SetValue(panel, new LANTEBEX.Util.Mtclwcp.LantebexMsgProxy("NotConnected"));
                panel.Process_PageSelected(null, EventArgs.Empty);
                mgr.SetValue(panel, connected);
                Assert.False(charge.Enabled);
                Field<Button>(form, "Button_Apply").Enabled = true;
                Click(form, "Button_Apply");
                Assert.Equal(0x80, LantebexDriver.UsbChargeConfig);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void DockingWarningIsStoredAndDefaultRestoresIt()
        {
            LantebexReg.Osd.NoShowDockingWarningUser = false;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMDockingPanel>(form, "Docking");
                CheckBox warn = Field<CheckBox>(panel, "CheckBox_Control_DckWarning");
                Assert.True(warn.Checked);

                warn.Checked = false;
                Click(form, "Button_Apply");
                Assert.True(LantebexReg.Osd.NoShowDockingWarningUser);

                Field<Button>(panel, "Button_Dck_Default").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(LantebexReg.Osd.NoShowDockingWarning, LantebexReg.Osd.NoShowDockingWarningUser);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// Each antenna page type: the switch shown follows GManager\ExternalAntenna, and Apply
        /// puts the chosen radio on its external antenna in the device (DIO bits 0x2 GPS, 0x4
        /// WWAN, 0x8 WLAN), or back on the internal one.
        /// </summary>
        [Theory]
        [InlineData(1, "RadioBtn_ExtGPS", 0x2)]
        [InlineData(2, "RadioBtn_Ext3G", 0x4)]
        [InlineData(3, "RadioBtn_ExtGPS", 0x2)]
        [InlineData(4, "RadioBtn_PtWlan", 0x8)]
        public void AntennaPageSwitchesTheRadiosAntennas(int type, string radio, int dioBit)
        {
            PageConf("Antenna", type);
            LantebexReg.GManager.ExternalAntenna.AntennaPt = false;
            LantebexReg.GManager.ExternalAntenna.AntennaGPS = false;
            LantebexReg.GManager.ExternalAntenna.Antenna3G = false;
            LantebexReg.GManager.ExternalAntenna.AntennaWlan = false;
            // Type 4 has no on/off switch; Enabled is the state of its pass-through (ExtAnt.exe).
            LantebexReg.GManager.ExternalAntenna.Enabled = type == 4;
            LantebexDriver.DioConfig = 0x000E0000;
            GMMainForm form = Open();
            try
            {
                GMTabPanel panel = Page<GMTabPanel>(form, "Antenna");
                CheckBox ext = Field<CheckBox>(panel, "CheckBox_ExtAnt");
                ButtonBase option = Field<ButtonBase>(panel, radio);
                Assert.Equal(type == 4, ext.Checked);

                if (type == 4)
                    UserClick(Field<CheckBox>(panel, "CheckBox_PtAnt"));
                else
                    ext.Checked = true;
                // Type 3's options are radio buttons without AutoCheck; Mono's RadioButton then
                // turns itself over on a click before the page's Click handler does, so the
                // option is set as the handler would leave it.
                if (option is RadioButton)
                    ((RadioButton)option).Checked = true;
                else
                    UserClick(option);
                Click(form, "Button_Apply");
                Assert.Equal(dioBit, LantebexDriver.DioConfig & 0xE);
                Assert.True(LantebexReg.GManager.ExternalAntenna.Enabled);

                if (type == 4)
                    UserClick(option);
                else
                    ext.Checked = false;
                Click(form, "Button_Apply");
                Assert.Equal(0, LantebexDriver.DioConfig & 0xE);
                Assert.False(LantebexReg.GManager.ExternalAntenna.Enabled);
            }
            finally
            {
                Close(form);
                PageConf("Antenna", 1);
            }
        }

        [Fact]
        public void IgnitionIsAppliedToTheDeviceAndDefaultTurnsItOff()
        {
            LantebexReg.GManager.Ignition.Enabled = false;
            LantebexDriver.ExtraPowerConfig = 0;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMIgnitionPanel>(form, "Ignition");
                CheckBox power = Field<CheckBox>(panel, "CheckBox_Control");
                Assert.False(power.Checked);

                power.Checked = true;
                Field<ComboBox>(panel, "ComboBox_Delay").SelectedIndex = 2;
                Click(form, "Button_Apply");
                Assert.Equal(1, LantebexDriver.ExtraPowerConfig);
                Assert.Equal(45, LantebexReg.GManager.Ignition.DelayTime);

                Field<Button>(panel, "Button_Default").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(0, LantebexDriver.ExtraPowerConfig);
                Assert.Equal(20, LantebexReg.GManager.Ignition.DelayTime);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// A stored delay or interval that no list entry has leaves the list without a selection;
        /// Apply keeps the stored value and still applies the rest.
        /// </summary>
        [Fact]
        public void ApplyKeepsAStoredDelayOrIntervalThatNoListEntryHas()
        {
            LantebexReg.GManager.Ignition.Enabled = false;
            LantebexReg.GManager.Ignition.DelayTime = 50;
            LantebexReg.GManager.Monitor.Interval = 7;
            LantebexDriver.ExtraPowerConfig = 0;
            GMMainForm form = Open();
            try
            {
                var ignition = Page<LANTEBEX.GManager.TabPanels.GMIgnitionPanel>(form, "Ignition");
                Field<CheckBox>(ignition, "CheckBox_Control").Checked = true;
                Click(form, "Button_Apply");
                Assert.Equal(1, LantebexDriver.ExtraPowerConfig);
                Assert.Equal(50, LantebexReg.GManager.Ignition.DelayTime);

                var monitor = Page<LANTEBEX.GManager.TabPanels.GMMonitorPanel>(form, "Monitor");
                Field<CheckBox>(monitor, "CheckBox_CPUT").Checked = !LantebexReg.GManager.Monitor.CPUTemp;
                Click(form, "Button_Apply");
                Assert.Equal(7, LantebexReg.GManager.Monitor.Interval);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void MicArrayModeIsStored()
        {
            LantebexReg.GManager.MicArray.MicMode = 0;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMMicArrayPanel>(form, "Mic");
                Assert.True(Field<RadioButton>(panel, "RadioBtn_Beamforming").Checked);

                Field<RadioButton>(panel, "RadioBtn_Conference").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(1, LantebexReg.GManager.MicArray.MicMode);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ButtonsAndBarcodeChoicesAreStored()
        {
            PageConf("BarcodeConfig", 1);
            LantebexReg.GManager.Barcode.PowerMode = 1;
            new LANTEBEX.GManager.Bm.BmConfig().ProceedConfiguration(LANTEBEX.GManager.Bm.BmConfig.BTN_CFG.MODE_1);
            GMMainForm form = Open();
            try
            {
                var buttons = Page<LANTEBEX.GManager.TabPanels.GMButtonsPanel>(form, "Buttons");
                Assert.True(Field<RadioButton>(buttons, "RadioBtn_CfgType1").Checked);
                Field<RadioButton>(buttons, "RadioBtn_CfgType2").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(LANTEBEX.GManager.Bm.BmConfig.BTN_CFG.MODE_2, new LANTEBEX.GManager.Bm.BmConfig().QueryConfiguration());

                var barcode = Page<LANTEBEX.GManager.TabPanels.GMBarCodePanel>(form, "Barcode");
                Assert.True(Field<RadioButton>(barcode, "RadioBtn_CfgPwr1").Checked);
                Field<RadioButton>(barcode, "RadioBtn_CfgPwr2").PerformClick();
                Click(form, "Button_Apply");
                Assert.Equal(2, LantebexReg.GManager.Barcode.PowerMode);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void MonitorItemsAreStoredAndStartShowsLiveGraphs()
        {
            LantebexReg.GManager.Monitor.CPUTemp = false;
            LantebexReg.GManager.Monitor.Interval = 1;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMMonitorPanel>(form, "Monitor");
                Field<CheckBox>(panel, "CheckBox_CPUT").Checked = true;
                Click(form, "Button_Apply");
                Assert.True(LantebexReg.GManager.Monitor.CPUTemp);

                // Started from the tray menu, stopped with the page's button.
                ContextMenuStrip tray = Field<NotifyIcon>(form, "NotifyIcon_GM").ContextMenuStrip;
                Assert.Contains(Field<ToolStripMenuItem>(form, "MenuItemStartMtr"), tray.Items.Cast<ToolStripItem>());
                Call(form, "MenuItemStartMtr_Click", null, EventArgs.Empty);
                GMMonitorForm monitor = Field<GMMonitorForm>(panel, "FormMonitor");
                MonitorGraph graph = Field<MonitorGraph>(monitor, "GraphCPUT");
                Assert.True(Pump(() => graph.Text.Contains(new LantebexDriver().Ec.GetCPU_Temp().ToString())));

                Field<Button>(panel, "Button_Monitor").PerformClick();
                Pump();
                Assert.Null(Field<GMMonitorForm>(panel, "FormMonitor"));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void GpsReadsTheReceiverAndDrawsTheSkyMap()
        {
            string nmea = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-gps.nmea");
            File.WriteAllLines(nmea, new[]
            {
                "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A",
                "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47",
                "$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75",
                "$GPGSV,2,2,08,15,10,050,30,16,05,100,,18,60,200,35,21,30,300,25*7E",
                // The page counts the satellites in view from the second cycle on.
                "$GPGSV,2,1,08,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45*75",
                "$GPGSV,2,2,08,15,10,050,30,16,05,100,,18,60,200,35,21,30,300,25*7E",
            });
            Environment.SetEnvironmentVariable("LANTEBEX_GPS_NMEA", nmea);
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMGpsPanel>(form, "GPS");
                Assert.True(Pump(() => Field<bool>(panel, "_bUseGpsSensor")));
                Field<Button>(panel, "Button_GPS").PerformClick();

                Assert.True(Pump(() => Field<Label>(panel, "Label_Altitude").Text == "592.3 M"));
                Assert.Equal("48\u00B007.038'N", Field<Label>(panel, "Label_Latitude").Text);
                Assert.True(Pump(() => Field<Label>(panel, "Label_Satellite").Text == "8"));
                SatelliteMap map = Field<SatelliteMap>(panel, "SateMap");
                Assert.True(Pump(() => Field<List<int>>(map, "drawingPRN").Count == 8));

                Field<Button>(panel, "Button_GPS").PerformClick();
                Assert.Null(Field<GuGps>(panel, "_gpsSensor"));
            }
            finally
            {
                Close(form);
                Environment.SetEnvironmentVariable("LANTEBEX_GPS_NMEA", null);
            }
        }

        [Fact]
        public void LifeSupportPageComesWithTheDeviceAndStoresTheSwapMessage()
        {
            LantebexReg.Osd.SwapBatteryMessage = false;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMLifeSupportPanel>(form, "LifeSupport");
                Assert.True(Field<RadioButton>(panel, "Disable_RadioButton").Checked);

                Field<RadioButton>(panel, "Enable_RadioButton").PerformClick();
                Click(form, "Button_Apply");
                Assert.True(LantebexReg.Osd.SwapBatteryMessage);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void CancelPutsBackTheStoredSettingAndOkAppliesAndHides()
        {
            LantebexDriver.ChargeMode = 0;
            GMMainForm form = Open();
            try
            {
                var panel = Page<LANTEBEX.GManager.TabPanels.GMBatteryPanel>(form, "Battery");
                Field<RadioButton>(panel, "RButton_ChargeMode2").Checked = true;
                Click(form, "Button_Cancel");
                Assert.True(Field<RadioButton>(panel, "RButton_ChargeMode1").Checked);
                Assert.False(form.Visible);

                form.Show();
                Pump();
                Field<RadioButton>(panel, "RButton_ChargeMode2").Checked = true;
                Click(form, "Button_OK");
                Assert.Equal(1, LantebexDriver.ChargeMode);
                Assert.False(form.Visible);

                Call(form, "PicBox_Logo_Click", null, EventArgs.Empty);
                Assert.True(Field<AboutWindow>(form, "aboutWnd").Visible);
            }
            finally
            {
                LantebexDriver.ChargeMode = 0;
                Close(form);
            }
        }
    }
}
