using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// Base of the typed tables of the handheld datasets: rows of TRow, reached by index or enumeration.
    /// </summary>
    public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <summary>
        /// The arguments come in name and type pairs, and their order is the column order that
        /// AddRowOf's values follow. An odd count throws IndexOutOfRangeException; a non-string
        /// name or a non-Type throws InvalidCastException.
        /// </summary>
        protected TypedTable(string tableName, params object[] columnNamesAndTypes) : base(tableName)
        {
            for (int i = 0; i < columnNamesAndTypes.Length; i += 2)
                Columns.Add((string)columnNamesAndTypes[i], (Type)columnNamesAndTypes[i + 1]);
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        /// <summary>
        /// Rows come from the subclass's NewRowFromBuilder, which must create a TRow, or the casts
        /// below throw.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected TRow AddRowOf(params object[] values)
        {
            // Values fill columns by position. Fewer values leave the rest at their defaults; more
            // values than columns throw.
            return (TRow)Rows.Add(values);
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            return Rows.Cast<TRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
