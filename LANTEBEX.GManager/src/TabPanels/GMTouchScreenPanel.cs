/*
 * Shows and changes a touch screen's finger/glove mode, using either WinForms radio buttons or a
 * hosted WPF control, picked from a registry page setting at construction. Hardware access goes
 * through an EetiTs object that is created when the page is selected and disposed when it is
 * deselected, both on thread-pool threads, with _tsSensLock guarding the object and its ready
 * flag. UpdateTsOptionsUI reads the mode through TryReadTsMode and re-posts itself to the UI
 * thread before it touches any control. A user's choice is held in fgModeNew: in Win UI it waits
 * for the Apply button, while in WPF UI ApplySettingAsync writes it at once, reads it back and
 * stores it in the registry. After a resume event, a visible page re-reads the hardware five
 * times, one second apart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using LANTEBEX.GManager.Lang;
using LANTEBEX.GManager.Components;
using LANTEBEX.Util;

namespace LANTEBEX.GManager.TabPanels
{
    /// <summary>
    /// This panel is used for Multi-Touch Finger / Gloves Mode configuration.
    /// </summary>
    public class GMTouchScreenPanel : GMTabPanel
    {

        #region Field

        /// <summary>
        /// 0 selects the radio-button layout; 1 or 2 selects the WPF host, and 1 also disables
        /// option 2 there. The registry value overwrites this default in the constructor.
        /// </summary>
        private int _uiMode = 1;    // 1: WPF UI, 0: Win UI
        private readonly int szIcon = 32;
        private bool _settingChanged = false;
        /// <summary>
        /// Last mode read from or written to the hardware; a user choice counts as a change only
        /// when it differs from this value.
        /// </summary>
        private int _TsMode = 1;    // 0: mode1, 1: mode2, 2: mode3
        private int _touchScreenCfgUIType = 1; // 0: Win UI, 1: WPF UI
        /// <summary>
        /// Null except between page selection and deselection; every read, write or dispose of it
        /// in this class happens under _tsSensLock.
        /// </summary>
        private EetiTs _TsSens;
        /// <summary>
        /// True only while _TsSens exists and reported that a controller is present, so it gates
        /// every hardware read and write.
        /// </summary>
        private bool _TsSensReady = false;
        private readonly object _tsSensLock = new object();

        /// <summary>
        /// Pending mode chosen by the user, consumed by ApplySettingAsync on a worker thread.
        /// </summary>
        private int fgModeNew;

        #endregion

        #region Construction And Destruction

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public GMTouchScreenPanel()
        {
            InitializeComponent();

            this.SuspendLayout();

            // Set the font name of the chile controls to that of the program.
            SetProgramFontName(this, Program.FontName);

            // The layout is fixed for the panel's lifetime; changing the registry value takes
            // effect only for a newly constructed panel.
            _touchScreenCfgUIType = LantebexReg.GManager.PageConfig.TouchScreenCfg;
            _uiMode = _touchScreenCfgUIType;

            // Win UI
            if (_uiMode == 0)
            {
                this.panel_SensMode.Visible = true;
                this.panel_SensMode.Dock = DockStyle.Fill;

                // Each resource is scaled to szIcon (32 × 32) so the three radio-button icons
                // share one size.
                Image[] RadioButtonImage = new Image[3];

                RadioButtonImage[0] = new Bitmap(Properties.Resources.ts_mode_03, new Size(szIcon, szIcon));
                RadioButtonImage[1] = new Bitmap(Properties.Resources.ts_mode_04, new Size(szIcon, szIcon));
                RadioButtonImage[2] = new Bitmap(Properties.Resources.ts_mode_02, new Size(szIcon, szIcon));

                RadioBtn_TsMode1.Image = RadioButtonImage[0];
                RadioBtn_TsMode1.TextImageRelation = TextImageRelation.ImageBeforeText;
                RadioBtn_TsMode2.Image = RadioButtonImage[1];
                RadioBtn_TsMode2.TextImageRelation = TextImageRelation.ImageBeforeText;
                RadioBtn_TsMode3.Image = RadioButtonImage[2];
                RadioBtn_TsMode3.TextImageRelation = TextImageRelation.ImageBeforeText;
            }

            // WPF UI
            if (_uiMode == 1 || _uiMode == 2)
            {
                // The radio-button panel stays in the layout but is hidden; the element host fills
                // the group box instead.
                this.panel_SensMode.Visible = false;

                this.elementHost1.Visible = true;
                this.elementHost1.Dock = DockStyle.Fill;

                if (_uiMode == 1)
                {
                    // for Ver 1.0
                    this.uiTouchModeCfg1.Enable(2, false); // disable Finger mode setting in Ver 1.0
                }

                // disable setting UI, until page is selected.
                this.uiTouchModeCfg1.IsEnabled = false;


                // event
                this.uiTouchModeCfg1.OptionSelectedChanged += new Welmevan.RoutedOptionChangeHandler(uiTouchModeCfg1_OptionSelectedChanged);
            }

            // Layout resumes only after both UI branches have set visibility and docking, so there
            // is a single layout pass.
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets the font name and font size of the component recursively.
        /// </summary>
        /// <param name="parent">The parent control.</param>
        /// <param name="fontName">The font name.</param>
        protected override void SetProgramFontName(Control parent,
            string fontName)
        {
            // Recursion follows only children whose exact type is GMGroupBox or Panel; subclasses
            // of these go to the else branch.
            foreach (Control c in parent.Controls)
            {
                if (c.GetType() == typeof(GMGroupBox))
                {
                    SetProgramFontName(c, fontName);
                    var gmGroupBox = c as GMGroupBox;
                    // The title font is rebuilt with the program font name, keeping the old size,
                    // style and unit.
                    gmGroupBox.TitleFont = new Font(fontName,
                        gmGroupBox.TitleFont.Size,
                        gmGroupBox.TitleFont.Style,
                        gmGroupBox.TitleFont.Unit);
                }
                else if (c.GetType() == typeof(Panel))
                {
                    SetProgramFontName(c, fontName);
                }
                else
                {
                    // For any other child, the whole parent is handed to the base implementation
                    // rather than the child alone.
                    base.SetProgramFontName(parent, fontName);
                }
            }
        }

        #endregion

        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            var uiForm = ParentForm as GMMainForm;
            // Subscribing here rather than in the constructor means ParentForm is already set.
            uiForm.OnResumeEvents += ParentUiOnResumeEvents;
        }

        private void ParentUiOnResumeEvents(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Runs on the thread pool because ResumePageDispatchProcess sleeps, which would
                // freeze the UI thread.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ResumePageDispatchProcess), this);
            }
        }

        /// <summary>
        /// After wake up from Standby, this page may get the incorrect setting value from hardware
        /// The following function is to make sure get the correct value.
        /// </summary>
        /// <param name="sender"></param>
        private void ResumePageDispatchProcess(object sender)
        {
            // Five refreshes spaced one second apart cover about five seconds after resume; each
            // refresh is posted to the UI thread without waiting for it.
            for (var i = 0; i < 5; i++)
            {
                UpdateTsOptionsUI(sender);
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// Change the language display of the component.
        /// </summary>
        public override void ChangeLanguage()
        {
            Txt_SelItem.Text = Strings.Txt_SelectedItem;

            // Page Title and description
            Label_Header.Text = Strings.Ts_Txt_TouchScreen;

            GroupBox_TsSettings.Text = Strings.Ts_Txt_TsCfg;

            // The radio-button texts exist only in Win UI; the WPF control's texts are not set
            // here.
            if (_uiMode == 0)   // Win UI
            {
                Label_TSModeTitle.Text = Strings.Ts_Desc_TsSensMode;
                RadioBtn_TsMode1.Text = Strings.Ts_Desc_mode1;
                RadioBtn_TsMode2.Text = Strings.Ts_Desc_mode2;
                RadioBtn_TsMode3.Text = Strings.Ts_Desc_mode3;
            }

            base.ChangeLanguage();
        }

        private void RadioBtn_Click(object sender, EventArgs e)
        {
            // fgModeNew starts from _TsMode, so if no button is checked the result is "no change".
            // Example: with _TsMode 1, clicking Mode 3 gives fgModeNew 2 and sets _settingChanged;
            // the hardware is written only on Apply.
            if (_uiMode == 0 && _TsSensReady)
            {
                fgModeNew = _TsMode;
                if (RadioBtn_TsMode1.Checked)
                {
                    fgModeNew = 0;
                }
                else if (RadioBtn_TsMode2.Checked)
                {
                    fgModeNew = 1;
                }
                else if (RadioBtn_TsMode3.Checked)
                {
                    fgModeNew = 2;
                }

                if (fgModeNew != _TsMode)
                {
                    _settingChanged = true;
                }
            }

            // Invoke the setting changed event.
            InvokeSettingChanged();

        }

        /// <summary>
        /// In WPF UI a selection is written right away with no Apply step; nothing is queued when
        /// the hardware is not ready or the option equals _TsMode.
        /// </summary>
        void uiTouchModeCfg1_OptionSelectedChanged(object sender, Welmevan.TsmOptionEventArg e)
        {
            if (_uiMode == 1 || _uiMode == 2)
            {
                if (_TsSensReady)
                {
                    fgModeNew = _TsMode;
                    fgModeNew = e.OptionID;

                    if (fgModeNew != _TsMode)
                    {
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ApplySettingAsync), this);
                    }
                }
            }
        }

        /// <summary>
        /// We have different priority order to apply settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Process_PageSelected(object sender, EventArgs e)
        {
            // The synchronous refresh shows the current state first (on a first selection the
            // hardware is not yet open, so the controls are disabled); PageSelectedAsync then
            // opens it and refreshes again.
            UpdateTsOptionsUI(this);
            ThreadPool.QueueUserWorkItem(new WaitCallback(PageSelectedAsync), this);
            base.Process_PageSelected(sender, e);
        }

        /// <summary>
        /// We have different priority order to apply settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Process_PageDeselected(object sender, EventArgs e)
        {
            // The controller is closed on a worker thread; later reads see _TsSensReady false and
            // disable the controls.
            ThreadPool.QueueUserWorkItem(new WaitCallback(PageDeselectedAsync), this);
            base.Process_PageDeselected(sender, e);
        }

        /// <summary>
        /// Process the event when user applys the setting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Process_ApplyButton(object sender, EventArgs e)
        {
            // The write is queued, and the pending flag is cleared before the worker runs, so a
            // second Apply does not queue it again.
            if (_settingChanged)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(ApplySettingAsync), this);
                _settingChanged = false;
                InvokeSettingCleared();
            }

            base.Process_ApplyButton(sender, e);
        }

        /// <summary>
        /// The lock keeps a deselection from disposing _TsSens mid-read; on false, mode is 0 and
        /// must not be used.
        /// </summary>
        private bool TryReadTsMode(out int mode)
        {
            lock (_tsSensLock)
            {
                mode = 0;
                if (!_TsSensReady)
                    return false;
                mode = _TsSens.FingerGloveMode;
                return true;
            }
        }

        /// <summary>
        /// Lets UpdateTsOptionsUI post itself through BeginInvoke.
        /// </summary>
        private delegate void DelegateUpdateTsOptionsUI(Object sender);

        private void UpdateTsOptionsUI(Object sender)
        {
            // The argument must be this panel; worker threads pass it as their context object.
            var cThis = (GMTouchScreenPanel)sender;

            // it is not in UI thread
            if (cThis.InvokeRequired)
            {
                // BeginInvoke returns at once; the same method runs again later on the UI thread,
                // where InvokeRequired is false.
                cThis.BeginInvoke(new DelegateUpdateTsOptionsUI(UpdateTsOptionsUI), this);
                return;
            }

            // Win UI
            if (cThis._uiMode == 0)   // Win UI
            {
                int tsMode;
                // Without a readable controller, all three buttons are disabled but keep their
                // last checked state.
                if (!cThis.TryReadTsMode(out tsMode))
                {
                    cThis.RadioBtn_TsMode1.Enabled = false;
                    cThis.RadioBtn_TsMode2.Enabled = false;
                    cThis.RadioBtn_TsMode3.Enabled = false;
                    return;
                }

                // update the setting from the hardware to UI
                cThis._TsMode = tsMode;
                // Setting Checked in code does not raise Click, so this sync does not mark the
                // setting changed. A value outside 0–2 leaves the checks unchanged but still
                // enables the buttons.
                switch (cThis._TsMode)
                {
                    case 0:
                        cThis.RadioBtn_TsMode1.Checked = true;
                        cThis.RadioBtn_TsMode2.Checked = false;
                        cThis.RadioBtn_TsMode3.Checked = false;
                        break;
                    case 1:
                        cThis.RadioBtn_TsMode1.Checked = false;
                        cThis.RadioBtn_TsMode2.Checked = true;
                        cThis.RadioBtn_TsMode3.Checked = false;
                        break;
                    case 2:
                        cThis.RadioBtn_TsMode1.Checked = false;
                        cThis.RadioBtn_TsMode2.Checked = false;
                        cThis.RadioBtn_TsMode3.Checked = true;
                        break;
                }
                cThis.RadioBtn_TsMode1.Enabled = true;
                cThis.RadioBtn_TsMode2.Enabled = true;
                cThis.RadioBtn_TsMode3.Enabled = true;
            }


            // WPF UI
            if (cThis._uiMode == 1 || cThis._uiMode == 2)
            {
                int tsMode;
                if (!cThis.TryReadTsMode(out tsMode))
                {
                    cThis.uiTouchModeCfg1.IsEnabled = false;
                    return;
                }

                // update the setting from the hardware to UI
                cThis._TsMode = tsMode;
                cThis.uiTouchModeCfg1.IsEnabled = true;
                // _TsMode is updated before OptionID, so if the control raises
                // OptionSelectedChanged, the handler sees equal values and queues no write.
                cThis.uiTouchModeCfg1.OptionID = cThis._TsMode;
            }
        }

        // We need to use the Asynchronous methods, because we are in UI thread.
        private void PageSelectedAsync(object context)
        {
            // The lock covers only the if statement. If no controller exists, the object is kept
            // with ready false, so later selections do not retry until a deselection disposes it.
            var cThis = (GMTouchScreenPanel)context;

            // initial control
            lock (cThis._tsSensLock)
            if (cThis._TsSens == null)
            {
                cThis._TsSens = new EetiTs();
                if (cThis._TsSens.EetiTsControllerExist)
                    cThis._TsSensReady = true;
            }

            // Called outside the lock; TryReadTsMode takes the lock again when the refresh runs on
            // the UI thread.
            cThis.UpdateTsOptionsUI(cThis);
        }

        /// <summary>
        /// The ready flag is cleared before Dispose inside the lock, so no reader can reach a
        /// disposed object.
        /// </summary>
        private void PageDeselectedAsync(object context)
        {
            var cThis = (GMTouchScreenPanel)context;

            // dispose control
            lock (cThis._tsSensLock)
            if (cThis._TsSens != null)
            {
                cThis._TsSensReady = false;
                cThis._TsSens.Dispose();
                cThis._TsSens = null;
            }
        }

        /// <summary>
        /// The whole write, read-back and registry store runs under the lock, so it cannot overlap
        /// with a deselection.
        /// </summary>
        private void ApplySettingAsync(object context)
        {
            var cThis = (GMTouchScreenPanel)context;

            lock (cThis._tsSensLock)
            if (cThis._TsSensReady)
            {
                cThis._TsMode = cThis.fgModeNew;

                // Reading back after writing keeps _TsMode equal to what the controller actually
                // holds, not to what was requested.
                cThis._TsSens.FingerGloveMode = cThis._TsMode;

                // read back to check
                cThis._TsMode = cThis._TsSens.FingerGloveMode;

                // write to registry
                byte[] b = BitConverter.GetBytes(cThis._TsMode);
                // BitConverter gives the four bytes of the int in machine byte order; on
                // little-endian hardware, mode 2 is stored as 2, 0, 0, 0.
                LantebexReg.Osd.TouchScreenCfgBin = b;
            }
        }

        /// <summary>
        /// Re-open the EETI Ts controller and read its settings again.
        /// </summary>
        public void ReSyncTsHardware()
        {
            // Runs synchronously on the caller's thread, closing and reopening the controller; the
            // UI refresh is still posted to the UI thread.
            PageDeselectedAsync(this);
            PageSelectedAsync(this);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label Label_Header;
        private Label Txt_SelItem;
        private GMGroupBox GroupBox_TsSettings;
        /// <summary>
        /// Holds the title label and the three mode radio buttons used in Win UI.
        /// </summary>
        private Panel panel_SensMode;
        private Label Label_TSModeTitle;
        private RadioButton RadioBtn_TsMode2;
        private RadioButton RadioBtn_TsMode1;
        private RadioButton RadioBtn_TsMode3;
        /// <summary>
        /// Hosts the WPF control uiTouchModeCfg1; it starts hidden and is shown only when the
        /// constructor selects the WPF layout.
        /// </summary>
        private ElementHost elementHost1;
        private Welmevan.CTouchModeA uiTouchModeCfg1;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Label_Header = new System.Windows.Forms.Label();
            this.Txt_SelItem = new System.Windows.Forms.Label();
            this.GroupBox_TsSettings = new LANTEBEX.GManager.Components.GMGroupBox();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.uiTouchModeCfg1 = new Welmevan.CTouchModeA();
            this.panel_SensMode = new System.Windows.Forms.Panel();
            this.RadioBtn_TsMode3 = new System.Windows.Forms.RadioButton();
            this.Label_TSModeTitle = new System.Windows.Forms.Label();
            this.RadioBtn_TsMode2 = new System.Windows.Forms.RadioButton();
            this.RadioBtn_TsMode1 = new System.Windows.Forms.RadioButton();
            var PicBox_Icon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).BeginInit();
            this.GroupBox_TsSettings.SuspendLayout();
            this.panel_SensMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // PicBox_Icon
            // 
            PicBox_Icon.Image = LANTEBEX.GManager.Properties.Resources.icon_ts_01;
            PicBox_Icon.Location = new System.Drawing.Point(13, 6);
            PicBox_Icon.Name = "PicBox_Icon";
            PicBox_Icon.Size = new System.Drawing.Size(94, 68);
            PicBox_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            PicBox_Icon.TabIndex = 10;
            PicBox_Icon.TabStop = false;
            // 
            // Label_Header
            // 
            this.Label_Header.AutoSize = true;
            this.Label_Header.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_Header.Location = new System.Drawing.Point(113, 28);
            this.Label_Header.Name = "Label_Header";
            this.Label_Header.Size = new System.Drawing.Size(226, 37);
            this.Label_Header.TabIndex = 9;
            this.Label_Header.Text = "Touch Screen";
            // 
            // Txt_SelItem
            // 
            this.Txt_SelItem.AutoSize = true;
            this.Txt_SelItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Txt_SelItem.Location = new System.Drawing.Point(117, 13);
            this.Txt_SelItem.Name = "Txt_SelItem";
            this.Txt_SelItem.Size = new System.Drawing.Size(88, 15);
            this.Txt_SelItem.TabIndex = 8;
            this.Txt_SelItem.Text = "Selected Item:";
            // 
            // GroupBox_TsSettings
            // 
            this.GroupBox_TsSettings.BorderColor = System.Drawing.Color.Gray;
            this.GroupBox_TsSettings.Controls.Add(this.elementHost1);
            this.GroupBox_TsSettings.Controls.Add(this.panel_SensMode);
            this.GroupBox_TsSettings.Location = new System.Drawing.Point(13, 80);
            this.GroupBox_TsSettings.Name = "GroupBox_TsSettings";
            this.GroupBox_TsSettings.Padding = new System.Windows.Forms.Padding(20, 8, 10, 8);
            this.GroupBox_TsSettings.RoundCorner = 10;
            this.GroupBox_TsSettings.SeparatorEnabled = false;
            this.GroupBox_TsSettings.SeparatorOrientation = LANTEBEX.GManager.Components.GMGroupBox.SeparatorOrientationMgr.Vertical;
            this.GroupBox_TsSettings.SeparatorPosition = 0;
            this.GroupBox_TsSettings.Size = new System.Drawing.Size(600, 242);
            this.GroupBox_TsSettings.TabIndex = 11;
            this.GroupBox_TsSettings.TabStop = false;
            this.GroupBox_TsSettings.Text = "Touch Screen Configurations";
            this.GroupBox_TsSettings.TitleColor = System.Drawing.Color.Black;
            this.GroupBox_TsSettings.TitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            // 
            // elementHost1
            // 
            this.elementHost1.Location = new System.Drawing.Point(185, 22);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(384, 212);
            this.elementHost1.TabIndex = 5;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Visible = false;
            this.elementHost1.Child = this.uiTouchModeCfg1;
            // 
            // panel_SensMode
            // 
            this.panel_SensMode.Controls.Add(this.RadioBtn_TsMode3);
            this.panel_SensMode.Controls.Add(this.Label_TSModeTitle);
            this.panel_SensMode.Controls.Add(this.RadioBtn_TsMode2);
            this.panel_SensMode.Controls.Add(this.RadioBtn_TsMode1);
            this.panel_SensMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel_SensMode.Location = new System.Drawing.Point(20, 22);
            this.panel_SensMode.Name = "panel_SensMode";
            this.panel_SensMode.Padding = new System.Windows.Forms.Padding(8);
            this.panel_SensMode.Size = new System.Drawing.Size(479, 212);
            this.panel_SensMode.TabIndex = 4;
            // 
            // RadioBtn_TsMode3
            // 
            this.RadioBtn_TsMode3.CausesValidation = false;
            this.RadioBtn_TsMode3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_TsMode3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioBtn_TsMode3.Location = new System.Drawing.Point(11, 114);
            this.RadioBtn_TsMode3.Name = "RadioBtn_TsMode3";
            this.RadioBtn_TsMode3.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_TsMode3.Size = new System.Drawing.Size(300, 38);
            this.RadioBtn_TsMode3.TabIndex = 3;
            this.RadioBtn_TsMode3.Text = "Mode 3";
            this.RadioBtn_TsMode3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RadioBtn_TsMode3.UseVisualStyleBackColor = true;
            this.RadioBtn_TsMode3.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // Label_TSModeTitle
            // 
            this.Label_TSModeTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label_TSModeTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label_TSModeTitle.Location = new System.Drawing.Point(8, 8);
            this.Label_TSModeTitle.Name = "Label_TSModeTitle";
            this.Label_TSModeTitle.Size = new System.Drawing.Size(463, 21);
            this.Label_TSModeTitle.TabIndex = 0;
            this.Label_TSModeTitle.Text = "Selected Touch Screen sensitivity mode";
            // 
            // RadioBtn_TsMode2
            // 
            this.RadioBtn_TsMode2.CausesValidation = false;
            this.RadioBtn_TsMode2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_TsMode2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioBtn_TsMode2.Location = new System.Drawing.Point(11, 73);
            this.RadioBtn_TsMode2.Name = "RadioBtn_TsMode2";
            this.RadioBtn_TsMode2.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_TsMode2.Size = new System.Drawing.Size(300, 38);
            this.RadioBtn_TsMode2.TabIndex = 2;
            this.RadioBtn_TsMode2.Text = "Mode 2";
            this.RadioBtn_TsMode2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RadioBtn_TsMode2.UseVisualStyleBackColor = true;
            this.RadioBtn_TsMode2.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // RadioBtn_TsMode1
            // 
            this.RadioBtn_TsMode1.CausesValidation = false;
            this.RadioBtn_TsMode1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RadioBtn_TsMode1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RadioBtn_TsMode1.Location = new System.Drawing.Point(11, 32);
            this.RadioBtn_TsMode1.Name = "RadioBtn_TsMode1";
            this.RadioBtn_TsMode1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.RadioBtn_TsMode1.Size = new System.Drawing.Size(300, 38);
            this.RadioBtn_TsMode1.TabIndex = 1;
            this.RadioBtn_TsMode1.Text = "Mode 1";
            this.RadioBtn_TsMode1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.RadioBtn_TsMode1.UseVisualStyleBackColor = true;
            this.RadioBtn_TsMode1.Click += new System.EventHandler(this.RadioBtn_Click);
            // 
            // GMTouchScreenPanel
            // 
            this.Controls.Add(this.GroupBox_TsSettings);
            this.Controls.Add(this.Label_Header);
            this.Controls.Add(this.Txt_SelItem);
            this.Controls.Add(PicBox_Icon);
            this.Name = "GMTouchScreenPanel";
            ((System.ComponentModel.ISupportInitialize)(PicBox_Icon)).EndInit();
            this.GroupBox_TsSettings.ResumeLayout(false);
            this.panel_SensMode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
