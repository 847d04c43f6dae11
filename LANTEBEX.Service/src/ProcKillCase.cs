using System;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;

using Common;
using LANTEBEX.Util;
using LANTEBEX.WinAPI;

namespace LANTEBEX.Service
{
    /// <summary>
    /// _target has the form "name:session:SID". Processes named "name" are killed if they are in
    /// the given session, or in the active console session when the session field is empty. When
    /// SID is set, the process owner must also match it.
    /// </summary>
    class ProcKillCase
    {
        private int _startLatency = 1;
        private string _target = "";

        public ProcKillCase(int startLatency, string target)
        {
            _startLatency = startLatency;
            _target = target;
        }

        public void KillProcedure(object context)
        {
            ManualResetEvent e = (ManualResetEvent)context;

            int activeSessionId = (int)WinAPIs.WTSGetActiveConsoleSessionId();
            int targetSessionId = -1;
            string targetSID = String.Empty;

            // Example: "app:2:" kills every "app" process in session 2, for any owner.
            string[] strArray = _target.Split(':');

            if ((strArray != null) && (strArray.Length > 0))
            {
                if ((strArray.Length > 1) && (!strArray[1].Equals(String.Empty)))
                {
                    // Convert.ToInt32 throws on a non-numeric session field, before anything is
                    // killed or signalled.
                    targetSessionId = Convert.ToInt32(strArray[1]);
                }

                if ((strArray.Length > 2) && (!strArray[2].Equals(String.Empty)))
                {
                    targetSID = strArray[2];
                }

                Process[] ProcArray = Process.GetProcessesByName(strArray[0]);
                foreach(Process tProc in ProcArray)
                {
                    if (targetSessionId != -1)
                    {
                        if (tProc.SessionId == targetSessionId)
                        {
                            if (!targetSID.Equals(String.Empty))
                            {
                                string procSID = WrkUtil.GetProcessSID(tProc.Id);
                                if (targetSID.Equals(procSID))
                                {
                                    tProc.Kill();
                                }
                            }
                            else
                            {
                                tProc.Kill();
                            }
                        }
                    }
                    else
                    {
                        if (tProc.SessionId == activeSessionId)
                        {
                            if (!targetSID.Equals(String.Empty))
                            {
                                string procSID = WrkUtil.GetProcessSID(tProc.Id);
                                if (targetSID.Equals(procSID))
                                {
                                    tProc.Kill();
                                }
                            }
                            else
                            {
                                tProc.Kill();
                            }
                        }
                    }
                }
            }

            if (e != null)
            {
                e.Set();
            }
        }
    }

    /// <summary>
    /// _target has the form "name:session:SID:devnode[:latency:times]". The method first waits for
    /// the driver of devnode to be ready, then runs the kill pass "times" times, sleeping "latency"
    /// ms after each pass.
    /// </summary>
    class ProcKillByDevNodeCase
    {
        private int _startLatency = 1;
        private int _conditionCheckPeriod = 500;
        private int _conditionCheckTimeMax = 60000;
        private string _target = "";

        public ProcKillByDevNodeCase(int startLatency, string target)
        {
            _startLatency = startLatency;
            _target = target;
        }

        public void KillProcedure(object context)
        {
            ManualResetEvent e = (ManualResetEvent)context;

            string[] strArray = _target.Split(':');
            // Without a devnode field there is nothing to wait for, so the method signals and
            // kills nothing.
            if(strArray.Length<4)
            {
                if (e != null)
                {
                    e.Set();
                }
                return;
            }

            if(strArray[3].Equals(String.Empty))
            {
                if (e != null)
                {
                    e.Set();
                }
                return;
            }

            // The driver is polled every 500 ms. The loop stops once the elapsed count passes
            // 60000, which takes 121 sleeps, about 60.5 s. After a timeout the kill still goes
            // ahead.
            int curWaitInterval = 0;
            try
            {
                while (true)
                {
                    if (MiscAPI.DeviceDriverReady(strArray[3]))
                    {
                        break;
                    }

                    Thread.Sleep(_conditionCheckPeriod);
                    curWaitInterval += _conditionCheckPeriod;
                    if ((curWaitInterval > _conditionCheckTimeMax))
                    {
                        break;
                    }
                }
            }
            catch
            {
                if (e != null)
                {
                    e.Set();
                }

                return;
            }

            int activeSessionId = (int)WinAPIs.WTSGetActiveConsoleSessionId();
            int targetSessionId = -1;
            string targetSID = String.Empty;

            int reLaunchTimes = 1;
            int reLaunchLatency = 0;

            // Latency and times are read only when both fields are present. A value of 0 keeps the
            // default: one pass with no delay.
            if (strArray.Length >= 6)
            {
                // Example: "app::S-x:dev:1000:3" makes three passes in the active session, each
                // followed by a 1 s sleep.
                int times = Convert.ToInt32(strArray[5]);
                if (times != 0)
                {
                    reLaunchTimes = times;
                }

                int latency = Convert.ToInt32(strArray[4]);
                if (latency != 0)
                {
                    reLaunchLatency = latency;
                }
            }
            // Each pass lists the processes again, so instances started between passes are also
            // caught.
            while (reLaunchTimes > 0)
            {
                if ((strArray != null) && (strArray.Length > 0))
                {
                    if ((strArray.Length > 1) && (!strArray[1].Equals(String.Empty)))
                    {
                        targetSessionId = Convert.ToInt32(strArray[1]);
                    }

                    if ((strArray.Length > 2) && (!strArray[2].Equals(String.Empty)))
                    {
                        targetSID = strArray[2];
                    }

                    Process[] ProcArray = Process.GetProcessesByName(strArray[0]);
                    foreach (Process tProc in ProcArray)
                    {
                        if (targetSessionId != -1)
                        {
                            if (tProc.SessionId == targetSessionId)
                            {
                                if (!targetSID.Equals(String.Empty))
                                {
                                    string procSID = WrkUtil.GetProcessSID(tProc.Id);
                                    if (targetSID.Equals(procSID))
                                    {
                                        tProc.Kill();
                                    }
                                }
                                else
                                {
                                    tProc.Kill();
                                }
                            }
                        }
                        else
                        {
                            if (tProc.SessionId == activeSessionId)
                            {
                                if (!targetSID.Equals(String.Empty))
                                {
                                    string procSID = WrkUtil.GetProcessSID(tProc.Id);
                                    if (targetSID.Equals(procSID))
                                    {
                                        tProc.Kill();
                                    }
                                }
                                else
                                {
                                    tProc.Kill();
                                }
                            }
                        }
                    }
                }

                // The sleep also follows the last pass, so completion is signalled about "latency"
                // ms after the final kill.
                Thread.Sleep(reLaunchLatency);
                reLaunchTimes--;

            }
            
            if (e != null)
            {
                e.Set();
            }
        }
       
    }
}
