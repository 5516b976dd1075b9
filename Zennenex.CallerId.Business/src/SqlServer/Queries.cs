/*
 * Reads and writes call history. GetPhoneCalls delegates to CallHistoryDataService by display
 * mode. The two paged readers run stored procedures and map each row by column position into a
 * CallWithInvoiceInfo, filling defaults for missing device data. The inline statements follow an
 * inbound call: InsertNew_IncomingPhoneCall creates the row and returns its ID, and the update
 * methods later change that row's user, status or duration, matching on ID, device and line. The
 * status constants are written into the SQL text with String.Format, and MISS_TIMEOUT drives
 * GetMissedCalls in the device controllers.
 */
using Zennenex.CallerId.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Zennenex.CallerId.Business.SqlServer
{
    public static class Queries
    {
        #region CallHistory Queries

        #region Tilda Kish Device
        /// <summary>
        /// displayMode is cast to the private enum below. 0 and 1 both call the user-specific query
        /// with extraCount, and 2 calls Get100PhoneCalls. 3 and any other value fall to the
        /// default.
        /// </summary>
        public static List<CallerIdInfo> GetPhoneCalls(int displayMode, int userId, int extraCount)
        {
            
            switch ((CallerIdDisplayModeType)displayMode)
            {
                case CallerIdDisplayModeType.AutoListView:
                case CallerIdDisplayModeType.AutoButtons://auto mode
                    return CallHistoryDataService.GetPhoneCalls(userId, extraCount);
                case CallerIdDisplayModeType.Log100:
                    return CallHistoryDataService.Get100PhoneCalls();
                case CallerIdDisplayModeType.LineArchive:
                default:
                    return CallHistoryDataService.GetPhoneCalls(extraCount);

            }
        }

        public static List<CallWithInvoiceInfo> GetAllPhoneCallsWithInvoice(DateTime start, DateTime end, int index, int size)
        {
            using (Connection con = new Connection())
            {
                List<CallWithInvoiceInfo> calls = new List<CallWithInvoiceInfo>();

                // GetCommand receives the procedure name, and CommandType then marks it as a
                // stored procedure. @index and @take are passed through unchanged.
                SqlCommand cmd = con.GetCommand("GetAllPhoneCallsWithInvoice");

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@startDate", start);
                cmd.Parameters.AddWithValue("@endDate", end);
                cmd.Parameters.AddWithValue("@index", index);
                cmd.Parameters.AddWithValue("@take", size);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, so the procedure must return them in this
                        // order. Null device columns become id -1, DeviceType 1, "VoIP", 1000 and
                        // "N/A". Null user, customer code, name and price become null, 0, "-" and
                        // 0. Columns 2, 4, 5, 10 and 15 have no null check, so a null there makes
                        // Convert throw.
                        var call = new CallWithInvoiceInfo
                        {
                            Id = Convert.ToInt32(reader[0]),

                            DeviceInfo = new DeviceInfo(reader[1] == DBNull.Value ? -1 : Convert.ToInt32(reader[1]),
                            (DeviceType)(reader[6]==DBNull.Value?1:Convert.ToInt32(reader[6])),
                            reader[7] == DBNull.Value ? "VoIP" : Convert.ToString(reader[7]),
                            reader[8] == DBNull.Value ? 1000 : Convert.ToInt32(reader[8]),
                            reader[9] == DBNull.Value ? "N/A" : Convert.ToString(reader[9])),

                            LineNumber = Convert.ToInt32(reader[2]),
                            PhoneNumber = Convert.ToString(reader[3]),
                            DateTime = Convert.ToDateTime(reader[4]),
                            Status = (CallStatus)Convert.ToInt32(reader[5]),
                            Duration = TimeSpan.FromSeconds(Convert.ToInt32(reader[10])),

                            UserId = reader[11] == DBNull.Value ? (int?)null : Convert.ToInt32(reader[11]),
                            CustomerCode = reader[12] == DBNull.Value ? 0 : Convert.ToInt32(reader[12]),
                            CustomerName = reader[13] == DBNull.Value ? "-" : Convert.ToString(reader[13]),

                            TotalPrice = reader[14] == DBNull.Value ? 0 : Convert.ToInt64(reader[14]),
                            InvoiceCount = Convert.ToInt32(reader[15]),
                            
                        };
                        calls.Add(call);
                    }
                }
                return calls;
            }
        }

        public static List<CallWithInvoiceInfo> GetAllInboundPhoneCallsWithInvoice(DateTime start, DateTime end, int index, int size)
        {
            using (Connection con = new Connection())
            {
                List<CallWithInvoiceInfo> calls = new List<CallWithInvoiceInfo>();

                // Same as the method above except for the procedure called and the line number.
                SqlCommand cmd = con.GetCommand("GetAllInboundPhoneCallsWithInvoice");

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@startDate", start);
                cmd.Parameters.AddWithValue("@endDate", end);
                cmd.Parameters.AddWithValue("@index", index);
                cmd.Parameters.AddWithValue("@take", size);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var call = new CallWithInvoiceInfo
                        {
                            Id = Convert.ToInt32(reader[0]),

                            DeviceInfo = new DeviceInfo(reader[1] == DBNull.Value ? -1 : Convert.ToInt32(reader[1]),
                            (DeviceType)(reader[6]==DBNull.Value?1:Convert.ToInt32(reader[6])),
                            reader[7] == DBNull.Value ? "VoIP" : Convert.ToString(reader[7]),
                            reader[8] == DBNull.Value ? 1000 : Convert.ToInt32(reader[8]),
                            reader[9] == DBNull.Value ? "N/A" : Convert.ToString(reader[9])),

                            LineNumber = Convert.ToInt32(reader[2])+1,
                            PhoneNumber = Convert.ToString(reader[3]),
                            DateTime = Convert.ToDateTime(reader[4]),
                            Status = (CallStatus)Convert.ToInt32(reader[5]),
                            Duration = TimeSpan.FromSeconds(Convert.ToInt32(reader[10])),

                            UserId = reader[11] == DBNull.Value ? (int?)null : Convert.ToInt32(reader[11]),
                            CustomerCode = reader[12] == DBNull.Value ? 0 : Convert.ToInt32(reader[12]),
                            CustomerName = reader[13] == DBNull.Value ? "-" : Convert.ToString(reader[13]),

                            TotalPrice = reader[14] == DBNull.Value ? 0 : Convert.ToInt64(reader[14]),
                            InvoiceCount = Convert.ToInt32(reader[15]),
                            
                        };
                        calls.Add(call);
                    }
                }
                return calls;
            }
        }
        #endregion

        #region Constants
        /// <summary>
        /// These are the CallStatus codes written by the statements below. They are fixed into the
        /// SQL strings when the class initializes, so rows already stored keep their old codes if
        /// these change.
        /// </summary>
        public const int INCOMING = 0;
        public const int ANSWERED = 1;
        public const int FINISHED = 2;
        public const int MISSED = 3;
        /// <summary>
        /// Amount of seconds representing a long time between 2 events. After this time, they are considered as different calls
        /// </summary>
        public const int LARGE_TIMEOUT = 300;
        /// <summary>
        /// Amount of seconds representing a large time after an event with no peer event causing the call to be considered "missed"
        /// </summary>
        public const int MISS_TIMEOUT = 60;
        /// <summary>
        /// Amount of seconds representing a short time between 2 events. After this time, they will be merged into one call
        /// </summary>
        public const int MERGE_TIMEOUT = 5;

        #endregion

        #region StoredProcedure

        #region Inbound Line
        /// <summary>
        /// Creates the row as INCOMING with the server's current time and zero duration. OUTPUT
        /// Inserted.ID returns the new row's ID as a one-row result.
        /// </summary>
        private static string INSERT_NEWINCOMING_PHONE_CALL =
    String.Format(
    @"

        insert into dbo.PhoneCallsHistory
        (DeviceId, LineNumber, PhoneNumber, CallStatus, CallDateTime, CallDurationSeconds)
        OUTPUT Inserted.ID
        values
        (@deviceId, @lineNumber, @phoneNumber, {0}, GETDATE(), 0)
    ", INCOMING);

        public static int InsertNew_IncomingPhoneCall(int deviceId, int lineNumber, string phoneNumber)
        {
            using (Connection con = new Connection())
            {
                SqlCommand cmd = con.GetCommand(INSERT_NEWINCOMING_PHONE_CALL);
                cmd.Parameters.AddWithValue("@deviceId", deviceId);
                cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                cmd.Parameters.AddWithValue("@phoneNumber", phoneNumber);

                // Reads the single returned row. Its ID is the inboundPhoneCallsId that the update
                // methods below expect.
                SqlDataReader reader = cmd.ExecuteReader();
                reader.Read();
                return Convert.ToInt32(reader[0]);

            }
        }

        /// <summary>
        /// Returns true only if exactly one row matched. A wrong device or line for the ID updates
        /// nothing and returns false.
        /// </summary>
        public static bool UpdateUserIdPhoneCall(int inboundPhoneCallsId, int deviceId, int lineNumber, int userId)
        {
            using (Connection con = new Connection())
            {
                SqlCommand cmd = con.GetCommand(Update_UserId_Phone_Call);
                cmd.Parameters.AddWithValue("@deviceId", deviceId);
                cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                cmd.Parameters.AddWithValue("@Id", inboundPhoneCallsId);
                cmd.Parameters.AddWithValue("@userId", userId);

                return 1 == cmd.ExecuteNonQuery();
            }
        }

        static string Update_UserId_Phone_Call =
        @"
		UPDATE PhoneCallsHistory
        SET UserId = @userId 
	    where ID = @Id and
		      DeviceId = @deviceId AND 
              LineNumber = @lineNumber";

        /// <summary>
        /// Changes only the status. The stored call time and duration stay as inserted.
        /// </summary>
        static string UPDATE_ANSWER_PHONE_CALL =
        String.Format(
        @"
		UPDATE PhoneCallsHistory
        SET CallStatus = {0} 
	   
	    where DeviceId = @deviceId AND 
              LineNumber = @lineNumber And
              ID = @Id", ANSWERED);

        public static bool UpdateAnswerPhoneCall(int inboundPhoneCallsId, int deviceId, int lineNumber)
        {
            using (Connection con = new Connection())
            {
                SqlCommand cmd = con.GetCommand(UPDATE_ANSWER_PHONE_CALL);
                cmd.Parameters.AddWithValue("@deviceId", deviceId);
                cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                cmd.Parameters.AddWithValue("@Id", inboundPhoneCallsId);

                return 1 == cmd.ExecuteNonQuery();
            }
        }

        static string FINISH_PHONE_CALL =
           String.Format(
           @"
		UPDATE PhoneCallsHistory
        SET CallStatus = {0}, 
        CallDurationSeconds = @CallDurationSeconds
	   
	    where DeviceId = @deviceId AND 
              LineNumber = @lineNumber And
              ID = @Id", FINISHED);

        /// <summary>
        /// callDurationSeconds comes from the caller and is stored as given, alongside the FINISHED
        /// status. Returns true only when exactly one row matched.
        /// </summary>
        public static bool FinishPhoneCall(int inboundPhoneCallsId, int deviceId, int lineNumber, int callDurationSeconds)
        {
            using (Connection con = new Connection())
            {
                SqlCommand cmd = con.GetCommand(FINISH_PHONE_CALL);
                cmd.Parameters.AddWithValue("@CallDurationSeconds", callDurationSeconds);
                cmd.Parameters.AddWithValue("@deviceId", deviceId);
                cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                cmd.Parameters.AddWithValue("@Id", inboundPhoneCallsId);

                return 1 == cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks the call MISSED. Like the other updates, it needs ID, device and line all to
        /// match.
        /// </summary>
        static string UPDATE_MISS_PHONE_CALL =
            String.Format(
            @"

    UPDATE PhoneCallsHistory
        SET CallStatus = {0} 
	   
	    where DeviceId = @deviceId AND 
              LineNumber = @lineNumber And
              ID = @Id", MISSED);

        public static bool UpdateMissPhoneCall(int inboundPhoneCallsId, int deviceId, int lineNumber)
        {
            using (Connection con = new Connection())
            {
                SqlCommand cmd = con.GetCommand(UPDATE_MISS_PHONE_CALL);
                cmd.Parameters.AddWithValue("@deviceId", deviceId);
                cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                cmd.Parameters.AddWithValue("@Id", inboundPhoneCallsId);

                return 1 == cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #endregion

        #endregion
        /// <summary>
        /// The integer values must match the displayMode numbers passed to GetPhoneCalls.
        /// </summary>
        enum CallerIdDisplayModeType
        {
            AutoListView=0,
            AutoButtons=1,
            Log100=2,
            LineArchive=3
        }
    }


    

   
}
