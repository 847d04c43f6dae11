/*
 * Parses a comma-separated port list into two 32-bit bitmasks and passes them, with a start delay,
 * to a Usb20XhciPreSetCase. Execute then queues that object's PreSetProcedure on the thread pool.
 * As with the device-node workaround, queuing happens at most once per 5-second window, and
 * ExecuteOnce blocks later runs. One lock guards the parsed task and the timestamp.
 */
using System;
using System.ServiceProcess;
using System.Security.Authentication;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;


namespace LANTEBEX.Service
{
    public class XhciUsb20RouteOverwrite : IDisposable
    {
        private bool _disposed;
        private Usb20XhciPreSetCase _pTasks;
        private string _targets;
        private DateTime _lastProceedTime;
        private double _safeExecuteTime = 5000; //5 seconds
        private object _executeLock = new object();
        private bool _executeOnce;

        public XhciUsb20RouteOverwrite()
        {
            _lastProceedTime = DateTime.UtcNow.AddMilliseconds(-_safeExecuteTime);
        }
        ~XhciUsb20RouteOverwrite() { this.Dispose(); }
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
        public void SetWorkaroundTarget(string targets, int startDelay)
        {
            uint maskedPort;
            uint sendPort;

            string[] indiTarget;
            uint toMaskPort = 0x00000001;
            int port;

            lock (_executeLock)
            {
                // A null or empty string leaves the previous _pTasks unchanged.
                if(!String.IsNullOrEmpty(targets))
                {
                    // maskedPort starts with all bits set, and each M entry clears one bit.
                    // sendPort starts at zero, and each S entry sets one bit. For example,
                    // "m1,S0,M3" becomes "M1,S0,M3", which gives maskedPort 0xFFFFFFF5 and
                    // sendPort 0x00000001.
                    maskedPort = UInt32.MaxValue;
                    sendPort = 0x00000000;
                    // Upper-casing lets lowercase prefixes match. Entries are not trimmed, so "
                    // S1" starts with a space and is ignored.
                    _targets = targets.ToUpper();
                    indiTarget = _targets.Split(',');
                    if (indiTarget != null && indiTarget.Length > 0)
                    {
                        try
                        {
                            foreach (string str in indiTarget)
                            {
                                toMaskPort = 0x00000001;

                                // Single-character entries are skipped. Ports outside 0–31 are
                                // also skipped, because C# masks uint shift counts to five bits,
                                // so a shift of 32 would act like 0.
                                if (str.Length > 1)
                                {
                                    if (str[0].Equals('M')) //Mask Port? e.g., M1
                                    {
                                        port = Convert.ToInt32(str.Substring(1));
                                        if (port == 0)
                                        {
                                            maskedPort = maskedPort & (~(toMaskPort));
                                            // The continue skips the S check for this entry. An
                                            // out-of-range M entry falls through to that check,
                                            // which does nothing because its first character is M.
                                            continue;
                                        }
                                        else if (port > 0 && port < 32)
                                        {
                                            maskedPort = maskedPort & (~(toMaskPort << port));
                                            continue;
                                        }
                                    }
                                }
                                if (str.Length > 1)
                                {
                                    if (str[0].Equals('S')) //Send Port? e.g., S1
                                    {
                                        port = Convert.ToInt32(str.Substring(1));
                                        if (port == 0)
                                        {
                                            sendPort = sendPort | toMaskPort;
                                        }
                                        else if (port > 0 && port < 32)
                                        {
                                            sendPort = sendPort | (toMaskPort << port);
                                        }
                                    }
                                }
                            }
                        }
                        catch (FormatException) { }
                    }
                    // The new task replaces any earlier one.
                    _pTasks = new Usb20XhciPreSetCase(maskedPort, sendPort, startDelay);
                }
            }
        }
        public void Execute()
        {
            if (_executeOnce)
                return;

            lock (_executeLock)
            {
                if((DateTime.UtcNow - _lastProceedTime).TotalMilliseconds > _safeExecuteTime)
                {
                    if(_pTasks != null)
                    {
                        // PreSetProcedure runs on a pool thread with a null state argument.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(_pTasks.PreSetProcedure));
                    }
                    _lastProceedTime = DateTime.UtcNow;
                }
            }
        }
        public void ExecuteOnce()
        {
            this.Execute();
            // The flag is set after the single Execute call, so that call still obeys the time
            // window.
            _executeOnce = true;
        }
    }
}
