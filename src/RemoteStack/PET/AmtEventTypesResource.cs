using System.Collections.Generic;

namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Resource wrapper for table Event Types (the generic types 0 to 12 and 0x6F sensor-specific)
    /// and the offsets of each type, read as Prefix + type + "_" + offset.
    /// </summary>
    [PetType(Prefix = "EventTypes_", StartIndex = 0, EndIndex = 12, MatchAllIndex = 255,
        Any = true, Unknown = true, NotSequentalIndexes = new int[] { 0x6F })]
    public class AmtEventTypesResource : AbstractPetTypeResource
    {
        /// <summary>
        /// Offset 15 (0x0F) is a filter's "any offset", so offsets run from 0 to 14.
        /// </summary>
        private const int OffsetCount = 15;

        private readonly Dictionary<byte, IPetResourceItem[]> _offsets = new Dictionary<byte, IPetResourceItem[]>();

        public AmtEventTypesResource(IResourceStrategy resourceStrategy)
              : base(resourceStrategy)
        {
            foreach (IPetResourceItem eventType in BindableItems)
            {
                List<IPetResourceItem> offsets = new List<IPetResourceItem>();
                for (int offset = 0; offset < OffsetCount; offset++)
                {
                    string text = _resourceStrategy.GetResourceString(Prefix + eventType.Key + "_" + offset);
                    if (text != null)
                    {
                        offsets.Add(new PetResourceItemImpl(offset, text));
                    }
                }
                if (offsets.Count > 0)
                {
                    _offsets[eventType.Key] = offsets.ToArray();
                }
            }
        }

        /// <summary>
        /// The offsets of one event type, or null when the type has none.
        /// </summary>
        public IPetResourceItem[] this[byte eventType]
        {
            get
            {
                IPetResourceItem[] offsets;
                return _offsets.TryGetValue(eventType, out offsets) ? (IPetResourceItem[])offsets.Clone() : null;
            }
        }
    }
}
