/*
 * Carries the integer display mode code that DisplayLogic passes to OnStatusUpdated; the code is
 * fixed when the object is constructed.
 */
using System;

namespace LANTEBEX.Util
{
    public class DisplayLogicEventArgs : EventArgs
    {
        private int _displayOutputMode;

        public DisplayLogicEventArgs(int mode)
        {
            _displayOutputMode = mode;
        }

        public int OutputMode
        {
            get
            {
                return _displayOutputMode;
            }
        }
}
}
