using System;

namespace RALSATOR.CustomCommand
{
    public class BindableItem<T> : IEquatable<T>
    {
        // These fields hold the values for the public properties.
        private string _typeName;
        private T _value;

        // Constructor that takes two arguments:
        public BindableItem(string typeName, T value)
        {
            _typeName = typeName;
            _value = value;
        }

        public string TypeName
        {
            get
            {
                return _typeName;
            }
        }

        public T Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Compares the wrapped value with a plain T, not with another item; a null wrapped value
        /// throws.
        /// </summary>
        public bool Equals(T other)
        {
            return _value.Equals(other);
        }

        /// <summary>
        /// Two items are equal when they wrap equal values, so a list finds an item by its content.
        /// </summary>
        public override bool Equals(object obj)
        {
            BindableItem<T> other = obj as BindableItem<T>;
            return other != null && Equals(other.Value);
        }

        /// <summary>
        /// The wrapped value's hash, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
