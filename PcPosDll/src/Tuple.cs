/*
 * Immutable three-item tuple declared in this namespace, so Tuple<T1, T2, T3> written inside
 * PcPosDll binds here instead of System.Tuple. Equality, ordering and hashing go through
 * comparers, with the object overloads delegating to the comparer overloads using default
 * comparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace PcPosDll
{

    [Serializable]
    public class Tuple<T1, T2, T3> : IStructuralEquatable, IStructuralComparable, IComparable, ITuple
    {
        public T1 Item1 { get { return item1; } }
        public T2 Item2 { get { return item2;} }
        public T3 Item3 { get { return item3; } }

        public Tuple(T1 item1, T2 item2, T3 item3)
        {
            this.item1 = item1;
            this.item2 = item2;
            this.item3 = item3;
        }

        protected readonly T1 item1;
        protected readonly T2 item2;
        protected readonly T3 item3;

        public override bool Equals(Object obj)
        {
            // Requires the exact same runtime type before comparing items, so a derived tuple
            // never equals a base one.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj, EqualityComparer<Object>.Default);
        }

        public override int GetHashCode()
        {
            return GetHashCode(EqualityComparer<Object>.Default);
        }

        public bool Equals(Object other, IEqualityComparer comparer)
        {
            if (other == null) return false;

            Tuple<T1, T2, T3> objTuple = other as Tuple<T1, T2, T3>;

            if (objTuple == null)
            {
                return false;
            }

            // Only Item1 uses the supplied comparer; Item2 and Item3 always use Object.Equals.
            return comparer.Equals(item1, objTuple.item1) && Object.Equals(item2, objTuple.item2) && Object.Equals(item3, objTuple.item3);
        }

        public int CompareTo(Object other, IComparer comparer)
        {
            if (other == null) return 1;

            Tuple<T1, T2, T3> objTuple = other as Tuple<T1, T2, T3>;

            if (objTuple == null)
            {
                throw new ArgumentException("ArgumentException_TupleIncorrectType");
            }

            // Ordered item by item, returning the first non-zero result, e.g. (1, "b", x) against
            // (1, "a", y) returns the Item2 comparison. Null sorts before this tuple, and a
            // non-tuple throws ArgumentException.
            int c = 0;

            c = comparer.Compare(item1, objTuple.item1);

            if (c != 0) return c;

            c = comparer.Compare(item2, objTuple.item2);

            if (c != 0) return c;

            c = comparer.Compare(item3, objTuple.item3);

            return c;
        }

        public int CompareTo(Object obj)
        {
            return CompareTo(obj, Comparer<Object>.Default);
        }

        public int GetHashCode(IEqualityComparer comparer)
        {
            return Tuple.CombineHashCodes(comparer.GetHashCode(item1), comparer.GetHashCode(Item2), comparer.GetHashCode(Item3));
        }

        /// <summary>
        /// Appends the items separated by ", " and a closing ")" but no opening one, then returns
        /// the builder's whole text: a builder holding "(" gives "(1, 2, 3)" for items 1, 2 and 3.
        /// </summary>
        public string ToString(StringBuilder sb)
        {
            sb.Append(item1);
            sb.Append(", ");
            sb.Append(item2);
            sb.Append(", ");
            sb.Append(item3);
            sb.Append(")");
            return sb.ToString();
        }

        public int Size
        {
            get { return 3; }
        }
    }
}
