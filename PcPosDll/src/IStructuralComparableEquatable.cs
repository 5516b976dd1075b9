using System.Collections;

namespace PcPosDll
{
    /// <summary>
    /// Supports comparison in accordance with a specified <see cref="IComparer"/>
    /// object.
    /// </summary>
    public interface IStructuralComparable
    {
        /// <summary>
        /// Compares the current instance with another object of the same type and returns an
        /// integer that indicates whether the current instance precedes, follows, or occurs
        /// in the same position in the sort order as the other object, as evaluated by the
        /// specified comparer.
        /// </summary>
        /// <remarks>
        /// <para>This call is similar to <see cref="IComparable.CompareTo"/> except that
        /// elements in the structure's comparison are wrapped in the specified
        /// comparer.</para>
        /// </remarks>
        /// <param name="other">The object to compare with the current instance. This cannot be
        /// null,
        /// but members within this array may be null.</param>
        /// <returns>
        /// <list type="bullet">
        /// <item>Return Value, Description, -1, The current instance precedes
        /// the object specified by the <paramref name="other"/> parameter in the sort order.
        /// 0, This current instance occurs in the same position in the sort order as the
        /// object specified by the <paramref name="other"/> parameter.
        /// 1, The current instance follows the object specified by the <paramref name="other"/>
        /// parameter in the sort order.</item>
        /// </list>
        /// </returns>
        /// <param name="comparer">An <see cref="IComparer"/> object that influences how the comparison
        /// is performed,
        /// overriding the component's <see cref="IComparable"/> implementation.
        /// </param>
        /// <exception cref="NotSupportedException">
        /// The <paramref name="other"/> parameter must not be null.
        /// <para>-or-</para>
        /// <para>The <paramref name="other"/> parameter is not the expected
        /// type.</para>
        /// </exception>
        /// <filterpriority>2</filterpriority>
        int CompareTo(object other, IComparer comparer);
    }

    /// <summary>
    /// Supports equality comparisons between structures.
    /// </summary>
    /// <example>
    /// <para>This interface allows different equality semantics to be tested when
    /// applied to a type of structure.</para>
    /// </example>
    public interface IStructuralEquatable
    {
        /// <summary>
        /// Determines whether an object instance and the current instance are structurally
        /// equal, using the specified comparer.
        /// </summary>
        /// <remarks>
        /// <para>The <see cref="IStructuralEquatable"/> is used
        /// instead of <see cref="object.Equals(object)"/> because it needs to check structural
        /// equality.</para>
        /// </remarks>
        /// <paramref name="other">An object to compare with the current object.</paramref>
        /// <paramref name="comparer">An object that determines if the current instance and
        /// <paramref name="other"/> are equal.</paramref>
        /// <returns>True if the two objects are equal; otherwise, false.</returns>
        bool Equals(object other, IEqualityComparer comparer);

        /// <summary>
        /// Returns a hash code for the current instance that is based on <see cref="GetHashCode()"/>
        /// and an <see cref="IComparer"/> object.
        /// </summary>
        /// <paramref name="comparer">An object that calculates the hash code of the current instance.
        /// </paramref>
        /// <returns>A hash code for the current object.</returns>
        int GetHashCode(IEqualityComparer comparer);
    }
}
