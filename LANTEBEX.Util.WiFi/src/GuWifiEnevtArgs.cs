using System;

namespace LANTEBEX.Util
{
    /// <summary>
    /// Carries the new state of a GuWifi event, e.g. the radio state (true = on).
    /// </summary>
    public class GuWifiEnevtArgs<T> : EventArgs
    {
        private T _state;

        public GuWifiEnevtArgs(T state)
        {
            _state = state;
        }

        public T State
        {
            get { return _state; }
        }
    }
}
