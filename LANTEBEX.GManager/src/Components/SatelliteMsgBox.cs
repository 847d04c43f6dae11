/*
 * Shows a small borderless, semi-transparent, always-on-top popup with satellite details at a
 * given screen position, colored by a satellite type code. The popup closes itself when it loses
 * activation, or when a timer fires; the timer starts once the form becomes visible and runs 5000
 * ms by default.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANTEBEX.GManager.Components
{
    /// <summary>
    /// Satellite message box form
    /// </summary>
    public class SatelliteMsgBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Default display time in milliseconds for the MsgHintTimeout parameter.
        /// </summary>
        private const int _HINT_TIMEOUT = 5000;

        private System.Windows.Forms.Label MSGLabel;
        private System.Windows.Forms.Timer DlgTimeout;

        // ------------------------------------------------------
        /// <summary>
        /// 衛星位置精靈顯示的小型訊息詳細介紹
        /// </summary>
        /// <param name="msg">須呈現的內容(直觀)</param>
        /// <param name="PosX"> X座標</param>
        /// <param name="PosY"> Y座標</param>
        /// <param name="SatelliteType">衛星類型根據數值判斷是哪個系統,0為GPS,1為GLONASS,2為GALILEO,3為BEIDOU</param>
        /// <param name="MsgHintTimeout">顯示資訊的時間間距(5 Sec.)</param>
        // ------------------------------------------------------
        public SatelliteMsgBox(string msg, int PosX, int PosY, int SatelliteType, int MsgHintTimeout = _HINT_TIMEOUT)
        {
            // Manual start position makes the Left and Top set below take effect, so the popup
            // opens at the passed screen coordinates.
            StartPosition = FormStartPosition.Manual;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            // -----
            TopMost = true;
            // 80 percent opacity lets the plot behind the popup show through.
            Opacity = 0.8;
            // ------
            if (SatelliteType == 0)//設置衛星類型顏色
            {
                // Type 0 is light sky blue, 1 red and 2 purple, matching the circles on the map;
                // any other value keeps the default form color.
                this.BackColor = Color.LightSkyBlue;          
            }
            else if (SatelliteType == 1)
            {
                this.BackColor = Color.Red;
            }
            else if (SatelliteType == 2)
            {
                this.BackColor = Color.Purple;
            }
            // ----

            Width = 120;
            Height = 60;
            Left = PosX;
            Top = PosY;
            // ----
            Deactivate += new EventHandler(MyMsgBox_Deactivate);
            // ---- 
            MSGLabel = new Label();
            MSGLabel.Location = new System.Drawing.Point(1, 1);
            MSGLabel.Name = "Satellite_Msg";
            MSGLabel.Size = new System.Drawing.Size(150, 120);
            MSGLabel.TabIndex = 1;
            MSGLabel.Text = msg;
            MSGLabel.TextAlign = ContentAlignment.TopLeft;
            // Black text on the light background of type 0 and white text on red or purple; other
            // values keep the default text color.
            if (SatelliteType == 0)
            {
                MSGLabel.ForeColor = Color.Black;
            }
            else if (SatelliteType == 1)
            {
                MSGLabel.ForeColor = Color.White;
            }
            else if (SatelliteType == 2)
            {
                MSGLabel.ForeColor = Color.White;
            }
            this.Controls.Add(MSGLabel);
            // ----
            DlgTimeout = new Timer();
            // Tick and Interval are set here, but the timer starts only when the form becomes
            // visible.
            DlgTimeout.Tick += new EventHandler(DlgTimeout_Tick);
            DlgTimeout.Interval = MsgHintTimeout;
            // ----
            this.VisibleChanged += new EventHandler(SatelliteMsgBox_VisibleChanged);
        }

        /// <summary>
        /// Starts the countdown each time the form is shown.
        /// </summary>
        private void SatelliteMsgBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && DlgTimeout != null)
                DlgTimeout.Start();
        }

        private void DlgTimeout_Tick(object sender, EventArgs e)
        {
            // Stopped before closing so the tick cannot fire again.
            DlgTimeout.Stop();		// stop counting now!
            this.Close();
        }

        private void MyMsgBox_Deactivate(object sender, EventArgs e)
        {
            // Closing on deactivation removes the popup as soon as another window becomes active.
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
