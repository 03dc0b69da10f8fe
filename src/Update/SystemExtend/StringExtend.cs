/*
 * Extension methods on strings for path tidying, hashing and signing, password-pattern checks,
 * byte conversion and tolerant parsing into numbers, dates and flags. The parse methods share one
 * pattern: TryParse under the current culture, returning the parsed value on success and the
 * caller's default otherwise. Null, empty or malformed text therefore never throws from them. The
 * Hashtable and NameValueCollection getters route their values through these parsers.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;

namespace Update.SystemExtend
{
    public static class StringExtend
    {
        /// <summary>
        /// 格式化路径字符串 将//替换为\
        /// </summary>
        public static string FormatFolderPath(this string _input)
        {
            return _input.Replace("/", "\\").Replace("\\\\", "\\").TrimEnd('\\');
        }

        /// <summary>
        /// HMAC-SHA256加密, Base64编码。
        /// </summary>
        /// <param name="_input"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static string HmacSHA256(this string _input, string secret)
        {
            // A null secret is treated as an empty key, while a null input still throws from
            // GetBytes.
            secret = secret ?? "";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] keyByte = encoding.GetBytes(secret);
            byte[] messageBytes = encoding.GetBytes(_input);
            using (HMACSHA256 hmacsha256 = new HMACSHA256(keyByte))
            {
                // The 32-byte digest encodes to 44 Base64 characters ending in one '='.
                byte[] hashmessage = hmacsha256.ComputeHash(messageBytes);
                return Convert.ToBase64String(hashmessage);
            }
        }

        /// <summary>
        /// Md5加密(32位)
        /// </summary>
        public static string Md5(this string _input)
        {
            // Returns the digest as 32 upper-case hexadecimal characters.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(_input, "Md5");
        }

        /// <summary>
        /// Md5加密 (16位或32位)
        /// </summary>
        public static string Md5(this string _input, int md5Len)
        {
            string _res = Md5(_input);
            if (md5Len == 16)
            {
                // A length of 16 keeps the middle 16 hex characters, positions 8 through 23 of the
                // 32; any other length returns all 32.
                return _res.Substring(8, 16);
            }
            else
            {
                return _res;
            }
        }

        /// <summary>
        /// SHA1签名生成
        /// </summary>
        public static string Sha1Sign(this string _input)
        {
            // Returns the digest as 40 upper-case hexadecimal characters.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(_input, "SHA1");
        }

        /// <summary>
        /// 判断字符串是不是密码强度(6-18位)
        /// </summary>
        /// <param name="_input"></param>
        /// <returns></returns>
        public static bool IsPassword(this string _input)
        {
            // Requires 6 to 18 non-space characters drawn from at least three of upper, lower, digit
            // and symbol; each lookahead rejects a string built from a single pair of those
            // classes alone.
            return System.Text.RegularExpressions.Regex.IsMatch(_input, @"^(?![A-Za-z]+$)(?![A-Z\d]+$)(?![A-Z\W]+$)(?![a-z\d]+$)(?![a-z\W]+$)(?![\d\W]+$)\S{6,18}$");
        }

        public static byte[] ToBytes(this string _input, string encode = "utf-8")
        {
            // The encoding is looked up by name, so an unknown name throws ArgumentException; the
            // default gives UTF-8 bytes.
            return Encoding.GetEncoding(encode).GetBytes(_input);
        }

        public static decimal ToDecimal(this string _input, decimal defaultValue = 0)
        {
            decimal _res = defaultValue;
            // TryParse sets _res to zero on failure, so the initial assignment cannot carry the
            // default through and the explicit return below does. Example: "12.5" returns 12.5,
            // while "abc" or null returns defaultValue.
            if (decimal.TryParse(_input,out _res))
                return _res;
            return defaultValue;
        }

        public static int ToInt32(this string _input, Int32 defaultValue = 0)
        {
            int _res = defaultValue;
            // Integer parsing rejects fractions and group separators: "42" gives 42, while "4.2",
            // "1,000" and values beyond the int range give defaultValue.
            if (int.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static DateTime ToDateTime(this string _input, DateTime defaultValue)
        {
            DateTime _res = defaultValue;
            // Accepted formats follow the current culture, so the same text can parse on one
            // machine and fall back to defaultValue on another.
            if (DateTime.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static Double ToDouble(this string _input, double defaultValue = 0)
        {
            double _res = defaultValue;
            if (double.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static float ToFloat(this string _input, float defaultValue = 0)
        {
            Single _res = defaultValue;
            if (Single.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static long ToInt64(this string _input, Int64 defaultValue = 0)
        {
            Int64 _res = defaultValue;
            if (Int64.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static short ToInt16(this string _input, Int16 defaultValue = 0)
        {
            Int16 _res = defaultValue;
            // Text outside -32768 to 32767, such as "40000", fails to parse and returns
            // defaultValue.
            if (Int16.TryParse(_input, out _res))
                return _res;
            return defaultValue;
        }

        public static bool ToBool(this string _input , bool defaultValue)
        {
            bool _res = defaultValue;
            // Only "true" or "false" parse, in any letter case and with surrounding spaces
            // allowed; "1", "yes" or empty text return defaultValue.
            if (bool.TryParse(_input,out _res))
                return _res;
            return defaultValue;
        }
    }
}
