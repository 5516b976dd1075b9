/*
 * Keeps call rows in dbo.InboundPhoneCalls moving through the CallStatus states. A new call is
 * inserted as Incoming, answering moves it to Answered and records the user, and hanging up,
 * cancelling or timing out moves it to Finished or Missed. Status codes and time limits are
 * formatted into the SQL text as integer literals once, at type initialization, while per-call
 * values go in as parameters. Each public method opens its own Connection, runs one or two
 * commands and mostly reports success as exactly one affected row.
 */
#region Using Directives

using System;
using System.Data.SqlClient;
using Zennenex.CallerId.Model;

#endregion

namespace Zennenex.CallerId.Business.SqlServer
{
    public static class CallOperationDataService
    {
        /// <summary>
        /// Serializes the methods that take it within this process; each still uses its own
        /// connection, so it does not order work across processes.
        /// </summary>
        private static readonly object _threadSafetyLock = new object();

        #region Stored Procedure Queries

        /// <summary>
        /// First statement: Incoming rows older than 60 seconds become Missed. Second statement:
        /// Answered rows older than 300 seconds become Finished. Answering restamps CallDateTime,
        /// so the 300 seconds count from the answer. Example: a call answered at 10:00:00 is still
        /// Answered at 10:05:01, so it becomes Finished. A row just set to Missed is not touched by
        /// the second statement because that statement needs Answered.
        /// </summary>
        public static readonly string AUTO_MISS = string.Format(
@"
UPDATE dbo.InboundPhoneCalls
SET CallStatus = {0}
WHERE CallStatus = {1} 
    AND DATEADD(SECOND, {2}, CallDateTime) < GETDATE()

UPDATE dbo.InboundPhoneCalls
SET CallStatus = {3}
WHERE CallStatus = {4} 
    AND DATEADD(SECOND, {5}, CallDateTime) < GETDATE()
", (int)CallStatus.Missed, (int)CallStatus.Incoming, 60, (int)CallStatus.Finished, (int)CallStatus.Answered, 300);

        /// <summary>
        /// Closes every open call on one device line, with Incoming becoming Missed and Answered
        /// becoming Finished. Its text is embedded in the insert below, so a line never keeps an
        /// older open call once a new one arrives.
        /// </summary>
        private static readonly string DISMISS_PREVIOUS_CALLS = string.Format(
@"
UPDATE dbo.InboundPhoneCalls 
SET CallStatus = {0}
Where CallStatus = {1}
    AND @DeviceId = DeviceId 
    AND @LineNumber = LineNumber

UPDATE dbo.InboundPhoneCalls 
SET CallStatus = {2}
Where CallStatus = {3}
    AND @DeviceId = DeviceId 
    AND @LineNumber = LineNumber 
", (int)CallStatus.Missed, (int)CallStatus.Incoming, (int)CallStatus.Finished, (int)CallStatus.Answered);


        /// <summary>
        /// Must stay declared after DISMISS_PREVIOUS_CALLS, because static initializers run in
        /// textual order. A null argument would format as an empty string and silently drop the
        /// dismiss step. The UPDATEs return only row counts, so the first result set the reader
        /// sees is the OUTPUT row holding the new Id.
        /// </summary>
        private static string INSERT_NEW_INCOMING_PHONE_CALL =
    string.Format(
@"
{0}

    insert into dbo.InboundPhoneCalls
    (DeviceId, LineNumber, PhoneNumber, CallStatus, CallDateTime, CallDurationSeconds)
    OUTPUT Inserted.ID
    values
    (@deviceId, @lineNumber, @phoneNumber, {1}, GETDATE(), 0)
", DISMISS_PREVIOUS_CALLS, (int)CallStatus.Incoming);


        /// <summary>
        /// The updatable CTE picks only the newest row (highest Id) on the line that has no user
        /// and is still open. It sets Answered and restamps CallDateTime to the answer time. A row
        /// already owned by a user is never taken over, but answering with a null user leaves it
        /// claimable.
        /// </summary>
        private static string ANSWER_PHONE_CALL =
    string.Format(
@"
WITH SubQuery AS (
    SELECT TOP 1 * FROM dbo.InboundPhoneCalls 
    WHERE 
        (UserId IS NULL) 
        AND DeviceId = @deviceId 
        AND LineNumber = @lineNumber 
        AND (CallStatus = {0} OR CallStatus = {1})
    ORDER BY Id DESC
)
UPDATE SubQuery
SET CallStatus = {2}, 
    CallDateTime = GETDATE(),
    UserId = @userId",
(int)CallStatus.Incoming, (int)CallStatus.Answered, (int)CallStatus.Answered);


        /// <summary>
        /// Same update as ANSWER_PHONE_CALL, but it targets one row by Id. The Id and null-user
        /// checks make it affect at most one row.
        /// </summary>
        private static string USER_ANSWER_PHONE_CALL_BY_CALLID =
    string.Format(
@"
WITH SubQuery AS (
    SELECT TOP 1 * FROM dbo.InboundPhoneCalls 
    WHERE 
        Id = @callID 
        AND (UserId IS NULL) 
        AND (CallStatus = {0} OR CallStatus = {1}) 
    ORDER BY Id DESC
)
UPDATE SubQuery
SET CallStatus = {2}, 
    CallDateTime = GETDATE(),
    UserId = @userId",
(int)CallStatus.Incoming, (int)CallStatus.Answered, (int)CallStatus.Answered);


        /// <summary>
        /// Finishes the newest open call on the line and stores the seconds since CallDateTime.
        /// Example: answered at 10:00:00 and hung up at 10:02:30 gives 150. An unanswered call is
        /// measured from when it started ringing.
        /// </summary>
        private static string HANGUP_PHONE_CALL =
    string.Format(
@"
WITH SubQuery AS (
    SELECT TOP 1 * FROM dbo.InboundPhoneCalls 
    WHERE 
        DeviceId = @deviceId 
        AND LineNumber = @lineNumber 
        AND ( CallStatus = {0} OR CallStatus = {1} )
    ORDER BY Id DESC
)
UPDATE SubQuery
SET CallStatus = {2}, 
    CallDurationSeconds = DATEDIFF(SECOND, CallDateTime, GETDATE())",
                (int)CallStatus.Incoming, (int)CallStatus.Answered, (int)CallStatus.Finished);

        /// <summary>
        /// Has no status filter, so it finishes the row and recomputes its duration whatever its
        /// current status.
        /// </summary>
        private static string HANGUP_PHONE_CALL_BY_ID =
    string.Format(
@"
UPDATE dbo.InboundPhoneCalls
SET CallStatus = {0},
    CallDurationSeconds = DATEDIFF(SECOND, CallDateTime, GETDATE())
WHERE Id = @Id
",                (int)CallStatus.Finished);

        /// <summary>
        /// Uses the same row choice as HANGUP_PHONE_CALL, so the number read refers to the row that
        /// HangupPhoneCall_PN then finishes.
        /// </summary>
        private static string GET_PHONENUMBER_BY_ID_LN =
string.Format(
@"
SELECT TOP 1 PhoneNumber 
FROM dbo.InboundPhoneCalls 
WHERE
        DeviceId = @deviceId 
        AND LineNumber = @lineNumber 
        AND ( CallStatus = {0} OR CallStatus = {1} )
        ORDER BY Id DESC
", (int)CallStatus.Incoming, (int)CallStatus.Answered);

        /// <summary>
        /// Matches the newest row for the number in any status other than Finished, which includes
        /// Missed rows.
        /// </summary>
        private static string HANGUP_PHONE_CALL_BY_TELL =
    string.Format(
@"
WITH SubQuery AS (
    SELECT TOP 1 * FROM dbo.InboundPhoneCalls 
    WHERE 
        PhoneNumber = @phoneNumber 
        AND CallStatus != {0}
    ORDER BY Id DESC
)
UPDATE SubQuery
SET CallStatus = {1}, 
    CallDurationSeconds = DATEDIFF(SECOND, CallDateTime, GETDATE())",
                (int)CallStatus.Finished, (int)CallStatus.Finished);

        /// <summary>
        /// Takes the same row as HANGUP_PHONE_CALL_BY_TELL but marks it Missed with zero duration.
        /// </summary>
        private static string CANCEL_PHONE_CALL_BY_TELL =
    string.Format(
@"
WITH SubQuery AS (
    SELECT TOP 1 * FROM dbo.InboundPhoneCalls 
    WHERE 
        PhoneNumber = @phoneNumber 
        AND CallStatus != {0}
    ORDER BY Id DESC
)
UPDATE SubQuery
SET CallStatus = {1}, 
    CallDurationSeconds = 0",
                (int)CallStatus.Finished, (int)CallStatus.Missed);

        private static string SET_PHONE_CALL_AS_MISSED =
    string.Format(
@"
UPDATE dbo.InboundPhoneCalls 
SET CallStatus = {0}, CallDurationSeconds = 0
WHERE Id = @callId",
 (int)CallStatus.Missed);

        private static string GET_PHONENUMBER =
@"
SELECT PhoneNumber 
FROM dbo.InboundPhoneCalls 
WHERE Id = @callId";

        /// <summary>
        /// Has no status filter, so any row with that Id becomes Finished with duration 0.
        /// </summary>
        private static string SET_PHONE_CALL_AS_FINISHED =
    string.Format(
@"
UPDATE dbo.InboundPhoneCalls 
SET CallStatus = {0}, CallDurationSeconds = 0
WHERE Id = @callId",
(int)CallStatus.Finished);

        #endregion

        public static int InsertNewIncomingPhoneCall(int deviceId, int lineNumber, string phoneNumber)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(INSERT_NEW_INCOMING_PHONE_CALL);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                    cmd.Parameters.AddWithValue("@phoneNumber", phoneNumber);

                    // ExecuteReader is required here because the number comes back through OUTPUT
                    // rather than as a row count.
                    SqlDataReader dr = cmd.ExecuteReader();
                    dr.Read();

                    return Convert.ToInt32(dr[0]);
                }
            }
        }

        public static bool AnswerPhoneCall(int deviceId, int lineNumber, int? userId)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(ANSWER_PHONE_CALL);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@lineNumber", lineNumber);
                    // Null, zero or negative user ids are stored as NULL. Example: userId 0 gives
                    // UserId NULL, so the call stays open to a later answer.
                    if (userId.HasValue && userId.Value > 0)
                        cmd.Parameters.AddWithValue("@userId", userId.Value);
                    else
                        cmd.Parameters.AddWithValue("@userId", DBNull.Value);

                    // False when no unclaimed open call exists on the line.
                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool AnswerPhoneCallByCallId(int callId, int? userId)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(USER_ANSWER_PHONE_CALL_BY_CALLID);
                    cmd.Parameters.AddWithValue("@callID", callId);
                    if (userId.HasValue && userId.Value > 0)
                        cmd.Parameters.AddWithValue("@userId", userId.Value);
                    else
                        cmd.Parameters.AddWithValue("@userId", DBNull.Value);

                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool HangupPhoneCall(int deviceId, int lineNumber)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(HANGUP_PHONE_CALL);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@lineNumber", lineNumber);

                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool HangupPhoneCallById(int callId)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(HANGUP_PHONE_CALL_BY_ID);
                    cmd.Parameters.AddWithValue("@Id", callId);

                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }

        public static string HangupPhoneCall_PN(int deviceId, int lineNumber)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(GET_PHONENUMBER_BY_ID_LN);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@lineNumber", lineNumber);

                    // Reads first and updates second on the same connection. A missing row, a NULL
                    // or an empty number returns null without updating anything.
                    object o = cmd.ExecuteScalar();
                    if (o == null || o == DBNull.Value || string.IsNullOrEmpty(o.ToString()))
                    {
                        return null;
                    }

                    cmd = conn.GetCommand(HANGUP_PHONE_CALL);
                    cmd.Parameters.AddWithValue("@deviceId", deviceId);
                    cmd.Parameters.AddWithValue("@lineNumber", lineNumber);

                    // The number is returned only when the hangup changed exactly one row;
                    // otherwise the result is null even though a number was read.
                    if (1 == cmd.ExecuteNonQuery())
                    {
                        return o.ToString();
                    }
                    return null;
                }
            }
        }

        public static bool HangupPhoneCall(string phoneNumber)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(HANGUP_PHONE_CALL_BY_TELL);
                    cmd.Parameters.AddWithValue("@phoneNumber", phoneNumber);

                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }

        public static bool CancelPhoneCall(string phoneNumber)
        {
            using (Connection conn = new Connection())
            {
                SqlCommand cmd = conn.GetCommand(CANCEL_PHONE_CALL_BY_TELL);
                cmd.Parameters.AddWithValue("@phoneNumber", phoneNumber);

                return 1 == cmd.ExecuteNonQuery();
            }
        }

        public static bool SetPhoneCallAsMissed(int callid)
        {
            using (Connection conn = new Connection())
            {
                SqlCommand cmd = conn.GetCommand(SET_PHONE_CALL_AS_MISSED);
                cmd.Parameters.AddWithValue("@callId", callid);

                return 1 == cmd.ExecuteNonQuery();
            }
        }

        public static string SetPhoneCallAsMissedReturnPhoneNumber(int callid)
        {
            using (Connection conn = new Connection())
            {
                SqlCommand cmd = conn.GetCommand(GET_PHONENUMBER);
                cmd.Parameters.AddWithValue("@callId", callid);

                // Same read-then-update pattern as HangupPhoneCall_PN, but by call Id, and the row
                // is marked Missed.
                object o = cmd.ExecuteScalar();
                if (o == null || o == DBNull.Value || string.IsNullOrEmpty(o.ToString()))
                {
                    return null;
                }

                cmd = conn.GetCommand(SET_PHONE_CALL_AS_MISSED);
                cmd.Parameters.AddWithValue("@callId", callid);

                if (1 == cmd.ExecuteNonQuery())
                {
                    return o.ToString();
                }
                return null;
            }
        }

        public static bool SetPhoneCallMissedToFINISHED(int callid)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    SqlCommand cmd = conn.GetCommand(SET_PHONE_CALL_AS_FINISHED);
                    cmd.Parameters.AddWithValue("@callId", callid);

                    // True whenever the Id exists, whatever status the row had.
                    return 1 == cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
