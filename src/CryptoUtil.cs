/*
 * Static helpers for URL encoding, MD5 digests as hex text or raw bytes, and Rijndael encryption
 * in CBC mode with PKCS7 padding. Overloads that take no encoding use UTF-8. Each of the four
 * cipher methods builds its key and IV the same way: it takes the lowercase MD5 hex text of a
 * passphrase and uses the UTF-8 bytes of that text. Encryption and decryption therefore agree
 * whenever both sides pass the same password and iv strings. Cipher failures are caught and
 * swallowed. String variants then return an empty string, and byte variants return null.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using log4net;

namespace BasketballHelper
{
    public class CryptoUtil
    {
        /// <summary>
        /// 进行URL编码
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>URL编码后的字符串</returns>
        public static string UrlEncode(string str)
        {
            // HttpUtility encodes a space as '+' and percent-encodes each UTF-8 byte of reserved
            // or non-ASCII characters. For example, one Chinese character becomes three %XX
            // groups.
            return UrlEncode(str, Encoding.UTF8);
        }

        public static string UrlEncode(string str, Encoding enc)
        {
            return HttpUtility.UrlEncode(str, enc);
        }

        /// <summary>
        /// 进行URL编码解码
        /// </summary>
        /// <param name="str">URL编码字符串</param>
        /// <returns>原始字符串</returns>
        public static string UrlDecode(string str)
        {
            // This is the UTF-8 counterpart of UrlEncode(string). Text encoded with another
            // encoding needs the two-argument overload.
            return UrlDecode(str, Encoding.UTF8);
        }

        public static string UrlDecode(string str, Encoding enc)
        {
            return HttpUtility.UrlDecode(str, enc);
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str">加密字符串</param>
        /// <returns>加密后字符串</returns>
        public static string MD5(string str)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();

            byte[] buffer = Encoding.UTF8.GetBytes(str);

            buffer = provider.ComputeHash(buffer);

            StringBuilder sb = new StringBuilder();
            foreach (byte item in buffer)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte digest becomes a
                // 32-character string. The cipher methods below rely on that length.
                sb.Append(item.ToString("x2").ToLower());
            }

            return sb.ToString();
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="src">加密数据</param>
        /// <returns>加密后数据</returns>
        public static string MD5(byte[] src)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();

            byte[] buffer = null;

            // The raw bytes are hashed as given, so unlike MD5(string) no text encoding is
            // involved.
            buffer = provider.ComputeHash(src);

            StringBuilder sb = new StringBuilder();
            foreach (byte item in buffer)
            {
                sb.Append(item.ToString("x2").ToLower());
            }

            return sb.ToString();

        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str">加密字符串</param>
        /// <returns>加密后数据</returns>
        public static byte[] MD5Bin(string str)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();

            byte[] buffer = Encoding.UTF8.GetBytes(str);

            buffer = provider.ComputeHash(buffer);

            // Returns the 16 raw digest bytes rather than hex text.
            return buffer;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="str">加密字符串</param>
        /// <returns>加密后数据</returns>
        public static byte[] MD5Bin(string str,Encoding enc)
        {
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();

            // The digest depends on the encoding: the same non-ASCII text hashed through UTF-8 and
            // through another encoding gives different bytes.
            byte[] buffer = enc.GetBytes(str);

            buffer = provider.ComputeHash(buffer);

            return buffer;
        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="text">需要加密字符串</param>
        /// <param name="password">加密密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns>AES加密后字符串</returns>
        public static string AESEncrypt(string text, string password, string iv)
        {
            string strRet = "";

            try
            {
                RijndaelManaged rijn = new RijndaelManaged();
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;
                rijn.KeySize = 256;
                // A 256-bit BlockSize makes this Rijndael with a 32-byte block, wider than the
                // 16-byte AES block. All three other cipher methods set the same size.
                rijn.BlockSize = 256;

                // MD5 hex text is 32 ASCII characters, so its UTF-8 bytes form exactly the 32-byte
                // key that KeySize 256 requires, whatever the password's length.
                byte[] key = Encoding.UTF8.GetBytes(MD5(password));
                // The same derivation gives a 32-byte IV, matching the 32-byte block. A fixed iv
                // string gives the same IV on every call.
                byte[] ivv = Encoding.UTF8.GetBytes(MD5(iv));

                rijn.Key = key;
                rijn.IV = ivv;

                ICryptoTransform ict = rijn.CreateEncryptor();

                byte[] buffer = Encoding.UTF8.GetBytes(text);

                // PKCS7 pads up to whole 32-byte blocks. A 5-byte input yields 32 bytes, and a
                // 32-byte input yields 64 because a full padding block is added.
                byte[] buffer2 = ict.TransformFinalBlock(buffer, 0, buffer.Length);

                // For example, 32 cipher bytes become 44 Base64 characters: 11 groups of 4, the
                // last ending in one '='.
                strRet = Convert.ToBase64String(buffer2);
            }
            catch (Exception)
            { }

            // The result is empty only on failure, because even empty text encrypts to one padded
            // 32-byte block (44 Base64 characters).
            return strRet;
        }

        /// <summary>
        /// AES加密
        /// </summary>
        /// <param name="buffer">需要加密数据</param>
        /// <param name="password">加密密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns>AES加密后数据</returns>
        public static byte[] AESEncryptBin(byte[] buffer, string password, string iv)
        {
            byte[] buffer2 = null;

            try
            {
                RijndaelManaged rijn = new RijndaelManaged();
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;
                rijn.KeySize = 256;
                rijn.BlockSize = 256;

                byte[] key = Encoding.UTF8.GetBytes(MD5(password));
                byte[] ivv = Encoding.UTF8.GetBytes(MD5(iv));

                rijn.Key = key;
                rijn.IV = ivv;

                ICryptoTransform ict = rijn.CreateEncryptor();

                // The caller's bytes are encrypted directly with no Base64 step. The length grows
                // to the next multiple of 32, as in AESEncrypt.
                buffer2 = ict.TransformFinalBlock(buffer, 0, buffer.Length);

            }
            catch (Exception)
            { }

            // Null when anything in the try threw.
            return buffer2;
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="text">需要解密的字符串</param>
        /// <param name="password">解密密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns>AES解密后字符串</returns>
        public static string AESDecrypt(string text, string password, string iv)
        {
            string strRet = "";

            try
            {
                RijndaelManaged rijn = new RijndaelManaged();
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;
                rijn.KeySize = 256;
                rijn.BlockSize = 256;

                byte[] key = Encoding.UTF8.GetBytes(MD5(password));
                byte[] ivv = Encoding.UTF8.GetBytes(MD5(iv));

                rijn.Key = key;
                rijn.IV = ivv;

                // Invalid Base64 throws here and ends in the empty-string result.
                byte[] buffer = Convert.FromBase64String(text);

                ICryptoTransform ict = rijn.CreateDecryptor();

                // A wrong password or iv, or altered ciphertext, usually fails PKCS7 padding
                // removal and throws, which also yields an empty string.
                byte[] buffer2 = ict.TransformFinalBlock(buffer, 0, buffer.Length);

                // Bytes are read back as UTF-8, mirroring AESEncrypt.
                strRet = Encoding.UTF8.GetString(buffer2);
            }
            catch (Exception)
            { }

            // An empty string means failure, but an empty original plaintext also decrypts to
            // empty, so the two cases look alike here.
            return strRet;
        }

        /// <summary>
        /// AES解密
        /// </summary>
        /// <param name="buffer">需要解密数据</param>
        /// <param name="password">解密密钥</param>
        /// <param name="iv">初始化向量</param>
        /// <returns>AES解密后数据</returns>
        public static byte[] AESDecryptBin(byte[] buffer, string password, string iv)
        {
            byte[] buffer2 = null;

            try
            {
                RijndaelManaged rijn = new RijndaelManaged();
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;
                rijn.KeySize = 256;
                rijn.BlockSize = 256;

                byte[] key = Encoding.UTF8.GetBytes(MD5(password));
                byte[] ivv = Encoding.UTF8.GetBytes(MD5(iv));

                rijn.Key = key;
                rijn.IV = ivv;


                ICryptoTransform ict = rijn.CreateDecryptor();

                // The input length must be a whole number of 32-byte blocks, as produced by
                // AESEncryptBin with the same password and iv.
                buffer2 = ict.TransformFinalBlock(buffer, 0, buffer.Length);

            }
            catch (Exception)
            { }

            // Null if decryption threw.
            return buffer2;
        }
    }
}
