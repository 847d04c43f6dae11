/*
 * Event data holding one boolean trigger state, set at construction and exposed read-only through
 * State.
 */
using System;

namespace LANTEBEX.Util
{
    public class EEcoTriggerEventArgs : EventArgs
    {
        private bool _triggerState;
        public EEcoTriggerEventArgs(bool state)
        {
            _triggerState = state;
        }

        public bool State
        {
            get
            {
                return _triggerState;
            }
        }
    }
}
