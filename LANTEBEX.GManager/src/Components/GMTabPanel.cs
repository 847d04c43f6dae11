using System;
using System.Windows.Forms;
using LANTEBEX.Util;
using LANTEBEX.Util.Mtclwcp;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// Base of every page of the main window. InitTabPanel joins a panel to the window's tab
    /// control, its Apply, Cancel and OK buttons and the service connection; the panel then gets
    /// its Process_* calls only while its own page is the selected one.
    /// </summary>
    public class GMTabPanel : UserControl
    {
        /// <summary>Raised when the page holds a change that Apply would save.</summary>
        public event SettingChangedHandler SettingChanged;

        /// <summary>Raised when the page holds no change to save any more.</summary>
        public event SettingClearedHandler SettingCleared;

        private TabControl _tabControl;
        private int _pageIndex = -1;
        private Button _applyButton;
        private Button _cancelButton;
        private LantebexMsgProxy _garroLorMgr;

        /// <summary>
        /// Polls once a second while the page is selected, for panels whose designer sets
        /// HasUpdateTimer.
        /// </summary>
        private Timer _updateTimer;
        private bool _hasUpdateTimer = false;

        public GMTabPanel()
        {
            _updateTimer = new Timer();
            _updateTimer.Interval = 1000;
            _updateTimer.Tick += new EventHandler(UpdateTimer_Tick);
        }

        #region Properties

        /// <summary>
        /// The service connection given to InitTabPanel; null before that.
        /// </summary>
        protected LantebexMsgProxy GarroLorMgr
        {
            get { return _garroLorMgr; }
        }

        /// <summary>
        /// Model name of the machine, as the OSD key holds it (for example "B300").
        /// </summary>
        protected string ModelName
        {
            get { return LantebexReg.Osd.ModelName; }
        }

        /// <summary>
        /// When true, UpdateTimer_Tick runs every second while the page is selected.
        /// </summary>
        public bool HasUpdateTimer
        {
            get { return _hasUpdateTimer; }
            set
            {
                _hasUpdateTimer = value;
                if (!value)
                    _updateTimer.Stop();
            }
        }

        #endregion

        #region Joining the main window

        /// <summary>
        /// Called once by the main window for the panel on page pageIndex of tabs. OK needs no
        /// handler here: the window's own OK handler clicks Apply when a change is pending.
        /// </summary>
        public void InitTabPanel(TabControl tabs, int pageIndex, Button apply, Button cancel, Button ok, LantebexMsgProxy mgr)
        {
            _tabControl = tabs;
            _pageIndex = pageIndex;
            _applyButton = apply;
            _cancelButton = cancel;
            _garroLorMgr = mgr;

            _tabControl.Selected += new TabControlEventHandler(TabControl_Selected);
            _tabControl.Deselected += new TabControlEventHandler(TabControl_Deselected);
            _applyButton.Click += new EventHandler(ApplyButton_Click);
            _cancelButton.Click += new EventHandler(CancelButton_Click);

            if (_garroLorMgr != null)
                _garroLorMgr.ReceivedMessage += new EventHandler(GarroLorMgr_ReceivedMessage);
        }

        private bool IsPageSelected
        {
            get { return (_tabControl != null) && (_tabControl.SelectedIndex == _pageIndex); }
        }

        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPageIndex == _pageIndex)
                Process_PageSelected(sender, e);
        }

        private void TabControl_Deselected(object sender, TabControlEventArgs e)
        {
            if (e.TabPageIndex == _pageIndex)
                Process_PageDeselected(sender, e);
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (IsPageSelected)
                Process_ApplyButton(sender, e);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            if (IsPageSelected)
                Process_CancelButton(sender, e);
        }

        /// <summary>
        /// Service events arrive on a pool thread with the message fields as the sender. They are
        /// handed to the panel on its own thread.
        /// </summary>
        private void GarroLorMgr_ReceivedMessage(object sender, EventArgs e)
        {
            string[] parameters = sender as string[];
            if ((parameters == null) || !IsHandleCreated || IsDisposed)
                return;

            try
            {
                BeginInvoke(new LantebexEventHandler(LantebexEventHandleFunction), new object[] { parameters });
            }
            catch (InvalidOperationException)
            {
                // The window went away between the check and the call.
            }
        }

        #endregion

        #region Notifications to the main window

        protected void InvokeSettingChanged()
        {
            if (SettingChanged != null)
                SettingChanged();
        }

        protected void InvokeSettingCleared()
        {
            if (SettingCleared != null)
                SettingCleared();
        }

        #endregion

        #region Update timer

        /// <summary>
        /// Starts polling now, for the page that is shown without a selection event (the first
        /// page).
        /// </summary>
        protected void StartUpdateTimer()
        {
            if (_hasUpdateTimer)
                _updateTimer.Start();
        }

        protected virtual void UpdateTimer_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        #region Virtuals the pages override

        /// <summary>
        /// Sets the font family of every child of parent, keeping size, style and unit.
        /// </summary>
        protected virtual void SetProgramFontName(Control parent, string fontName)
        {
            foreach (Control c in parent.Controls)
            {
                c.Font = new System.Drawing.Font(fontName, c.Font.Size, c.Font.Style, c.Font.Unit);
            }
        }

        public virtual void ChangeLanguage()
        {
        }

        public virtual void Process_FormLoad(EventArgs e)
        {
        }

        public virtual void Process_FormClosing(FormClosingEventArgs e)
        {
            _updateTimer.Stop();
        }

        public virtual void Process_PageSelected(object sender, EventArgs e)
        {
            StartUpdateTimer();
        }

        public virtual void Process_PageDeselected(object sender, EventArgs e)
        {
            _updateTimer.Stop();
        }

        public virtual void Process_ApplyButton(object sender, EventArgs e)
        {
        }

        public virtual void Process_CancelButton(object sender, EventArgs e)
        {
        }

        protected virtual void LantebexEventHandleFunction(string[] parameters)
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _updateTimer.Dispose();
                if (_garroLorMgr != null)
                    _garroLorMgr.ReceivedMessage -= new EventHandler(GarroLorMgr_ReceivedMessage);
            }
            base.Dispose(disposing);
        }
    }
}
