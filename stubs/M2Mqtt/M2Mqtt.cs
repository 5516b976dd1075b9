// Stand-in for the M2Mqtt client library (uPLibrary.Networking.M2Mqtt), which is not served: a small
// MQTT 3.1.1 client over TCP with the members that 106's MqttClient calls. No TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public enum MqttSslProtocols { None, SSLv3, TLSv1_0, TLSv1_1, TLSv1_2 }

    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event ConnectionClosedEventHandler ConnectionClosed;

        private readonly string host;
        private readonly int port;
        private readonly object sendLock = new object();
        // Subscriptions asked for before the connection stands are sent once it does.
        private readonly List<KeyValuePair<string, byte>> pending = new List<KeyValuePair<string, byte>>();
        private TcpClient tcp;
        private Stream stream;
        private Timer pinger;
        private int messageId;

        /// <summary>
        /// In this stub, secure, both certificates and sslProtocol are ignored, so the connection
        /// is always plain TCP; M2Mqtt would connect over SSL/TLS.
        /// </summary>
        public MqttClient(string brokerHostName, int brokerPort, bool secure, X509Certificate caCert, X509Certificate clientCert, MqttSslProtocols sslProtocol)
        {
            host = brokerHostName;
            port = brokerPort;
        }

        public bool IsConnected { get; private set; }

        public byte Connect(string clientId, string username, string password, bool willRetain, byte willQosLevel, bool willFlag,
            string willTopic, string willMessage, bool cleanSession, ushort keepAlivePeriod)
        {
            tcp = new TcpClient(host, port);
            stream = tcp.GetStream();
            var body = new MemoryStream();
            WriteString(body, "MQTT");
            body.WriteByte(4);
            int flags = (cleanSession ? 0x02 : 0) | (willFlag ? 0x04 | (willQosLevel << 3) | (willRetain ? 0x20 : 0) : 0)
                | (password != null ? 0x40 : 0) | (username != null ? 0x80 : 0);
            body.WriteByte((byte)flags);
            body.WriteByte((byte)(keepAlivePeriod >> 8));
            body.WriteByte((byte)keepAlivePeriod);
            WriteString(body, clientId);
            if (willFlag) { WriteString(body, willTopic); WriteString(body, willMessage); }
            if (username != null) WriteString(body, username);
            if (password != null) WriteString(body, password);
            Send(0x10, body.ToArray());

            ReadPacket(out int type, out byte[] ack);
            if (type != 0x20 || ack[1] != 0) { tcp.Close(); return type == 0x20 ? ack[1] : (byte)0xFF; }
            IsConnected = true;
            new Thread(Receive) { IsBackground = true }.Start();
            if (keepAlivePeriod > 0)
                pinger = new Timer(_ => { try { Send(0xC0, new byte[0]); } catch (Exception) { } }, null, keepAlivePeriod * 500, keepAlivePeriod * 500);
            lock (pending)
            {
                foreach (var topic in pending) SendSubscribe(topic.Key, topic.Value);
                pending.Clear();
            }
            return 0;
        }

        /// <summary>
        /// Each topic goes in its own SUBSCRIBE packet here, and the last packet's id is returned;
        /// M2Mqtt sends all topics in one packet and returns its id.
        /// </summary>
        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            ushort id = 0;
            for (int i = 0; i < topics.Length; i++)
            {
                lock (pending)
                {
                    if (IsConnected) id = SendSubscribe(topics[i], qosLevels[i]);
                    else pending.Add(new KeyValuePair<string, byte>(topics[i], qosLevels[i]));
                }
            }
            return id;
        }

        public ushort Unsubscribe(string[] topics)
        {
            ushort id = NextId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            foreach (var topic in topics) WriteString(body, topic);
            Send(0xA2, body.ToArray());
            return id;
        }

        /// <summary>
        /// QoS 1 and 2 messages are sent once and never retried here; M2Mqtt keeps them in flight
        /// until acknowledged and raises MqttMsgPublished.
        /// </summary>
        public ushort Publish(string topic, byte[] message, byte qosLevel, bool retain)
        {
            ushort id = qosLevel > 0 ? NextId() : (ushort)0;
            var body = new MemoryStream();
            WriteString(body, topic);
            if (qosLevel > 0) { body.WriteByte((byte)(id >> 8)); body.WriteByte((byte)id); }
            body.Write(message, 0, message.Length);
            Send(0x30 | (qosLevel << 1) | (retain ? 1 : 0), body.ToArray());
            return id;
        }

        public void Disconnect()
        {
            try { Send(0xE0, new byte[0]); } finally { Close(); }
        }

        private ushort SendSubscribe(string topic, byte qos)
        {
            ushort id = NextId();
            var body = new MemoryStream();
            body.WriteByte((byte)(id >> 8));
            body.WriteByte((byte)id);
            WriteString(body, topic);
            body.WriteByte(qos);
            Send(0x82, body.ToArray());
            return id;
        }

        private void Receive()
        {
            try
            {
                while (IsConnected)
                {
                    ReadPacket(out int type, out byte[] body);
                    if ((type & 0xF0) == 0x30)
                    {
                        int qos = (type >> 1) & 3;
                        int topicLength = (body[0] << 8) | body[1];
                        string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                        int start = 2 + topicLength + (qos > 0 ? 2 : 0);
                        var payload = new byte[body.Length - start];
                        Array.Copy(body, start, payload, 0, payload.Length);
                        if (qos > 0) Send(qos == 1 ? 0x40 : 0x50, new[] { body[2 + topicLength], body[3 + topicLength] });
                        MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(topic, payload, qos));
                    }
                    else if ((type & 0xF0) == 0x60)
                        Send(0x70, body);   // PUBREL answered with PUBCOMP
                }
            }
            catch (Exception) { }
            if (IsConnected) { Close(); ConnectionClosed?.Invoke(this, EventArgs.Empty); }
        }

        private void Close()
        {
            IsConnected = false;
            pinger?.Dispose();
            tcp?.Close();
        }

        private ushort NextId()
        {
            return (ushort)(Interlocked.Increment(ref messageId) % 65535 + 1);
        }

        private void Send(int header, byte[] body)
        {
            var packet = new MemoryStream();
            packet.WriteByte((byte)header);
            int length = body.Length;
            do
            {
                int digit = length % 128;
                length /= 128;
                packet.WriteByte((byte)(length > 0 ? digit | 0x80 : digit));
            } while (length > 0);
            packet.Write(body, 0, body.Length);
            lock (sendLock) stream.Write(packet.ToArray(), 0, (int)packet.Length);
        }

        private void ReadPacket(out int type, out byte[] body)
        {
            type = ReadByte();
            int length = 0, multiplier = 1, digit;
            do
            {
                digit = ReadByte();
                length += (digit & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((digit & 0x80) != 0);
            body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(body, read, length - read);
                if (n <= 0) throw new IOException("connection closed");
                read += n;
            }
        }

        private int ReadByte()
        {
            int b = stream.ReadByte();
            if (b < 0) throw new IOException("connection closed");
            return b;
        }

        private static void WriteString(Stream s, string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            s.WriteByte((byte)(bytes.Length >> 8));
            s.WriteByte((byte)bytes.Length);
            s.Write(bytes, 0, bytes.Length);
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public abstract class MqttMsgBase
    {
        public const byte QOS_LEVEL_AT_MOST_ONCE = 0x00;
        public const byte QOS_LEVEL_AT_LEAST_ONCE = 0x01;
        public const byte QOS_LEVEL_EXACTLY_ONCE = 0x02;
    }

    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message, int qosLevel)
        {
            Topic = topic;
            Message = message;
            QosLevel = (byte)qosLevel;
        }

        public string Topic { get; }
        public byte[] Message { get; }
        public byte QosLevel { get; }
    }
}
