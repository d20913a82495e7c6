/*
 * Event data carrying one state string, set once at construction and readable by handlers.
 */
using System;

namespace paperCMD
{
    public class AutomaticProcessorChangedEventArgs : EventArgs
    {
        private readonly string _state;
        public string State
        {
            get
            {
                return _state;
            }
        }

        /// <summary>
        /// Null is accepted here and returned unchanged by State.
        /// </summary>
        public AutomaticProcessorChangedEventArgs(string state)
        {
            _state = state;
        }
    }	
}
