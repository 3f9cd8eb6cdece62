using System;
using System.Collections;
using System.Text;

namespace Org.BouncyCastle.X509.Store
{
    /// <summary>
    /// This class contains a collection of parameters as input for a <c>Store.DoMatch()</c> method - 
    /// matches made on the basis of inclusion in the provided collection.
    /// </summary>
	public class X509CollectionStoreParameters
		: IX509StoreParameters
	{
		private readonly ArrayList collection;

        /**
         * Constructors
         **/
		public X509CollectionStoreParameters(ICollection collection)
		{
		    if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

			// Copies the caller's collection so later changes to it do not alter these parameters;
			// the elements themselves are shared, not copied.
			this.collection = new ArrayList(collection);
		}

        /// <returns>An <c>IList</c> of objects contained in this store.</returns>
		public ICollection GetCollection()
		{
            // Returns a fresh copy on each call, so callers cannot change the stored list.
            return new ArrayList(collection);
        }

		public override string ToString()
		{
            StringBuilder sb = new StringBuilder();

            sb.Append("X509CollectionStoreParameters: [\n");
            // ArrayList does not override ToString, so this writes the type name rather than the
            // elements.
            sb.Append("  collection: ").Append(collection).Append("\n");
            sb.Append("]");

            return sb.ToString();
        }
    }
}
