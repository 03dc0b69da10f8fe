/*
 * Reads Hashtable entries as strings or as typed numbers, dates and flags, and copies a table into
 * a NameValueCollection. Every typed getter goes through GetString and then the matching
 * StringExtend parser. A missing key, a null value or text that does not parse therefore all come
 * back as the supplied default.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;

namespace Update.SystemExtend
{
    public static class HashtableExtend
    {
        public static NameValueCollection ToHttpParameter(this Hashtable _input)
        {
            NameValueCollection _nvPars = new NameValueCollection();
            // Keys are cast to string as they are enumerated, so a table with a non-string key
            // throws InvalidCastException; each key becomes one entry holding its value's string
            // form.
            foreach (string p in _input.Keys)
            {
                _nvPars.Add(p, _input.GetString(p));
            }
            return _nvPars;
        }

        /// <summary>
        /// 获取值-取不到返回空
        /// </summary>
        public static string GetString(this Hashtable _input, string _parName)
        {
            string _value = string.Empty;
            // A missing key returns empty text without reaching the indexer.
            if (!_input.ContainsKey(_parName))
                return "";

            try
            {
                // A key present with a null value makes ToString throw; the catch turns that into
                // empty text as well.
                _value = _input[_parName].ToString();
            }
            catch
            {
                _value = "";
            }
            return _value;
        }

        public static decimal GetDecimal(this Hashtable _input, string _parName, decimal defaultValue = 0)
        {
            return StringExtend.ToDecimal(_input.GetString(_parName), defaultValue);
        }

        public static short GetInt16(this Hashtable _input, string _parName, Int16 defaultValue = 0)
        {
            return StringExtend.ToInt16(_input.GetString(_parName), defaultValue);
        }

        public static int GetInt32(this Hashtable _input, string _parName, Int32 defaultValue = 0)
        {
            // Example: a stored 42 becomes "42" and parses to 42; a stored "4.2" fails integer
            // parsing and returns defaultValue.
            return StringExtend.ToInt32(_input.GetString(_parName), defaultValue);
        }

        public static long GetInt64(this Hashtable _input, string _parName, Int64 defaultValue = 0)
        {
            return StringExtend.ToInt64(_input.GetString(_parName), defaultValue);
        }

        public static float GetFloat(this Hashtable _input, string _parName, float defaultValue = 0)
        {
            return StringExtend.ToFloat(_input.GetString(_parName), defaultValue);
        }

        public static bool GetBool(this Hashtable _input, string _parName, bool defaultValue)
        {
            // No default is given for bool or DateTime, so callers must name the fallback; only
            // "true" or "false" text, in any letter case, parses.
            return StringExtend.ToBool(_input.GetString(_parName), defaultValue);
        }

        public static DateTime GetDateTime(this Hashtable _input, string _parName, DateTime defaultValue)
        {
            return StringExtend.ToDateTime(_input.GetString(_parName), defaultValue);
        }

        public static Double GetDouble(this Hashtable _input, string _parName, double defaultValue = 0)
        {
            return StringExtend.ToDouble(_input.GetString(_parName), defaultValue);
        }


    }
}
