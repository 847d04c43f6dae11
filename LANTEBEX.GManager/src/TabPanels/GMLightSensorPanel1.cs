/*
 * Runs a light-sensor tab page. When the page is selected it asks the device for the sensor mode
 * and the automatic keyboard backlight state through GarroLorMgr commands, fills the curve graphic
 * from a fixed table and shows the current lux reading, and the update timer refreshes that
 * reading. Radio and check box changes only raise a setting-changed notice. Apply writes back just
 * the backlight state, while Cancel reads the device settings again. Process_FormLoad sets the lux
 * bar ceiling from the model name, and later readings are clamped to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANTEBEX.GManager.Components;
using LANTEBEX.GManager.Lang;
using LANTEBEX.GManager.Properties;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMLightSensorPanel1 : GMTabPanel
    {
        /// <summary>
        /// Holds 21 ascending values from 8 to 255, which fits the ValueMax of 255 that the
        /// designer gives Graphic_Table. It is the only table this code assigns to the graphic.
        /// </summary>
        int[] LSTable_Normal = new int[] { 8, 10, 11, 13, 16, 20, 25, 31, 39, 48, 58, 69, 82, 96, 112, 129, 147, 167, 189, 212, 255 };

        public GMLightSensorPanel1()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the designer's Arial fonts already exist when
            // they are replaced.
            SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Recurses only into controls whose exact type is GMGroupBox or Panel, because GetType
        /// equality does not match subclasses. Any other child hands the whole parent to the base
        /// implementation.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control cbGroup in parent.Controls)
            {
                if (cbGroup.GetType() == typeof(LANTEBEX.GManager.Components.GMGroupBox))
                {
                    this.SetProgramFontName(cbGroup, fontName);
                    GMGroupBox gb = cbGroup as GMGroupBox;
                    // TitleFont is separate from Font, so it is rebuilt with the new family while
                    // keeping the old size, style and unit.
                    gb.TitleFont = new Font(fontName, gb.TitleFont.Size, gb.TitleFont.Style, gb.TitleFont.Unit);
                }
                else if (cbGroup.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    this.SetProgramFontName(cbGroup, fontName);
                    continue;
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            Label_Header.Text = Strings.Tab_LS;
            GroupBox_Lux.Text = Strings.Lsr_Txt_EnvIll;
            GroupBox_SensorMode.Text = Strings.Txt_Sensor_Mode;

            RButton_Mode1.Text = Strings.Lsr_Opt_Normal;
            RButton_Mode2.Text = Strings.Lsr_Opt_Bright;
            RButton_Mode3.Text = Strings.Lsr_Opt_Dark;
            Desc_Mode1.Text = Strings.Lsr_Desc_Normal;
            Desc_Mode2.Text = Strings.Lsr_Desc_Bright;
            Desc_Mode3.Text = Strings.Lsr_Desc_Dark;

            Desc_Graphic.Text = Strings.Lsr_Desc_Graph;
            Txt_Weak.Text = Strings.Lsr_Txt_Weak;
            Txt_Bright.Text = Strings.Lsr_Txt_Bright;

            Txt_SelItem.Text = Strings.Txt_SelectedItem;
            CheckBox_AKB.Text = Strings.Lsr_Txt_AutoKBL;
            Desc_AKB.Text = Strings.Lsr_Desc_AutoKBL;
            base.ChangeLanguage();
        }

        public override void Process_FormLoad(EventArgs e)
        {
            // Compares only the first four characters of ModelName, so any name beginning with
            // these prefixes matches.
            if (string.Compare(LantebexReg.Osd.ModelName, 0, "V100", 0, 4) == 0 ||
               string.Compare(LantebexReg.Osd.ModelName, 0, "V200", 0, 4) == 0)
            {
                // Replaces the designer's maximum of 1024. Update_LightSensor_Lux clamps readings
                // to whatever maximum is set here.
                ProBar_Lux.Maximum = 20000;
            }

            if (string.Compare(LantebexReg.Osd.ModelName, 0, "B300", 0, 4) == 0)
            {
                ProBar_Lux.Maximum = 958;
            }

            LoadLightSensorTable();
            base.Process_FormLoad(e);
        }

        void LoadLightSensorTable()
        {
        }

        void Update_LightSensor_Setting()
        {
            // Scales the designer's 96-dpi coordinates to the screen. At 144 dpi the factor is
            // 1.5, so the graphic moves to (43, 67).
            PointF DPIfactor = GetDpiFactor();
            try
            {
                // Leaves only Mode1 enabled, and hides the other two modes and their descriptions.
                // The graphic then moves up to y=45 from 161 to fill the space they free.
                RButton_Mode1.Enabled = true;
                RButton_Mode1.Visible = false;

                RButton_Mode2.Enabled = false;
                RButton_Mode2.Visible = false;
                Desc_Mode2.Visible = false;

                RButton_Mode3.Enabled = false;
                RButton_Mode3.Visible = false;
                Desc_Mode3.Visible = false;

                // Mode1 only situation
                Graphic_Table.Location = new Point(
                    (int)(29.0f * DPIfactor.X),
                    (int)(45.0f * DPIfactor.Y));
            }
            catch
            {
                // If the layout step throws, all three modes are enabled again.
                RButton_Mode1.Enabled = true;
                RButton_Mode2.Enabled = true;
                RButton_Mode3.Enabled = true;
            }

            try
            {
                // The opt field of the reply picks the radio. Setting Checked raises
                // RButton_Mode_CheckedChanged when the value changes, so this read can itself
                // signal a setting change.
                MessageMgr.MessageStruct mc = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRMODE, new object[0]);
                switch (mc.opt)
                {
                    case MessageMgr.OptSet.NORMAL:
                        RButton_Mode1.Checked = true;
                        break;
                    case MessageMgr.OptSet.BRIGHT:
                        RButton_Mode2.Checked = true;
                        break;
                    case MessageMgr.OptSet.DARK:
                        RButton_Mode3.Checked = true;
                        break;
                    default:
                        throw new Exception();
                }
            }
            catch
            {
                // Set default mode
                RButton_Mode1.Checked = true;
            }

            // AKB status
            try
            {
                MessageMgr.MessageStruct mc = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GAUTOKEYBLIT, new object[0]);
                // Anything other than ON, including a failed call, leaves the box unchecked.
                CheckBox_AKB.Checked = (mc.ds1 == MessageMgr.DeviceState.ON) ? true : false;
            }
            catch
            {
                CheckBox_AKB.Checked = false;
            }
        }

        /// <summary>
        /// Assigns LSTable_Normal whichever mode radio is checked.
        /// </summary>
        void Update_LightSensor_Graphic()
        {
            // update mode - with default mode here..
            Graphic_Table.Values = LSTable_Normal;
        }

        void Update_LightSensor_Lux()
        {
            try
            {
                // Passes the command name as a string, unlike the other calls.
                MessageMgr.MessageStruct mc = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRSTATE.ToString());
                // The lux value is read only when the sensor reports ON. Any other state
                // throws so the catch shows the inactive text.
                if (mc.ds1 == MessageMgr.DeviceState.ON)
                {
                    mc = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRLUX, new object[0]);
                    // For example, a reading of 1500 against a maximum of 1024 puts the bar at
                    // 1024 while the label shows 1500. A negative reading makes the
                    // ProgressBar.Value setter throw, which ends in the inactive text.
                    if (mc.int1 > ProBar_Lux.Maximum)
                    {
                        ProBar_Lux.Value = ProBar_Lux.Maximum;
                    }
                    else
                    {
                        ProBar_Lux.Value = mc.int1;
                    }
                    Label_Lux.Text = mc.int1.ToString();
                }
                else
                {
                    throw new Exception("GLSRSTATE fail");
                }
            }
            catch
            {
                Label_Lux.Text = Strings.Gps_Status_Inactive;
                ProBar_Lux.Value = 0;
            }
        }

        /// <summary>
        /// All three radios share this handler, so one switch between modes fires it twice: once
        /// for the button that loses the check and once for the one that gains it.
        /// </summary>
        private void RButton_Mode_CheckedChanged(object sender, EventArgs e)
        {
            Update_LightSensor_Graphic();
            this.InvokeSettingChanged();
        }

        private void CheckBox_AKB_CheckedChanged(object sender, EventArgs e)
        {
            this.InvokeSettingChanged();
        }

        /// <summary>
        /// Refreshes settings, graphic and lux each time the page is shown. The setting read comes
        /// first so the checked radio is known before the graphic is drawn.
        /// </summary>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            LoadLightSensorTable();
            Update_LightSensor_Setting();
            Update_LightSensor_Graphic();
            Update_LightSensor_Lux();
            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// Sends only the backlight state. The selected sensor mode is not written.
        /// </summary>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            if (CheckBox_AKB.Checked)
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SAUTOKEYBLIT, new object[] { "ON" });
            }
            else
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SAUTOKEYBLIT, new object[] { "OFF" });
            }
            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// Reads the device values again, which discards edits that were not applied.
        /// </summary>
        public override void Process_CancelButton(object sender, EventArgs e)
        {
            Update_LightSensor_Setting();
            base.Process_CancelButton(sender, e);
        }

        /// <summary>
        /// Each tick refreshes only the lux reading.
        /// </summary>
        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            Update_LightSensor_Lux();
            base.UpdateTimer_Tick(sender, e);
        }

        /// <summary>
        /// A device event reloads the settings but leaves the lux reading and the graphic until the
        /// next tick or page selection.
        /// </summary>
        protected override void LantebexEventHandleFunction(string[] paramters)
        {
            LoadLightSensorTable();
            Update_LightSensor_Setting();
            base.LantebexEventHandleFunction(paramters);
        }

        /// <summary>
        /// Returns the screen DPI divided by 96, so 120 dpi gives 1.25. The Graphics object is
        /// disposed in the finally block even if reading the DPI throws.
        /// </summary>
        PointF GetDpiFactor()
        {
            float dpiX = 0;
            float dpiY = 0;
            float defD = 96.0f;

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
            return new PointF(dpiX / defD, dpiY / defD);
        }
    }
}
