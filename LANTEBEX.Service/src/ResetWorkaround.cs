using System;
using System.Threading;

namespace LANTEBEX.Service
{
    /// <summary>
    /// Resets each target device (a hardware ID) by turning it off for duration ms, period ms
    /// after Execute, one pool thread per device. Calls within five seconds of the last accepted
    /// one are ignored.
    /// </summary>
    public class ResetWorkaround
    {
        private ResetCase[] _resetTasks;
        private DateTime _lastProceedTime;
        private double _safeExecuteTime = 5000; //5 seconds
        private object _executeLock = new object();

        public ResetWorkaround()
        {
            _lastProceedTime = DateTime.UtcNow.AddMilliseconds(-_safeExecuteTime);
        }

        public void SetDeviceTarget(string[] targets, int duration, int period)
        {
            lock (_executeLock)
            {
                if (targets != null && targets.Length > 0)
                {
                    _resetTasks = new ResetCase[targets.Length];
                    for (int i = 0; i < targets.Length; i++)
                    {
                        _resetTasks[i] = new ResetCase(period, duration, targets[i]);
                    }
                }
            }
        }

        public void Execute()
        {
            lock (_executeLock)
            {
                if ((DateTime.UtcNow - _lastProceedTime).TotalMilliseconds > _safeExecuteTime)
                {
                    if (_resetTasks != null)
                    {
                        for (int i = 0; i < _resetTasks.Length; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(_resetTasks[i].ResetProcedure));
                        }
                    }
                    _lastProceedTime = DateTime.UtcNow;
                }
            }
        }
    }

    /// <summary>
    /// Like ResetWorkaround, but a device is reset only when it failed to start with the given
    /// problem code. A target is "hardwareID" or "hardwareID:problemCode"; the code is 0 when
    /// left out.
    /// </summary>
    public class ResetWorkaroundIfCond
    {
        private ResetCaseByCondition[] _resetTasks;
        private DateTime _lastProceedTime;
        private double _safeExecuteTime = 5000; //5 seconds
        private object _executeLock = new object();

        public ResetWorkaroundIfCond()
        {
            _lastProceedTime = DateTime.UtcNow.AddMilliseconds(-_safeExecuteTime);
        }

        public void SetDeviceTarget(string[] targets, int duration, int period)
        {
            lock (_executeLock)
            {
                if (targets != null && targets.Length > 0)
                {
                    _resetTasks = new ResetCaseByCondition[targets.Length];
                    for (int i = 0; i < targets.Length; i++)
                    {
                        string[] tFields = targets[i].Split(':');
                        int tStopCode = tFields.Length > 1 ? Convert.ToInt32(tFields[1]) : 0;
                        _resetTasks[i] = new ResetCaseByCondition(period, duration, tFields[0], tStopCode);
                    }
                }
            }
        }

        public void Execute()
        {
            lock (_executeLock)
            {
                if ((DateTime.UtcNow - _lastProceedTime).TotalMilliseconds > _safeExecuteTime)
                {
                    if (_resetTasks != null)
                    {
                        for (int i = 0; i < _resetTasks.Length; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(_resetTasks[i].ResetProcedure));
                        }
                    }
                    _lastProceedTime = DateTime.UtcNow;
                }
            }
        }
    }
}
