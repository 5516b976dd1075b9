using System;
using System.Data;

namespace PPCServerWCFService.BaseClasses
{
    /// <summary>
    /// Reservations a handheld can bind a facture to.
    /// </summary>
    public class DatasetReservation : DataSet
    {
        public DatasetReservation()
        {
            Tables.Add(Reservation);
        }

        public ReservationDataTable Reservation { get; } = new ReservationDataTable();

        public class ReservationDataTable : TypedTable<ReservationRow>
        {
            /// <summary>
            /// The guest count is a string column; GetReservations writes the stored number's
            /// ToString().
            /// </summary>
            public ReservationDataTable() : base("Reservation", "RESERVATION_ID", typeof(int), "RESERVATION_RESERVER_NAME_VC", typeof(string),
                "RESERVATION_GUEST_COUNT_IN", typeof(string), "RESERVATION_FROM_DATETIME_DT", typeof(DateTime)) { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ReservationRow(builder); }

            /// <summary>
            /// The from time is the reservation's creation time when it has no start time.
            /// </summary>
            public ReservationRow AddReservationRow(int id, string reserverName, string guestCount, DateTime from) { return AddRowOf(id, reserverName, guestCount, from); }
        }

        public class ReservationRow : DataRow
        {
            internal ReservationRow(DataRowBuilder builder) : base(builder) { }

            public int RESERVATION_ID { get { return (int)this["RESERVATION_ID"]; } set { this["RESERVATION_ID"] = value; } }
            public string RESERVATION_RESERVER_NAME_VC { get { return this["RESERVATION_RESERVER_NAME_VC"] as string; } set { this["RESERVATION_RESERVER_NAME_VC"] = value; } }
            public string RESERVATION_GUEST_COUNT_IN { get { return this["RESERVATION_GUEST_COUNT_IN"] as string; } set { this["RESERVATION_GUEST_COUNT_IN"] = value; } }
            public DateTime RESERVATION_FROM_DATETIME_DT { get { return (DateTime)this["RESERVATION_FROM_DATETIME_DT"]; } set { this["RESERVATION_FROM_DATETIME_DT"] = value; } }
        }
    }
}
