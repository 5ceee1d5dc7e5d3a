/*
 * Encrypts and decrypts strings with DES in CBC mode, using key text loaded once from string
 * resource 6750 by the static constructor. MD5Encrypt turns ciphertext bytes into text with a
 * resource-supplied per-byte format, and MD5Decrypt reads two-character hexadecimal pairs back
 * into bytes. Both log failures through LoggerManagerHelp and return an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using LogFileHelper;

namespace GlobalParams
{
    public class EncryptApp
    {
        /// <summary>
        /// Shared by both methods and set before either can run. Its UTF-8 bytes must be 8 long for
        /// DES.
        /// </summary>
        private static string encryption;

        static EncryptApp()
        {
            encryption = GetResourceText(6750);
        }

        public EncryptApp()
        {
        }

        /// <summary>
        /// DES 解密方法
        /// </summary>
        /// <param name="pToDecrypt">需要解密的字符串</param>
        /// <returns></returns>
        public static string MD5Decrypt(string pToDecrypt)
        {
            try
            {
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                // Each pair of hex characters becomes one byte, so "1F0A" gives {31, 10}. With an
                // odd length, integer division drops the last character.
                byte[] temp = new byte[pToDecrypt.Length / 2];
                for (int j = 0; j < pToDecrypt.Length / 2; j++)
                {
                    int value = Convert.ToInt32(pToDecrypt.Substring(j * 2, 2), 16);
                    temp[j] = (byte)value;
                }
                // The same bytes serve as key and IV. A length other than 8 makes the setter
                // throw, which the catch turns into an empty result.
                DES.Key = System.Text.Encoding.UTF8.GetBytes(encryption);
                DES.IV = System.Text.Encoding.UTF8.GetBytes(encryption);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(temp, 0, temp.Length);
                // Decrypts the last block and checks and removes the PKCS7 padding. Bad padding
                // throws here.
                cs.FlushFinalBlock();
                // Encoding.Default must match the encoding MD5Encrypt used for the plaintext.
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch (System.Exception exp)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal(GetResourceText(6698), exp);
                // An empty result also comes back for an empty ciphertext, so callers can't tell
                // it from a failure.
                return "";
            }
        }

        /// <summary>
        /// DES 加密方法
        /// </summary>
        /// <param name="pToEncrypt">被加密的字符串</param>
        /// <returns></returns>
        public static string MD5Encrypt(string pToEncrypt)
        {
            try
            {
                DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
                DES.Key = System.Text.Encoding.UTF8.GetBytes(encryption);
                DES.IV = System.Text.Encoding.UTF8.GetBytes(encryption);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, DES.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                byte[] bb = ms.ToArray();
                for (int i = 0; i < bb.Length; i++)
                {
                    byte b = bb[i];
                    // Each ciphertext byte goes through resource 6716's format, and MD5Decrypt
                    // reads the result only as two-character hex pairs.
                    ret.AppendFormat(GetResourceText(6716), b);
                }
                return ret.ToString();
            }
            catch (System.Exception exp)
            {
                LogFileHelper.LoggerManagerHelp.AddFatal(GetResourceText(6732), exp);
                return "";
            }
        }

        private static string GetResourceText(int id)
        {
            // Every message, format and key text in this class comes through this lookup by
            // numeric id.
            return ResourceLoading.StringResources.GetString(id);
        }
    }
}
