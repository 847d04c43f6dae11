/*
 * Reads light-sensor brightness tables and settings through GarroLorMgr commands, shows the table
 * for the selected mode in a graph, polls the ambient reading on a timer, and sends the chosen
 * mode back on Apply. Two flags, both starting true and never changed here, steer every path. In
 * simple mode only the normal table is fetched, the mode radio buttons are hidden on load, and the
 * settings block is skipped. With the keyboard flag set, the backlight checkbox is hidden and
 * never read or written. Page selection and incoming events reload tables and settings, Cancel
 * rereads settings, and radio changes redraw the graph.
 */
using System;
using System.Windows.Forms;
using LANTEBEX.Util;
using LANTEBEX.GManager.Lang;

namespace LANTEBEX.GManager.TabPanels
{
    public partial class GMLightSensorPanel : Components.GMTabPanel
    {
        #region Member variables.
        /// <summary>
        /// Each table holds 21 entries, taken from the first 21 fields of a ';'-separated reply;
        /// entries a reply does not fill keep their earlier value, which is zero at first.
        /// </summary>
        const int _tableMax = 21;
        int[] LSTable_Dark = new int[_tableMax];
        int[] LSTable_Normal = new int[_tableMax];
        int[] LSTable_Bright = new int[_tableMax];
        /// <summary>
        /// Overwritten only by the GPANELTYPE reply, so it stays "GENERIC" while simple mode is on.
        /// </summary>
        string PanelType = "GENERIC";
        bool _simpleLightSensorMode = true;
        bool _noAutoKeyboaredBacklit = true;
        #endregion

        #region Constructor & Destructor.
        public GMLightSensorPanel()
        {
            InitializeComponent();
            SetProgramFontName(this, Program.FontName);
        }

        #endregion

        #region Member method.

        // Override for special process.
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            // Matching is by exact type, so a subclass of Panel or GMGroupBox falls to the last
            // branch rather than being recursed into.
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(Components.GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    Components.GMGroupBox gmGroupBox = c as Components.GMGroupBox;
                    // GMGroupBox draws its title with its own TitleFont, so that font is rebuilt
                    // with the new family while size, style and unit are kept.
                    gmGroupBox.TitleFont = new System.Drawing.Font(fontName, gmGroupBox.TitleFont.Size, gmGroupBox.TitleFont.Style, gmGroupBox.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    // Any other child hands the whole parent to the base implementation.
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            // Update translation.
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
            // Only the first four characters are compared, so any model name starting with V100 or
            // V200 raises the bar's range from the designer's 1024 to 20000.
            if (String.Compare(LantebexReg.Osd.ModelName, 0, "V100", 0, 4) == 0 || String.Compare(LantebexReg.Osd.ModelName, 0, "V200", 0, 4) == 0)
            {
                ProBar_Lux.Maximum = 20000;
            }

            LoadLightSensorTable();

            base.Process_FormLoad(e);
        }

        private void LoadLightSensorTable()
        {
            MessageMgr.MessageStruct msg;

            // A short reply ends the loop with an index error, and a non-numeric field raises a
            // format error; the empty catch keeps whatever entries were already parsed.
            if (_simpleLightSensorMode)
            {
                // Load normal table.
                try
                {
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRTABLE, "NORMAL");
                    string[] values = msg.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Normal[i] = Convert.ToInt32(values[i]);
                    }
                }
                catch { }
            }

            // Only outside simple mode are the dark and bright tables fetched, each in its own try
            // so one failure does not block the other.
            if (!_simpleLightSensorMode)
            {
                // Load dark table.
                try
                {
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRTABLE, "DARK");
                    string[] values = msg.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Dark[i] = Convert.ToInt32(values[i]);
                    }
                }
                catch { }

                // Load bright table.
                try
                {
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRTABLE, "BRIGHT");
                    string[] values = msg.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Bright[i] = Convert.ToInt32(values[i]);
                    }
                }
                catch { }
                
            }

            // Update max value.
            int tableMax = Math.Max(LSTable_Normal[LSTable_Normal.Length - 1], Math.Max(LSTable_Dark[LSTable_Dark.Length - 1], LSTable_Bright[LSTable_Bright.Length - 1]));
            // The graph's scale is the largest final entry of the three tables. For example, in
            // simple mode the dark and bright tables stay all zero, so a normal table ending in
            // 255 gives ValueMax 255.
            Graphic_Table.ValueMax = tableMax;
        }

        private void Update_LightSensor_Setting()
        {
            MessageMgr.MessageStruct msg;

            // The panel type, enable states and current mode are read only outside simple mode.
            if (!_simpleLightSensorMode)
            {
                // Get sensor type: GENERIC or LED.
                try
                {
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GPANELTYPE);
                    PanelType = msg.opt.ToString();
                }
                catch { }

                // Update GUI state.
                try
                {
                    // Only a B300 with an LED panel asks for the operating mode; every other case
                    // throws on purpose so the catch enables all three buttons.
                    if (ModelName == "B300" && PanelType == "LED")
                    {
                        msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GPANELOPMODE);
                        // DARK leaves only the Dark option enabled and BRIGHT disables only Dark;
                        // any other reply keeps the previous enable states.
                        switch (msg.opt)
                        {
                            // Below [Dark] boundary
                            case MessageMgr.OptSet.DARK:
                                RButton_Mode1.Enabled = false;
                                RButton_Mode2.Enabled = false;
                                RButton_Mode3.Enabled = true;
                                break;

                            // Above [Bright] boundary
                            case MessageMgr.OptSet.BRIGHT:
                                RButton_Mode1.Enabled = true;
                                RButton_Mode2.Enabled = true;
                                RButton_Mode3.Enabled = false;
                                break;

                            default:
                                break;
                        }
                    }
                    else
                        throw new Exception();
                }
                catch
                {
                    RButton_Mode1.Enabled = true;
                    RButton_Mode2.Enabled = true;
                    RButton_Mode3.Enabled = true;
                }

                // Get current mode: normal, dark or bright.
                try
                {
                    // Setting Checked raises CheckedChanged, which redraws the graph and reports a
                    // setting change. An unknown or failed reply falls back to Normal.
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRMODE);
                    switch (msg.opt)
                    {
                        case MessageMgr.OptSet.DARK:
                            RButton_Mode3.Checked = true;
                            break;

                        case MessageMgr.OptSet.BRIGHT:
                            RButton_Mode2.Checked = true;
                            break;

                        case MessageMgr.OptSet.NORMAL:
                            RButton_Mode1.Checked = true;
                            break;

                        default:
                            throw new Exception();
                    }
                }
                catch
                {
                    RButton_Mode1.Checked = true;
                }
            }

            // Get Automatic Keyboard backlit state: on or off.
            if (!_noAutoKeyboaredBacklit)
            {
                try
                {
                    msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GAUTOKEYBLIT);

                    // Any state other than ON, and any failure, leaves the box unchecked.
                    if (msg.ds1 == MessageMgr.DeviceState.ON)
                        CheckBox_AKB.Checked = true;
                    else
                        CheckBox_AKB.Checked = false;
                }
                catch
                {
                    CheckBox_AKB.Checked = false;
                }
            }

        }

        /// <summary>
        /// If no button is checked, the graph keeps the values it already had.
        /// </summary>
        private void Update_LightSensor_Graphic()
        {
            if (RButton_Mode1.Checked)
            {
                Graphic_Table.Values = LSTable_Normal;
            }
            else if (RButton_Mode2.Checked)
            {
                Graphic_Table.Values = LSTable_Bright;
            }
            else if (RButton_Mode3.Checked)
            {
                Graphic_Table.Values = LSTable_Dark;
            }
        }

        private void Update_LightSensor_Lux()
        {
            try
            {
                // Check if ALS turn on or not.
                MessageMgr.MessageStruct msg1 = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRSTATE.ToString());

                // The reading is fetched only when the sensor reports ON; otherwise the throw
                // sends control to the catch, which shows the inactive text.
                if (msg1.ds1 == MessageMgr.DeviceState.ON)
                {
                    // Get RAW value 0~ max
                    MessageMgr.MessageStruct msg = GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRLUX);
                    // The bar is clamped to its maximum but the label shows the raw number. For
                    // example, a reading of 1500 with a maximum of 1024 fills the bar at 1024 and
                    // displays 1500.
                    if (msg.int1 > ProBar_Lux.Maximum)
                    {
                        ProBar_Lux.Value = ProBar_Lux.Maximum;
                    }
                    else
                    {
                        ProBar_Lux.Value = msg.int1;
                    }
                    
                    Label_Lux.Text = msg.int1.ToString();
                }
                else
                    throw new Exception("GLSRSTATE fail");

            }
            catch
            {
                // A failed command, an inactive sensor or a negative reading (which
                // ProgressBar.Value rejects) all end here.
                Label_Lux.Text = Strings.Gps_Status_Inactive;
                ProBar_Lux.Value = 0;
            }
        }

        /// <summary>
        /// All three radio buttons share this handler, and it fires for both the button being
        /// cleared and the one being set, so one switch runs it twice.
        /// </summary>
        private void RButton_Mode_CheckedChanged(object sender, EventArgs e)
        {
            Update_LightSensor_Graphic();
            InvokeSettingChanged();
        }


        private void CheckBox_AKB_CheckedChanged(object sender, EventArgs e)
        {
            InvokeSettingChanged();
        }
        
        #endregion

        #region Event handle
        // Event handling
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Tables load before the graph reads them, and settings load before the graph because
            // they may change which radio button is checked.
            LoadLightSensorTable();
            Update_LightSensor_Setting();
            Update_LightSensor_Graphic();
            Update_LightSensor_Lux();

            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// Only the mode is sent. In simple mode the hidden Normal button stays checked from the
        /// designer, so NORMAL is sent. Command failures are not caught here.
        /// </summary>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // Only set mode.
            if(RButton_Mode1.Checked)
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SLSRMODE, "NORMAL");
            }
            else if (RButton_Mode2.Checked)
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SLSRMODE, "BRIGHT");
            }
            else if (RButton_Mode3.Checked)
            {
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SLSRMODE, "DARK");
            }
            // Set AKB auto, only where the box is shown and was read.
            if (!_noAutoKeyboaredBacklit)
            {
                if (CheckBox_AKB.Checked)
                {
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SAUTOKEYBLIT, "ON");
                }
                else
                {
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SAUTOKEYBLIT, "OFF");
                }
            }

            // Call base process.
            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// In simple mode the settings read skips the mode block, so the radio buttons are not
        /// reverted.
        /// </summary>
        public override void Process_CancelButton(object sender, EventArgs e)
        {
            // Revert to old values.
            Update_LightSensor_Setting();
            
            // Call base process.
            base.Process_CancelButton(sender, e);
        }

        /// <summary>
        /// Only the ambient reading is polled on each tick; tables and mode are refreshed on page
        /// selection and events.
        /// </summary>
        protected override void UpdateTimer_Tick(object sender, EventArgs e)
        {
            Update_LightSensor_Lux();
            base.UpdateTimer_Tick(sender, e);
        }

        /// <summary>
        /// The graph is not redrawn directly here; it changes only if reading the settings changes
        /// which radio button is checked.
        /// </summary>
        protected override void LantebexEventHandleFunction(string[] paramters)
        {
            LoadLightSensorTable();
            Update_LightSensor_Setting();

            base.LantebexEventHandleFunction(paramters);
        }

        /// <summary>
        /// Desc_Mode1 stays visible as the one description of the normal behaviour.
        /// </summary>
        void GMLightSensorPanel_Load(object sender, EventArgs e)
        {
            if (_simpleLightSensorMode)
            {
                RButton_Mode1.Visible = RButton_Mode1.Enabled = false;
                RButton_Mode2.Visible = RButton_Mode2.Enabled = false;
                RButton_Mode3.Visible = RButton_Mode3.Enabled = false;
                Desc_Mode2.Visible = Desc_Mode2.Enabled = false;
                Desc_Mode3.Visible = Desc_Mode3.Enabled = false;

                {
                    // The graph and its description move up to where the Bright button sat, so the
                    // space left by the hidden options closes; with the designer layout that moves
                    // Y from 161 to 64.
                    int shiftDelta = RButton_Mode2.Location.Y;
                    Graphic_Table.Location = new System.Drawing.Point( Graphic_Table.Location.X, shiftDelta );
                    Desc_Graphic.Location = new System.Drawing.Point(Desc_Graphic.Location.X, shiftDelta);
                }
            }

            // With this flag set, the checkbox is also skipped by the settings read and by Apply,
            // so hiding it keeps the screen consistent with what gets sent.
            if (_noAutoKeyboaredBacklit)
            {
                CheckBox_AKB.Visible = false;
                Desc_AKB.Visible = false;
            }
        }

        #endregion
    }
}
