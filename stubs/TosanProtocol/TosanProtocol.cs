// Stand-in for the Tosan PC-POS protocol library (TosanProtocol.dll) that 004 Commander calls; the
// real SDK is not to be had. Frames: a 3-byte header, a 2-byte big-endian body length, then TLVs of
// a 2-byte tag, a 2-byte length and the value.
using System;
using System.Collections.Generic;
using System.Text;

namespace TosanProtocol.Enums
{
    public enum CodePages : byte { Codepage1252 = 0, Codepage1256 = 1 }

    public enum PrintTypes : byte { NoPrint = 0, Print = 1 }
}

namespace TosanProtocol.Utility
{
    public static class TLVUtility
    {
        /// <summary>Header of a frame the PC sends.</summary>
        public static readonly byte[] DataHeader_Send = { 0x02, (byte)'R', (byte)'Q' };

        /// <summary>Header of a frame the terminal sends back.</summary>
        public static readonly byte[] DataHeader_Receive = { 0x02, (byte)'R', (byte)'S' };
    }

    public static class TagUtility
    {
        public const ushort Command = 0xDF00;
        public const ushort Amount = 0xDF01;
        public const ushort AdditionalData = 0xDF02;
        public const ushort DataCodePage = 0xDF03;
        public const ushort PrintType = 0xDF04;
        public const ushort InvoiceNumber = 0xDF05;
        public const ushort TerminalCode = 0xDF06;
        public const ushort CustomerAccount = 0xDF07;
        public const ushort TransactionSerial = 0xDF08;
        public const ushort BatchNumber = 0xDF09;
        public const ushort ResponseCode = 0xDF0A;
        public const ushort PAN = 0xDF0B;
        public const ushort FullName = 0xDF0C;
        public const ushort TransactionType = 0xDF0D;
        public const ushort OriginalAmount = 0xDF0E;
        public const ushort TransactionDateTime = 0xDF0F;
    }
}

namespace TosanProtocol.Classes
{
    using TosanProtocol.Utility;

    public class TLVValue
    {
        public byte[] Data { get; set; }
    }

    public class TLV
    {
        public ushort T { get; set; }
        public TLVValue V { get; set; }

        public string GetASCII()
        {
            return Encoding.ASCII.GetString(V.Data);
        }
    }

    public class TLVManager
    {
        public List<TLV> Tags { get; } = new List<TLV>();

        public void ADD(ushort tag, byte[] value)
        {
            Tags.Add(new TLV { T = tag, V = new TLVValue { Data = value } });
        }

        public void ADD(ushort tag, string value)
        {
            ADD(tag, Encoding.UTF8.GetBytes(value));
        }

        public void ADD(ushort tag, byte value)
        {
            ADD(tag, new[] { value });
        }

        public void ADDAdditionalData(string value)
        {
            ADD(TagUtility.AdditionalData, value);
        }

        public void SetCommand(string command)
        {
            ADD(TagUtility.Command, command);
        }

        public List<TLV> GetTLVs(ushort tag)
        {
            return Tags.FindAll(t => t.T == tag);
        }

        public byte[] Serialize()
        {
            var body = new List<byte>();
            foreach (var t in Tags)
            {
                body.Add((byte)(t.T >> 8)); body.Add((byte)t.T);
                body.Add((byte)(t.V.Data.Length >> 8)); body.Add((byte)t.V.Data.Length);
                body.AddRange(t.V.Data);
            }
            var frame = new List<byte>(TLVUtility.DataHeader_Send);
            frame.Add((byte)(body.Count >> 8)); frame.Add((byte)body.Count);
            frame.AddRange(body);
            return frame.ToArray();
        }

        /// <summary>
        /// Reads the TLVs of a whole frame (either header). A frame whose lengths do not add up
        /// leaves no tags.
        /// </summary>
        public void Parse(byte[] frame)
        {
            Tags.Clear();
            if (frame.Length < 5) return;
            int end = 5 + ((frame[3] << 8) | frame[4]);
            if (end != frame.Length) return;
            for (int i = 5; i < end;)
            {
                if (i + 4 > end) { Tags.Clear(); return; }
                ushort tag = (ushort)((frame[i] << 8) | frame[i + 1]);
                int len = (frame[i + 2] << 8) | frame[i + 3];
                if (i + 4 + len > end) { Tags.Clear(); return; }
                var data = new byte[len];
                Array.Copy(frame, i + 4, data, 0, len);
                ADD(tag, data);
                i += 4 + len;
            }
        }
    }
}
