/*
 * Event arguments that carry a single AmtIDERStateStats value, set at construction and exposed
 * read-only through Stats.
 */
using System;
using static RALSATOR.RemoteStack.AmtSystem;

namespace RALSATOR.UI
{
    public class IDEStatsChangedEventArgs : EventArgs
    {
        private readonly AmtIDERStateStats _stats;

        public IDEStatsChangedEventArgs(AmtIDERStateStats stats)
        {
            _stats = stats;
        }

        public AmtIDERStateStats Stats
        {
            get
            {
                return _stats;
            }
        }
    }
}
