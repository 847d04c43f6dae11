/*
 * Throttles the queuing of per-target work items on the thread pool. SetWorkaroundTarget builds
 * one ProcKillByDevNodeCase per target string, all with the same start delay. Execute queues every
 * task's KillProcedure at most once per 5-second window. ExecuteOnce makes all later Execute calls
 * return at once. A single lock guards the task array and the timestamp, so reconfiguring and
 * executing never interleave.
 */
using System;
using System.ServiceProcess;
using System.Security.Authentication;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;


namespace LANTEBEX.Service
{
    public class ProcKillerDevConditionWorkaround : IDisposable
    {
        private bool _disposed;
        private ProcKillByDevNodeCase[] _pkTasks;
        private string[] _targets;
        private DateTime _lastProceedTime;
        private double _safeExecuteTime = 5000; //5 seconds
        private object _executeLock = new object();
        private bool _executeOnce;

        public ProcKillerDevConditionWorkaround()
        {
            // The timestamp is backdated by the full window, so the first Execute call sees more
            // than 5000 ms elapsed and runs immediately.
            _lastProceedTime = DateTime.UtcNow.AddMilliseconds(-_safeExecuteTime);
        }
        ~ProcKillerDevConditionWorkaround() { this.Dispose(); }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }
        public void SetWorkaroundTarget(string[] targets, int startDelay)
        {
            int i;

            lock (_executeLock)
            {
                _targets = targets;
                // A null or empty target list leaves the previous _pkTasks in place, so Execute
                // keeps queuing the earlier tasks.
                if (_targets != null && _targets.Length > 0)
                {
                    _pkTasks = new ProcKillByDevNodeCase[_targets.Length];
                    for (i = 0; i < _targets.Length; i++)
                    {
                        _pkTasks[i] = new ProcKillByDevNodeCase(startDelay, _targets[i]);
                    }
                }
            }
        }
        public void Execute()
        {
            if (_executeOnce)
                return;

            int i;

            lock (_executeLock)
            {
                // For example, calls at 0 s and 3 s queue the tasks once, and a call at 6 s queues
                // them again. The timestamp is reset even when no tasks exist, which still starts
                // a new window.
                if ((DateTime.UtcNow - _lastProceedTime).TotalMilliseconds > _safeExecuteTime)
                {
                    if (_pkTasks != null)
                    {
                        for (i = 0; i < _pkTasks.Length; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(_pkTasks[i].KillProcedure));
                        }
                    }
                    _lastProceedTime = DateTime.UtcNow;
                }
            }
        }
        public void ExecuteOnce()
        {
            this.Execute();
            // The flag is set only after this call, so this call is still subject to the time
            // window.
            _executeOnce = true;
        }
    }
}
