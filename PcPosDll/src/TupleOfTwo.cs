/*
 * Immutable two-item tuple in this namespace, so Tuple<T1, T2> written inside PcPosDll binds here
 * rather than System.Tuple. It mirrors the three-item version: object overloads forward to
 * comparer overloads with default comparers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace PcPosDll
{

    

    [Serializable]
    public class Tuple<T1, T2> : IStructuralEquatable, IStructuralComparable, IComparable, ITuple
    {
        public T1 Item1 { get { return item1; } }
        public T2 Item2 { get { return item2;} }

        public Tuple(T1 item1, T2 item2)
        {
            this.item1 = item1;
            this.item2 = item2;
        }

        protected readonly T1 item1;
        protected readonly T2 item2;

        public override bool Equals(Object obj)
        {
            // An exact runtime type match is required, so instances of derived types never compare
            // equal to this one.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals(obj, EqualityComparer<Object>.Default);
        }

        public bool Equals(Object other, IEqualityComparer comparer)
        {
            if (other == null)
                return false;

            Tuple<T1, T2> objTuple = other as Tuple<T1, T2>;

            if (objTuple == null)
            {
                return false;
            }

            // The comparer applies to Item1 only; Item2 is compared with Object.Equals.
            return comparer.Equals(item1, objTuple.item1) && Object.Equals(item2, objTuple.item2);
        }

        public int CompareTo(Object obj)
        {
            return CompareTo(obj, Comparer<Object>.Default);
        }

        public int CompareTo(Object other, IComparer comparer)
        {
            if (other == null) return 1;

            Tuple<T1, T2> objTuple = other as Tuple<T1, T2>;

            if (objTuple == null)
            {
                throw new ArgumentException("ArgumentException_TupleIncorrectType");
            }

            // Orders by Item1, then by Item2 on a tie; a null other returns 1, and a non-tuple
            // throws ArgumentException.
            int c = 0;

            c = comparer.Compare(item1, objTuple.item1);

            if (c != 0) return c;

            c = comparer.Compare(item2, objTuple.item2);

            return c;
        }

        public override int GetHashCode()
        {
            return GetHashCode(EqualityComparer<Object>.Default);
        }

        public int GetHashCode(IEqualityComparer comparer)
        {
            // Hashes both items with the comparer and combines them through
            // Tuple.CombineHashCodes.
            return Tuple.CombineHashCodes(comparer.GetHashCode(item1), comparer.GetHashCode(Item2));
        }
        
        /// <summary>
        /// The caller supplies the opening "(": a builder holding "(" with items 1 and 2 yields
        /// "(1, 2)".
        /// </summary>
        public string ToString(StringBuilder sb)
        {
            sb.Append(item1);
            sb.Append(", ");
            sb.Append(item2);
            sb.Append(")");
            return sb.ToString();
        }
        
        /// <summary>
        /// Always 2, the item count.
        /// </summary>
        public int Size
        {
            get { return 2; }
        }

    }

}
