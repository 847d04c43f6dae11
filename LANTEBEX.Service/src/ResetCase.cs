using System;
using System.Threading;
using System.ServiceProcess;

using Common;
using LANTEBEX.Util;

namespace LANTEBEX.Service
{
    /// <summary>
    /// Resets the device named by _target by turning it off, waiting, then turning it back on. Both
    /// latencies are in milliseconds, as passed to Thread.Sleep.
    /// </summary>
    class ResetCase
    {
        protected int _resetLatency = 1;
        protected int _startLatency = 1;
        protected string _target = "";

        public ResetCase(int startLatency, int resetlatency, string target)
        {
            _resetLatency = resetlatency;
            _startLatency = startLatency;
            _target = target;
        }

        public void ResetProcedure(object context)
        {
            ManualResetEvent e = (ManualResetEvent)context;

            bool ret = false;

            if ((_target == null) || (_target.Equals(String.Empty)))
            {
                if (e != null)
                {
                    e.Set();
                }
                return;
            }

            // The delay runs before the device is touched, so the caller can schedule the reset
            // ahead of time.
            Thread.Sleep(_startLatency);

            ret = MiscAPI.DeviceStateChanged(_target, false);

            // Re-enable only if the disable call reported success.
            if (ret)
            {
                Thread.Sleep(_resetLatency);

                ret = MiscAPI.DeviceStateChanged(_target, true);
            }

            // The context may be null when no caller is waiting for completion.
            if (e != null)
            {
                e.Set();
            }
        }
    }

    /// <summary>
    /// The reset is carried out by DeviceProblemReset with the stop code, not by a plain disable
    /// and enable.
    /// </summary>
    class ResetCaseByCondition : ResetCase
    {
        private int _resetOnStopCode;

        public ResetCaseByCondition(int startLatency, int resetlatency, string target, int stopCode = 0)
            :base(startLatency, resetlatency, target)
        {
            // A stop code of 0 is passed on unchanged as (uint)0.
            _resetOnStopCode = stopCode;
        }

        public void ResetProcedure(object context)
        {
            ManualResetEvent e = (ManualResetEvent)context;

            if ((_target == null) || (_target.Equals(String.Empty)))
            {
                if (e != null)
                {
                    e.Set();
                }
                return;
            }

            Thread.Sleep(_startLatency);

            MiscAPI.DeviceProblemReset(_target, _resetLatency, (uint)_resetOnStopCode);

            if (e != null)
            {
                e.Set();
            }
        }

    }
}
