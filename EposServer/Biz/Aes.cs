/*
 * Encrypts and decrypts strings with Rijndael using a fixed key and IV held in the class. Text is
 * UTF-8 encoded, encrypted and returned as Base64, and decryption reverses those steps. Both
 * methods return an empty string when the work fails instead of throwing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EposServer.Biz
{
    internal static class Cryptography
    {
        /// <summary>
        /// Aes加密算法
        /// </summary>
        internal static class Aes
        {
            /// <summary>
            /// 加密key
            /// </summary>
            private static string Key => "PLACEHOLDER_AES_KEY_32_BYTES_000";

            /// <summary>
            /// 加密向量
            /// </summary>
            private static string Iv => "PLACEHOLDER_IV16";

            /// <summary>
            /// AES加密
            /// </summary>
            /// <param name="plainStr">需要加密的字符串</param>
            /// <returns>返回加密的字符串</returns>
            internal static string AesEncrypt(String plainStr)
            {
                // The UTF-8 byte lengths of Key and Iv must be a valid Rijndael key size and the
                // 16-byte default block size, or CreateEncryptor throws inside the try and the
                // result is an empty string.
                var keyBytes = Encoding.UTF8.GetBytes(Key);
                var ivBytes = Encoding.UTF8.GetBytes(Iv);
                // This runs before the try, so a null plainStr throws ArgumentNullException to the
                // caller rather than giving an empty string.
                var inputBytes = Encoding.UTF8.GetBytes(plainStr);
                var aes = System.Security.Cryptography.Rijndael.Create();
                string ret;
                try
                {
                    using (var mStream = new MemoryStream())
                    {
                        using (var cStream = new CryptoStream(mStream, aes.CreateEncryptor(keyBytes, ivBytes), CryptoStreamMode.Write))
                        {
                            cStream.Write(inputBytes, 0, inputBytes.Length);
                            // FlushFinalBlock pads and writes the last block, so mStream must not
                            // be read before this call.
                            cStream.FlushFinalBlock();
                            ret = Convert.ToBase64String(mStream.ToArray());
                        }
                    }
                }
                catch
                {
                    ret = "";
                }
                // Clear runs whether or not encryption succeeded.
                aes.Clear();

                return ret;
            }

            /// <summary>
            /// ASE解密
            /// </summary>
            /// <param name="encryptStr">需要解密的字符串</param>
            /// <returns>返回解密后的字符串</returns>
            internal static string AesDecrypt(String encryptStr)
            {
                var keyBytes = Encoding.UTF8.GetBytes(Key);
                var ivBytes = Encoding.UTF8.GetBytes(Iv);
                string ret;
                try
                {
                    // A null or non-Base64 input throws here and the outer catch returns an empty
                    // string; the inner catch covers decryption itself, such as a wrong key or bad
                    // padding.
                    var inputBytes = Convert.FromBase64String(encryptStr);
                    var aes = System.Security.Cryptography.Rijndael.Create();
                    try
                    {
                        using (var mStream = new MemoryStream())
                        {
                            using (var cStream = new CryptoStream(mStream, aes.CreateDecryptor(keyBytes, ivBytes), CryptoStreamMode.Write))
                            {
                                cStream.Write(inputBytes, 0, inputBytes.Length);
                                cStream.FlushFinalBlock();
                                ret = Encoding.UTF8.GetString(mStream.ToArray());
                            }
                        }
                    }
                    catch
                    {
                        ret = "";
                    }
                    aes.Clear();
                }
                catch
                {
                    ret = "";
                }
                return ret;
            }
        }
    }
}
