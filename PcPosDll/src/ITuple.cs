using System.Collections;
using System.Text;

namespace PcPosDll
{
    /// <summary>
    /// Provides methods to work with tuples.
    /// </summary>
    internal interface ITuple
    {
        /// <summary>Gets the size of the tuple.</summary>
        /// <value>The size of the tuple.</value>
        int Size { get; }

        /// <summary>Returns a string that represents the value of the current instance.</summary>
        /// <paramref name="sb">The <see cref="StringBuilder"/> which to add the string
        /// representation of tuple to.</paramref>
        /// <returns>The string representation of the value of this instance.</returns>
        string ToString(StringBuilder sb);

        /// <summary>Returns a hash code for the current instance, based on the
        /// hash code of each item in the tuple.</summary>
        /// <paramref name="comparer">An object that computes the hash code.</paramref>
        /// <returns>A hash code for the current instance, based on the hash
        /// code of each item in the tuple.</returns>
        int GetHashCode(IEqualityComparer comparer);
    }
}
