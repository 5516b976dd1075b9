/*
 * Builds and parses the framed messages exchanged with a POS terminal, and moves them over a TCP
 * or serial stream with a set wait for each attempt. Connect opens the link and returns a Stream.
 * Send writes a frame that is already built and can wait for an Ack frame in reply. Receive reads
 * frames, answering a Response with an Ack and anything else with a Nack. CreatePcPosFrame wraps a
 * payload as Stx, an ASCII length field, an ASCII version, a type byte, the payload, Etx and an
 * LRC byte, and CheckPcPosFrame undoes that wrapping. Each Timeout array sets both how many
 * attempts are made and how long each one waits.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace PcPosDll
{
    public class PcPosMessage : IDisposable
    {
        #region Private

        /// <summary>
        /// Holds the TcpClient from the latest LAN attempt in Connect; the Stream that Connect
        /// returns comes from this client.
        /// </summary>
        private TcpClient Connection;

        private bool disposed = false;

        /// <summary>
        /// Replaced with a new SerialPort on every serial attempt in Connect, so after a retry it
        /// refers only to the last port that was opened.
        /// </summary>
        public SerialPort SerialComm { get; set; }

        //? Property for HandShake
        public bool IsHnadShakeOn { get; set; }

        /// <summary>
        /// Serial number used when Receive builds its Ack and Nack frames. With the SadadEncryption
        /// version it must be at least 16 ASCII characters, because the key derivation in
        /// CreatePcPosFrame indexes bytes 0 to 15.
        /// </summary>
        public string PosSerialNo;

        /// <summary>
        /// Frame version that Receive uses for the Ack and Nack frames it sends back.
        /// </summary>
        public string PcPosMessageVersion = FrameVersion.Sadad; //? By default Message version

        #endregion
        
        #region Pos_Pc Frame
        /// <summary>
        /// Checks a raw buffer against the layout that CreatePcPosFrame writes and returns (error,
        /// packet type, payload). A buffer that is too short for the declared length makes GetRange
        /// throw instead of returning an error. Every error result carries PacketType.Unkonwn and
        /// an empty array.
        /// </summary>
        private Tuple<PacketError, PacketType, byte[]> CheckPcPosFrame(byte[] InBuffer)
        {
            try
            {

                int PduLen = 0;

                List<byte> Frame = new List<byte>();

                // The frame is whatever Utility.SkipWhile gives back for a predicate that holds
                // until an Stx byte. All later offsets are measured from the start of this list,
                // so index FramePduLen.Header is the first byte after the header.
                var list = Utility.SkipWhile<byte>(InBuffer, value => value != (byte)PacketType.Stx);

                Frame.AddRange(list);

                // An empty result means no usable start was found, and this is reported as a sync
                // error rather than a length error.
                if (Frame.Count == 0)
                {
                    return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSyncError, PacketType.Unkonwn, new byte[0]);
                }

                // The length field is parsed as ASCII decimal. int.TryParse accepts leading
                // whitespace, so the space padding added by CreatePcPosFrame parses cleanly. A
                // field that is not a number falls through to MsgLenError at the end.
                if (int.TryParse(Encoding.ASCII.GetString(Frame.GetRange(FramePduLen.Header, FramePduLen.Length).ToArray()), out PduLen))
                {

                    // The declared length counts everything after the length field up to and
                    // including the LRC. Stepping back over the LRC and footer widths from that
                    // end should therefore land on the Etx byte.
                    if (!Frame.GetRange(FramePduLen.Header + FramePduLen.Length + PduLen - FramePduLen.Footer - FramePduLen.Lrc, FramePduLen.Footer).ToArray().GetValue(0).Equals((byte)PacketType.Etx))
                    {
                        return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgFooterError, PacketType.Unkonwn, new byte[0]);
                    }


                    // Recomputes the LRC over the bytes from the length field through the end of
                    // the payload, leaving out Etx. It then compares the result with the byte
                    // stored after Etx, which is the same range CreatePcPosFrame feeds to CalLrc.
                    if (!Frame.GetRange(FramePduLen.Header + FramePduLen.Length + PduLen - FramePduLen.Footer, FramePduLen.Lrc).ToArray().GetValue(0).Equals(CalLrc(Frame.GetRange(FramePduLen.Header, PduLen + FramePduLen.Length - FramePduLen.Lrc - FramePduLen.Footer).ToArray())))
                    {
                        return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgLrcError, PacketType.Unkonwn, new byte[0]);
                    }

                    List<byte> VersionRec = Frame.GetRange(FramePduLen.Header + FramePduLen.Length, FramePduLen.Version);

                    // Side effect: receiving any frame whose version text is not Khadamat turns
                    // IsHnadShakeOn on for this instance.
                    if (!Encoding.ASCII.GetString(VersionRec.ToArray()).Equals(FrameVersion.Khadamat))
                    {
                        IsHnadShakeOn = true;
                    }
                    else if (!Encoding.ASCII.GetString(VersionRec.ToArray()).Equals(FrameVersion.Khadamat))
                    {
                        IsHnadShakeOn = false;
                    }

                    List<byte> PacketTypeRec = Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version, FramePduLen.PacketType);

                    // The payload runs from just after the type byte up to, but not including,
                    // Etx.
                    byte[] Data = Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray();

                    // Each known type byte returns MsgSuccessError (the success code) together
                    // with that type and the payload slice.
                    switch ((byte)PacketTypeRec.ToArray().GetValue(0))
                    {
                        case (byte)PacketType.Ack:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Ack, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Nack:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Nack, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Etx:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Etx, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Stx:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Stx, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Inm:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Inm, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Request:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Request, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Response:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Response, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.Lrc - FramePduLen.Footer - FramePduLen.Version - FramePduLen.PacketType).ToArray());

                        case (byte)PacketType.Eot:

                            return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSuccessError, PacketType.Eot, Frame.GetRange(FramePduLen.Header + FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType, PduLen - FramePduLen.PacketType - FramePduLen.Version).ToArray());

                    }

                    // A frame that passes every check but has a type byte not listed above is
                    // reported as a sync error.
                    return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgSyncError, PacketType.Unkonwn, new byte[0]);
                }

                // Reached only when the length field is not a valid integer.
                return new Tuple<PacketError, PacketType, byte[]>(PacketError.MsgLenError, PacketType.Unkonwn, new byte[0]);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Computes the checksum as the XOR of every byte, then XORs the result with 3. For
        /// example, {0x10, 0x22} gives 0x32, and 0x32 ^ 3 is 0x31. An empty buffer yields 3.
        /// </summary>
        private byte CalLrc(byte[] Buffer)
        {
            try
            {
                int Len = Buffer.Length;
                int LRC = 0;
                for (int i = 0; i < Len; i++)
                {
                    LRC = (byte)(LRC ^ (byte)(Buffer.GetValue(i)));
                }

                LRC = (byte)(LRC ^ 3);
                return (byte)(LRC & 0xFF);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a complete outgoing frame for the given payload and type. The version string
        /// chooses the branch, and any version it does not recognise produces an empty array.
        /// SerialNo is read only by the encrypted branch.
        /// </summary>
        public byte[] CreatePcPosFrame(byte[] inBuffer, PacketType type, string SerialNo, string version = FrameVersion.Sadad)
        {
            try
            {
                byte[] encrtptionKey = new byte[16];
                List<byte> InputMessage = new List<byte>();
                byte[] key = new byte[16] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                List<byte> Frame = new List<byte>();

                // In the encrypted branch, the frame body is a 3DES encryption of a 3-digit
                // length, the payload and the payload's own LRC. The outer frame then carries the
                // ciphertext in place of the plain payload.
                if (version.Equals(FrameVersion.SadadEncryption))
                {
                    byte[] SerialNumber = Encoding.ASCII.GetBytes(SerialNo);
                    // The "000" format zero-pads to three digits. For example, a 7-byte payload
                    // gives "007". Payloads longer than 999 bytes produce more digits, which
                    // changes the size of this inner header.
                    InputMessage.AddRange(Encoding.ASCII.GetBytes(inBuffer.Length.ToString("000")));
                    InputMessage.AddRange(inBuffer);
                    InputMessage.Add(CalLrc(inBuffer));


                    // The 16-byte key is derived byte by byte by multiplying the fixed key with
                    // the ASCII bytes of the serial number; each product is truncated to a byte.
                    for (int i = 0; i < 16; i++)
                    {
                        encrtptionKey[i] = (byte)(key[i] * SerialNumber[i]);
                    }
                    // ECB mode with zero padding makes the ciphertext a multiple of 8 bytes. This
                    // length, not the plain payload length, goes into the outer length field.
                    var r = new TripleDESCryptoServiceProvider()
                    {
                        Key = encrtptionKey,
                        Mode = CipherMode.ECB,
                        Padding = PaddingMode.Zeros
                    };

                    var encryptor = r.CreateEncryptor();

                    byte[] Encrypted = encryptor.TransformFinalBlock(InputMessage.ToArray(), 0, InputMessage.ToArray().Length);

                    Frame.Add((byte)PacketType.Stx);
                    // The declared length is the sum of the version width, the LRC width, twice
                    // the footer width and the body length. It is written in decimal and
                    // left-padded with spaces to FramePduLen.Length characters, which is the value
                    // CheckPcPosFrame reads back as PduLen.
                    Frame.AddRange(Encoding.ASCII.GetBytes((FramePduLen.Version + FramePduLen.Lrc + FramePduLen.Footer + FramePduLen.Footer + Encrypted.Length).ToString().PadLeft(FramePduLen.Length, ' ')));
                    Frame.AddRange(Encoding.ASCII.GetBytes(version));
                    Frame.Add((byte)type);
                    Frame.AddRange(Encrypted);
                    Frame.Add((byte)PacketType.Etx);
                    // The LRC covers the bytes from the length field through the end of the body,
                    // leaving out Stx and Etx. It is appended last, after Etx.
                    Frame.Add(CalLrc(Frame.GetRange(FramePduLen.Header, FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType + Encrypted.Length).ToArray()));
                    return Frame.ToArray();
                }
                else if (version.Equals(FrameVersion.Sadad))
                {
                    // Plain branch: the same layout as above, with the payload placed unencrypted
                    // between the type byte and Etx.
                    Frame.Add((byte)PacketType.Stx);
                    Frame.AddRange(Encoding.ASCII.GetBytes((FramePduLen.Version + FramePduLen.Lrc + FramePduLen.Footer + FramePduLen.Footer + inBuffer.Length).ToString().PadLeft(FramePduLen.Length, ' ')));
                    Frame.AddRange(Encoding.ASCII.GetBytes(version));
                    Frame.Add((byte)type);
                    Frame.AddRange(inBuffer);
                    Frame.Add((byte)PacketType.Etx);
                    Frame.Add(CalLrc(Frame.GetRange(FramePduLen.Header, FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType + inBuffer.Length).ToArray()));
                    return Frame.ToArray();
                }
                else if (version.Equals(FrameVersion.SadadV2))
                {
                    // Same layout as the plain branch, with the SadadV2 version text written into
                    // the frame.
                    Frame.Add((byte)PacketType.Stx);
                    Frame.AddRange(Encoding.ASCII.GetBytes((FramePduLen.Version + FramePduLen.Lrc + FramePduLen.Footer + FramePduLen.Footer + inBuffer.Length).ToString().PadLeft(FramePduLen.Length, ' ')));
                    Frame.AddRange(Encoding.ASCII.GetBytes(FrameVersion.SadadV2));
                    Frame.Add((byte)type);
                    Frame.AddRange(inBuffer);
                    Frame.Add((byte)PacketType.Etx);
                    Frame.Add(CalLrc(Frame.GetRange(FramePduLen.Header, FramePduLen.Length + FramePduLen.Version + FramePduLen.PacketType + inBuffer.Length).ToArray()));
                    return Frame.ToArray();
                }

                // Reached only for an unrecognised version. The list is still empty here, so the
                // caller gets a zero-length frame.
                return Frame.ToArray();

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Connect Send Receive
        /// <summary>
        /// Tries to open either a TCP connection or a serial port, once per entry in Timeout, and
        /// returns the resulting Stream on the first attempt that finishes. Cancellation or a fault
        /// ends the loop at once with CanceledByClient. Running out of entries returns NoResponse
        /// with a null stream.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, Stream>> Connect(string ComPortName, IPEndPoint EndPoint, int[] Timeout, JobCancellationTokenSource Cancel, PcPosConnectionType connectionType)
        {
            return Job.Run(() =>
            {
                try
                {
                    // The number of entries in Timeout is the number of attempts, and each entry
                    // is the wait for that attempt. For example, {3000, 5000} allows two tries,
                    // the second waiting longer.
                    for (int i = 0; i < Timeout.Length; i++)
                    {
                        if (connectionType == PcPosConnectionType.Lan)
                        {
                            // A fresh TcpClient is created on every attempt, so a client that
                            // timed out is not reused.
                            Connection = new TcpClient();

                            Job execute = Job.Run(() =>
                            {
                                Connection.Connect(EndPoint.Address, EndPoint.Port);

                            }, "  Connection.Connect " + i);

                            if (execute.Wait(Timeout[i], Cancel))
                            {
                                // If Wait reports success but the job is not marked completed, the
                                // loop moves on to the next attempt instead of returning a stream.
                                if (!execute.IsCompleted)
                                {
                                    continue;
                                }

                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.Success, Connection.GetStream());

                            }
                            else if (execute.IsCanceled)
                            {
                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.CanceledByClient, null);
                            }
                            else if (execute.IsFaulted)
                            {
                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.CanceledByClient, null);
                            }
                            else if (execute.IsTimeOut)
                            {
                                // After a timeout the client is closed before the next attempt
                                // replaces it. This ends the pending connect on that client.
                                Connection.Close();
                            }
                        }
                        else if (connectionType == PcPosConnectionType.Serial)
                        {
                            Job execute = Job.Run(() =>
                            {

                                // The serial settings are fixed: 115200 baud, 8 data bits, no
                                // parity, one stop bit and no flow control. Only the port name
                                // comes from the caller.
                                SerialComm = new SerialPort();
                                SerialComm.PortName = ComPortName;
                                SerialComm.BaudRate = 115200;
                                SerialComm.Parity = Parity.None;
                                SerialComm.DataBits = 8;
                                SerialComm.StopBits = StopBits.One;
                                SerialComm.Handshake = Handshake.None;
                                SerialComm.Open();

                            }, "connect.serialOpen" + i);

                            if (execute.Wait(Timeout[i], Cancel))
                            {
                                if (!execute.IsCompleted)
                                {
                                    continue;
                                }

                                // The serial link is returned as the port's BaseStream, so Send
                                // and Receive handle both transports through the same Stream type.
                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.Success, SerialComm.BaseStream);
                            }
                            else if (execute.IsCanceled)
                            {
                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.CanceledByClient, null);
                            }
                            else if (execute.IsFaulted)
                            {
                                return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.CanceledByClient, null);
                            }
                            else if (execute.IsTimeOut)
                            {
                            }
                        }
                    }
                    return new Tuple<FrameExchangeResponse, Stream>(FrameExchangeResponse.NoResponse, null);
                }
                catch (Exception)
                {
                    throw;
                }
            }, "Connect");
        }

        /// <summary>
        /// Writes SendBuffer as is and, unless Ack is false, waits for the terminal's reply,
        /// rewriting the same bytes on each retry. An Ack frame gives Success together with the
        /// whole raw receive buffer, not just its payload. An Eot frame gives CanceledByRemote, and
        /// running out of attempts gives MaxRetry.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, byte[]>> Send(Stream stream, byte[] SendBuffer, int[] Timeout, JobCancellationTokenSource Cancel, PcPosConnectionType connectionType, bool Ack = true)
        {
            // One buffer is shared by all attempts. On serial, Utility.ReadDataLine replaces it
            // through its out parameter, and CheckPcPosFrame then parses that buffer.
            byte[] ReceiveBuffer = new byte[1024];


            return Job.Run(() =>
            {
                try
                {
                    for (int i = 0; i < Timeout.Length; i++)
                    {
                        Job write = Job.Run(() =>
                        {
                            stream.Write(SendBuffer, 0, SendBuffer.Length);
                        }, "stream.Write" + i);

                        if (write.Wait(Timeout[i], Cancel))
                        {

                            // With Ack set to false the call returns as soon as the write
                            // finishes, with null data.
                            if (Ack == false)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.Success, null);
                            }
                            else
                            {
                                Job read = Job.Run(() =>
                                {
                                    // On LAN a single Read fills at most 1024 bytes and the count
                                    // is not used. The parser relies on the length field inside
                                    // the frame rather than on how many bytes arrived.
                                    if (connectionType == PcPosConnectionType.Lan)
                                        stream.Read(ReceiveBuffer, 0, ReceiveBuffer.Length);
                                    else if (connectionType == PcPosConnectionType.Serial)
                                    {
                                        Utility.ReadDataLine(stream, out ReceiveBuffer, Cancel);                                        
                                    }
                                }, "stream.Read " + i);


                                if (read.Wait(Timeout[i], Cancel))
                                {
                                    Tuple<PacketError, PacketType, byte[]> response = CheckPcPosFrame(ReceiveBuffer);

                                    if (response.Item1 == PacketError.MsgSuccessError && response.Item2 == PacketType.Ack)
                                    {
                                        return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.Success, ReceiveBuffer);
                                    }
                                    else if (response.Item1 == PacketError.MsgSuccessError && response.Item2 == PacketType.Eot)
                                    {
                                        return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByRemote, ReceiveBuffer);
                                    }
                                    // Any other valid frame, or an invalid one, counts as a failed
                                    // attempt, and the frame is written again on the next pass.
                                    continue;
                                }
                                else if (read.IsCanceled)
                                {
                                    return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, new byte[0]);
                                }
                                else if (read.IsFaulted)
                                {
                                    return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, new byte[0]);
                                }
                                else if (read.IsTimeOut)
                                {
                                    // A read that times out also moves on to the next attempt,
                                    // which begins with another write.
                                    continue;
                                }
                            }
                        }
                        else
                        {
                            if (write.IsCanceled)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, new byte[0]);
                            }
                            else if (write.IsFaulted)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, new byte[0]);
                            }
                            else if (write.IsTimeOut)
                            {
                            }
                        }

                    }

                    // Every timeout entry was used without an Ack or Eot arriving.
                    return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.MaxRetry, new byte[0]);
                }
                catch (Exception)
                {
                    throw;
                }
            }, "Send");
        }

        /// <summary>
        /// Reads frames until a Response arrives and confirms it with an Ack, returning only the
        /// payload on Success. Any other frame, a parse error or a read timeout is answered with a
        /// Nack and the loop tries again. An Eot frame gives CanceledByRemote with its payload, and
        /// running out of attempts gives MaxRetry.
        /// </summary>
        public Job<Tuple<FrameExchangeResponse, byte[]>> Receive(Stream stream, int[] Timeout, JobCancellationTokenSource Cancel, PcPosConnectionType connectionType)
        {
            // On LAN each read fills at most the first 1024 bytes of this 2048-byte buffer. On
            // serial the buffer is replaced through ReadDataLine's out parameter.
            byte[] ReceiveBuffer = new byte[2048];
            return Job.Run(() =>
            {
                try
                {
                    // A null stream, for example after Connect returned no stream, is reported as
                    // NoResponse rather than throwing inside the read job.
                    if (stream == null)
                    {
                        return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.NoResponse, null);
                    }

                    for (int i = 0; i < Timeout.Length; i++)
                    {
                        Job<int> read = Job.Run(() =>
                        {
                            if (connectionType == PcPosConnectionType.Lan)
                                return stream.Read(ReceiveBuffer, 0, 1024);
                            else if (connectionType == PcPosConnectionType.Serial)
                                return Utility.ReadDataLine(stream, out ReceiveBuffer, Cancel);
                            else
                                return 0;
                        }, "Receive:Stream.Read");

                        if (read.Wait(Timeout[i], Cancel))
                        {
                            // The whole buffer is parsed, and CheckPcPosFrame finds the frame
                            // start itself, so bytes left over from an earlier read can sit before
                            // Stx.
                            Tuple<PacketError, PacketType, byte[]> response = CheckPcPosFrame(ReceiveBuffer);

                            if (response.Item1 == PacketError.MsgSuccessError && response.Item2 == PacketType.Response)
                            {
                                // The Ack carries an empty payload and uses PosSerialNo and
                                // PcPosMessageVersion. If that version is SadadEncryption,
                                // PosSerialNo must already be set to at least 16 characters.
                                byte[] MessageAck = CreatePcPosFrame(new byte[0], PacketType.Ack, PosSerialNo, PcPosMessageVersion);

                                Job write = Job.Run(() =>
                                {
                                    if (connectionType == PcPosConnectionType.Lan)
                                        stream.Write(MessageAck, 0, MessageAck.Length);
                                    else if (connectionType == PcPosConnectionType.Serial)
                                    {
                                        stream.Write(MessageAck, 0, MessageAck.Length);
                                    }
                                }, "Receive:Stream.Write");
                                // The payload is handed back only once the Ack write finishes. If
                                // the write does not finish in time, the loop reads again even
                                // though a valid Response was already parsed.
                                if (write.Wait(Timeout[i], Cancel))
                                {
                                    return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.Success, response.Item3);
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            else if (response.Item1 == PacketError.MsgSuccessError && response.Item2 == PacketType.Eot)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByRemote, response.Item3);
                            }
                            else
                            {
                                // Any result other than Response or Eot, including footer, LRC,
                                // length and sync errors, is answered with a Nack. The Nack asks
                                // the terminal to resend.
                                byte[] MessageNack = CreatePcPosFrame(new byte[0], PacketType.Nack, PosSerialNo, PcPosMessageVersion);

                                Job write = Job.Run(() =>
                                {
                                    if (connectionType == PcPosConnectionType.Lan)
                                        stream.Write(MessageNack, 0, MessageNack.Length);
                                    else if (connectionType == PcPosConnectionType.Serial)
                                    {
                                        stream.Write(MessageNack, 0, MessageNack.Length);
                                    }
                                }, "Receive:Stream.Write");
                                // The Nack write's outcome is not checked, and the loop continues
                                // with the next timeout entry whether it finished or not.
                                write.Wait(Timeout[i], Cancel);
                            }

                        }
                        else
                        {
                            if (read.IsCanceled)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, null);
                            }
                            else if (read.IsFaulted)
                            {
                                return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.CanceledByClient, new byte[0]);
                            }
                            else if (read.IsTimeOut)
                            {
                                // A read timeout also sends a Nack. Both results of the write
                                // continue to the next attempt, so the wait only bounds how long
                                // the write may block.
                                byte[] MessageNack = CreatePcPosFrame(new byte[0], PacketType.Nack, PosSerialNo, PcPosMessageVersion);
                                Job write = Job.Run(() =>
                                {
                                    stream.Write(MessageNack, 0, MessageNack.Length);
                                }, "Receive:Stream.Write");
                                if (write.Wait(Timeout[i], Cancel))
                                {
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            else
                            {
                                // Any other unfinished read that is neither cancelled, faulted nor
                                // timed out is treated like a timeout: a Nack is sent and the loop
                                // continues.
                                byte[] MessageNack = CreatePcPosFrame(new byte[0], PacketType.Nack, PosSerialNo, PcPosMessageVersion);
                                Job write = Job.Run(() =>
                                {
                                    stream.Write(MessageNack, 0, MessageNack.Length);
                                }, "Receive:Stream.Write");
                                if (write.Wait(Timeout[i], Cancel))
                                {
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }


                            }

                        }
                    }

                    // Every timeout entry was used without a Response being confirmed or an Eot
                    // arriving.
                    return new Tuple<FrameExchangeResponse, byte[]>(FrameExchangeResponse.MaxRetry, new byte[0]);
                }
                catch (Exception)
                {
                    throw;
                }

            }, "Receive");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Runs the shared disposal path and then suppresses finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The disposed flag makes a second call return at once, so calling Dispose more than once
        /// is harmless.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            disposed = true;
        }

        #endregion
    }
}
