using System;
using System.Threading;

namespace LANTEBEX.Service
{
    /// <summary>
    /// Kills the processes named by each target ("name:session:SID", see ProcKillCase), one pool
    /// thread per target. Calls within five seconds of the last accepted one are ignored.
    /// </summary>
    public class ProcKillerWorkaround
    {
        private ProcKillCase[] _pkTasks;
        private DateTime _lastProceedTime;
        private double _safeExecuteTime = 5000; //5 seconds
        private object _executeLock = new object();

        public ProcKillerWorkaround()
        {
            _lastProceedTime = DateTime.UtcNow.AddMilliseconds(-_safeExecuteTime);
        }

        public void SetWorkaroundTarget(string[] targets, int startDelay)
        {
            lock (_executeLock)
            {
                if (targets != null && targets.Length > 0)
                {
                    _pkTasks = new ProcKillCase[targets.Length];
                    for (int i = 0; i < targets.Length; i++)
                    {
                        _pkTasks[i] = new ProcKillCase(startDelay, targets[i]);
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
                    if (_pkTasks != null)
                    {
                        for (int i = 0; i < _pkTasks.Length; i++)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(_pkTasks[i].KillProcedure));
                        }
                    }
                    _lastProceedTime = DateTime.UtcNow;
                }
            }
        }
    }
}
