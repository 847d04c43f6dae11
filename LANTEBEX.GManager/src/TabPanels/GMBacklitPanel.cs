/*
 * Shows a page with two drop-down lists, one for AC power and one for battery, whose items are
 * auto-dim timeouts read from the registry as a packed byte array of millisecond values.
 * LoadOptions decodes that array through the nested settings class and reads the saved selection
 * indices. UpdateOptions then relabels the options in the current language, refills both lists and
 * selects those indices. The two index fields are the shared state: the combo handlers update
 * them, Apply writes them to the registry, and Cancel or a page reselect reloads them from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    public class GMBacklitPanel : Components.GMTabPanel
    {
        /// <summary>
        /// Class to manage auto-dimming settings
        /// </summary>
        internal class BacklitAutoDimSettings
        {
            #region Fields

            /// <summary>
            /// Timeout values in milliseconds after the constructor's rules have run, so each is 0
            /// or at least 1000.
            /// </summary>
            private int[] _optsValues;
            /// <summary>
            /// Labels kept parallel to _optsValues, one per value at the same index.
            /// </summary>
            private string[] _optsStrings;

            #endregion

            #region Constructor

            /// <summary>
            /// Reinterprets the byte array as ints, then labels each value and normalizes
            /// out-of-range values in place. If fewer than two ints can be read, both arrays stay
            /// null and both properties return null.
            /// </summary>
            public BacklitAutoDimSettings(byte[] settings)
            {
                // convert byte[] to int[]
                if (settings != null)
                {
                    // The size of an int is 4 bytes, so a 10-byte array yields 2 values and its
                    // last 2 bytes are ignored, while a 4-byte array yields only 1 and is
                    // rejected.
                    int iCntSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(int));
                    int iArrSize = settings.Length / iCntSize;
                    if (iArrSize > 1)
                    {
                        _optsValues = new int[iArrSize];
                        // Copies raw bytes, so each int is assembled in the machine's byte order.
                        Buffer.BlockCopy(settings, 0, _optsValues, 0, iArrSize * iCntSize);
                    }
                }

                // convert int values to string representation
                if (_optsValues != null && _optsValues.Length > 0)
                {
                    _optsStrings = new string[_optsValues.Length];
                    for (int i = 0; i < _optsValues.Length; i++)
                    {
                        // Example: -5 becomes "Never"/0, 500 becomes "1 second"/1000, and 45000
                        // becomes "45 seconds".
                        if (_optsValues[i] <= 0)
                        {
                            // Never
                            _optsStrings[i] = "Never";
                            _optsValues[i] = 0;
                        }
                        else if (_optsValues[i] < 1000)
                        {
                            // Minimum is 1 Second
                            _optsStrings[i] = "1 second";
                            _optsValues[i] = 1000; // 1 second
                        }
                        else if (_optsValues[i] < 60000)
                        {
                            // Seconds
                            int iSeconds = _optsValues[i] / 1000;
                            _optsStrings[i] = iSeconds.ToString() + (iSeconds == 1 ? " second" : " seconds");
                        }
                        else if (_optsValues[i] < 36000000)
                        {
                            // Always above 1 Minute
                            int iMinutes = _optsValues[i] / 1000 / 60;
                            // Integer division truncates, so 90000 gives "1 minute" and 7200000
                            // gives "120 minutes". Values of 36000000 (ten hours) and up fall to
                            // the Never branch.
                            _optsStrings[i] = iMinutes.ToString() + (iMinutes == 1 ? " minute" : " minutes");
                        }
                        else
                        {
                            // Many hours, set to Never
                            _optsStrings[i] = "Never";
                            _optsValues[i] = 0;
                        }
                    }
                }
            }

            /// <summary>
            /// Rebuilds the labels with localized words, using index 0/1 for minute/minutes, 2/3
            /// for second/seconds and 6 for never. Arrays shorter than 7 are ignored and the old
            /// labels stay.
            /// </summary>
            public void UpdateLanguage(string[] mmsshhN)
            {
                if (mmsshhN == null)
                    return;
                if (mmsshhN.Length < 7)
                    return;

                if (_optsValues != null && _optsValues.Length > 0)
                {
                    _optsStrings = new string[_optsValues.Length];
                    for (int i = 0; i < _optsValues.Length; i++)
                    {
                        if (_optsValues[i] <= 0)
                        {
                            // Never
                            _optsStrings[i] = mmsshhN[6];
                            _optsValues[i] = 0;
                        }
                        else if (_optsValues[i] < 1000)
                        {
                            // Minimum is 1 Second
                            _optsStrings[i] = "1 " + mmsshhN[2];
                            _optsValues[i] = 1000; // 1 second
                        }
                        else if (_optsValues[i] < 60000)
                        {
                            // Seconds
                            int iSeconds = _optsValues[i] / 1000;
                            // No separator is inserted, so the unit words must carry their own
                            // leading space, as the panel's default field strings do.
                            _optsStrings[i] = iSeconds.ToString() + (iSeconds == 1 ? mmsshhN[2] : mmsshhN[3]);
                        }
                        else if (_optsValues[i] < 36000000)
                        {
                            // Always above 1 Minute
                            int iMinutes = _optsValues[i] / 1000 / 60;
                            _optsStrings[i] = iMinutes.ToString() + (iMinutes == 1 ? mmsshhN[0] : mmsshhN[1]);
                        }
                        else
                        {
                            // Many hours, set to Never
                            _optsStrings[i] = mmsshhN[6];
                            _optsValues[i] = 0;
                        }
                    }
                }
            }

            #endregion

            #region Properties

            /// <summary>
            /// Returns the internal array itself, so changes made through it alter this object's
            /// options.
            /// </summary>
            public string[] StringOptions
            {
                get { return _optsStrings; }
            }

            public int[] ValueOptions
            {
                get { return _optsValues; }
            }

            #endregion
        }

        #region Fields

        /// <summary>
        /// English fallbacks that ChangeLanguage replaces. UpdateOptions passes them in this order,
        /// matching the indices UpdateLanguage reads.
        /// </summary>
        private string
            _min = " minute",
            _mins = " minutes",
            _sec = " second",
            _secs = " seconds",
            _hr = " hour",
            _hrs = " hours",
            _never = "Never";

        private BacklitAutoDimSettings _settings;
        /// <summary>
        /// Selected list indices (not millisecond values). These are what Apply stores in the
        /// registry.
        /// </summary>
        private int _autoDimCurrentIndexAc;
        private int _autoDimCurrentIndexDc;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Button_Default;
        private Components.GMGroupBox GroupBox_BacklitCfg;
        private System.Windows.Forms.Label Label_Header;
        private System.Windows.Forms.Label Txt_SelItem;
        private Components.EcoItemComboBox bckltItem_autoDimAc;
        private Panel panel1;
        private Components.EcoItemComboBox bckltItem_autoDimDc;
        private Label bckltItem_autoDim_desc;

        #endregion

        #region Constructor

        public GMBacklitPanel()
        {
            this.InitializeComponent();
            this.SetProgramFontName(this, Program.FontName);
        }

        /// <summary>
        /// Walks the control tree and recurses into group boxes and plain panels. For group boxes
        /// it also rebuilds the title font with the new face but the same size, style and unit.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                // Exact type comparison, so subclasses of these containers take the else branch.
                if (c.GetType() == typeof(Components.GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    Components.GMGroupBox gbox = c as Components.GMGroupBox;
                    gbox.TitleFont = new Font(fontName, gbox.TitleFont.Size, gbox.TitleFont.Style, gbox.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    // Runs once for each child that is not one of the two container types, and
                    // passes the parent rather than the child.
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        /// <summary>
        /// Caches the localized unit words first, because UpdateOptions reads them to relabel both
        /// lists.
        /// </summary>
        public override void ChangeLanguage()
        {
            //language
            _min = Lang.Strings.Txt_minute;
            _mins = Lang.Strings.Txt_minutes;
            _sec = Lang.Strings.Txt_second;
            _secs = Lang.Strings.Txt_seconds;
            _hr = Lang.Strings.Txt_hour;
            _hrs = Lang.Strings.Txt_hours;
            _never = Lang.Strings.Txt_Never;

            Txt_SelItem.Text = Lang.Strings.Txt_SelectedItem;
            this.Label_Header.Text = Lang.Strings.Tab_Backlit;
            this.Button_Default.Text = Lang.Strings.Btn_Default;
            this.GroupBox_BacklitCfg.Text = Lang.Strings.BckltCfg_Txt_Settings;
            bckltItem_autoDim_desc.Text = Lang.Strings.BckltCfg_Item_DimmingTxt;
            bckltItem_autoDimAc.Text = Lang.Strings.Txt_OnAcLine;
            bckltItem_autoDimDc.Text = Lang.Strings.Txt_OnBattery;

            bckltItem_autoDimAc.ChangeLanguage();

            UpdateOptions();
            base.ChangeLanguage();
        }

        public override void Process_FormLoad(EventArgs e)
        {
            base.Process_FormLoad(e);
        }

        /// <summary>
        /// Reloads from the registry before refilling, so the lists reflect the stored options each
        /// time the page is shown.
        /// </summary>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            LoadOptions();
            UpdateOptions();
            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // save values to registry
            LantebexReg.GManager.Backlit.AcDimSettingUser = _autoDimCurrentIndexAc;
            LantebexReg.GManager.Backlit.DcDimSettingUser = _autoDimCurrentIndexDc;

            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// UpdateOptions rereads the stored indices, which discards any selection that was not
        /// applied.
        /// </summary>
        public override void Process_CancelButton(object sender, EventArgs e)
        {
            UpdateOptions();
            base.Process_CancelButton(sender, e);
        }

        #endregion

        #region Control EventHandler

        private void Button_Default_Click(object sender, EventArgs e)
        {
            LoadDefaultOptions();
            // Selecting the defaults sets the index fields first, so the combo handlers see no
            // change. The change is therefore flagged here explicitly.
            this.InvokeSettingChanged();
        }

        #endregion

        #region Page Functions

        private void GMBacklitPanel_Load(object sender, EventArgs e)
        {
            LoadOptions();
        }

        private void LoadOptions()
        {
            // Rebuilt on every load, so option values written to the registry since the last load
            // take effect.
            _settings = new BacklitAutoDimSettings(LantebexReg.GManager.Backlit.AutoDimOptionsUser);

             _autoDimCurrentIndexAc = LantebexReg.GManager.Backlit.AcDimSettingUser;
             _autoDimCurrentIndexDc = LantebexReg.GManager.Backlit.DcDimSettingUser;
        }

        private void UpdateOptions()
        {
            // Skips refilling when the registry data held fewer than two values, which leaves the
            // lists as they were.
            if (_settings != null && _settings.StringOptions != null && _settings.ValueOptions != null)
            {
                _settings.UpdateLanguage(new string[] { _min, _mins, _sec, _secs, _hr, _hrs, _never });

                // for ac line
                bckltItem_autoDimAc.Items.Clear();
                bckltItem_autoDimAc.Items.AddRange(_settings.StringOptions);

                // for Dc path
                bckltItem_autoDimDc.Items.Clear();
                bckltItem_autoDimDc.Items.AddRange(_settings.StringOptions);

                _autoDimCurrentIndexAc = LantebexReg.GManager.Backlit.AcDimSettingUser;
                // An index past the end of the list falls back to the first entry. For example, a
                // stored index 5 with 4 options selects 0.
                if (_autoDimCurrentIndexAc >= _settings.ValueOptions.Length)
                    _autoDimCurrentIndexAc = 0;
                // The field is set before SelectedIndex. If the assignment raises SettingChanged,
                // the handler sees an equal index and does not flag a change.
                bckltItem_autoDimAc.SelectedIndex = _autoDimCurrentIndexAc;

                _autoDimCurrentIndexDc = LantebexReg.GManager.Backlit.DcDimSettingUser;
                if (_autoDimCurrentIndexDc >= _settings.ValueOptions.Length)
                    _autoDimCurrentIndexDc = 0;
                bckltItem_autoDimDc.SelectedIndex = _autoDimCurrentIndexDc;
            }
        }

        private void LoadDefaultOptions()
        {
            // Reads the default indices rather than the user's. Unlike UpdateOptions, no range
            // check is applied here.
            _autoDimCurrentIndexAc = LantebexReg.GManager.Backlit.AcDimSetting;
            _autoDimCurrentIndexDc = LantebexReg.GManager.Backlit.DcDimSetting;

            bckltItem_autoDimAc.SelectedIndex = _autoDimCurrentIndexAc;
            bckltItem_autoDimDc.SelectedIndex = _autoDimCurrentIndexDc;
        }

        private void bckltItem_autoDimAc_SettingChanged(object sender, EventArgs e)
        {
            Components.EcoItemComboBox comboBox = (Components.EcoItemComboBox)sender;
            // Acts only when the selection actually differs, so repeated events for the same index
            // do not mark the page as changed.
            if (_autoDimCurrentIndexAc != comboBox.SelectedIndex)
            {
                _autoDimCurrentIndexAc = comboBox.SelectedIndex;
                InvokeSettingChanged();
            }
        }

        private void bckltItem_autoDimDc_SettingChanged(object sender, EventArgs e)
        {
            Components.EcoItemComboBox comboBox = (Components.EcoItemComboBox)sender;
            if (_autoDimCurrentIndexDc != comboBox.SelectedIndex)
            {
                _autoDimCurrentIndexDc = comboBox.SelectedIndex;
                InvokeSettingChanged();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container only on explicit disposal, then lets the
            // base class release the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox_BacklitCfg = new LANTEBEX.GManager.Components.GMGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bckltItem_autoDimDc = new LANTEBEX.GManager.Components.EcoItemComboBox();
            this.bckltItem_autoDim_desc = new System.Windows.Forms.Label();
            this.bckltItem_autoDimAc = new LANTEBEX.GManager.Components.EcoItemComboBox();
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.Button_Default = new System.Windows.Forms.Button();
            System.Windows.Forms.PictureBox picBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(picBox1)).BeginInit();
            this.GroupBox_BacklitCfg.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBox1 Light Sensor
            // 
            picBox1.Image = global::LANTEBEX.GManager.Properties.Resources.icon_lightsensor;
            picBox1.Location = new System.Drawing.Point(13, 6);
            picBox1.Name = "PicBox_LightSensor";
            picBox1.Size = new System.Drawing.Size(94, 68);
            picBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            picBox1.TabIndex = 8;
            picBox1.TabStop = false;
            // 
            // GroupBox_BacklitCfg
            // 
            this.GroupBox_BacklitCfg.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_BacklitCfg.Controls.Add(this.panel1);
            this.GroupBox_BacklitCfg.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_BacklitCfg.Name = "GroupBox_BacklitCfg";
            this.GroupBox_BacklitCfg.Padding = new System.Windows.Forms.Padding(10, 3, 10, 10);
            this.GroupBox_BacklitCfg.RoundCorner = 10;
            this.GroupBox_BacklitCfg.SeparatorEnabled = false;
            this.GroupBox_BacklitCfg.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_BacklitCfg.SeparatorPosition = 0;
            this.GroupBox_BacklitCfg.Size = new System.Drawing.Size(362, 242);
            this.GroupBox_BacklitCfg.TabIndex = 10;
            this.GroupBox_BacklitCfg.TabStop = false;
            this.GroupBox_BacklitCfg.Text = "Backlit Configuration";
            this.GroupBox_BacklitCfg.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_BacklitCfg.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bckltItem_autoDimDc);
            this.panel1.Controls.Add(this.bckltItem_autoDim_desc);
            this.panel1.Controls.Add(this.bckltItem_autoDimAc);
            this.panel1.Location = new System.Drawing.Point(13, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(336, 91);
            this.panel1.TabIndex = 1;
            // 
            // bckltItem_autoDimDc
            // 
            this.bckltItem_autoDimDc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bckltItem_autoDimDc.Location = new System.Drawing.Point(15, 48);
            this.bckltItem_autoDimDc.Name = "bckltItem_autoDimDc";
            this.bckltItem_autoDimDc.SelectedIndex = -1;
            this.bckltItem_autoDimDc.SelectedItem = null;
            this.bckltItem_autoDimDc.Size = new System.Drawing.Size(321, 24);
            this.bckltItem_autoDimDc.TabIndex = 1;
            this.bckltItem_autoDimDc.SettingChanged += new System.EventHandler(this.bckltItem_autoDimDc_SettingChanged);
            // 
            // bckltItem_autoDim_desc
            // 
            this.bckltItem_autoDim_desc.AutoSize = true;
            this.bckltItem_autoDim_desc.Dock = System.Windows.Forms.DockStyle.Top;
            this.bckltItem_autoDim_desc.Location = new System.Drawing.Point(0, 0);
            this.bckltItem_autoDim_desc.Name = "bckltItem_autoDim_desc";
            this.bckltItem_autoDim_desc.Size = new System.Drawing.Size(95, 15);
            this.bckltItem_autoDim_desc.TabIndex = 0;
            this.bckltItem_autoDim_desc.Text = "Item description";
            // 
            // bckltItem_autoDimAc
            // 
            this.bckltItem_autoDimAc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bckltItem_autoDimAc.Location = new System.Drawing.Point(15, 18);
            this.bckltItem_autoDimAc.Name = "bckltItem_autoDimAc";
            this.bckltItem_autoDimAc.SelectedIndex = -1;
            this.bckltItem_autoDimAc.SelectedItem = null;
            this.bckltItem_autoDimAc.Size = new System.Drawing.Size(321, 24);
            this.bckltItem_autoDimAc.TabIndex = 0;
            this.bckltItem_autoDimAc.SettingChanged += new System.EventHandler(this.bckltItem_autoDimAc_SettingChanged);
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(124, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Backlit";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 12;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // Button_Default
            // 
            this.Button_Default.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_Default.Location = new System.Drawing.Point(415, 28);
            this.Button_Default.Name = "Button_Default";
            this.Button_Default.Size = new System.Drawing.Size(190, 37);
            this.Button_Default.TabIndex = 4;
            this.Button_Default.Text = "Default";
            this.Button_Default.UseVisualStyleBackColor = true;
            this.Button_Default.Click += new System.EventHandler(this.Button_Default_Click);
            // 
            // GMBacklitPanel
            // 
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(this.GroupBox_BacklitCfg);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(picBox1);
            this.Controls.Add(this.Button_Default);
            this.HasUpdateTimer = true;
            this.Name = "GMBacklitPanel";
            this.Load += new System.EventHandler(this.GMBacklitPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(picBox1)).EndInit();
            this.GroupBox_BacklitCfg.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
