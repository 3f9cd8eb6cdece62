/*
 * Event arguments carrying one flag, set only by the constructor, that tells handlers whether the
 * control has changes.
 */
using System;

namespace RALSATOR.UI
{
    public class ControlHasChangesEventArgs: EventArgs
    {
       
        /// <summary>
        /// Never reassigned after construction.
        /// </summary>
        private bool _hasChanges;
       
        public ControlHasChangesEventArgs(bool hasChanges)
        {
            _hasChanges = hasChanges;
        }

        // read-only property with no set{}
        public bool HasChanges
        {
            get { return _hasChanges; }
        }
    }
}
