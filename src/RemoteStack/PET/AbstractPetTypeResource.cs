using System;
using System.Collections.Generic;

namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Base of the tables described by a <c>PetType</c> attribute. The text of each value is read
    /// through the resource strategy as Prefix + index, for StartIndex..EndIndex and the
    /// NotSequentalIndexes.
    /// <para>
    /// The match-all value shows Prefix + "Any" when Any is set, else Prefix + index like the others.
    /// A value the table does not list shows Prefix + "Unknown" when Unknown is set, else the text
    /// of UnspecifiedIndex when that is set, else null.
    /// </para>
    /// </summary>
    public abstract class AbstractPetTypeResource : AbstractPetResourceBase
    {
        private readonly PetType _petType;
        private readonly Dictionary<int, string> _types = new Dictionary<int, string>();
        private readonly string _any;
        private readonly string _unknown;
        private readonly IPetResourceItem[] _bindableItems;

        /// <summary>
        /// Loads the table. CustomLoading runs first, so the values the attribute lists replace
        /// the texts it adds.
        /// </summary>
        internal AbstractPetTypeResource(IResourceStrategy resourceStrategy)
            : base(resourceStrategy)
        {
            _petType = Attribute.GetCustomAttribute(GetType(), typeof(PetType)) as PetType ?? new PetType();
            CustomLoading(_types);

            List<int> indexes = new List<int>();
            for (int index = _petType.StartIndex; index <= _petType.EndIndex; index++)
            {
                indexes.Add(index);
            }
            indexes.AddRange(_petType.NotSequentalIndexes);
            if (_petType.MatchAllIndex >= 0 && !_petType.Any)
            {
                indexes.Add(_petType.MatchAllIndex);
            }
            foreach (int index in indexes)
            {
                string text = LoadString(index.ToString());
                if (text != null)
                {
                    _types[index] = text;
                }
            }
            if (_petType.Any)
            {
                _any = LoadString("Any");
                if (_petType.MatchAllIndex >= 0)
                {
                    _types[_petType.MatchAllIndex] = _any;
                }
            }
            if (_petType.Unknown)
            {
                _unknown = LoadString("Unknown");
            }

            // The match-all value comes first, the others follow in ascending order.
            List<int> keys = new List<int>(_types.Keys);
            keys.Sort();
            if (keys.Remove(_petType.MatchAllIndex))
            {
                keys.Insert(0, _petType.MatchAllIndex);
            }
            _bindableItems = keys.ConvertAll(key => (IPetResourceItem)new PetResourceItemImpl(key, _types[key])).ToArray();
        }

        /// <summary>
        /// Lets a derived table add values before the listed ones are loaded.
        /// </summary>
        protected virtual void CustomLoading(Dictionary<int, string> types)
        {
        }

        /// <summary>
        /// The prefix of the table's resource names.
        /// </summary>
        protected string Prefix
        {
            get { return _petType.Prefix; }
        }

        private string LoadString(string suffix)
        {
            return _resourceStrategy.GetResourceString(_petType.Prefix + suffix);
        }

        /// <summary>
        /// The text of the match-all value.
        /// </summary>
        public string Any
        {
            get { return _petType.Any ? _any : Find(_petType.MatchAllIndex); }
        }

        /// <summary>
        /// The text shown for a value the table does not list; null unless the attribute sets Unknown.
        /// </summary>
        public string Unknown
        {
            get { return _unknown; }
        }

        /// <summary>
        /// The text of a value; see the class summary for values the table does not list.
        /// </summary>
        public string GetResource(int index)
        {
            return this[index];
        }

        public override string this[int index]
        {
            get
            {
                string text;
                if (_types.TryGetValue(index, out text))
                {
                    return text;
                }
                return _petType.Unknown ? _unknown : Find(_petType.UnspecifiedIndex);
            }
        }

        /// <summary>
        /// A new array on each call: the match-all value first, then the others in ascending order.
        /// </summary>
        public override IPetResourceItem[] BindableItems
        {
            get { return (IPetResourceItem[])_bindableItems.Clone(); }
        }

        private string Find(int index)
        {
            string text;
            return _types.TryGetValue(index, out text) ? text : null;
        }
    }
}
