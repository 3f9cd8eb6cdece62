using System;

namespace RALSATOR.RemoteStack.PET
{
    /// <summary>
    /// Marks a resource wrapper whose strings are enumeration values with the given prefix.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    internal class PetEnum : Attribute
    {
        /// <summary>
        /// Stays null unless Prefix is set in the attribute usage; readers must handle a null
        /// prefix.
        /// </summary>
        private string _prefix;

        /// <summary>
        /// The parameterless constructor means the prefix can only be supplied as a named property.
        /// </summary>
        public PetEnum()
        {
            _prefix = null;
        }

        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }
    }
}
