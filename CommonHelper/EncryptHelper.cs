/*
 * Provides static helpers for RSA encryption with a PEM public key, AES string encryption and
 * decryption, and hex digests of strings and files. The RSA path takes a PEM string from the
 * caller, a file or a byte array into RSAEncry, which calls RSAParamsFromPemFile. That method
 * decodes the DER body through GetPemBytes, then walks it with readbytes and GetBytes, which share
 * a byte offset passed by ref. The AES and hash methods stand alone and hold no state.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace CommonHelper
{
    /// <summary>
    /// 签名认证帮助类
    /// </summary>
    public class EncryptHelper
    {

        /// <summary>
        /// RSA加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="_pemContent"></param>
        /// <returns></returns>
        public static byte[] RSAEncry(string str, string _pemContent)
        {
            // Only the public modulus and exponent are imported, so this provider can encrypt but
            // cannot decrypt.
            RSACryptoServiceProvider _rsap = new RSACryptoServiceProvider();
            RSAParameters _RSAParam = RSAParamsFromPemFile(_pemContent);
            _rsap.ImportParameters(_RSAParam);
            // Passing false selects PKCS#1 v1.5 padding, so the UTF-8 input may be at most the
            // modulus length minus 11 bytes (245 for a 2048-bit key). The result is always
            // modulus-length, 256 bytes in that case.
            byte[] _rsaData = _rsap.Encrypt(Encoding.UTF8.GetBytes(str), false);
            return _rsaData;

        }


        /// <summary>
        /// RSA秘钥加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="_fileName"></param>
        /// <returns></returns>
        public static byte[] RSAEntryFromPem(string str, string _fileName)
        {
            if (!File.Exists(_fileName))
            {
                // A missing file is reported here rather than left to File.ReadAllText.
                throw new Exception("BelteTecEncryptUtils.RSAEntryFromPem 加载文件失败！");
            }
            string _pemContent = File.ReadAllText(_fileName);

            return RSAEncry(str, _pemContent);
        }


        /// <summary>
        /// RSA秘钥加密
        /// </summary>
        /// <param name="str"></param>
        /// <param name="bs"></param>
        /// <returns></returns>
        public static byte[] RSAEntryFromByte(string str, byte[] bs)
        {
            // The bytes must hold the PEM text itself, not raw DER, because they are decoded as
            // UTF-8 and then parsed as PEM.
            string _pemContent = Encoding.UTF8.GetString(bs);

            return RSAEncry(str, _pemContent);
        }



        public static string AESDecrypt(string str, string key)
        {
            // Null, empty or whitespace input returns an empty string without touching the key.
            if (String.IsNullOrWhiteSpace(str))
            {
                return "";
            }
            // The key's UTF-8 bytes become the AES key directly, so the key string must encode to
            // 16, 24 or 32 bytes or setting Key throws.
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Convert.FromBase64String(str);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            // ECB needs no IV, so only the key must match between AESEncrypt and AESDecrypt.
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            try
            {
                using (ICryptoTransform cTransform = rDel.CreateDecryptor())
                {
                    byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
					str = Encoding.UTF8.GetString(resultArray);
                    // When the flag is set, the decrypted plaintext is written to the log.
                    if (GlobalParams.GlobalStatic.LogHttpPostRaw)
                    {
                        LogFileHelper.LoggerManagerHelp.AddInfo("AESDecrypt:" + str);
                    }

                    return str;
                }
            }
            finally
            {
                rDel.Dispose();
            }


        }

        public static string AESEncrypt(string str, string key)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(key);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(str);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            try
            {

                using (ICryptoTransform cTransform = rDel.CreateEncryptor())
                {
                    byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

                    // Base64 output is the format that AESDecrypt expects to receive.
                    return Convert.ToBase64String(resultArray, 0, resultArray.Length);
                }
            }
            finally
            {
                rDel.Dispose();
            }
        }

        #region PEM 证书验签

        /// <summary>
        /// Creates an RSAParameters from a public key in the format of:
        /// <code>
        ///   -----BEGIN PUBLIC KEY-----<br />
        ///   (base64 encoded der format)<br />
        ///   -----END PUBLIC KEY-----
        /// </code>
        /// </summary>
        /// <param name="pemContent"></param>
        /// <returns></returns>
        private static RSAParameters RSAParamsFromPemFile(
                                         string pemContent)
        {
            RSAParameters rsaParams = new RSAParameters();

            byte[] pk = GetPemBytes(pemContent);

            // A DER SubjectPublicKeyInfo begins with a SEQUENCE tag, 0x30.
            if (pk[0] != 0x30)
                throw new Exception(string.Format("Invalid Pem content!  Expected '0x30' start mark but got {0}",
                                    pk[0].ToString("x2")));

            int lastIndex = 1;
            // Only lastIndex moves here. It lands on the last byte of the outer length, and the
            // returned length is not used.
            readbytes(pk, ref lastIndex);

            // 跳过算法标识，定位到 BIT STRING 的长度
            int algIndex = lastIndex + 1;
            // Sixteen bytes past the AlgorithmIdentifier's tag is the BIT STRING's length byte.
            // This assumes the 15-byte rsaEncryption identifier followed by the 0x03 tag. For
            // example, with a long outer length, algIndex is 4 and lastIndex becomes 20.
            lastIndex = algIndex + 16;
            readbytes(pk, ref lastIndex);

            // 跳过未用位字节，定位到密钥序列的长度
            int bitIndex = lastIndex + 1;
            // Skips the unused-bits byte and the inner 0x30 tag, landing on the RSAPublicKey
            // sequence length.
            lastIndex = bitIndex + 2;
            readbytes(pk, ref lastIndex);

            lastIndex = lastIndex + 1;
            // Modulus must be read before Exponent, because GetBytes leaves lastIndex on the next
            // INTEGER tag.
            rsaParams.Modulus = GetBytes(pk, ref lastIndex);
            rsaParams.Exponent = GetBytes(pk, ref lastIndex);

            return rsaParams;
        }

        /// <summary>
        /// Reads a DER length at lastIndex. In short form it returns the byte and does not move
        /// lastIndex. In long form it moves lastIndex to the final length byte. For example, 82 01
        /// 0F gives count 2 and a length of 0x01&lt;&lt;8 + 0x0F = 271.
        /// </summary>
        private static int readbytes(byte[] buf, ref int lastIndex)
        {
            int len = buf[lastIndex];
            if (len == 0)
            {
                // A zero first length byte is rejected.
                throw new System.ArgumentOutOfRangeException("unexpected length start", "msg");
            }
            if (len < 0x80)
            {
                return len;
            }
            int count = len & 0x7f;
            int seqlen = 0;
            for (int i = count - 1; i >= 0; i--)
            {
                lastIndex = lastIndex + 1;
                seqlen += buf[lastIndex] << (i * 8);
            }
            return seqlen;
        }

        private static byte[] GetBytes(byte[] buf, ref int lastIndex)
        {
            if (buf[lastIndex] != 0x02)
                throw new Exception("Invalid Pem content!  Expected integer '0x02' mark");

            lastIndex = lastIndex + 1;
            int len = readbytes(buf, ref lastIndex);
            // start is the first content byte, and end is inclusive.
            int start = lastIndex + 1;
            int end = start + len - 1;

            lastIndex = start;
            // Leading zero bytes are skipped. They are dropped from the result only when the first
            // nonzero byte has its high bit set. For example, the sign byte in 00 C3… is removed,
            // and the result begins with C3.
            while (buf[lastIndex] == 0)
            {
                lastIndex = lastIndex + 1;
            }
            if (buf[lastIndex] > 127)
            {
                start = lastIndex;
            }

            var newbuf = buf.Where((key, index) => index >= start && index <= end).ToArray();
			// Moves lastIndex past this INTEGER's content, onto the next tag.
			lastIndex = end + 1;
            return newbuf;
        }

        /// <summary>  
        ///  从PEM内容中取出BASE64编码的密钥字符串，转为字节数组   
        /// </summary>  
        /// <param name="content"></param>  
        /// <returns></returns>  
        private static byte[] GetPemBytes(string content)
        {
            string base64str = "PUBLIC";
            string pivateStr = content;
            string beginKey = string.Format("-----BEGIN {0} KEY-----", base64str);
            string endKey = string.Format("-----END {0} KEY-----", base64str);

            // Only "PUBLIC KEY" markers are searched. If they are missing, the substring test
            // fails and the whole content is decoded as Base64.
            int start = pivateStr.IndexOf(beginKey) + beginKey.Length;
            int end = pivateStr.IndexOf(endKey, start);

            string key = pivateStr;
            if (end > 0 && start > 0 && end - start > 0)
            {
                key = pivateStr.Substring(start, end - start);
            }
            // Convert.FromBase64String ignores the line breaks inside the PEM body.
            return Convert.FromBase64String(key);
        }

        #endregion

        /// <summary>
        /// 对字符串进行Md5加密
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string Md5Hex(string data)
        {
            MD5 mCSP = new MD5CryptoServiceProvider();
            byte[] hashByte = mCSP.ComputeHash(Encoding.UTF8.GetBytes(data));

            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < hashByte.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, giving a 32-character string for the
                // 16-byte hash.
                sBuilder.Append(hashByte[i].ToString("x2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 获取文件SHA1值
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>返回文件的哈希字符串</returns>
        public static string GetFileMD5(string filePath)
        {
            try
            {
                string strResult;
                string strHashData;
                // A missing file yields an empty string, the same value returned for any failure
                // below.
                if (!File.Exists(filePath))
                    return "";

                SHA1 sha1 = SHA1.Create();
                // The whole file is read into memory and hashed with SHA-1, giving a 40-character
                // lowercase hex string.
                byte[] arrbytHashValue = sha1.ComputeHash(File.ReadAllBytes(filePath));
                strHashData = "";
                foreach (byte bytHashValue in arrbytHashValue)
                {
                    strHashData = strHashData + bytHashValue.ToString("x2");
                }
                strResult = strHashData;

                return strResult;
            }
            catch (Exception err)
            {
                // Exceptions are logged as warnings and converted to an empty string, so callers
                // cannot tell a failure from a missing file.
                LogFileHelper.LoggerManagerHelp.AddWarn("[GetFileMD5] error:", err);
                return "";
            }
        }

    }
}
