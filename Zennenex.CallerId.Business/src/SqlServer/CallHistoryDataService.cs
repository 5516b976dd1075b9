#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.CallerId.Model;

#endregion

namespace Zennenex.CallerId.Business.SqlServer
{
    /// <summary>
    /// All public methods open their own Connection; the lock makes reads from this class run one
    /// at a time within the process.
    /// </summary>
    public static class CallHistoryDataService
    {
        private static object _threadSafetyLock = new object();

        private static string GET_ALL_PHONE_CALLS_BETWEEN_DATES =
@"
SELECT ipc.Id, DeviceId, LineNumber, PhoneNumber, CallDateTime, CallStatus, DeviceType, Port, LineCount, ComputerName, CallDurationSeconds, UserId , 
(SELECT TOP 1 [USERS_FULL_NAME_VC] FROM dbo.Users WHERE Users_Id = ipc.UserId) as UserName,
ISNULL((SELECT TOP(1) MEMBER_ID 
    FROM dbo.MEMBER 
    WHERE LEN(ipc.PhoneNumber) >= 4 
        AND IsActive = 1 
        AND (
            (MEMBER_TELL_VC LIKE N'%' + ipc.PhoneNumber + '%') 
            OR (MEMBER_MOBILE_VC LIKE ipc.PhoneNumber + '%')
        )
    ) , '0') AS CustomerCode ,
ISNULL(CAST((SELECT TOP(1) MEMBER_NAME_VC 
    FROM dbo.MEMBER 
    WHERE LEN(ipc.PhoneNumber) >= 4 
        AND IsActive = 1 
        AND (
            (MEMBER_TELL_VC LIKE N'%' + ipc.PhoneNumber + '%') 
            OR (MEMBER_MOBILE_VC LIKE ipc.PhoneNumber + '%')
        )
    ) AS NVARCHAR(20)) , '-') AS CustomerName 

FROM dbo.InboundPhoneCalls AS ipc 
    LEFT OUTER JOIN dbo.CallerIdDevices AS cid 
    ON ipc.DeviceId = cid.Id

WHERE CallDateTime < @endDate AND CallDateTime >= @startDate
ORDER BY id DESC ";


        /// <summary>
        /// The latest 100 calls, newest first.
        /// </summary>
        private static string GET_100_PHONE_CALLS =
@"
SELECT TOP 100 ipc.Id, DeviceId, LineNumber, PhoneNumber, CallStatus, DeviceType, Port, LineCount, ComputerName, UserId
FROM dbo.InboundPhoneCalls AS ipc LEFT OUTER JOIN dbo.CallerIdDevices AS cid ON ipc.DeviceId = cid.Id
ORDER BY ipc.Id DESC";


        private static string GET_UNACCEPTED_PHONE_CALLS =
string.Format(@"
{0}

SELECT ipc.Id, DeviceId, DeviceType, Port, LineCount, ComputerName, LineNumber, PhoneNumber, UserId, CallStatus 
FROM dbo.InboundPhoneCalls AS ipc LEFT OUTER JOIN dbo.CallerIdDevices AS cid ON ipc.DeviceId = cid.Id
WHERE 
    CallStatus = {1} OR ((UserId = @userId OR UserId IS NULL) AND CallStatus = {2})

UNION
SELECT * FROM (
SELECT TOP (@recordsCount) ipc.Id, DeviceId, DeviceType, Port, LineCount, ComputerName, LineNumber, PhoneNumber, UserId, CallStatus 
FROM dbo.InboundPhoneCalls AS ipc LEFT OUTER JOIN dbo.CallerIdDevices AS cid ON ipc.DeviceId = cid.Id
WHERE 
    ((UserId = @userId OR UserId IS NULL) AND CallStatus = {3}) 
    OR CallStatus = {4}
ORDER BY ipc.Id DESC
) AS LatestCalls
ORDER BY Id DESC
", CallOperationDataService.AUTO_MISS, (int)CallStatus.Incoming, (int)CallStatus.Answered, (int)CallStatus.Finished, (int)CallStatus.Missed);
        

        private static string GET_PHONE_CALLS =
    "\r\n" + CallOperationDataService.AUTO_MISS +
@"

SELECT DISTINCT LineNumber, DeviceId INTO #TT FROM dbo.InboundPhoneCalls

IF OBJECT_ID('tempdb..#RESULTS') IS NOT NULL DROP TABLE #RESULTS
CREATE TABLE #RESULTS(
Id int, DeviceId int, DeviceType int, Port nvarchar(16), LineCount int, ComputerName nvarchar(40), 
LineNumber int, PhoneNumber nvarchar(16), UserId int null, CallStatus int 
)

Declare @LN int
Declare @DI int
WHILE EXISTS(SELECT * FROM #TT)
Begin
    Select Top 1 @LN = LineNumber, @DI = DeviceId From #TT

INSERT INTO #RESULTS (Id, DeviceId, DeviceType, Port, LineCount, ComputerName, LineNumber, PhoneNumber, UserId, CallStatus)
SELECT TOP (@recordsCount) ipc.Id, DeviceId, DeviceType, Port, LineCount, ComputerName, LineNumber, PhoneNumber, UserId, CallStatus 
FROM dbo.InboundPhoneCalls AS ipc LEFT OUTER JOIN dbo.CallerIdDevices AS cid ON ipc.DeviceId = cid.Id
WHERE LineNumber = @LN AND DeviceId = @DI
ORDER BY ipc.Id DESC
    

    Delete #TT Where LineNumber = @LN AND DeviceId = @DI
End

SELECT * FROM #RESULTS

DROP TABLE #TT
DROP TABLE #RESULTS
";

        public static List<CallerIdInfo> GetPhoneCalls(int userId, int extraCount)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    List<CallerIdInfo> ret = new List<CallerIdInfo>();

                    SqlCommand cmd = conn.GetCommand(GET_UNACCEPTED_PHONE_CALLS);
                    cmd.Parameters.AddWithValue("@userId", userId);
                    cmd.Parameters.AddWithValue("@recordsCount", extraCount);

                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        // Column 6 of this query is LineNumber; the value is passed to
                        // CreateCallerID in the line-number position.
                        int lineCount = Convert.ToInt32(dr[6]);
                        // Calls whose device row is missing get device id -1 and the fallback
                        // device values below.
                        int deviceId = (dr[1] == DBNull.Value) ? -1 : Convert.ToInt32(dr[1]);

                        CallStatus status = (CallStatus)Convert.ToInt32(dr[9]);
                        int? userIdCall = (dr[8] == DBNull.Value) ? (int?)null : Convert.ToInt32(dr[8]);

                        CallerIdInfo cl = CallerIdInfo.CreateCallerID(
                                Convert.ToInt32(dr[0]),
                                new DeviceInfo(
                                    deviceId,
                                    (DeviceType)((dr[2] == DBNull.Value) ? (int)DeviceType.Wireless : Convert.ToInt32(dr[2])),
                                    (dr[3] == DBNull.Value) ? "VOIP" : Convert.ToString(dr[3]),
                                    (dr[4] == DBNull.Value) ? 1000 : Convert.ToInt32(dr[4]),
                                    (dr[5] == DBNull.Value) ? "N/A" : Convert.ToString(dr[5])),
                                    lineCount,
                                    Convert.ToString(dr[7]),
                                    userIdCall);

                        cl.Status = status;

                        ret.Add(cl);
                    }

                    return ret;
                }
            }
        }

        /// <summary>
        /// Returns at most 2 calls per line and device, whatever count is passed. Rows come back as
        /// inserted into #RESULTS, newest first within each pair.
        /// </summary>
        public static List<CallerIdInfo> GetPhoneCalls(int count)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    List<CallerIdInfo> ret = new List<CallerIdInfo>();

                    SqlCommand cmd = conn.GetCommand(GET_PHONE_CALLS);
                    cmd.Parameters.AddWithValue("@recordsCount", count);

                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        int lineNumber = Convert.ToInt32(dr[6]);
                        int deviceId = (dr[1] == DBNull.Value) ? -1 : Convert.ToInt32(dr[1]);

                        // Linear scan over the list for every row, so the cost grows with the
                        // square of the result size.
                        if (ret.Count(x => (x.LineNumber == lineNumber && x.Device.Id == deviceId)) < 2)
                        {
                            int id = Convert.ToInt32(dr[0]);
                            DeviceInfo deviceInfo = new DeviceInfo(
                                                deviceId,
                                                (DeviceType)((dr[2] == DBNull.Value) ? (int)DeviceType.Wireless : Convert.ToInt32(dr[2])),
                                                (dr[3] == DBNull.Value) ? "VOIP" : Convert.ToString(dr[3]),
                                                (dr[4] == DBNull.Value) ? 1000 : Convert.ToInt32(dr[4]),
                                                (dr[5] == DBNull.Value) ? "N/A" : Convert.ToString(dr[5]));

                            string phone = Convert.ToString(dr[7]);
                            int? userIdOperator = (dr[8] == DBNull.Value) ? (int?)null : Convert.ToInt32(dr[8]);

                            CallerIdInfo info = CallerIdInfo.CreateCallerID(id, deviceInfo, lineNumber, phone, userIdOperator);
                            info.Status = (CallStatus)Convert.ToInt32(dr[9]);

                            ret.Add(info);
                        }
                    }

                    return ret;
                }
            }
        }

        /// <summary>
        /// Column order differs from GET_PHONE_CALLS, so the reader indexes here follow
        /// GET_100_PHONE_CALLS.
        /// </summary>
        public static List<CallerIdInfo> Get100PhoneCalls()
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    List<CallerIdInfo> ret = new List<CallerIdInfo>();

                    SqlCommand cmd = conn.GetCommand(GET_100_PHONE_CALLS);

                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        int lineNumber = Convert.ToInt32(dr[2]);
                        int deviceId = (dr[1] == DBNull.Value) ? -1 : Convert.ToInt32(dr[1]);

                        // At most 2 calls are kept per line and device pair.
                        if (ret.Count(x => (x.LineNumber == lineNumber && x.Device.Id == deviceId)) < 2)
                        {
                            int id = Convert.ToInt32(dr[0]);
                            DeviceInfo deviceInfo = new DeviceInfo(
                                                deviceId,
                                                (DeviceType)((dr[5] == DBNull.Value) ? (int)DeviceType.Wireless : Convert.ToInt32(dr[5])),
                                                (dr[6] == DBNull.Value) ? "VOIP" : Convert.ToString(dr[6]),
                                                (dr[7] == DBNull.Value) ? 1000 : Convert.ToInt32(dr[7]),
                                                (dr[8] == DBNull.Value) ? "N/A" : Convert.ToString(dr[8]));

                            string phone = Convert.ToString(dr[3]);
                            int? userId = (dr[9] == DBNull.Value) ? (int?)null : Convert.ToInt32(dr[9]);

                            CallerIdInfo info = CallerIdInfo.CreateCallerID(id, deviceInfo, lineNumber, phone, userId);
                            info.Status = (CallStatus)Convert.ToInt32(dr[4]);

                            ret.Add(info);
                        }
                    }

                    return ret;
                }
            }
        }

        /// <summary>
        /// A null CallDurationSeconds would throw in Convert.ToInt32, because that column has no
        /// DBNull check here.
        /// </summary>
        public static List<Call> GetAllPhoneCallsBetween(DateTime start, DateTime end)
        {
            lock (_threadSafetyLock)
            {
                using (Connection conn = new Connection())
                {
                    List<Call> ret = new List<Call>();

                    SqlCommand cmd = conn.GetCommand(GET_ALL_PHONE_CALLS_BETWEEN_DATES);

                    cmd.Parameters.AddWithValue("@startDate", start);
                    cmd.Parameters.AddWithValue("@endDate", end);

                    SqlDataReader dr = cmd.ExecuteReader();

                    while (dr.Read())
                    {
                        Call c = new Call() { Id = Convert.ToInt32(dr[0]) };

                        c.DeviceInfo = new DeviceInfo(
                                            (dr[1] == DBNull.Value) ? -1 : Convert.ToInt32(dr[1]),
                                            (DeviceType)((dr[6] == DBNull.Value) ? (int)DeviceType.Wireless : Convert.ToInt32(dr[6])),
                                            (dr[7] == DBNull.Value) ? "VoIP" : Convert.ToString(dr[7]),
                                            (dr[8] == DBNull.Value) ? 1000 : Convert.ToInt32(dr[8]),
                                            (dr[9] == DBNull.Value) ? "N/A" : Convert.ToString(dr[9]));

                        c.LineNumber = Convert.ToInt32(dr[2]);
                        c.PhoneNumber = Convert.ToString(dr[3]);
                        c.DateTime = Convert.ToDateTime(dr[4]);
                        c.Status = (CallStatus)Convert.ToInt32(dr[5]);
                        c.Duration = TimeSpan.FromSeconds(Convert.ToInt32(dr[10]));

                        c.UserId = (dr[11] == DBNull.Value) ? (int?)null : Convert.ToInt32(dr[11]);

                        c.UserName = (dr[12] == DBNull.Value) ? "---" : Convert.ToString(dr[12]);
                        // CustomerCode is already '0' when no member matches; this check covers a
                        // null that reaches the reader anyway.
                        c.CustomerCode = (dr[13] == DBNull.Value) ? 0 : Convert.ToInt32(dr[13]);
                        c.CustomerName = (dr[14] == DBNull.Value) ? "-" : Convert.ToString(dr[14]);

                        ret.Add(c);
                    }

                    return ret;
                }
            }
        }
    }
}
