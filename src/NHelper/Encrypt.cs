/*
 * Static helpers for hashing, Base64, HMAC-SHA1, AES and DES, and for reading a whole file into
 * memory. Each method builds its own algorithm object, so none of them share state. AES_Encrypt
 * and AES_Decrypt derive their key the same way from a private key string and a timestamp, so both
 * sides must pass the same pair. DES_Decrypt decodes its Base64 input through BASE64_Decrypt
 * before decrypting it.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;                   //ASCIIEncoding
using System.IO;

namespace NHelper
{
    public class Encrypt
    {
        public Encrypt()
        {
        }

        /// <summary>
        /// MD5 哈希 结果为大写十六进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string MD5_bytes(byte[] bytes)
        {
            MD5 md5 = new MD5CryptoServiceProvider();//实例化一个md5对像
            // The MD5 digest is 16 bytes, so the hex string below is always 32 characters.
            byte[] encryptedBytes = md5.ComputeHash(bytes);
            // 循环遍历哈希数据的每一个字节并格式化为十六进制字符串
            string encrypted_string = string.Empty;
            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                encrypted_string += encryptedBytes[i].ToString("X2");
            }

            encrypted_string = encrypted_string.ToUpper();
            return (encrypted_string);
        }

        /// <summary>
        /// 随机生成加密串
        /// </summary>
        /// <param name="encrypt_key_length"></param>
        /// <returns></returns>
        public static string RandomEncryptKey(int encrypt_key_length)
        {
            byte[] b = new byte[encrypt_key_length];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(b);
            }
            for (int i = 0; i < encrypt_key_length; i++)
            {
                // Maps each random byte into 1..126 so no byte is zero, e.g. 0 becomes 1 and 255
                // becomes 4; the Base64 text for n bytes is 4*ceil(n/3) characters long, so 16
                // bytes give 24.
                b[i] = (byte)(1 + b[i] % 126);
            }
            string encryptKey = Convert.ToBase64String(b);
            return encryptKey;
        }

        /// <summary>
        /// Turns an integer into 16 bytes and Base64-encodes them; because stackmove stays 0, each
        /// pass writes the whole value as 4 bytes and four passes fill the array.
        /// </summary>
        public static string IntToString(int value)
        {
            //将整数前后异化,绕过服务器屏蔽的封包识别key
            bool movedirection = ((value % 10) < 5);
            int stackmove = 0;
            int valuetemp = value;
            byte[] b = new byte[16];
            int indexB = 0;
            while (indexB < b.Length)
            {
                value = valuetemp;
                if (movedirection)
                {
                    value = value >> stackmove;
                    if (value != 0)
                    {
                        for (int i = 0; i < (4 - (stackmove / 8)); i++)
                        {
                            // Little-endian pass, e.g. 3 gives 3,0,0,0 repeated four times; bytes
                            // are taken modulo 255, so a 255 byte becomes 0.
                            b[indexB++] = (byte)(value % 255);
                            value = value >> 8;
                        }
                    }
                    else
                    {
                        movedirection = false;
                        stackmove = 0;
                    }
                }
                else
                {
                    value = value << stackmove;
                    if (value != 0)
                    {
                        for (int i = 0; i < 4 - (stackmove / 8); i++)
                        {
                            // Big-endian pass, e.g. 258 gives 0,0,1,2 repeated four times, as left
                            // shifts drop the high bytes.
                            b[indexB++] = (byte)((value >> 24) % 255);
                            value = value << 8;
                        }
                    }
                    else
                    {
                        // For 0 both branches find a zero value, so the loop ends with the array
                        // still all zeros.
                        if (valuetemp == 0) break;
                        movedirection = true;
                        stackmove = 0;
                    }
                }
            }

            //加密变成字符串
            string encrypt_text = Convert.ToBase64String(b);
            return encrypt_text;
        }

        /// <summary>
        /// BASE64加密，采用系统默认编码方式加密
        /// </summary>
        /// <param name="text_to_encrypt">待加密的明文</param>
        /// <returns>加密后的字符串</returns>
        public static string BASE64_Encrypt(string text_to_encrypt)
        {
            // Encoding.Default depends on the platform, so the same text can give different Base64
            // on different machines.
            return Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(text_to_encrypt));
        }

        /// <summary>
        /// BASE64解密
        /// </summary>
        /// <param name="bytes_to_encrypt">待解密的密文</param>
        /// <returns>解密后的字节数组</returns>
        public static byte[] BASE64_Decrypt(byte[] bytes_to_encrypt)
        {
            // The input bytes are Base64 text, read as ASCII characters; invalid Base64 throws a
            // FormatException.
            char[] base64CharArray = System.Text.Encoding.ASCII.GetChars(bytes_to_encrypt);
            return Convert.FromBase64CharArray(base64CharArray, 0, base64CharArray.Length);
        }

        /// <summary>
        /// HMACSHARI签名加密
        /// </summary>
        /// <param name="text_to_encrypt">The source.</param>
        /// <param name="encrypt_key">The key.</param>
        public static string HMACSHAR1_Encrypt(string text_to_encrypt, string encrypt_key)
        {
            //实例化HMACSHA1加密算法的类
            HMACSHA1 myHMACSHA1 = new HMACSHA1();

            //得到加密的密钥并改变成byte类型赋给HMACSHA1对象的Key属性
            myHMACSHA1.Key = System.Text.Encoding.UTF8.GetBytes(encrypt_key);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text_to_encrypt);
            byte[] computedHash = myHMACSHA1.ComputeHash(bytes);
            // The 20-byte SHA1 HMAC becomes a 28-character Base64 string.
            string resultHmacsha1 = Convert.ToBase64String(computedHash);
            return resultHmacsha1;
        }

        /// <summary>
        /// AES加密
        /// </summary>
        public static string AES_Encrypt(string text_to_encrypt, string private_encrypt_key, string public_encrypt_key, int timestamp)
        {
            RijndaelManaged rijndaelCipher = new RijndaelManaged();

            //设置工作模式CBC
            rijndaelCipher.Mode = System.Security.Cryptography.CipherMode.CBC;
            //设置补码模式Zeros
            rijndaelCipher.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            //设置密钥大小为128位
            rijndaelCipher.KeySize = 128;
            //设置加密分块大小为128位
            rijndaelCipher.BlockSize = 128;

            //混合original加密key和时间戳
            timestamp = timestamp % 100000000;
            // Even timestamps replace the first 8 characters of the key with the zero-padded
            // timestamp, and odd ones keep the first 8 and replace the rest. For key
            // "abcdefghijklmnop", 20 gives "00000020ijklmnop" and 1234567891 (34567891 after the
            // modulo) gives "abcdefgh34567891". The key must be at least 8 characters long, or
            // Substring throws.
            if (timestamp % 2 == 0)
            {
                private_encrypt_key = string.Format("{0:00000000}{1}", timestamp, private_encrypt_key.Substring(8));
            }
            else
            {
                private_encrypt_key = string.Format("{0}{1:00000000}", private_encrypt_key.Substring(0, 8), timestamp);
            }
            //创建合时加密字符串的byte类型数组
            byte[] bKey = System.Text.Encoding.UTF8.GetBytes(private_encrypt_key);
            //128位的密钥，为16个bytes，创建存储size为16的byte类型数组
            byte[] arrayBKey = new byte[16];
            // Key bytes beyond 16 are dropped and shorter keys are zero-filled, so the explicit
            // 16-byte key fixes AES-128.
            int int_length_to_copy = (bKey.Length > arrayBKey.Length) ? arrayBKey.Length : bKey.Length;
            //将密钥写入到arrayBKey中
            Array.Copy(bKey, arrayBKey, int_length_to_copy);

            //加密矢量
            //创建加密向量的byte类型数组
            byte[] bytesPublicEncryptKey = Convert.FromBase64String(public_encrypt_key);

            //初始化创建ICryptoTransform对象
            ICryptoTransform cTransform = rijndaelCipher.CreateEncryptor(arrayBKey, bytesPublicEncryptKey);

            byte[] dataByte = System.Text.Encoding.UTF8.GetBytes(text_to_encrypt);

            //用cTransform加密字符串dataStr
            byte[] resultByte = cTransform.TransformFinalBlock(dataByte, 0, dataByte.Length);
            //将加密后的byte类型数组，转化成字符串进行返回
            return Convert.ToBase64String(resultByte);
        }

        /// <summary>
        /// AES解密
        /// </summary>
        public static string AES_Decrypt(string text_to_decrypt, string private_encrypt_key, string public_encrypt_key, int timestamp)
        {
            //创建与加密对应的RijndaelManaged类
            RijndaelManaged rijndeal = new RijndaelManaged();

            //将待解密的字符串转为byte类型数组
            byte[] encryptByte = Convert.FromBase64String(text_to_decrypt);

            //设置工作模式CBC
            rijndeal.Mode = System.Security.Cryptography.CipherMode.CBC;
            //设置补码模式Zeros
            rijndeal.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            //设置密钥大小为128位
            rijndeal.KeySize = 128;
            //设置加密分块大小为128位
            rijndeal.BlockSize = 128;

            //混合original加密key和时间戳
            timestamp = timestamp % 100000000;
            // Must derive the key exactly as AES_Encrypt does, or decryption yields wrong bytes
            // rather than an error.
            if (timestamp % 2 == 0)
            {
                private_encrypt_key = string.Format("{0:00000000}{1}", timestamp, private_encrypt_key.Substring(8));
            }
            else
            {
                private_encrypt_key = string.Format("{0}{1:00000000}", private_encrypt_key.Substring(0, 8), timestamp);
            }
            //创建合时加密字符串的byte类型数组
            byte[] bKey = System.Text.Encoding.UTF8.GetBytes(private_encrypt_key);
            //128位的密钥，为16个bytes，创建存储size为16的byte类型数组
            byte[] arrayBKey = new byte[16];
            int int_length_to_copy = (bKey.Length > arrayBKey.Length) ? arrayBKey.Length : bKey.Length;
            //将密钥写入到arrayBKey中
            Array.Copy(bKey, arrayBKey, int_length_to_copy);

            //加密矢量
            byte[] bytesPublicKey = Convert.FromBase64String(public_encrypt_key);

            //初始化对encryptByte解密的ICryptoTransform类
            ICryptoTransform cTransform = rijndeal.CreateDecryptor(arrayBKey, bytesPublicKey);

            //对encryptByte解密操作得到一个字节数组
            byte[] resultArray = cTransform.TransformFinalBlock(encryptByte, 0, encryptByte.Length);


            // Zero padding is not stripped on decrypt, so the string can end with NUL characters.
            return System.Text.Encoding.UTF8.GetString(resultArray);
        }

        /// <summary>
        /// DES解密
        /// </summary>
        public static string DES_Decrypt(byte[] bytes_to_decrypt, string encrypt_key)
        {
            bytes_to_decrypt = Encrypt.BASE64_Decrypt(bytes_to_decrypt);

            using (DESCryptoServiceProvider DES = new DESCryptoServiceProvider())
            {
                // The same ASCII key serves as both key and IV, so it must be exactly 8 bytes for
                // DES; the mode is the default CBC.
                DES.Key = System.Text.Encoding.ASCII.GetBytes(encrypt_key);
                DES.IV = System.Text.Encoding.ASCII.GetBytes(encrypt_key);
                DES.Padding = PaddingMode.Zeros;
                MemoryStream ms = new MemoryStream();
                using (CryptoStream cryptostreamDECrypto = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cryptostreamDECrypto.Write(bytes_to_decrypt, 0, bytes_to_decrypt.Length);
                    // FlushFinalBlock writes the last decrypted block to the MemoryStream before
                    // it is read.
                    cryptostreamDECrypto.FlushFinalBlock();
                    cryptostreamDECrypto.Close();
                }
                string retStr = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();

                return retStr;
            }
        }

        public static byte[] GetFileContent(string local_res_path)
        {
            using (FileStream fs = new FileStream(local_res_path, FileMode.Open, FileAccess.Read))
            {
                byte[] bytes = new byte[fs.Length];

                int size = (int)fs.Length;
                int count = 0;

                // Read may return fewer bytes than asked, so the loop continues until the file is
                // read or Read returns 0, leaving any unread tail as zeros.
                while (size > 0)
                {
                    int i = fs.Read(bytes, (int)count, size);
                    if (i == 0)
                    {
                        break;
                    }
                    count += i;
                    size -= i;
                }
                return bytes;
            }
        }
    }
}
