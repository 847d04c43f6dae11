/*
 * Shows and edits the device's light-sensor settings. Brightness tables, the sensor mode and the
 * keyboard-backlight state are read through GarroLorMgr.SendCommandEX, and the chosen mode and
 * backlight state are sent back on Apply. Two flags set what the panel does. In simple mode only
 * the normal table is read and the mode radios are hidden. When backlight is excluded, its
 * checkbox is hidden and its commands are skipped. Selecting the page loads the tables, then the
 * settings, then draws the graph for the checked radio, then reads the lux value; the update timer
 * keeps reading lux. Most device failures are caught step by step and replaced by defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LANTEBEX.GManager.Components;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// GMLightSensorPanel - Control Panel for the LIGHT SENSOR
    /// </summary>
    public class GMLightSensorPanel : GMTabPanel
    {
        /// <summary>
        /// Number of points in each brightness table. Each GETLSTABLE reply must hold at least this
        /// many semicolon-separated integers, and only the first 21 are used. The last entry of
        /// each table sets the graph's scale.
        /// </summary>
        private const int _tableMax = 21;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Form Layout
        /// </summary>
        private GMGroupBox GroupBox_Lux;
        private Label Txt_Bright;
        private Label Txt_Weak;
        private CheckBox CheckBox_AKB;
        private Label Desc_AKB;
        private ProgressBar ProBar_Lux;
        private Label Label_Lux;
        private GMGroupBox GroupBox_SensorMode;
        private GMLSGraphic Graphic_Table;
        private Label Desc_Graphic;
        private Label Desc_Mode3;
        private RadioButton RButton_Mode3;
        private Label Desc_Mode2;
        private RadioButton RButton_Mode2;
        private Label Desc_Mode1;
        private RadioButton RButton_Mode1;
        private Label Label_Header;
        private Label Txt_SelItem;

        /// <summary>
        /// Variables
        /// </summary>
        private int[] LSTable_Dark = new int[_tableMax];
        /// <summary>
        /// The dark and bright tables are filled only when simple mode is off. Otherwise they keep
        /// their zero initial values and add nothing to the graph maximum.
        /// </summary>
        private int[] LSTable_Normal = new int[_tableMax];
        private int[] LSTable_Bright = new int[_tableMax];
        /// <summary>
        /// Holds the panel type reported by GPANEL. If that command fails it keeps "GENERIC", which
        /// rules out the B300 LED availability query.
        /// </summary>
        private string PanelType = "GENERIC";
        /// <summary>
        /// When true, only the normal table is read, the mode radios are hidden at load, and the
        /// device's mode and availability are not queried.
        /// </summary>
        private bool _simpleLightSensorMode = true;
        /// <summary>
        /// When true, the backlight checkbox and its description are hidden, and GETALS and SETALS
        /// are never sent.
        /// </summary>
        private bool _noAutoKeyboaredBacklit = true;

        /// <summary>
        /// GMLightSensorPanel - Default Constructor.
        /// </summary>
        public GMLightSensorPanel()
        {
            // Required for Windows Form Designer support.
            InitializeComponent();
        }

        /// <summary>
        /// ChangeLanguage
        /// </summary>
        public override void ChangeLanguage()
        {
            // Langauge Pack
            Label_Header.Text = Lang.Strings.Tab_LS;
            GroupBox_Lux.Text = Lang.Strings.Lsr_Txt_EnvIll;
            GroupBox_SensorMode.Text = Lang.Strings.Txt_Sensor_Mode;
            RButton_Mode1.Text = Lang.Strings.Lsr_Opt_Normal;
            RButton_Mode2.Text = Lang.Strings.Lsr_Opt_Bright;
            RButton_Mode3.Text = Lang.Strings.Lsr_Opt_Dark;
            Desc_Mode1.Text = Lang.Strings.Lsr_Desc_Normal;
            Desc_Mode2.Text = Lang.Strings.Lsr_Desc_Bright;
            Desc_Mode3.Text = Lang.Strings.Lsr_Desc_Dark;
            Desc_Graphic.Text = Lang.Strings.Lsr_Desc_Graph;
            Txt_Weak.Text = Lang.Strings.Lsr_Txt_Weak;
            Txt_Bright.Text = Lang.Strings.Lsr_Txt_Bright;
            Txt_SelItem.Text = Lang.Strings.Txt_SelectedItem;

            // The backlight texts are set whether or not those controls are visible.
            CheckBox_AKB.Text = Lang.Strings.Lsr_Txt_AutoKBL;
            Desc_AKB.Text = Lang.Strings.Lsr_Desc_AutoKBL;

            base.ChangeLanguage();
        }

        #region Process - OnInternalEvents

        /// <summary>
        /// Process_FormLoad
        /// </summary>
        /// <param name="e">EventArgs</param>
        public override void Process_FormLoad(System.EventArgs e)
        {
            // Max value is 20000
            if (string.Compare(LantebexReg.Osd.ModelName, 0, "V100", 0, 4) == 0 ||
                string.Compare(LantebexReg.Osd.ModelName, 0, "V200", 0, 4) == 0)
            {
                // The comparison checks only the first four characters of the model name. Matching
                // models get a bar range of 20000; all others keep the designer's 1024. Readings
                // above the range are pinned to the top by Update_LightSensor_Lux.
                ProBar_Lux.Maximum = 20000;
            }

            // Load Light Sensor Table
            LoadLightSensorTable();
            
            // The tables are loaded before the base load step runs.
            base.Process_FormLoad(e);
        }
        /// <summary>
        /// LoadLightSensorTable
        /// </summary>
        private void LoadLightSensorTable()
        {
            // Each table read splits the reply on ';' and converts the entries in order. If the
            // reply is too short or an entry is not an integer, the exception is swallowed after
            // the earlier entries have already been overwritten, so the table mixes new and
            // previous values. For example, the reply "0;10;20" fills indexes 0 to 2 and then
            // stops at index 3.
            if (_simpleLightSensorMode)
            {
                #region SimpleLightSensor

                // GETLSTABLE: "Normal"
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETLSTABLE, "NORMAL");

                    // ALL SENSOR TABLE
                    string[] Array_Msg = ms.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Normal[i] = Convert.ToInt32(Array_Msg[i]);
                    }
                }
                catch
                {
                }

                #endregion
            }

            if (!_simpleLightSensorMode)
            {
                #region DarkTable

                // GETLSTABLE: "Dark"
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETLSTABLE, "DARK");

                    // ALL SENSOR TABLE
                    string[] Array_Msg = ms.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Dark[i] = Convert.ToInt32(Array_Msg[i]);
                    }
                }
                catch
                {
                }

                #endregion

                #region BrightTable

                // GETLSTABLE: "Bright"
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETLSTABLE, "BRIGHT");

                    // ALL SENSOR TABLE
                    string[] Array_Msg = ms.msg.Split(';');
                    for (int i = 0; i < _tableMax; i++)
                    {
                        LSTable_Bright[i] = Convert.ToInt32(Array_Msg[i]);
                    }
                }
                catch
                {
                }

                #endregion
            }

            // Update Max
            int maxValue = Math.Max(LSTable_Normal[LSTable_Normal.Length - 1],
                Math.Max(LSTable_Dark[LSTable_Dark.Length - 1],
                LSTable_Bright[LSTable_Bright.Length - 1]));
            // The scale is the largest last entry across the three tables. For example, a normal
            // table ending at 300 with the other two tables all zero gives ValueMax 300.
            Graphic_Table.ValueMax = maxValue;
        }
        /// <summary>
        /// Update_LightSensor_Setting
        /// </summary>
        private void Update_LightSensor_Setting()
        {
            // GPANEL, GETLSAVAIL and GETLSR are sent only when simple mode is off. Each step has
            // its own catch, so a failure in one does not skip the next.
            if (!_simpleLightSensorMode)
            {
                #region ModeAvailability

                // GPANEL
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GPANEL);

                    PanelType = ms.opt.ToString();
                }
                catch
                {
                }

                // Sensor Mode Availability
                try
                {
                    // Availability is queried only for model B300 with an LED panel. For any other
                    // combination the throw routes to the catch, which enables all three modes.
                    if (ModelName == "B300" && PanelType == "LED")
                    {
                        MessageMgr.MessageStruct ms =
                        GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETLSAVAIL);

                        // Any other option leaves the Enabled states as they were before.
                        switch (ms.opt)
                        {
                            // Tahiti-2 Panel
                            case MessageMgr.OptSet.TYPE_2:
                                RButton_Mode1.Enabled = false;
                                RButton_Mode2.Enabled = false;
                                RButton_Mode3.Enabled = true;
                                break;
                            // Tahiti-1
                            case MessageMgr.OptSet.TYPE_3:
                                RButton_Mode1.Enabled = true;
                                RButton_Mode2.Enabled = true;
                                RButton_Mode3.Enabled = false;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                catch
                {
                    RButton_Mode1.Enabled = true;
                    RButton_Mode2.Enabled = true;
                    RButton_Mode3.Enabled = true;
                }

                // LSensor Operation Mode
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETLSR);

                    // The reply maps to the radios as follows: TYPE_2 selects Normal, TYPE_3
                    // selects Bright and TYPE_1 selects Dark. Setting Checked raises
                    // CheckedChanged when the state actually changes, which redraws the graph and
                    // calls InvokeSettingChanged.
                    switch (ms.opt)
                    {
                        case MessageMgr.OptSet.TYPE_2:
                            RButton_Mode1.Checked = true;
                            break;
                        case MessageMgr.OptSet.TYPE_3:
                            RButton_Mode2.Checked = true;
                            break;
                        case MessageMgr.OptSet.TYPE_1:
                            RButton_Mode3.Checked = true;
                            break;
                        default:
                            // Any other reply is treated as a failure, so the catch falls back to
                            // Normal.
                            throw new Exception();
                    }
                }
                catch
                {
                    RButton_Mode1.Checked = true;
                }
                
                #endregion
            }

            if (!_noAutoKeyboaredBacklit)
            {
                #region ReverseLight

                // GETALS
                try
                {
                    MessageMgr.MessageStruct ms =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GETALS);

                    // Only ENABLE in ds1 checks the box, and a failed read clears it. A change of
                    // state raises CheckedChanged and so calls InvokeSettingChanged.
                    CheckBox_AKB.Checked =
                    (ms.ds1 == MessageMgr.DeviceState.ENABLE) ? true : false;
                }
                catch
                {
                    CheckBox_AKB.Checked = false;
                }

                #endregion
            }
        }
        /// <summary>
        /// Update_LightSensor_Graphic
        /// </summary>
        private void Update_LightSensor_Graphic()
        {
            // The first checked radio, in the order Normal, Bright, Dark, chooses the table. If
            // none is checked, Values is left as it was. In simple mode the hidden Normal radio
            // stays checked from the designer, so the normal table is shown.
            if (RButton_Mode1.Checked == true)
            {
                // Normal
                Graphic_Table.Values = LSTable_Normal;
            }
            else if (RButton_Mode2.Checked == true)
            {
                // Bright
                Graphic_Table.Values = LSTable_Bright;
            }
            else if (RButton_Mode3.Checked == true)
            {
                // Dark
                Graphic_Table.Values = LSTable_Dark;
            }
        }
        /// <summary>
        /// Update_LightSensor_Lux
        /// </summary>
        private void Update_LightSensor_Lux()
        {
            // GLSRSTATE is sent first, and GLSR only if the sensor reports ENABLE. The bar is
            // clamped to Maximum while the label shows the raw number; for example, 1500 with a
            // maximum of 1024 puts the bar at 1024 and the label at "1500". A disabled sensor or
            // any failure shows the inactive text and sets the bar to 0. This includes a value the
            // ProgressBar rejects, such as a negative one.
            try
            {
                MessageMgr.MessageStruct ms =
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSRSTATE.ToString());

                if (ms.ds1 == MessageMgr.DeviceState.ENABLE)
                {
                    // GLSR
                    MessageMgr.MessageStruct ms2 =
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.GLSR);
                    if (ms2.int1 > ProBar_Lux.Maximum)
                    {
                        ProBar_Lux.Value = ProBar_Lux.Maximum;
                    }
                    else
                    {
                        ProBar_Lux.Value = ms2.int1;
                    }
                    Label_Lux.Text = ms2.int1.ToString();
                }
                else
                {
                    throw new Exception("GLSRSTATE fail");
                }
            }
            catch
            {
                Label_Lux.Text = Lang.Strings.Gps_Status_Inactive;
                ProBar_Lux.Value = 0;
            }
        }

        #endregion
        #region Event Handler

        /// <summary>
        /// RButton_Mode_CheckedChanged
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void RButton_Mode_CheckedChanged(object sender, System.EventArgs e)
        {
            // One click raises this for both the radio being cleared and the one being checked, so
            // it runs twice. The graph is redrawn before the change is reported.
            Update_LightSensor_Graphic();
            InvokeSettingChanged();
        }
        /// <summary>
        /// CheckBox_AKB_CheckedChanged
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void CheckBox_AKB_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling only reports a change; the device is written on Apply.
            InvokeSettingChanged();
        }

        #endregion

        #region Process - Default Button Control

        /// <summary>
        /// Process_PageSelected
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public override void Process_PageSelected(object sender, System.EventArgs e)
        {
            // Load Light Sensor Table
            LoadLightSensorTable();

            // Update Light Sensor
            Update_LightSensor_Setting();
            // This explicit redraw is needed because the settings step redraws only when a radio's
            // checked state changes. The tables are loaded first so the graph gets fresh values
            // and scale, and lux is read last.
            Update_LightSensor_Graphic();
            Update_LightSensor_Lux();

            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// Process_ApplyButton
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public override void Process_ApplyButton(object sender, System.EventArgs e)
        {
            #region ModeSetting

            // In simple mode the hidden Normal radio stays checked, so Apply sends SETLSR NORMAL.
            // These sends are not wrapped in try/catch here. An exception therefore skips the
            // remaining commands and the base call.
            if (RButton_Mode1.Checked == true)
            {
                // Normal
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETLSR, "NORMAL");
            }
            else if (RButton_Mode2.Checked == true)
            {
                // Bright
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETLSR, "BRIGHT");
            }
            else if (RButton_Mode3.Checked == true)
            {
                // Dark
                GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETLSR, "DARK");
            }

            #endregion

            #region ReverseLight

            // CheckBox_AKB, only where it is shown and was read
            if (!_noAutoKeyboaredBacklit)
            {
                // ON or OFF follows the checkbox state as the user left it.
                if (CheckBox_AKB.Checked)
                {
                    // ENABLE
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETALS, "ON");
                }
                else
                {
                    // DISABLE
                    GarroLorMgr.SendCommandEX(MessageMgr.CommandSet.SETALS, "OFF");
                }
            }

            #endregion

            // The mode is sent on every Apply, whether or not it changed; the backlight command
            // too where its checkbox is shown.
            base.Process_ApplyButton(sender, e);
        }
        /// <summary>
        /// Process_CancelButton
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        public override void Process_CancelButton(object sender, System.EventArgs e)
        {
            // Update_LightSensor_Setting
            Update_LightSensor_Setting();

            // Cancel re-reads the device settings, which replaces any unapplied radio or checkbox
            // change; the tables are not reloaded.
            base.Process_CancelButton(sender, e);
        }
        /// <summary>
        /// UpdateTimer_Tick
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        protected override void UpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // Update_LightSensor_Lux
            Update_LightSensor_Lux();

            // Each tick reads the sensor again, sending two commands per tick while the sensor is
            // enabled.
            base.UpdateTimer_Tick(sender, e);
        }
        /// <summary>
        /// LantebexEventHandleFunction
        /// </summary>
        /// <param name="paramters">string[]</param>
        protected override void LantebexEventHandleFunction(string[] paramters)
        {
            // A device event reloads the tables and settings. The graph is redrawn only if a
            // radio's checked state changes as a result.
            LoadLightSensorTable();
            Update_LightSensor_Setting();
            base.LantebexEventHandleFunction(paramters);
        }

        #endregion

        /// <summary>
        /// GMLightSensorPanel_Load
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void GMLightSensorPanel_Load(object sender, EventArgs e)
        {
            // Runs on the Load event, after the constructor. It hides the three radios and the
            // Bright and Dark descriptions, while Desc_Mode1 stays visible. Disabled controls are
            // also skipped by Tab.
            if (_simpleLightSensorMode)
            {
                // Hide Sensor Mode Choices
                RButton_Mode1.Visible = RButton_Mode1.Enabled = false;
                RButton_Mode2.Visible = RButton_Mode2.Enabled = false;
                RButton_Mode3.Visible = RButton_Mode3.Enabled = false;
                Desc_Mode2.Visible = Desc_Mode2.Enabled = false;
                Desc_Mode3.Visible = Desc_Mode3.Enabled = false;

                // Move Up a position
                int yLocation = RButton_Mode2.Location.Y;
                // The graph and its description move up to the Bright radio's row, y 64 instead of
                // 161, to fill the space left by the hidden controls.
                Graphic_Table.Location = new Point(Graphic_Table.Location.X, yLocation);
                Desc_Graphic.Location = new Point(Desc_Graphic.Location.X, yLocation);
            }

            // Hiding both controls removes the backlight option from view; Apply skips SETALS
            // under the same flag.
            if (_noAutoKeyboaredBacklit)
            {
                // Hide Automatic Keyboard Backlit
                CheckBox_AKB.Visible = false;
                Desc_AKB.Visible = false; 
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and only if it was
            // created; the base class then releases the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox_Lux = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Txt_Bright = new System.Windows.Forms.Label();
            this.Txt_Weak = new System.Windows.Forms.Label();
            this.CheckBox_AKB = new System.Windows.Forms.CheckBox();
            this.Desc_AKB = new System.Windows.Forms.Label();
            this.ProBar_Lux = new System.Windows.Forms.ProgressBar();
            this.Label_Lux = new System.Windows.Forms.Label();
            this.GroupBox_SensorMode = new LANTEBEX.GManager.Components.GMGroupBox();
            this.Graphic_Table = new LANTEBEX.GManager.Components.GMLSGraphic();
            this.Desc_Graphic = new System.Windows.Forms.Label();
            this.Desc_Mode3 = new System.Windows.Forms.Label();
            this.RButton_Mode3 = new System.Windows.Forms.RadioButton();
            this.Desc_Mode2 = new System.Windows.Forms.Label();
            this.RButton_Mode2 = new System.Windows.Forms.RadioButton();
            this.Desc_Mode1 = new System.Windows.Forms.Label();
            this.RButton_Mode1 = new System.Windows.Forms.RadioButton();
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            PictureBox PicBox_LightSensor = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_LightSensor)).BeginInit();
            this.GroupBox_Lux.SuspendLayout();
            this.GroupBox_SensorMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_LightSensor
            // 
            PicBox_LightSensor.Image = global::LANTEBEX.GManager.Properties.Resources.icon_lightsensor;
            PicBox_LightSensor.Location = new System.Drawing.Point(13, 6);
            PicBox_LightSensor.Name = "PicBox_LightSensor";
            PicBox_LightSensor.Size = new System.Drawing.Size(94, 68);
            PicBox_LightSensor.TabIndex = 8;
            PicBox_LightSensor.TabStop = false;
            // 
            // GroupBox_Lux
            // 
            this.GroupBox_Lux.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_Lux.Controls.Add(this.Txt_Bright);
            this.GroupBox_Lux.Controls.Add(this.Txt_Weak);
            this.GroupBox_Lux.Controls.Add(this.CheckBox_AKB);
            this.GroupBox_Lux.Controls.Add(this.Desc_AKB);
            this.GroupBox_Lux.Controls.Add(this.ProBar_Lux);
            this.GroupBox_Lux.Controls.Add(this.Label_Lux);
            this.GroupBox_Lux.Location = new System.Drawing.Point(381, 80);
            this.GroupBox_Lux.Name = "GroupBox_Lux";
            this.GroupBox_Lux.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.GroupBox_Lux.RoundCorner = 10;
            this.GroupBox_Lux.SeparatorEnabled = false;
            this.GroupBox_Lux.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_Lux.SeparatorPosition = 0;
            this.GroupBox_Lux.Size = new System.Drawing.Size(232, 242);
            this.GroupBox_Lux.TabIndex = 11;
            this.GroupBox_Lux.TabStop = false;
            this.GroupBox_Lux.Text = "Enviroment Illuminance";
            this.GroupBox_Lux.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_Lux.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // Txt_Bright
            // 
            this.Txt_Bright.AutoSize = true;
            this.Txt_Bright.Dock = System.Windows.Forms.DockStyle.Right;
            this.Txt_Bright.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_Bright.Location = new System.Drawing.Point(183, 97);
            this.Txt_Bright.Margin = new System.Windows.Forms.Padding(3);
            this.Txt_Bright.Name = "Txt_Bright";
            this.Txt_Bright.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Txt_Bright.Size = new System.Drawing.Size(39, 18);
            this.Txt_Bright.TabIndex = 5;
            this.Txt_Bright.Text = "Bright";
            // 
            // Txt_Weak
            // 
            this.Txt_Weak.AutoSize = true;
            this.Txt_Weak.Dock = System.Windows.Forms.DockStyle.Left;
            this.Txt_Weak.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_Weak.Location = new System.Drawing.Point(10, 97);
            this.Txt_Weak.Margin = new System.Windows.Forms.Padding(3);
            this.Txt_Weak.Name = "Txt_Weak";
            this.Txt_Weak.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Txt_Weak.Size = new System.Drawing.Size(38, 18);
            this.Txt_Weak.TabIndex = 4;
            this.Txt_Weak.Text = "Weak";
            // 
            // CheckBox_AKB
            // 
            this.CheckBox_AKB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CheckBox_AKB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.CheckBox_AKB.Location = new System.Drawing.Point(10, 121);
            this.CheckBox_AKB.Margin = new System.Windows.Forms.Padding(0);
            this.CheckBox_AKB.Name = "CheckBox_AKB";
            this.CheckBox_AKB.Size = new System.Drawing.Size(212, 40);
            this.CheckBox_AKB.TabIndex = 3;
            this.CheckBox_AKB.Text = "Automatic Keyboard Backlit";
            this.CheckBox_AKB.UseVisualStyleBackColor = true;
            this.CheckBox_AKB.CheckedChanged += new System.EventHandler(this.CheckBox_AKB_CheckedChanged);
            // 
            // Desc_AKB
            // 
            this.Desc_AKB.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Desc_AKB.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_AKB.Location = new System.Drawing.Point(10, 161);
            this.Desc_AKB.Name = "Desc_AKB";
            this.Desc_AKB.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_AKB.Size = new System.Drawing.Size(212, 78);
            this.Desc_AKB.TabIndex = 2;
            this.Desc_AKB.Text = "Illuminate keyboard in low light conditions.";
            // 
            // ProBar_Lux
            // 
            this.ProBar_Lux.Dock = System.Windows.Forms.DockStyle.Top;
            this.ProBar_Lux.Location = new System.Drawing.Point(10, 86);
            this.ProBar_Lux.Maximum = 1024;
            this.ProBar_Lux.Name = "ProBar_Lux";
            this.ProBar_Lux.Size = new System.Drawing.Size(212, 11);
            this.ProBar_Lux.TabIndex = 1;
            // 
            // Label_Lux
            // 
            this.Label_Lux.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_Lux.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Lux.Location = new System.Drawing.Point(10, 17);
            this.Label_Lux.Name = "Label_Lux";
            this.Label_Lux.Size = new System.Drawing.Size(212, 69);
            this.Label_Lux.TabIndex = 0;
            this.Label_Lux.Text = "Inactive";
            this.Label_Lux.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GroupBox_SensorMode
            // 
            this.GroupBox_SensorMode.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_SensorMode.Controls.Add(this.Graphic_Table);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Graphic);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode3);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode3);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode2);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode2);
            this.GroupBox_SensorMode.Controls.Add(this.Desc_Mode1);
            this.GroupBox_SensorMode.Controls.Add(this.RButton_Mode1);
            this.GroupBox_SensorMode.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_SensorMode.Name = "GroupBox_SensorMode";
            this.GroupBox_SensorMode.Padding = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.GroupBox_SensorMode.RoundCorner = 10;
            this.GroupBox_SensorMode.SeparatorEnabled = false;
            this.GroupBox_SensorMode.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_SensorMode.SeparatorPosition = 0;
            this.GroupBox_SensorMode.Size = new System.Drawing.Size(362, 242);
            this.GroupBox_SensorMode.TabIndex = 10;
            this.GroupBox_SensorMode.TabStop = false;
            this.GroupBox_SensorMode.Text = "Sensor Mode";
            this.GroupBox_SensorMode.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_SensorMode.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            // 
            // Graphic_Table
            // 
            this.Graphic_Table.BarColor = System.Drawing.Color.Green;
            this.Graphic_Table.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Graphic_Table.Location = new System.Drawing.Point(29, 161);
            this.Graphic_Table.Name = "Graphic_Table";
            this.Graphic_Table.Padding = new System.Windows.Forms.Padding(3);
            this.Graphic_Table.Size = new System.Drawing.Size(118, 71);
            this.Graphic_Table.TabIndex = 7;
            this.Graphic_Table.ValueMax = 255;
            this.Graphic_Table.Values = null;
            // 
            // Desc_Graphic
            // 
            this.Desc_Graphic.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Graphic.Location = new System.Drawing.Point(147, 161);
            this.Desc_Graphic.Name = "Desc_Graphic";
            this.Desc_Graphic.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.Desc_Graphic.Size = new System.Drawing.Size(205, 71);
            this.Desc_Graphic.TabIndex = 6;
            this.Desc_Graphic.Text = "The graph pressents the brightness variation in terms of the enviroment illuminan" +
                "ce.";
            // 
            // Desc_Mode3
            // 
            this.Desc_Mode3.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Mode3.Location = new System.Drawing.Point(10, 129);
            this.Desc_Mode3.Name = "Desc_Mode3";
            this.Desc_Mode3.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode3.Size = new System.Drawing.Size(342, 32);
            this.Desc_Mode3.TabIndex = 5;
            this.Desc_Mode3.Text = "Ambient light monitoring for darkly natural light and darker artifical light.";
            // 
            // RButton_Mode3
            // 
            this.RButton_Mode3.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RButton_Mode3.Location = new System.Drawing.Point(10, 111);
            this.RButton_Mode3.Name = "RButton_Mode3";
            this.RButton_Mode3.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode3.TabIndex = 4;
            this.RButton_Mode3.Text = "Dark";
            this.RButton_Mode3.UseVisualStyleBackColor = true;
            this.RButton_Mode3.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Desc_Mode2
            // 
            this.Desc_Mode2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Mode2.Location = new System.Drawing.Point(10, 82);
            this.Desc_Mode2.Name = "Desc_Mode2";
            this.Desc_Mode2.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode2.Size = new System.Drawing.Size(342, 29);
            this.Desc_Mode2.TabIndex = 3;
            this.Desc_Mode2.Text = "Ambient light monitoring for brightly natural light and brightly artifical light." +
                "";
            // 
            // RButton_Mode2
            // 
            this.RButton_Mode2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RButton_Mode2.Location = new System.Drawing.Point(10, 64);
            this.RButton_Mode2.Name = "RButton_Mode2";
            this.RButton_Mode2.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode2.TabIndex = 2;
            this.RButton_Mode2.Text = "Bright";
            this.RButton_Mode2.UseVisualStyleBackColor = true;
            this.RButton_Mode2.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Desc_Mode1
            // 
            this.Desc_Mode1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Desc_Mode1.Location = new System.Drawing.Point(10, 35);
            this.Desc_Mode1.Name = "Desc_Mode1";
            this.Desc_Mode1.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.Desc_Mode1.Size = new System.Drawing.Size(342, 29);
            this.Desc_Mode1.TabIndex = 1;
            this.Desc_Mode1.Text = "Ambient light monitoring for natural light and artificial light.";
            // 
            // RButton_Mode1
            // 
            this.RButton_Mode1.Checked = true;
            this.RButton_Mode1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.RButton_Mode1.Location = new System.Drawing.Point(10, 17);
            this.RButton_Mode1.Name = "RButton_Mode1";
            this.RButton_Mode1.Size = new System.Drawing.Size(342, 18);
            this.RButton_Mode1.TabIndex = 0;
            this.RButton_Mode1.TabStop = true;
            this.RButton_Mode1.Text = "Normal";
            this.RButton_Mode1.UseVisualStyleBackColor = true;
            this.RButton_Mode1.CheckedChanged += new System.EventHandler(this.RButton_Mode_CheckedChanged);
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(213, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Light Sensor";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 12;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GMLightSensorPanel
            // 
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(this.GroupBox_Lux);
            this.Controls.Add(this.GroupBox_SensorMode);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(PicBox_LightSensor);
            this.HasUpdateTimer = true;
            this.Name = "GMLightSensorPanel";
            this.Load += new System.EventHandler(this.GMLightSensorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(PicBox_LightSensor)).EndInit();
            this.GroupBox_Lux.ResumeLayout(false);
            this.GroupBox_Lux.PerformLayout();
            this.GroupBox_SensorMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
