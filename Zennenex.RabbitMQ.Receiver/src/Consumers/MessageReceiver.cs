/*
 * Handles each delivery by decoding its body from UTF-8 Base64 text. The first 16 bytes are taken
 * as the AES IV, the rest is decrypted with a fixed key, and then that single delivery is
 * acknowledged.
 */
using RabbitMQ.Client;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zennenex.RabbitMQ.Receiver.Consumers
{
    public class MessageReceiver : DefaultBasicConsumer
    {
        private readonly IModel _channel;
        private static readonly byte[] _encryptionKeyBytes = Encoding.UTF8.GetBytes("YOUR-16-CHAR-KEY");
        public MessageReceiver(IModel channel)
        {
            _channel = channel;
        }

        public override void HandleBasicDeliver(string consumerTag, ulong deliveryTag, bool redelivered,
            string exchange, string routingKey, IBasicProperties properties, ReadOnlyMemory<byte> body)
        {
            // Invalid Base64 throws FormatException here, before any acknowledgement is sent.
            using (var inputStream = new MemoryStream(Convert.FromBase64String(Encoding.UTF8.GetString(body.ToArray())), false))
            using (var outputStream = new MemoryStream())
            using (var aesCrypto = new AesManaged
            {
                Key = _encryptionKeyBytes
            })
            {
                var iv = new byte[16];
                int bytesRead = inputStream.Read(iv, 0, 16);
                var debugIvString = System.Text.Encoding.UTF8.GetString(iv);
                // A payload shorter than 16 bytes cannot hold the IV. Throwing here skips the ack,
                // so the message stays unacknowledged.
                if (bytesRead < iv.Length)
                {
                    throw new CryptographicException("IV is missing or invalid.");
                }
                var decryptor = aesCrypto.CreateDecryptor(_encryptionKeyBytes, iv);
                // The CryptoStream reads on from just after the IV, so only the ciphertext is
                // decrypted. A wrong key or bad padding throws during CopyTo.
                using (var cryptoStream = new CryptoStream(inputStream, decryptor, CryptoStreamMode.Read))
                {
                    cryptoStream.CopyTo(outputStream);
                }
                var debugString = System.Text.Encoding.UTF8.GetString(outputStream.ToArray());
            }
            // With multiple set to false, this acknowledges only this delivery tag, and only after
            // decryption has succeeded.
            _channel.BasicAck(deliveryTag, false);
        }

    }
}
