/*
 * Turns an object into a message body in three steps. Json.NET first writes the object as JSON
 * text. AES then encrypts that text using a fixed key and a fresh IV, with the IV placed ahead of
 * the ciphertext. Finally the Base64 form of the result is converted to bytes. A reader must undo
 * these steps in reverse order, taking the leading IV block before it decrypts.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Zennenex.RabbitMQ.Common {
    public static class SerializationHelper {

        /// <summary>
        /// AES accepts only 16-, 24- or 32-byte keys. Setting Key with any other length throws.
        /// </summary>
        private static readonly byte[] _encryptionKeyBytes = Encoding.UTF8.GetBytes("YOUR-16-CHAR-KEY");
        public static byte[] SerializeAndEncryptionObject(object obj) {
            try {
                // The result is the Base64 string's bytes, not raw ciphertext.
                return GetBytes(EncryptionObject(SerializObject(obj)));
            } catch (Exception e) {
                throw e;
            }
        }

        private static string SerializObject(object obj) {
            try {
                return JsonConvert.SerializeObject(obj);
            } catch (Exception e) {
                throw e;
            }
        }

        private static string EncryptionObject(string message) {
            try {
                using (MemoryStream msInput = new MemoryStream(Encoding.UTF8.GetBytes(message), false)) {
                    using (MemoryStream msOutput = new MemoryStream()) {
                        using (AesManaged aes = new AesManaged { Key = _encryptionKeyBytes }) {
                            // AesManaged creates a random IV for each instance, so equal inputs
                            // encrypt to different outputs. The receiver can only decrypt because
                            // the IV is written in front.
                            var iv = aes.IV;

                            msOutput.Write(iv, 0, iv.Length);
                            msOutput.Flush();

                            var encryptor = aes.CreateEncryptor(_encryptionKeyBytes, iv);

                            // Disposing the CryptoStream writes the final padded block into
                            // msOutput. Reading msOutput before this point would lose that block.
                            using (var cs = new CryptoStream(msOutput, encryptor, CryptoStreamMode.Write)) {
                                msInput.CopyTo(cs);
                            }
                            // Layout is a 16-byte IV followed by the ciphertext. For example, 5
                            // bytes of JSON pad to one 16-byte block, giving 32 bytes in total and
                            // a 44-character Base64 string.
                            return Convert.ToBase64String(msOutput.ToArray());
                        }
                    }
                }
            } catch (Exception e) {
                throw e;
            }
        }
        private static byte[] GetBytes(string message) {
            try {
                // Base64 output uses only ASCII characters, so these bytes are the character
                // codes, one byte per character.
                return Encoding.Default.GetBytes(message);
            } catch (Exception e) {
                throw e;
            }
        }
    }
}
