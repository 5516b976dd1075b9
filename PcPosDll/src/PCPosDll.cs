/*
 * Drives a payment terminal attached to the PC through P3500, and finds such terminals on the
 * network by listening for UDP datagrams. PcPosCommand expects ConnectToPos first, to obtain a
 * stream. One of RequestTransaction, RequestCardInfo or RequestTransactionV1 then sends an INM
 * frame and a request frame and receives the reply, raising the matching event and disposing the
 * stream on each return path. Failures come back as a status code in the returned tuple and
 * through the events, while thrown exceptions are appended to a log file under the roaming
 * application data folder and rethrown. PcPosDiscovery binds a UdpClient, turns each
 * colon-separated datagram into a PosDevice, and its SearchPcPos variants stop after a timeout,
 * filter and de-duplicate with Utility.Distinct, raise OnSearchPcPos and release the socket.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Globalization;
using System.Reflection;

namespace PcPosDll
{
    /// <summary>
    /// Stateful terminal session: the detail objects and PosSerialNo are read when each request is
    /// built, so set them before calling a request method. The stream returned by ConnectToPos is
    /// disposed by whichever request method consumes it.
    /// </summary>
    public class PcPosCommand : IDisposable
    {
        /// <summary>
        /// Full path of the shared log file; its folder is created in the constructor so
        /// File.AppendText in the catch blocks can open the file.
        /// </summary>
        private readonly string _logPath;
        private bool _disposed;
        public string ComPortName;
        public PcPosConnectionType ConnectionType;
        public string Ip;
        public int Port;
        /// <summary>
        /// Frame builder and transport shared by every call; PosSerialNo is stored here, so all
        /// frames built afterwards carry it.
        /// </summary>
        public PcPosMessage P3500 = new PcPosMessage();
        /// <summary>
        /// Sale input read by RequestTransaction: SerializeRequestData builds the request payload,
        /// DeSerializeResponseData parses the reply, and its Amount is echoed into failure results.
        /// </summary>
        public PcPosPacket SaleDetailes = new PcPosPacket();
        /// <summary>
        /// Request input and reply parser for RequestTransactionV1, which yields a list of
        /// PosLogResult.
        /// </summary>
        public PcPosPacketV1 RequestDetailes = new PcPosPacketV1();
        /// <summary>
        /// Request input and reply parser for RequestCardInfo.
        /// </summary>
        public PcPosCardInfoReqPacket RequestCardInfoDetailes = new PcPosCardInfoReqPacket();
        /// <summary>
        /// Plain delegate fields rather than events, so callers can assign or replace them; each
        /// invocation site checks for null first.
        /// </summary>
        public EventHandler<PosResult> OnTransactionResult;
        public EventHandler<PosLogsResult> OnLogResult;
        public EventHandler<PosCardInfoResult> OnCardInfoResult;
        /// <summary>
        /// Frame version used by DisconnectFromPos and RequestTransaction; the PosSerialNo setter
        /// switches it. RequestCardInfo and RequestTransactionV1 ignore it and always use the V2
        /// version.
        /// </summary>
        public String PcPosMessageVersion = FrameVersion.Sadad;
        public PcPosCommand()
        {
            // Points the app domain's DataDirectory at the roaming application data folder for
            // anything that resolves that placeholder.
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(
                    Environment.SpecialFolder.ApplicationData));
            _logPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Belrotor\PcPos\Log\PcPosDllLog.Dat";


            // Appending "\..\" to the file path names its parent folder, so this checks for and
            // creates the Log directory rather than a directory named after the file.
            if (!Directory.Exists(_logPath + @"\..\"))
            { Directory.CreateDirectory(_logPath + @"\..\"); }
        }

        /// <summary>
        /// Chooses which event ConnectToPos raises when the connection fails: OnTransactionResult
        /// or OnLogResult.
        /// </summary>
        public enum PosEvents { Transactions, LastTransaction, }
        /// <summary>
        /// Pass-through to P3500.PosSerialNo that also selects the frame version.
        /// </summary>
        public string PosSerialNo
        {
            get { return P3500.PosSerialNo; }
            set
            {
                // A non-empty serial number switches to the encryption frame version, and an empty
                // one restores the default. A null value is not equal to "" and so takes the first
                // branch.
                if (value != "")
                {
                    P3500.PosSerialNo = value;
                    PcPosMessageVersion = FrameVersion.SadadEncryption;
                }
                else
                {
                    PcPosMessageVersion = FrameVersion.Sadad;
                    P3500.PosSerialNo = "";
                }
            }
        }

        /// <summary>
        /// Opens the link by COM port or IP endpoint, depending on pConnectionType. On success the
        /// tuple carries the open stream and a null PosResult. On failure the stream is disposed
        /// and returned as null, the chosen event is raised, and a PosResult is returned only for
        /// PosEvents.Transactions.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, Stream, PosResult>> ConnectToPos(string pComPortName,
            IPEndPoint pEndPoint, int[] pTimeout, JobCancellationTokenSource pCancel,
            PcPosConnectionType pConnectionType, PosEvents pEvent)
        {
            return Job.Run<Tuple<FrameExchangeResponse, Stream, PosResult>>(() =>
            {
                try
                {
                    // Date and time stamps in the failure result are formatted with this culture.
                    var ci = new CultureInfo("fa-Ir");
                    PosResult transactionResult = null;
                    var connect = P3500.Connect(
                        pComPortName, pEndPoint, pTimeout, pCancel, pConnectionType);
                    // Blocks the job's thread so the connect outcome can be read synchronously
                    // from Result.
                    connect.Wait();

                    if (connect.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        switch (pEvent)
                        {
                            case PosEvents.Transactions:
                                // Synthesizes a failure result: the numeric status code goes into
                                // both PcPosStatusCode and ResponseCode, and Amount echoes the
                                // requested sale amount so the handler can match it.
                                transactionResult = new PosResult
                                {
                                    Amount = SaleDetailes.Amount,
                                    ApprovalCode = "",
                                    CardNo = "",
                                    Merchant = "",
                                    PcPosStatusCode = (int)connect.Result.Item1,
                                    ResponseCode = ((int)connect.Result.Item1).ToString(),
                                    OptionalField = "",
                                    TransactionDate = DateTime.Now.ToString("yyyy/MM/dd", ci),
                                    TransactionTime = DateTime.Now.ToString("HH:mm:ss", ci)
                                };

                                OnTransactionResult?.Invoke(this, transactionResult);
                                break;
                            case PosEvents.LastTransaction:
                                // For a log request, failure is reported as an empty log list that
                                // carries only the status code.
                                var posLogsResult = new PosLogsResult(new List<PosLogResult>())
                                {
                                    PcPosStatusCode = (int)connect.Result.Item1
                                };
                                OnLogResult?.Invoke(this, posLogsResult);
                                break;
                            default:
                                // Reached only for an enum value outside the declared members; the
                                // catch below logs it and rethrows it.
                                throw new ArgumentOutOfRangeException(nameof(pEvent), pEvent, null);
                        }
                        // Releases any partially opened stream, so a caller only ever receives a
                        // stream together with Success.
                        connect.Result?.Item2?.Dispose();
                        return new Tuple<FrameExchangeResponse, Stream, PosResult>(connect.Result.Item1,
                            null, transactionResult);
                    }

                    return new Tuple<FrameExchangeResponse, Stream, PosResult>(connect.Result.Item1,
                        connect.Result.Item2, null);
                }
                catch (Exception ex)
                {
                    // Writes the exception to the console and the log file, then rethrows so the
                    // returned job ends faulted instead of yielding a value.
                    Console.WriteLine(ex.ToString());
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    throw;
                }
            }, "ConnectToPos", null, null);
        }

        /// <summary>
        /// Sends an EOT frame to close the session. A null stream counts as already disconnected
        /// and returns Success without sending. The stream is left open; the request methods
        /// dispose it after calling this.
        /// </summary>
        public Job<FrameExchangeResponse> DisconnectFromPos(Stream pPcPosStream, int[] pTimeout,
            JobCancellationTokenSource pCancel, PcPosConnectionType pConnectionType)
        {
            return Job.Run<FrameExchangeResponse>(() =>
            {
                try
                {
                    var disconnect = P3500.CreatePcPosFrame(new byte[0], PacketType.Eot, PosSerialNo,PcPosMessageVersion);
                    if (pPcPosStream == null) return FrameExchangeResponse.Success;

                    // The send gets a fresh cancellation source, so a token that cancelled the
                    // preceding request cannot also stop this EOT frame.
                    var job = P3500.Send(pPcPosStream, disconnect, pTimeout,
                        new JobCancellationTokenSource(), pConnectionType, false);

                    job.Wait();

                    return job.Result.Item1;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    throw;
                }
            }, "DisconnectFromPos", null, null);
        }

        /// <summary>
        /// Runs a sale: an INM frame with an empty payload, then the serialized SaleDetailes as a
        /// Request frame, then a receive of the reply. The first failing step raises
        /// OnTransactionResult with a synthesized result, disposes the stream and returns that
        /// step's status. On success the parsed reply is returned with PcPosStatusCode set to the
        /// Success value.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, PosResult>> RequestTransaction(Stream pPcPosStream,
            int[] pTimeout, JobCancellationTokenSource pCancel, PcPosConnectionType pConnectionType)
        {
            return Job.Run<Tuple<FrameExchangeResponse, PosResult>>(() =>
            {
                try
                {
                    // Both sends use this fixed three-value timeout array; the caller's pTimeout
                    // applies only to the Receive.
                    var timeout = new[] { 6000, 6000, 6000 };
                    var inmRequest = P3500.CreatePcPosFrame(new byte[0], PacketType.Inm, PosSerialNo, PcPosMessageVersion);
                    var job = P3500.Send(pPcPosStream, inmRequest, timeout, pCancel, pConnectionType, true);
                    PosResult completionTransaction;
                    job.Wait();
                    // If the terminal does not take the INM frame, the request frame is never
                    // sent. The result goes to the handler, but the tuple carries null.
                    if (job.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        completionTransaction = new PosResult
                        {
                            Amount = SaleDetailes.Amount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = (int)job.Result.Item1,
                            ResponseCode = ((int)job.Result.Item1).ToString(),
                            OptionalField = "",
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime(),
                        };
                        OnTransactionResult?.Invoke(this, completionTransaction);
                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, PosResult>(job.Result.Item1, null);
                    }

                    // Payload comes from SaleDetailes as it stands at this moment, so changes made
                    // after the call has started can still reach the terminal.
                    var transactionRequestData = SaleDetailes.SerializeRequestData();
                    var requestPacket = P3500.CreatePcPosFrame(transactionRequestData, PacketType.Request, PosSerialNo, PcPosMessageVersion);
                    var requestJob = P3500.Send(pPcPosStream, requestPacket, timeout, pCancel, pConnectionType, true);
                    requestJob.Wait();
                    
                    if (requestJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        // Unlike the other failure results, ResponseCode and OptionalField are not
                        // assigned here.
                        completionTransaction = new PosResult
                        {
                            Amount = SaleDetailes.Amount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = (int)requestJob.Result.Item1,
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime(),
                        };
                        OnTransactionResult?.Invoke(this, completionTransaction);

                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, PosResult>(requestJob.Result.Item1, null);
                    }
                    
                    // Waits for the terminal's reply frame using the caller's timeouts and
                    // cancellation token.
                    var ackJob = P3500.Receive(pPcPosStream, pTimeout, pCancel, pConnectionType);

                    ackJob.Wait();
                    if (ackJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        completionTransaction = new PosResult
                        {
                            Amount = SaleDetailes.Amount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = (int)ackJob.Result.Item1,
                            ResponseCode = ((int)ackJob.Result.Item1).ToString(),
                            OptionalField = "",
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime(),
                        };

                        // On receive failure the result is also returned in the tuple. If the
                        // client cancelled, an EOT is sent before disposal, but only when a
                        // handler is subscribed.
                        if (OnTransactionResult != null)
                        {
                            OnTransactionResult(this, completionTransaction);
                            if (ackJob.Result.Item1 == FrameExchangeResponse.CanceledByClient)
                            {
                                DisconnectFromPos(pPcPosStream,pTimeout, new JobCancellationTokenSource(), pConnectionType)
                                    .Wait();
                            }
                        }

                        pPcPosStream.Dispose();

                        return new Tuple<FrameExchangeResponse, PosResult>(ackJob.Result.Item1, completionTransaction);
                    }

                    // Item2 holds the reply payload; after parsing, the status code is overwritten
                    // with the receive status, which is Success here.
                    completionTransaction = SaleDetailes.DeSerializeResponseData(ackJob.Result.Item2);
                    completionTransaction.PcPosStatusCode = (int)ackJob.Result.Item1;
                    if (OnTransactionResult != null)
                    {
                        OnTransactionResult(this, completionTransaction);
                    }

                    pPcPosStream.Dispose();

                    return new Tuple<FrameExchangeResponse, PosResult>(ackJob.Result.Item1, completionTransaction);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    throw;
                }
            }, "RequestTransaction", null, null);
        }

        /// <summary>
        /// Same three-step exchange as RequestTransaction, but it serializes
        /// RequestCardInfoDetailes, always uses the V2 frame version, and reports through
        /// OnCardInfoResult. Failure results carry an empty CardInfo and no status code, so the
        /// status is available only in the tuple.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, PosCardInfoResult>> RequestCardInfo(Stream pPcPosStream,
            int[] pTimeout, JobCancellationTokenSource pCancel, PcPosConnectionType pConnectionType)
        {
            return Job.Run<Tuple<FrameExchangeResponse, PosCardInfoResult>>(() =>
            {
                try
                {
                    var timeout = new[] { 6000, 6000, 6000 };
                    var inmRequest = P3500.CreatePcPosFrame(new byte[0], PacketType.Inm, PosSerialNo, FrameVersion.SadadV2);
                    var job = P3500.Send(pPcPosStream, inmRequest, timeout, pCancel, pConnectionType, true);
                    PosCardInfoResult inmResult;
                    job.Wait();
                    // An INM or request failure returns a null result in the tuple, although the
                    // handler still receives the empty result.
                    if (job.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        inmResult = new PosCardInfoResult { CardInfo = "" };
                        OnCardInfoResult?.Invoke(this, inmResult);
                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, PosCardInfoResult>(job.Result.Item1, null);
                    }

                    var cardInfoRequestData = RequestCardInfoDetailes.SerializeRequestData();
                    var requestPacket = P3500.CreatePcPosFrame(cardInfoRequestData, PacketType.Request, PosSerialNo, FrameVersion.SadadV2);
                    var requestJob = P3500.Send(pPcPosStream, requestPacket, timeout, pCancel, pConnectionType, true);
                    requestJob.Wait();

                    if (requestJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        inmResult = new PosCardInfoResult { CardInfo = "" };
                        OnCardInfoResult?.Invoke(this, inmResult);
                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, PosCardInfoResult>(requestJob.Result.Item1, null);
                    }
                    
                    var ackJob = P3500.Receive(pPcPosStream, pTimeout, pCancel, pConnectionType);

                    ackJob.Wait();
                    // A receive failure returns the empty result itself rather than null; on
                    // client cancellation an EOT is sent first, when a handler is subscribed.
                    if (ackJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        inmResult = new PosCardInfoResult { CardInfo = "" };

                        if (OnCardInfoResult != null)
                        {
                            OnCardInfoResult(this, inmResult);
                            if (ackJob.Result.Item1 == FrameExchangeResponse.CanceledByClient)
                            {
                                DisconnectFromPos(pPcPosStream,pTimeout, new JobCancellationTokenSource(), pConnectionType)
                                    .Wait();
                            }
                        }

                        pPcPosStream.Dispose();

                        return new Tuple<FrameExchangeResponse, PosCardInfoResult>(ackJob.Result.Item1, inmResult);
                    }

                    // Successful path: the reply bytes become the card info result, stamped with
                    // the receive status.
                    inmResult = RequestCardInfoDetailes.DeSerializeResponseData(ackJob.Result.Item2);
                    inmResult.PcPosStatusCode = (int)ackJob.Result.Item1;
                    if (OnCardInfoResult != null)
                    {
                        OnCardInfoResult(this, inmResult);
                    }

                    pPcPosStream.Dispose();

                    return new Tuple<FrameExchangeResponse, PosCardInfoResult>(ackJob.Result.Item1, inmResult);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    throw;
                }
            }, "RequestTransaction", null, null);
        }

        /// <summary>
        /// Fetches transaction logs with the same INM, request and receive sequence, using
        /// RequestDetailes and the V2 frame version. Each failure raises OnLogResult with an empty
        /// PosLogsResult that carries the status code.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, List<PosLogResult>>> RequestTransactionV1(Stream pPcPosStream,
            int[] pTimeout, JobCancellationTokenSource pCancel, PcPosConnectionType pConnectionType)
        {
            return Job.Run<Tuple<FrameExchangeResponse, List<PosLogResult>>>(() =>
            {
                try
                {
                    var timeout = new[] { 6000, 6000, 6000 };
                    var inmRequest = P3500.CreatePcPosFrame(new byte[0], PacketType.Inm, PosSerialNo, FrameVersion.SadadV2);
                    var job = P3500.Send(pPcPosStream, inmRequest, timeout, pCancel, pConnectionType, true);
                    PosLogsResult result;
                    job.Wait();
                    // INM and request failures put null in the tuple's list slot, while a receive
                    // failure returns the empty list; callers must handle both.
                    if (job.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        var logsResult = new List<PosLogResult>();
                        result = new PosLogsResult(logsResult) { PcPosStatusCode = (int)job.Result.Item1 };
                        OnLogResult?.Invoke(this, result);
                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, List<PosLogResult>>(job.Result.Item1, null);
                    }

                    var inmRequestData = RequestDetailes.SerializeRequestData();
                    var requestPacket = P3500.CreatePcPosFrame(inmRequestData, PacketType.Request, PosSerialNo, FrameVersion.SadadV2);
                    var requestJob = P3500.Send(pPcPosStream, requestPacket, timeout, pCancel, pConnectionType, true);
                    requestJob.Wait();
                    
                    if (requestJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        var logsResult = new List<PosLogResult>();
                        result = new PosLogsResult(logsResult) { PcPosStatusCode = (int)requestJob.Result.Item1 };
                        OnLogResult?.Invoke(this, result);
                        pPcPosStream.Dispose();
                        return new Tuple<FrameExchangeResponse, List<PosLogResult>>(requestJob.Result.Item1, null);
                    }
                    
                    var ackJob = P3500.Receive(pPcPosStream, pTimeout, pCancel, pConnectionType);

                    ackJob.Wait();
                    if (ackJob.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        var logsResult = new List<PosLogResult>();
                        result = new PosLogsResult(logsResult) { PcPosStatusCode = (int)ackJob.Result.Item1 };

                        if (OnLogResult != null)
                        {
                            OnLogResult(this, result);
                            if (ackJob.Result.Item1 == FrameExchangeResponse.CanceledByClient)
                            {
                                // Sends EOT only when the client cancelled and a log handler is
                                // attached, before the stream is disposed.
                                DisconnectFromPos(pPcPosStream,pTimeout, new JobCancellationTokenSource(), pConnectionType)
                                    .Wait();
                            }
                        }

                        pPcPosStream.Dispose();

                        return new Tuple<FrameExchangeResponse, List<PosLogResult>>(ackJob.Result.Item1, logsResult);
                    }

                    // The parsed list is passed both to the handler, wrapped in PosLogsResult, and
                    // to the tuple.
                    var logs = RequestDetailes.DeSerializeResponseData(ackJob.Result.Item2);
                    var passResults = new PosLogsResult(logs) { PcPosStatusCode = (int)ackJob.Result.Item1 };
                    OnLogResult?.Invoke(this, passResults);
                    pPcPosStream.Dispose();
                    return new Tuple<FrameExchangeResponse, List<PosLogResult>>(ackJob.Result.Item1, logs);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    throw;
                }
            }, "RequestTransaction", null, null);
        }


        #region dispose

        /// <summary>
        /// Standard dispose pattern; GC.SuppressFinalize keeps a derived finalizer from running
        /// after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds nothing of its own to release: it only records disposal, so repeat calls return
        /// early. The stream belongs to the request methods, not to this class.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;
        }

        #endregion
    }

    /// <summary>
    /// Collects terminals that announce themselves over UDP. Only one search should run per
    /// instance, because the token source and socket are held in shared fields that every
    /// SearchPcPos call replaces.
    /// </summary>
    public class PcPosDiscovery : IDisposable
    {
        private readonly string _logPath;
        private bool _disposed;
        /// <summary>
        /// Cancellation source for the current search; created by each SearchPcPos variant,
        /// cancelled by AborSearchOperation and disposed by CleanSearchOperation.
        /// </summary>
        private JobCancellationTokenSource _cancelSearch;
        /// <summary>
        /// Listening socket bound by SearchPos and closed by CleanSearchOperation.
        /// </summary>
        private UdpClient _searchClient;

        public PcPosDiscovery()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData));
            _logPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Belrotor\PcPos\Log\PcPosDllLog.Dat";

            if (!Directory.Exists(_logPath + @"\..\"))
            {
                Directory.CreateDirectory(_logPath + @"\..\");
            }
        }

        /// <summary>
        /// Contravariant in T, so a handler written for a broader argument type can be attached.
        /// </summary>
        public delegate void SearchPcPosResult<in T>(object sender, T e);
        public event SearchPcPosResult<IEnumerable<PosDevice>> OnSearchPcPos;

        /// <summary>
        /// Disposes the token source and closes the socket, then nulls both fields so a repeat call
        /// does nothing. Closing the socket frees the port for the next search to bind.
        /// </summary>
        private void CleanSearchOperation()
        {
            if (_cancelSearch != null)
            {
                _cancelSearch.Dispose();
                _cancelSearch = null;
            }

            if (_searchClient != null)
            {
                _searchClient.Close();
                _searchClient = null;
            }
        }

        /// <summary>
        /// Cancels the running search; when no search has been started, the null-conditional call
        /// does nothing.
        /// </summary>
        public void AborSearchOperation()
        {
            _cancelSearch?.Cancel();
        }

        /// <summary>
        /// Binds to the given port on all local addresses and loops, adding one PosDevice per
        /// datagram to the caller's list, until the wait is cancelled or an exception occurs. Both
        /// ways out return a snapshot array of what has been collected.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPos(
            int port, List<PosDevice> searchResult, JobCancellationTokenSource cancelSearch)
        {
            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                try
                {
                var temp = new PosDevice();
                _searchClient = new UdpClient(new IPEndPoint(IPAddress.Any, port));

                while (true)
                {
                    var remoteEp = new IPEndPoint(IPAddress.Any, port);

                    // Each blocking Receive runs in its own job so the wait below can observe
                    // cancellation while Receive is still blocked.
                    var job = Job.Run<byte[]>(() => _searchClient.Receive(ref remoteEp), "searchClient.Receive", cancelSearch, null);

                    // A false return means cancellation ended the wait, which is the normal way
                    // out of the loop.
                    if (!job.Wait(cancelSearch)) break;

                    // A datagram is read as UTF-8 text with fields separated by colons, so "a:b:c"
                    // gives the three values a, b and c.
                    var search = Encoding.UTF8.GetString(job.Result ?? new byte[] { }).Split(':').GetEnumerator();

                    // Fields are assigned to PosDevice's properties one by one, in the order
                    // reflection returns them, and stop when either runs out. Each property must
                    // accept a string, since SetValue is handed the split text.
                    foreach (var p in temp.GetType().GetProperties())
                    {
                        if (!search.MoveNext()) break;

                        p.SetValue(temp, search.Current ?? "127.0.0.1", null);
                    }


                    // A new copy is added, so later datagrams written into temp do not change
                    // entries already in the list.
                    searchResult.Add(new PosDevice
                    {
                        Header = temp.Header,
                        IpAdress = temp.IpAdress,
                        MerchantId = temp.MerchantId,
                        MerchantName = temp.MerchantName,
                        Port = temp.Port,
                        TerminalId = temp.TerminalId
                    });
                }

                return searchResult.ToArray();
            }
            catch (Exception ex)
            {
                // Any error, including one raised when the socket is closed, ends the search
                // quietly: it is logged, and the partial list is returned instead of a faulted
                // job.
                using (var fileStream = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                }
                return searchResult.ToArray();
            }
            }, "SearchPos", null, null);
        }

        /// <summary>
        /// SearchPos normally runs until cancelled, so the wait bounded by timeOut decides how long
        /// the listener collects. The handler and the caller both receive the de-duplicated
        /// snapshot, and then the socket and token are released.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPcPos(int port, int timeOut)
        {
            _cancelSearch = new JobCancellationTokenSource();

            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                var result = new List<PosDevice>();

                try
                {
                    SearchPos(port, result, _cancelSearch).Wait(timeOut);

                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(result));
                    CleanSearchOperation();
                    return Utility.Distinct<PosDevice>(result);
                }
                catch (Exception ex)
                {
                    // On failure the listener is stopped explicitly before partial results are
                    // reported.
                    _cancelSearch.Cancel();

                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(result));
                    CleanSearchOperation();
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    return Utility.Distinct<PosDevice>(result);
                }
            }, "SearchPcPos", null, null);
        }

        /// <summary>
        /// Same search filtered by exact, case-sensitive MerchantName equality. The name is
        /// converted first so that its ASCII digits match the digit characters the devices send.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPcPosByMerchantName(int port, int timeOut, string merchantName)
        {
            // Conversion runs before the job starts, so a null name throws to the caller directly.
            var convertedMerchantName = this.ConvertEnToFaString(merchantName);
            _cancelSearch = new JobCancellationTokenSource();

            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                var result = new List<PosDevice>();
                List<PosDevice> searchResult;
                try
                {
                    SearchPos(port, result, _cancelSearch).Wait(timeOut);
                    
                    searchResult = result.FindAll(devices => devices.MerchantName.Equals(convertedMerchantName));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    return Utility.Distinct<PosDevice>(searchResult);
                }
                catch (Exception ex)
                {
                    searchResult = result.FindAll(devices => devices.MerchantName.Equals(convertedMerchantName));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    return Utility.Distinct<PosDevice>(searchResult);
                }
            }, "SearchPcPosByMerchantName", null, null);
        }

        /// <summary>
        /// Replaces each ASCII digit with the character at the same index in faChars; all other
        /// characters pass through. Convert.ToInt32('7') is 55, and 55 - 48 = 7, so "ab7" becomes
        /// "ab" followed by faChars[7].
        /// </summary>
        private string ConvertEnToFaString(string merchantName)
        {
            var faChars = new char[] { '۰', '۱', '۲', '۳', '۴', '۵', '۶', '۷', '۸', '۹' };
            var engChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            string convertedMerchantName = merchantName;

            foreach (var engChar in engChars)
            {
                convertedMerchantName = convertedMerchantName.Replace(engChar, faChars[Convert.ToInt32(engChar) - 48]);
            }

            return convertedMerchantName;
        }

        /// <summary>
        /// Keeps devices whose IpAdress string equals ip exactly, so no address normalization takes
        /// place. Only OperationCanceledException is handled here; any other exception propagates
        /// out of the job.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPcPosByIp(int port, int timeOut, String ip)
        {
            _cancelSearch = new JobCancellationTokenSource();

            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                var result = new List<PosDevice>();
                List<PosDevice> searchResult;
                try
                {
                    SearchPos(port, result, _cancelSearch).Wait(timeOut);

                    searchResult = result.FindAll(devices => devices.IpAdress.Equals(ip));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    return (Utility.Distinct<PosDevice>(searchResult));
                }
                catch (OperationCanceledException ex)
                {
                    searchResult = result.FindAll(devices => devices.IpAdress.Equals(ip));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    return (Utility.Distinct<PosDevice>(searchResult));
                }
            }, "SearchPcPosByIp", null, null);
        }

        /// <summary>
        /// Keeps devices whose TerminalId equals terminalId exactly. As in the IP search, only
        /// OperationCanceledException is caught.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPcPosByTerminalId(int port, int timeOut, String terminalId)
        {
            _cancelSearch = new JobCancellationTokenSource();

            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                var result = new List<PosDevice>();
                List<PosDevice> searchResult;
                try
                {
                    SearchPos(port, result, _cancelSearch).Wait(timeOut);

                    searchResult = result.FindAll(devices => devices.TerminalId.Equals(terminalId));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    return (Utility.Distinct<PosDevice>(searchResult));
                }
                catch (OperationCanceledException ex)
                {
                    searchResult = result.FindAll(devices => devices.TerminalId.Equals(terminalId));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(searchResult));
                    CleanSearchOperation();
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    return (Utility.Distinct<PosDevice>(searchResult));
                }
            }, "SearchPcPosByTerminalId", null, null);
        }

        /// <summary>
        /// Keeps devices whose MerchantId equals merchantId exactly, with the same wait, report and
        /// cleanup sequence as the other filtered searches.
        /// </summary>
        public Job<IEnumerable<PosDevice>> SearchPcPosByMerchantId(int port, int timeOut, String merchantId)
        {
            _cancelSearch = new JobCancellationTokenSource();

            return Job.Run<IEnumerable<PosDevice>>(() =>
            {
                var result = new List<PosDevice>();
                List<PosDevice> serachResult;
                try
                {
                    SearchPos(port, result, _cancelSearch).Wait(timeOut);

                    serachResult = result.FindAll(devices => devices.MerchantId.Equals(merchantId));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(serachResult));
                    CleanSearchOperation();
                    return (Utility.Distinct<PosDevice>(serachResult));
                }
                catch (OperationCanceledException ex)
                {
                    serachResult = result.FindAll(devices => devices.MerchantId.Equals(merchantId));
                    OnSearchPcPos?.Invoke(this, Utility.Distinct<PosDevice>(serachResult));
                    CleanSearchOperation();
                    using (var fileStream = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(("Exception Message : " + ex.Message + "\r" + ex.StackTrace), fileStream);
                    }

                    return (Utility.Distinct<PosDevice>(serachResult));
                }
            }, "SearchPcPosByMerchant", null, null);
        }

        #region dispose

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only marks the instance as disposed; the socket and token source are released by
        /// CleanSearchOperation at the end of each search.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            _disposed = true;
        }

        #endregion
    }
}
