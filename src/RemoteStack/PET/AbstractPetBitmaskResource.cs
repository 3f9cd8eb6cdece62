/*
 * Describes single bits of a bitmask resource: BitDescription pairs the text shown when a bit is
 * set with the text shown when it is clear. AbstractPetBitmaskResource keeps these descriptions
 * keyed by a byte and builds on AbstractPetResourceBase with a resource strategy.
 */
using System.Collections.Generic;

namespace RALSATOR.RemoteStack.PET
{
    public struct BitDescription
    {
        private readonly string _enabled;
        private readonly string _disabled;

        public BitDescription(string enabled, string disabled)
        {
            _enabled = enabled;
            _disabled = disabled;
        }

        public string Enabled
        {
            get { return _enabled; }
        }

        public string Disabled
        {
            get { return _disabled; }
        }
    }

    public abstract class AbstractPetBitmaskResource : AbstractPetResourceBase
    {
        /// <summary>
        /// Maps a byte key to the enabled and disabled texts of that bit; left for derived classes
        /// to fill.
        /// </summary>
        protected Dictionary<byte, BitDescription> _bits;

        protected AbstractPetBitmaskResource(IResourceStrategy resourceStrategy) 
            : base(resourceStrategy)
        {
        }

        protected void LoadResource()
        {
        }

        public override IPetResourceItem[] BindableItems
        {
            // Returns null as it stands, so no bindable items are exposed.
            get { return null; }
        }

        public override string this[int index]
        {
            // Returns null for every index.
            get { return null; }
        }
    }
}
