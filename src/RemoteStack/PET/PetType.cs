using System;

namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Marks a resource wrapper whose strings are the values StartIndex..EndIndex and
    /// NotSequentalIndexes, each read as Prefix + index.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal class PetType : Attribute
    {
        private string _prefix;
        private int _startIndex = 0;
        private int _endIndex = -1;
        private int _matchAllIndex = -1;
        private int _unspecifiedIndex = -1;
        private bool _any;
        private bool _unknown;
        private int[] _notSequentalIndexes = new int[0];

        /// <summary>
        /// Start of the resource names, e.g. "EventSensorTypes_".
        /// </summary>
        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        /// <summary>
        /// First index of the run of values; 0 unless set.
        /// </summary>
        public int StartIndex
        {
            get { return _startIndex; }
            set { _startIndex = value; }
        }

        /// <summary>
        /// Last index of the run of values; -1 (no run) unless set.
        /// </summary>
        public int EndIndex
        {
            get { return _endIndex; }
            set { _endIndex = value; }
        }

        /// <summary>
        /// The value that matches every value in a filter; -1 when there is none.
        /// </summary>
        public int MatchAllIndex
        {
            get { return _matchAllIndex; }
            set { _matchAllIndex = value; }
        }

        /// <summary>
        /// The value whose text is shown for an index the table does not list; -1 when there is none.
        /// </summary>
        public int UnspecifiedIndex
        {
            get { return _unspecifiedIndex; }
            set { _unspecifiedIndex = value; }
        }

        /// <summary>
        /// The match-all value is shown with the text Prefix + "Any".
        /// </summary>
        public bool Any
        {
            get { return _any; }
            set { _any = value; }
        }

        /// <summary>
        /// An index the table does not list is shown with the text Prefix + "Unknown".
        /// </summary>
        public bool Unknown
        {
            get { return _unknown; }
            set { _unknown = value; }
        }

        /// <summary>
        /// Values outside the StartIndex..EndIndex run.
        /// </summary>
        public int[] NotSequentalIndexes
        {
            get { return _notSequentalIndexes; }
            set { _notSequentalIndexes = value; }
        }
    }
}
