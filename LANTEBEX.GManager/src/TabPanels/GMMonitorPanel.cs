/*
 * Builds the settings page that picks which hardware readings a floating monitor window shows, how
 * often it refreshes and whether it stays on top. Stored settings in LantebexReg.GManager.Monitor
 * are copied into the controls when the page is selected and written back when Apply is pressed.
 * Edits made in between only raise the base class's setting-changed notification. The start/stop
 * button opens or closes a GMMonitorForm. That window's FormClosed handler clears the reference
 * and resets the button text, so closing it from either side leaves the panel in step.
 */
namespace LANTEBEX.GManager.TabPanels
{
    using LANTEBEX.GManager.Components;
    using LANTEBEX.GManager.Lang;
    using LANTEBEX.Util;
    using static LANTEBEX.Util.MessageMgr;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Management;
    using System.Windows.Forms;

    /// <summary>
    /// Settings page for the floating monitor window. The checkboxes and interval mirror
    /// LantebexReg.GManager.Monitor, and FormMonitor is non-null exactly while a monitor window is
    /// open.
    /// </summary>
    public class GMMonitorPanel : GMTabPanel
    {
        private GMMonitorForm FormMonitor;
        private IContainer components;
        private Label Label_Header;
        private Label Txt_SelItem;
        private GMGroupBox GroupBox_Options;
        private GMGroupBox_Mon GroupBox_Items;
        private CheckBox CheckBox_TopMost;
        private ComboBox ComboBox_Interval;
        private Label Txt_Interval;
        private Button Button_Monitor;
        private CheckBox CheckBox_VRAMFree;
        private CheckBox CheckBox_RAMFree;
        private CheckBox CheckBox_ELL;
        private CheckBox CheckBox_WLAN;
        private CheckBox CheckBox_HDDFree;
        private CheckBox CheckBox_HDDTemp;
        private CheckBox CheckBox_BattPer;
        private CheckBox CheckBox_BattLife;
        private CheckBox CheckBox_GPUT;
        private CheckBox CheckBox_FanSpeed;
        private CheckBox CheckBox_CPUT;
        private CheckBox CheckBox_CPUL;
        private CheckBox CheckBox_CPUV;
        private CheckBox CheckBox_CPUC;

        public GMMonitorPanel()
        {
            this.InitializeComponent();
            // Fixed interval choices of 1, 3, 5, 10 and 30 seconds and 1, 5 and 30 minutes.
            // DisplaySettings selects one of them by value equality, so a stored interval only
            // shows as selected if it matches one of these.
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(0, 1));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(0, 3));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(0, 5));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(0, 10));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(0, 30));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(1, 0));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(5, 0));
            this.ComboBox_Interval.Items.Add(new MyTimeSpan(30, 0));
            base.SetProgramFontName(this, Program.FontName);
            // Reads the stored settings, not the checkboxes, so the button starts enabled only if
            // settings already saved select at least one item.
            this.Button_Monitor.Enabled = this.AdjustMonitorButtonEnable();
        }

        /// <summary>
        /// Walks the control tree and recurses into containers found by exact type match
        /// (GMGroupBox, GMGroupBox_Mon, Panel), so a subclass of these is not matched. Any other
        /// child hands the parent to the base implementation.
        /// </summary>
        protected override void SetProgramFontName(Control parent, string fontName)
        {
            GMGroupBox box;
            foreach (Control control in parent.Controls)
            {
                if (control.GetType() == typeof(GMGroupBox))
                {
                    this.SetProgramFontName(control, fontName);
                    box = control as GMGroupBox;
                    // A GMGroupBox draws its title with its own TitleFont, so that font is rebuilt
                    // with the new family while keeping the old size, style and unit.
                    box.TitleFont = new Font(fontName, box.TitleFont.Size, box.TitleFont.Style, box.TitleFont.Unit);
                }
                else if (control.GetType() == typeof(GMGroupBox_Mon))
                {
                    this.SetProgramFontName(control, fontName);
                }
                else if (control.GetType() == typeof(Panel))
                {
                    this.SetProgramFontName(control, fontName);
                }
                else
                {
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        public override void ChangeLanguage()
        {
            this.Txt_SelItem.Text = Strings.Txt_SelectedItem;
            this.Txt_Interval.Text = Strings.Mtr_Opt_Interval;
            this.Label_Header.Text = Strings.Mtr_Txt_Monitor;
            this.GroupBox_Items.Text = Strings.Mtr_Txt_Items;
            this.GroupBox_Options.Text = Strings.Mtr_Txt_Monitor;
            this.CheckBox_CPUC.Text = Strings.Mtr_Item_CPUC;
            this.CheckBox_CPUL.Text = Strings.Mtr_Item_CPUL;
            this.CheckBox_CPUV.Text = Strings.Mtr_Item_CPUV;
            this.CheckBox_CPUT.Text = Strings.Mtr_Item_CPUT;
            this.CheckBox_GPUT.Text = Strings.Mtr_Item_GPUT;
            this.CheckBox_FanSpeed.Text = Strings.Mtr_Item_FanSpeed;
            this.CheckBox_BattLife.Text = Strings.Mtr_Item_BattLife;
            this.CheckBox_BattPer.Text = Strings.Mtr_Item_BattPer;
            this.CheckBox_HDDTemp.Text = Strings.Mtr_Item_HDDTemp;
            this.CheckBox_HDDFree.Text = Strings.Mtr_Item_HDDFree;
            this.CheckBox_RAMFree.Text = Strings.Mtr_Item_Ram;
            this.CheckBox_VRAMFree.Text = Strings.Mtr_Item_VRam;
            this.CheckBox_WLAN.Text = Strings.Mtr_Item_Wlan;
            this.CheckBox_ELL.Text = Strings.Mtr_Item_EnvIll;
            this.CheckBox_TopMost.Text = Strings.Mtr_Opt_TopMost;
            this.Button_Monitor.Text = Strings.Mtr_Btn_Start;
            if (this.FormMonitor != null)
            {
                // The open monitor window keeps its own labels, so it must be told about the
                // language change separately.
                this.FormMonitor.ChangeLanguage();
            }
            base.ChangeLanguage();
        }
        public override void Process_FormLoad(EventArgs e)
        {
            // Each probe sends one command through GarroLorMgr.SendCommand2 and sets a checkbox's
            // Enabled from whether the returned flag equals FailCause.NoError. GPUT and FanSpeed
            // can only be switched on here, HDDTemp only switched off, and CPUV is assigned either
            // way.
            if (GarroLorMgr.SendCommand2(CommandSet.GGPUTEMP.ToString()).flag != FailCause.NoError)
            {
                this.CheckBox_GPUT.Enabled = true;
            }
            if (GarroLorMgr.SendCommand2(CommandSet.GFANINFO.ToString()).flag != FailCause.NoError)
            {
                this.CheckBox_FanSpeed.Enabled = true;
            }
            if (GarroLorMgr.SendCommand2(CommandSet.GHDTEMP.ToString()).flag == FailCause.NoError)
            {
                this.CheckBox_HDDTemp.Enabled = false;
            }
            CheckBox box = this.CheckBox_CPUV;
            bool flag2 = GarroLorMgr.SendCommand2(CommandSet.GCPUVOL.ToString()).flag != FailCause.NoError;
            box.Enabled = flag2;
            // The illuminance item is hidden and disabled by InitializeComponent and is revealed
            // only when the page config reports a light sensor.
            if (LantebexReg.GManager.PageConfig.LightSensor == true)
            {
                this.CheckBox_ELL.Visible = true;
                this.CheckBox_ELL.Enabled = true;
            }
            base.Process_FormLoad(e);
        }

        private void DisplaySettings()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes, and
            // through UIComponent_SettingChanged that raises the setting-changed notification.
            this.CheckBox_CPUC.Checked = LantebexReg.GManager.Monitor.CPUClock;
            this.CheckBox_CPUL.Checked = LantebexReg.GManager.Monitor.CPULoad;
            this.CheckBox_CPUV.Checked = LantebexReg.GManager.Monitor.CPUVoltage;
            this.CheckBox_CPUT.Checked = LantebexReg.GManager.Monitor.CPUTemp;
            this.CheckBox_GPUT.Checked = LantebexReg.GManager.Monitor.GPUTemp;
            this.CheckBox_FanSpeed.Checked = LantebexReg.GManager.Monitor.FANSpeed;
            this.CheckBox_BattLife.Checked = LantebexReg.GManager.Monitor.BattLife;
            this.CheckBox_BattPer.Checked = LantebexReg.GManager.Monitor.BattPer;
            this.CheckBox_HDDTemp.Checked = LantebexReg.GManager.Monitor.HDDTemp;
            this.CheckBox_HDDFree.Checked = LantebexReg.GManager.Monitor.HDDFree;
            this.CheckBox_RAMFree.Checked = LantebexReg.GManager.Monitor.RAMFree;
            this.CheckBox_VRAMFree.Checked = LantebexReg.GManager.Monitor.VRAMFree;
            this.CheckBox_WLAN.Checked = LantebexReg.GManager.Monitor.WLAN;
            this.CheckBox_ELL.Checked = LantebexReg.GManager.Monitor.ELL;
            this.CheckBox_TopMost.Checked = LantebexReg.GManager.Monitor.TopMost;

            // A new MyTimeSpan is built from the stored seconds and matched to a list item by
            // value. For example, 300 becomes a 5-minute TimeSpan, which equals the item built as
            // MyTimeSpan(5, 0).
            this.ComboBox_Interval.SelectedItem = new MyTimeSpan(LantebexReg.GManager.Monitor.Interval);
        }

        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // Reloads from the stored settings each time the page is shown, so checkbox changes
            // that were never applied are replaced by the saved values.
            this.DisplaySettings();
            base.Process_PageSelected(sender, e);
        }

        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            LantebexReg.GManager.Monitor.CPUClock = this.CheckBox_CPUC.Checked;
            LantebexReg.GManager.Monitor.CPULoad = this.CheckBox_CPUL.Checked;
            LantebexReg.GManager.Monitor.CPUVoltage = this.CheckBox_CPUV.Checked;
            LantebexReg.GManager.Monitor.CPUTemp = this.CheckBox_CPUT.Checked;
            LantebexReg.GManager.Monitor.GPUTemp = this.CheckBox_GPUT.Checked;
            LantebexReg.GManager.Monitor.FANSpeed = this.CheckBox_FanSpeed.Checked;
            LantebexReg.GManager.Monitor.BattLife = this.CheckBox_BattLife.Checked;
            LantebexReg.GManager.Monitor.BattPer = this.CheckBox_BattPer.Checked;
            LantebexReg.GManager.Monitor.HDDTemp = this.CheckBox_HDDTemp.Checked;
            LantebexReg.GManager.Monitor.HDDFree = this.CheckBox_HDDFree.Checked;
            LantebexReg.GManager.Monitor.RAMFree = this.CheckBox_RAMFree.Checked;
            LantebexReg.GManager.Monitor.VRAMFree = this.CheckBox_VRAMFree.Checked;
            LantebexReg.GManager.Monitor.WLAN = this.CheckBox_WLAN.Checked;
            LantebexReg.GManager.Monitor.ELL = this.CheckBox_ELL.Checked;
            LantebexReg.GManager.Monitor.TopMost = this.CheckBox_TopMost.Checked;

            // With no interval selected, the previously stored interval is kept.
            if (this.ComboBox_Interval.SelectedItem != null)
            {
                LantebexReg.GManager.Monitor.Interval = ((MyTimeSpan)this.ComboBox_Interval.SelectedItem).TotalSeconds;
            }
            // Runs after the flags are written because AdjustMonitorButtonEnable reads the stored
            // settings, not the checkboxes.
            this.Button_Monitor.Enabled = this.AdjustMonitorButtonEnable();
            if (this.FormMonitor != null)
            {
                // Lets an already open monitor window pick up the newly applied item selection
                // without being reopened.
                this.FormMonitor.ReLayoutMonitorItems();
            }
            base.Process_ApplyButton(sender, e);
        }
        /// <summary>
        /// Shared handler for every item checkbox, the top-most checkbox and the interval combo
        /// box.
        /// </summary>
        private void UIComponent_SettingChanged(object sender, EventArgs e)
        {
            this.InvokeSettingChanged();
        }
        /// <summary>
        /// Whether FormMonitor is null decides the action, so the button toggles between opening
        /// and closing the window.
        /// </summary>
        private void Button_Monitor_Click(object sender, EventArgs e)
        {
            if (this.FormMonitor == null)
            {
                StartMonitor();
            }
            else
            {
                StopMonitor();
            }
        }

        public void StartMonitor()
        {
            this.FormMonitor = new GMMonitorForm(this.GarroLorMgr);
            // Subscribing before Show makes sure the panel hears about the close, whether the user
            // closes the window or StopMonitor does.
            this.FormMonitor.FormClosed += new FormClosedEventHandler(this.monitorForm_FormClosed);
            if (this.FormMonitor != null)
            {
                this.FormMonitor.Show();
                this.Button_Monitor.Text = Strings.Mtr_Btn_Stop;
            }
        }
        /// <summary>
        /// Expects an open window. The field and button text are not reset here but in
        /// monitorForm_FormClosed, which Close triggers.
        /// </summary>
        public void StopMonitor()
        {
            this.FormMonitor.Close();
        }

        private void monitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.FormMonitor = null;
            this.Button_Monitor.Text = Strings.Mtr_Btn_Start;
        }


        /// <summary>
        /// Returns true as soon as any of the 14 stored item flags is set. TopMost and Interval are
        /// not considered, since they select no reading to show.
        /// </summary>
        public bool AdjustMonitorButtonEnable()
        {
            if (LantebexReg.GManager.Monitor.CPUClock == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.CPULoad == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.CPUTemp == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.CPUVoltage == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.FANSpeed == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.GPUTemp == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.BattLife == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.BattPer == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.HDDFree == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.HDDTemp == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.RAMFree == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.VRAMFree == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.WLAN == true)
            {
                return true;
            }
            if (LantebexReg.GManager.Monitor.ELL == true)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// False when there is no window, and also when one exists but is not visible.
        /// </summary>
        public bool CheckMonitorFormDisplayed()
        {
            return (this.FormMonitor != null && this.FormMonitor.Visible == true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the page. The picture box is a local that is reachable only through Controls.
        /// GPUT, FanSpeed, ELL, BattPer and BattLife start disabled, ELL, BattPer and BattLife also
        /// start hidden, and the monitor button starts disabled until the constructor re-evaluates
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new Label();
            this.Txt_SelItem = new Label();
            PictureBox box = new PictureBox();
            this.GroupBox_Options = new GMGroupBox();
            this.ComboBox_Interval = new ComboBox();
            this.Txt_Interval = new Label();
            this.CheckBox_TopMost = new CheckBox();
            this.GroupBox_Items = new GMGroupBox_Mon();
            this.CheckBox_VRAMFree = new CheckBox();
            this.CheckBox_RAMFree = new CheckBox();
            this.CheckBox_ELL = new CheckBox();
            this.CheckBox_WLAN = new CheckBox();
            this.CheckBox_HDDFree = new CheckBox();
            this.CheckBox_HDDTemp = new CheckBox();
            this.CheckBox_BattPer = new CheckBox();
            this.CheckBox_BattLife = new CheckBox();
            this.CheckBox_GPUT = new CheckBox();
            this.CheckBox_FanSpeed = new CheckBox();
            this.CheckBox_CPUT = new CheckBox();
            this.CheckBox_CPUL = new CheckBox();
            this.CheckBox_CPUV = new CheckBox();
            this.CheckBox_CPUC = new CheckBox();
            this.Button_Monitor = new Button();
            ((ISupportInitialize)box).BeginInit();
            this.GroupBox_Options.SuspendLayout();
            this.GroupBox_Items.SuspendLayout();
            base.SuspendLayout();
            box.Image = Properties.Resources.icon_monitoring;
            box.Location = new Point(13, 6);
            box.Name = "PicBox_Icon";
            box.Size = new Size(0x5e, 0x44);
            box.SizeMode = PictureBoxSizeMode.StretchImage;
            box.TabIndex = 10;
            box.TabStop = false;
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new Font("Arial", 24f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Label_Header.Location = new Point(0x71, 0x1c);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new Size(0xb7, 0x25);
            this.Label_Header.TabIndex = 12;
            this.Label_Header.Text = "Monitoring";
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.Txt_SelItem.Location = new Point(0x75, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new Size(0x58, 15);
            this.Txt_SelItem.TabIndex = 11;
            this.Txt_SelItem.Text = "Selected Item:";
            this.GroupBox_Options.BorderColor = Color.Gray;
            this.GroupBox_Options.Controls.Add(this.ComboBox_Interval);
            this.GroupBox_Options.Controls.Add(this.Txt_Interval);
            this.GroupBox_Options.Controls.Add(this.CheckBox_TopMost);
            this.GroupBox_Options.Location = new Point(0x1a7, 0x51);
            this.GroupBox_Options.Name = "GroupBox_Options";
            this.GroupBox_Options.Padding = new Padding(15, 7, 10, 7);
            this.GroupBox_Options.RoundCorner = 10;
            this.GroupBox_Options.SeparatorEnabled = true;
            this.GroupBox_Options.SeparatorOrientation = GMGroupBox.SeparatorOrientationMgr.Horizontal;
            this.GroupBox_Options.SeparatorPosition = 50;
            this.GroupBox_Options.Size = new Size(190, 241);
            this.GroupBox_Options.TabIndex = 14;
            this.GroupBox_Options.TabStop = false;
            this.GroupBox_Options.Text = "Monitoring Options";
            this.GroupBox_Options.TitleColor = Color.Black;
            this.GroupBox_Options.TitleFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point);
            this.ComboBox_Interval.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ComboBox_Interval.FormattingEnabled = true;
            this.ComboBox_Interval.ItemHeight = 14;
            this.ComboBox_Interval.Location = new Point(15, 0x52);
            this.ComboBox_Interval.Name = "ComboBox_Interval";
            this.ComboBox_Interval.Size = new Size(0x9f, 0x16);
            this.ComboBox_Interval.TabIndex = 3;
            this.ComboBox_Interval.SelectedIndexChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.Txt_Interval.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Txt_Interval.Location = new Point(15, 60);
            this.Txt_Interval.Name = "Txt_Interval";
            this.Txt_Interval.Size = new Size(0x9f, 0x12);
            this.Txt_Interval.TabIndex = 2;
            this.Txt_Interval.Text = "Monitoring Interval:";
            this.Txt_Interval.TextAlign = ContentAlignment.MiddleLeft;
            this.CheckBox_TopMost.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_TopMost.Location = new Point(0x12, 0x18);
            this.CheckBox_TopMost.Name = "CheckBox_TopMost";
            this.CheckBox_TopMost.Size = new Size(0x9f, 0x12);
            this.CheckBox_TopMost.TabIndex = 0;
            this.CheckBox_TopMost.Text = "Always On Top";
            this.CheckBox_TopMost.UseVisualStyleBackColor = true;
            this.CheckBox_TopMost.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.GroupBox_Items.BorderColor = Color.Gray;
            this.GroupBox_Items.Controls.Add(this.CheckBox_VRAMFree);
            this.GroupBox_Items.Controls.Add(this.CheckBox_RAMFree);
            this.GroupBox_Items.Controls.Add(this.CheckBox_ELL);
            this.GroupBox_Items.Controls.Add(this.CheckBox_WLAN);
            this.GroupBox_Items.Controls.Add(this.CheckBox_HDDFree);
            this.GroupBox_Items.Controls.Add(this.CheckBox_HDDTemp);
            this.GroupBox_Items.Controls.Add(this.CheckBox_BattPer);
            this.GroupBox_Items.Controls.Add(this.CheckBox_BattLife);
            this.GroupBox_Items.Controls.Add(this.CheckBox_GPUT);
            this.GroupBox_Items.Controls.Add(this.CheckBox_FanSpeed);
            this.GroupBox_Items.Controls.Add(this.CheckBox_CPUT);
            this.GroupBox_Items.Controls.Add(this.CheckBox_CPUL);
            this.GroupBox_Items.Controls.Add(this.CheckBox_CPUV);
            this.GroupBox_Items.Controls.Add(this.CheckBox_CPUC);
            this.GroupBox_Items.Location = new Point(13, 0x51);
            this.GroupBox_Items.Name = "GroupBox_Items";
            this.GroupBox_Items.Padding = new Padding(15, 9, 10, 7);
            this.GroupBox_Items.RoundCorner = 10;
            this.GroupBox_Items.SeparatorEnabled = true;
            this.GroupBox_Items.SeparatorOrientation = GMGroupBox.SeparatorOrientationMgr.Horizontal;
            this.GroupBox_Items.SeparatorPosition = 100;
            this.GroupBox_Items.SeparatorPosition2 = 0x86;
            this.GroupBox_Items.SeparatorPosition3 = 0xa8;
            this.GroupBox_Items.SeparatorPosition4 = 0xca;
            this.GroupBox_Items.Size = new Size(0x194, 0xf1);
            this.GroupBox_Items.TabIndex = 15;
            this.GroupBox_Items.TabStop = false;
            this.GroupBox_Items.Text = "Items to Monitor";
            this.GroupBox_Items.TitleColor = Color.Black;
            this.GroupBox_Items.TitleFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point);
            this.CheckBox_VRAMFree.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_VRAMFree.Location = new Point(210, 142);
            this.CheckBox_VRAMFree.Name = "CheckBox_VRAMFree";
            this.CheckBox_VRAMFree.Size = new Size(190, 20);
            this.CheckBox_VRAMFree.TabIndex = 13;
            this.CheckBox_VRAMFree.Text = "Virtual RAM Free";
            this.CheckBox_VRAMFree.UseVisualStyleBackColor = true;
            this.CheckBox_VRAMFree.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_RAMFree.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_RAMFree.Location = new Point(14, 142);
            this.CheckBox_RAMFree.Name = "CheckBox_RAMFree";
            this.CheckBox_RAMFree.Size = new Size(190, 20);
            this.CheckBox_RAMFree.TabIndex = 12;
            this.CheckBox_RAMFree.Text = "RAM Free";
            this.CheckBox_RAMFree.UseVisualStyleBackColor = true;
            this.CheckBox_RAMFree.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_ELL.Enabled = false;
            this.CheckBox_ELL.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_ELL.Location = new Point(210, 0xb0);
            this.CheckBox_ELL.Name = "CheckBox_ELL";
            this.CheckBox_ELL.Size = new Size(190, 20);
            this.CheckBox_ELL.TabIndex = 11;
            this.CheckBox_ELL.Text = "Environment Illuminance";
            this.CheckBox_ELL.UseVisualStyleBackColor = true;
            this.CheckBox_ELL.Visible = false;
            this.CheckBox_ELL.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_WLAN.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_WLAN.Location = new Point(14, 0xb0);
            this.CheckBox_WLAN.Name = "CheckBox_WLAN";
            this.CheckBox_WLAN.Size = new Size(190, 20);
            this.CheckBox_WLAN.TabIndex = 10;
            this.CheckBox_WLAN.Text = "WLAN";
            this.CheckBox_WLAN.UseVisualStyleBackColor = true;
            this.CheckBox_WLAN.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_HDDFree.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_HDDFree.Location = new Point(210, 0x6c);
            this.CheckBox_HDDFree.Name = "CheckBox_HDDFree";
            this.CheckBox_HDDFree.Size = new Size(190, 20);
            this.CheckBox_HDDFree.TabIndex = 9;
            this.CheckBox_HDDFree.Text = "HDD Free Space";
            this.CheckBox_HDDFree.UseVisualStyleBackColor = true;
            this.CheckBox_HDDFree.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_HDDTemp.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_HDDTemp.Location = new Point(14, 0x6c);
            this.CheckBox_HDDTemp.Name = "CheckBox_HDDTemp";
            this.CheckBox_HDDTemp.Size = new Size(190, 20);
            this.CheckBox_HDDTemp.TabIndex = 8;
            this.CheckBox_HDDTemp.Text = "HDD Temperature";
            this.CheckBox_HDDTemp.UseVisualStyleBackColor = true;
            this.CheckBox_HDDTemp.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_BattPer.Enabled = false;
            this.CheckBox_BattPer.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_BattPer.Location = new Point(202, 0x6c);
            this.CheckBox_BattPer.Name = "CheckBox_BattPer";
            this.CheckBox_BattPer.Size = new Size(0xb2, 0x10);
            this.CheckBox_BattPer.TabIndex = 7;
            this.CheckBox_BattPer.Text = "Battery Percentage";
            this.CheckBox_BattPer.UseVisualStyleBackColor = true;
            this.CheckBox_BattPer.Visible = false;
            this.CheckBox_BattPer.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_BattLife.Enabled = false;
            this.CheckBox_BattLife.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_BattLife.Location = new Point(0x12, 0x6c);
            this.CheckBox_BattLife.Name = "CheckBox_BattLife";
            this.CheckBox_BattLife.Size = new Size(0xb2, 0x10);
            this.CheckBox_BattLife.TabIndex = 6;
            this.CheckBox_BattLife.Text = "Battery Life";
            this.CheckBox_BattLife.UseVisualStyleBackColor = true;
            this.CheckBox_BattLife.Visible = false;
            this.CheckBox_BattLife.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_GPUT.Enabled = false;
            this.CheckBox_GPUT.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_GPUT.Location = new Point(210, 0x4a);
            this.CheckBox_GPUT.Name = "CheckBox_GPUT";
            this.CheckBox_GPUT.Size = new Size(0xba, 20);
            this.CheckBox_GPUT.TabIndex = 5;
            this.CheckBox_GPUT.Text = "GPU Temperature";
            this.CheckBox_GPUT.UseVisualStyleBackColor = true;
            this.CheckBox_GPUT.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_FanSpeed.Enabled = false;
            this.CheckBox_FanSpeed.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_FanSpeed.Location = new Point(14, 0x4a);
            this.CheckBox_FanSpeed.Name = "CheckBox_FanSpeed";
            this.CheckBox_FanSpeed.Size = new Size(190, 20);
            this.CheckBox_FanSpeed.TabIndex = 4;
            this.CheckBox_FanSpeed.Text = "FAN Speed";
            this.CheckBox_FanSpeed.UseVisualStyleBackColor = true;
            this.CheckBox_FanSpeed.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_CPUT.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_CPUT.Location = new Point(210, 50);
            this.CheckBox_CPUT.Name = "CheckBox_CPUT";
            this.CheckBox_CPUT.Size = new Size(190, 20);
            this.CheckBox_CPUT.TabIndex = 3;
            this.CheckBox_CPUT.Text = "CPU Temperature";
            this.CheckBox_CPUT.UseVisualStyleBackColor = true;
            this.CheckBox_CPUT.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_CPUL.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_CPUL.Location = new Point(14, 50);
            this.CheckBox_CPUL.Name = "CheckBox_CPUL";
            this.CheckBox_CPUL.Size = new Size(190, 20);
            this.CheckBox_CPUL.TabIndex = 2;
            this.CheckBox_CPUL.Text = "CPU Load";
            this.CheckBox_CPUL.UseVisualStyleBackColor = true;
            this.CheckBox_CPUL.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_CPUV.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_CPUV.Location = new Point(210, 0x1a);
            this.CheckBox_CPUV.Name = "CheckBox_CPUV";
            this.CheckBox_CPUV.Size = new Size(190, 20);
            this.CheckBox_CPUV.TabIndex = 1;
            this.CheckBox_CPUV.Text = "CPU Voltage";
            this.CheckBox_CPUV.UseVisualStyleBackColor = true;
            this.CheckBox_CPUV.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.CheckBox_CPUC.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CheckBox_CPUC.Location = new Point(14, 0x1a);
            this.CheckBox_CPUC.Name = "CheckBox_CPUC";
            this.CheckBox_CPUC.Size = new Size(190, 20);
            this.CheckBox_CPUC.TabIndex = 0;
            this.CheckBox_CPUC.Text = "CPU Clock";
            this.CheckBox_CPUC.UseVisualStyleBackColor = true;
            this.CheckBox_CPUC.CheckedChanged += new EventHandler(this.UIComponent_SettingChanged);
            this.Button_Monitor.Enabled = false;
            this.Button_Monitor.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Button_Monitor.Location = new Point(0x1a7, 0x1c);
            this.Button_Monitor.Name = "Button_Monitor";
            this.Button_Monitor.Size = new Size(190, 0x25);
            this.Button_Monitor.TabIndex = 0x11;
            this.Button_Monitor.Text = "Start monitor";
            this.Button_Monitor.UseVisualStyleBackColor = true;
            this.Button_Monitor.Click += new EventHandler(this.Button_Monitor_Click);
            base.Controls.Add(this.Button_Monitor);
            base.Controls.Add(this.GroupBox_Items);
            base.Controls.Add(this.GroupBox_Options);
            base.Controls.Add(this.Label_Header);
            base.Controls.Add(this.Txt_SelItem);
            base.Controls.Add(box);
            base.Name = "GMMonitorPanel";
            ((ISupportInitialize)box).EndInit();
            this.GroupBox_Options.ResumeLayout(false);
            this.GroupBox_Items.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #region MyClasses
        /// <summary>
        /// Wraps a TimeSpan so that interval list items compare by duration and show a short label.
        /// TotalSeconds truncates to whole seconds, and the stored interval is stored as that
        /// value.
        /// </summary>
        private struct MyTimeSpan : IEquatable<MyTimeSpan>
        {
            private TimeSpan timeSpan;
            public int TotalSeconds
            {
                get { return (int)this.timeSpan.TotalSeconds; }
            }
            public MyTimeSpan(int sec)
            {
                this.timeSpan = new TimeSpan(0, 0, sec);
            }
            public MyTimeSpan(int min, int sec)
            {
                this.timeSpan = new TimeSpan(0, min, sec);
            }
            public bool Equals(MyTimeSpan other)
            {
                return (timeSpan == other.timeSpan);
            }
            public override string ToString()
            {
                // Only one unit is shown. Any time with a nonzero minute part shows just the
                // minutes, so 1 minute 30 seconds would read "1 min", and whole seconds are shown
                // only under a minute.
                if (timeSpan.Minutes == 0)
                    return timeSpan.Seconds.ToString() + " sec";
                else
                    return timeSpan.Minutes.ToString() + " min";
            }
        }
        #endregion
    }
}
