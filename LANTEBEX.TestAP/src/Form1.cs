/*
 * Runs a test window that sends text commands through a LantebexMsgProxy and shows what comes
 * back. On load it opens an append-only log file named for the day, creates and connects the
 * proxy, and queries the backlight step count and level to set up the brightness bar. Button,
 * scroll and Enter-key handlers each build a command string and call SendCommand2, and they treat
 * a reply flag of zero as failure. Incoming proxy events are re-dispatched onto the form's thread,
 * formatted, put at the top of the event box and written to the log. Closing writes a stop marker
 * and closes the log, and then the proxy is disposed.
 */
using System;
using System.Windows.Forms;

using LANTEBEX.Util;
using static LANTEBEX.Util.MessageMgr;
using LANTEBEX.Util.Mtclwcp;
using static LANTEBEX.Util.MsgMgrEvent;

using System.IO;

namespace LANTEBEX.TestAP
{
    public partial class Form1 : Form
    {
        #region "Property"

        /// <summary>
        /// Created and connected in Form1_Load and disposed in Form1_FormClosed. Every command
        /// handler calls it, so they depend on Load having run first.
        /// </summary>
        private LantebexMsgProxy MsgMgr;

        #endregion

        #region "internal variables"

        /// <summary>
        /// Day used in the log file name. It is set at load, so a session that runs past midnight
        /// keeps appending to the file named for the day it started.
        /// </summary>
        private DateTime _logFileDate = DateTime.Now;
        /// <summary>
        /// Opened in Form1_Load with AutoFlush on and closed in Form1_FormClosing. Log does nothing
        /// while it is null.
        /// </summary>
        private StreamWriter _logWriter;
        #endregion
        #region "CONSTRUCTOR"

        /// <summary>
        /// Signature that lets an incoming message's string fields be queued to the UI thread
        /// through BeginInvoke. The event below holds MessageMgrEventDispatcher once Load
        /// subscribes it.
        /// </summary>
        private delegate void MessageMgrEventDelegate(string[] parameters);
        private event MessageMgrEventDelegate MessageMgrEventHandler;
        public Form1()
        {
            InitializeComponent();

            // Presets for the command box: a command name, optionally followed by comma-separated
            // arguments. This is the same text form the handlers build and pass to SendCommand2.
            // Typed commands that are not in this list are added at the top by
            // CommandBox_KeyPress.
            CommandBox.Items.Add("GBLSTEPS");
            CommandBox.Items.Add("GBLLEVEL");
            CommandBox.Items.Add("SBLLEVEL,1");
            CommandBox.Items.Add("GSLRSTATE");
            CommandBox.Items.Add("SSLRSTATE,ON");
            CommandBox.Items.Add("GLSRSTATE");
            CommandBox.Items.Add("SLSRSTATE,ON");
            CommandBox.Items.Add("HASWLAN");
            CommandBox.Items.Add("HASBT");
            CommandBox.Items.Add("HASWWAN");
            CommandBox.Items.Add("HASGPS");
            CommandBox.Items.Add("GRFSTATE");
            CommandBox.Items.Add("SWLANSTATE,ON");
            CommandBox.Items.Add("SBTSTATE,ON");
            CommandBox.Items.Add("SWWANSTATE,ON");
            CommandBox.Items.Add("SGPSSTATE,ON");
            CommandBox.Items.Add("GTSSTATE");
            CommandBox.Items.Add("STSSTATE,ON");
            CommandBox.Items.Add("GDISPDEV");
            CommandBox.Items.Add("SDISPDEV,ON,ON");
            CommandBox.Items.Add("GECOSTATE");
            CommandBox.Items.Add("SECOSTATE,1");
            CommandBox.Items.Add("ISTABLET");
            CommandBox.Items.Add("GAUTOROTATE");
            CommandBox.Items.Add("SAUTOROTATE,ON");
            CommandBox.Items.Add("GODDPOWER");
            CommandBox.Items.Add("GRFBRPWRM");
            CommandBox.Items.Add("SRFBRPWRM,0");
            CommandBox.Items.Add("SRFBRPWRM,1");
            CommandBox.Items.Add("SIMULATE,DOCKIN");
            CommandBox.Items.Add("SIMULATE,DOCKOUT");
            CommandBox.Items.Add("SIMULATE,CARLOWVOL");
            CommandBox.Items.Add("SIMULATE,CARNORVOL");
        }

        #endregion

        #region "FORM EVENT"

        private void Form1_Load(object sender, EventArgs e)
        {
            _logFileDate = System.DateTime.Now;

            // Builds a GutcLog_ file path under the user's local application data folder, with the
            // start date formatted as yyyyMMdd in the name.
            string sFileName = string.Format("{0}\\Privobex\\GutcLog_{1}.log",
                System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                _logFileDate.ToString("yyyyMMdd"));

            string sDirName = System.IO.Path.GetDirectoryName(sFileName);

            // The Privobex subfolder may not exist on first run, and FileStream does not create
            // missing directories.
            if (!Directory.Exists(sDirName)) Directory.CreateDirectory(sDirName);
            
            // Append mode creates the file if needed and keeps the lines of earlier runs.
            // FileShare.Read lets other programs read the log while it is open, and AutoFlush
            // makes each line reach the file as soon as it is written.
            _logWriter = new StreamWriter(new FileStream(sFileName, FileMode.Append, FileAccess.Write, FileShare.Read));
            _logWriter.AutoFlush = true;
            // The writer must exist before this call, because Log silently returns while it is
            // null.
            Log("##### [Start]", DateTime.Now);
            MsgMgr = new LantebexMsgProxy("TestAP");
            // The received-message handler is hooked before Connect, and the dispatcher event is
            // filled right after it. MsgMgr_ReceiveLantebexEvent passes that event to BeginInvoke.
            MsgMgr.ReceivedMessage += new EventHandler(MsgMgr_ReceiveLantebexEvent);
            MsgMgr.Connect(false);
            MessageMgrEventHandler += new MessageMgrEventDelegate(MessageMgrEventDispatcher);
            // Any exception from these startup queries is swallowed, so the form still opens. The
            // bar and result box stay as they were at the point of failure.
            try
            {
                // Steps are counted from zero, so a reply of 11 steps gives the bar levels 0 to 10
                // with its default Minimum of 0. The upper bound is set before the level so that
                // the level fits the new range.
                MessageStruct ms = MsgMgr.SendCommand2(CommandSet.GBLSTEPS.ToString());
                if ((ms.flag & (int)StructFlag.INT1) == (int)StructFlag.INT1)
                {
                    BrightnessBar.Maximum = ms.int1 - 1;
                }
                ms = MsgMgr.SendCommand2(CommandSet.GBLLEVEL.ToString());
                // int1 is used only when its bit is set in flag. Otherwise the bar keeps its
                // designer defaults.
                if ((ms.flag & (int)StructFlag.INT1) == (int)StructFlag.INT1)
                {
                    BrightnessBar.Value = ms.int1;
                }
                ReturnBox.Text = "BL max = " + BrightnessBar.Maximum.ToString() + "; value = " + BrightnessBar.Value.ToString();
            }
            catch
            { }
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has already written the stop marker and closed the log.
            MsgMgr.Dispose();
        }
        #endregion

        #region "Method"

        private void MsgMgr_ReceiveLantebexEvent(object sender, EventArgs e)
        {
            // The proxy hands the message fields over as the sender object rather than in the
            // EventArgs.
            string[] s = (string[])sender;
            // BeginInvoke queues the dispatcher on the thread that owns the form and returns
            // without waiting, so the controls it updates are touched only from that thread.
            this.BeginInvoke(this.MessageMgrEventHandler, new object[] { s });
        }

        private void MessageMgrEventDispatcher(string[] MsgArray)
        {
            MessageStruct ms = new MessageStruct();
            string tempStr = "";
            DateTime now = DateTime.Now;
            // EventPaser fills ms and returns the event kind. ms.flag marks which of the fields in
            // ms carry data.
            EventID eid = MsgMgrEvent.EventPaser(MsgArray,ref ms);
            if (eid == EventID.UNKNOWN)
            {
                // Unrecognised messages are shown raw, joined with commas: fields A, B and C
                // become "A, B, C".
                for (int i = 0; i < MsgArray.Length; i++)
                {
                    if (i == 0)
                        tempStr = tempStr + MsgArray[0];
                    else
                        tempStr = tempStr + ", " + MsgArray[i];
                }
            }
            else
            {
                // Each present field is appended in a fixed order. msg and int1 get no separator,
                // and the others are preceded by a semicolon. For example, a BrightnessUP event
                // with int1 5 and int2 7 reads "BrightnessUP - 5; 7".
                tempStr = tempStr + eid.ToString() + " - ";
                if ((ms.flag & (int)StructFlag.MSG)==(int)StructFlag.MSG)
                    tempStr = tempStr + ms.msg;
                if ((ms.flag & (int)StructFlag.INT1) == (int)StructFlag.INT1)
                    tempStr = tempStr + ms.int1;
                if ((ms.flag & (int)StructFlag.INT2) == (int)StructFlag.INT2)
                    tempStr = tempStr + "; " + ms.int2;
                if ((ms.flag & (int)StructFlag.DEV1) == (int)StructFlag.DEV1)
                    tempStr = tempStr + "; " + ms.ds1.ToString();
                if ((ms.flag & (int)StructFlag.DEV2) == (int)StructFlag.DEV2)
                    tempStr = tempStr + "; " + ms.ds2.ToString();
                if ((ms.flag & (int)StructFlag.DEV3) == (int)StructFlag.DEV3)
                    tempStr = tempStr + "; " + ms.ds3.ToString();
                if ((ms.flag & (int)StructFlag.DEV4) == (int)StructFlag.DEV4)
                    tempStr = tempStr + "; " + ms.ds4.ToString();
                if ((ms.flag & (int)StructFlag.OPT) == (int)StructFlag.OPT)
                    tempStr = tempStr + "; " + ms.opt.ToString();

            }
            // Newest events go on top. The same timestamp is passed to Log so that both records
            // match.
            EventBox.Text = now.ToString("[HH:mm:ss.ff] ") + tempStr + "\r\n" + EventBox.Text;
            Log(tempStr, now);

            // Only brightness-changed events move the bar, and their int1 is read as the new
            // level.
            if (eid == EventID.BrightnessUP || eid == EventID.BrightnessDown)
            {
                try
                {
                    BrightnessBar.Value = ms.int1;
                }
                catch (ArgumentOutOfRangeException ae)
                {
                    // Clamps an out-of-range level instead of dropping it. A reported value above
                    // Maximum sets the bar to Maximum, and any other value sets it to Minimum.
                    if (Convert.ToInt32(ae.ActualValue) > BrightnessBar.Maximum)
                        BrightnessBar.Value = BrightnessBar.Maximum;
                    else
                        BrightnessBar.Value = BrightnessBar.Minimum;
                }
            }
        }

        /// <summary>
        /// Handlers report through this, stamping the result box with the time in hours, minutes
        /// and seconds to hundredths of a second.
        /// </summary>
        void UpdateResult(string resultString)
        {
            ReturnBox.Text = DateTime.Now.ToString("[HH:mm:ss.ff] ") + resultString;
        }
        #endregion

        #region "FormButton"

        private void HelloButton_Click(object sender, EventArgs e)
        {
            // Here and in the other handlers, a flag of zero is read as a command error. Any other
            // flag is read as a reply that carries msg.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.HELLO.ToString());
            if (ms.flag == 0)
            {
                ReturnBox.Text = DateTime.Now.ToString("[HH:mm:ss.ff] ") + "Return type: CMD_ERR -- " + ms.msg;
            }
            else
            {
                //is response 
                ReturnBox.Text = DateTime.Now.ToString("[HH:mm:ss.ff] ") + "Return message: " + ms.msg;
            }
        }

        private void BLUPButton_Click(object sender, EventArgs e)
        {
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SBLUP.ToString());
            // The bar moves only if flag exactly equals the value GetCommandFlag returns for this
            // command, so a reply with fewer fields leaves it unchanged. The result text is shown
            // either way.
            if (ms.flag == GetCommandFlag(CommandSet.SBLUP))
            {
                //change trackbar
                BrightnessBar.Value = ms.int1;
            }
            this.UpdateResult("BLUP: " + ms.msg);
        }

        private void BLDNButton_Click(object sender, EventArgs e)
        {
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SBLDN.ToString());
            // Same exact-flag check as the brightness-up button, for the down command.
            if (ms.flag == GetCommandFlag(CommandSet.SBLDN))
            {
                //change trackbar
                BrightnessBar.Value = ms.int1;
            }
            this.UpdateResult("SBLDN: " + ms.msg);
        }
        private void BrightnessBar_Scroll(object sender, EventArgs e)
        {
            // Sends the bar's new position as the argument: position 4 gives SBLLEVEL followed by
            // ",4". On success the reply's int1 is shown rather than its message.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SBLLEVEL.ToString() + "," + BrightnessBar.Value);
            if (ms.flag == 0)
                this.UpdateResult("SBLLEVEL: " + ms.msg);
            else
                this.UpdateResult("SBLLEVEL: " + ms.int1);

        }

        private void ExecButton_Click(object sender, EventArgs e)
        {
            // Sends RUNEXE with notepad.exe as its argument. Only the reply message is shown, and
            // the flag is not checked.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.RUNEXE.ToString() + ",notepad.exe");
            this.UpdateResult("RUNEXE: " + ms.msg);
        }
        private void LSButton_Click(object sender, EventArgs e)
        {
            // Sends SIMULATE with a sub-command name as its single argument. The sunlight and RF
            // switch buttons use the same pattern and the same zero-flag test.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SIMULATE.ToString() + "," + SimCommandSet.LSEN.ToString());
            if (ms.flag == 0)
                this.UpdateResult("SIMULATE LSEN: fail");
            else
                this.UpdateResult("SIMULATE LSEN: ok");
        }
        private void SLRButton_Click(object sender, EventArgs e)
        {
            
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SIMULATE.ToString() + "," + SimCommandSet.SLR.ToString());
            if (ms.flag == 0)
                this.UpdateResult("SIMULATE SLR: fail");
            else
                this.UpdateResult("SIMULATE SLR: ok");
        }

        private void RFSWButton_Click(object sender, EventArgs e)
        {
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.SIMULATE.ToString() + "," + SimCommandSet.RFSW.ToString());
            if (ms.flag == 0)
                this.UpdateResult("SIMULATE RFSW: fail");
            else
                this.UpdateResult("SIMULATE RFSW: ok");
        }

        private void WLANButton_Click(object sender, EventArgs e)
        {
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.GWLANSTATE.ToString());
            if (ms.flag == 0)
            {
                UpdateResult("GWLANSTATE: " + ms.msg);
                return;
            }
            // This is a toggle: read the state, stop if the module is absent (NONE), otherwise send
            // the opposite state. The ds1 of the second reply reports the state that resulted.
            if (ms.ds1 == DeviceState.NONE)
            {
                UpdateResult("GWLANSTATE: No WiFi module");
                return;
            }
            if (ms.ds1 == DeviceState.ON)
            {
                ms = MsgMgr.SendCommand2(CommandSet.SWLANSTATE.ToString() + ",OFF");
            }
            else
            {
                ms = MsgMgr.SendCommand2(CommandSet.SWLANSTATE.ToString() + ",ON");
            }

            if (ms.flag == 0)
                this.UpdateResult("SWLANSTATE: fail");
            else
                if (ms.ds1 == DeviceState.ON)
                    this.UpdateResult("SWLANSTATE: ON");
                else
                    this.UpdateResult("SWLANSTATE: OFF");
            
        }
        private void BTButton_Click(object sender, EventArgs e)
        {
            // Same read-then-toggle sequence as WLANButton_Click, for the Bluetooth module.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.GBTSTATE.ToString());
            if (ms.flag == 0)
            {
                UpdateResult("GBTSTATE: " + ms.msg);
                return;
            }
            if (ms.ds1 == DeviceState.NONE)
            {
                UpdateResult("GBTSTATE: No Bluetooth module");
                return;
            }
            if (ms.ds1 == DeviceState.ON)
            {
                ms = MsgMgr.SendCommand2(CommandSet.SBTSTATE.ToString() + ",OFF");
            }
            else
            {
                ms = MsgMgr.SendCommand2(CommandSet.SBTSTATE.ToString() + ",ON");
            }

            if (ms.flag == 0)
                this.UpdateResult("SBTSTATE: fail");
            else
                if (ms.ds1 == DeviceState.ON)
                    this.UpdateResult("SBTSTATE: ON");
                else
                    this.UpdateResult("SBTSTATE: OFF");
        }
        private void WWANButton_Click(object sender, EventArgs e)
        {
            // Same read-then-toggle sequence as WLANButton_Click, for the WWAN module.
            MessageStruct ms = MsgMgr.SendCommand2(CommandSet.GWWANSTATE.ToString());
            if (ms.flag == 0)
            {
                UpdateResult("GWWANSTATE: " + ms.msg);
                return;
            }
            if (ms.ds1 == DeviceState.NONE)
            {
                UpdateResult("GWWANSTATE: No WWAN module");
                return;
            }
            if (ms.ds1 == DeviceState.ON)
            {
                ms = MsgMgr.SendCommand2(CommandSet.SWWANSTATE.ToString() + ",OFF");
            }
            else
            {
                ms = MsgMgr.SendCommand2(CommandSet.SWWANSTATE.ToString() + ",ON");
            }

            if (ms.flag == 0)
                this.UpdateResult("SWWANSTATE: fail");
            else
                if (ms.ds1 == DeviceState.ON)
                    this.UpdateResult("SWWANSTATE: ON");
                else
                    this.UpdateResult("SWWANSTATE: OFF");
        }
        #endregion

        private void CommandBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    // Text that is not already in the list goes to the top, so custom commands can
                    // be picked again. The raw text is then sent unchanged.
                    if (!CommandBox.Items.Contains(CommandBox.Text))
                        CommandBox.Items.Insert(0, CommandBox.Text);
                    MessageStruct ms = MsgMgr.SendCommand2(CommandBox.Text);
                    // On success, GenReturnStr turns the reply struct into the shown text. On
                    // failure, only msg is shown.
                    if (ms.flag == 0)
                        UpdateResult("Error: " + ms.msg);
                    else
                        UpdateResult("Success: " + GenReturnStr(ms));
                }
            }
            catch (Exception myEx)
            {
                // Any exception while sending is shown to the user in two boxes, the message and
                // then the stack trace, instead of ending the application.
                MessageBox.Show(myEx.Message);
                MessageBox.Show(myEx.StackTrace.ToString());
            }
            
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            EventBox.Text = null;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The writer is null if Load did not reach the point of opening it. The stop marker
            // must be written before Close, because Log writes only through this writer.
            if (_logWriter != null)
            {
                Log("##### [Stopped]", DateTime.Now);
                _logWriter.Close();
            }
            
        }

        private void Log(string logMsg, DateTime dt)
        {
            if (_logWriter == null) return;

            // Each line is the date and the time to milliseconds, separated by a comma inside
            // brackets, followed by a colon and the message.
            string sDate = dt.ToString("yyyy-MM-dd");
            string sTime = dt.ToString("HH:mm:ss.fff");
            _logWriter.WriteLine("[{0},{1}] : {2}", sDate, sTime, logMsg);
        }
    }
}
