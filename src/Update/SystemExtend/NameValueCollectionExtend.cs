/*
 * Reads NameValueCollection entries as strings or typed values, flattens the collection into a URL
 * parameter string and copies it into a Hashtable. The typed getters call GetString and then the
 * matching StringExtend parser. An absent, empty or unparsable entry therefore yields the supplied
 * default. Because the collection's indexer joins multiple values of one key with commas, both
 * GetString and ToHashtable see such a key as a single comma-separated string.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace Update.SystemExtend
{
    public static class NameValueCollectionExtend
    {
        public static string GetString(this NameValueCollection _input, string _parName)
        {
            string _value = string.Empty;
            // GetValues returns null for an absent key, which is answered with empty text before
            // the indexer is read.
            if (_input.GetValues(_parName) == null)
                return "";

            try
            {
                // The indexer joins several values of one key with commas, so a key set to 1 and
                // then 2 reads as "1,2"; the catch turns any null result into empty text.
                _value = _input[_parName].ToString();
            }
            catch
            {
                _value = "";
            }
            return _value;
        }



        /// <summary>
        /// Url格式的字符串（K=V&K=V）
        /// </summary>
        public static string ToUrlParString(this NameValueCollection _input, string CharSet = "utf-8", bool encode = false)
        {
            string _res = "";
            // Flattens the same way as FormatObj.UrlParToString but defaults to utf-8 and no
            // encoding; a key holding x and y yields "k=x&k=y", and the trailing '&' is trimmed.
            foreach (string _Key in _input.Keys)
            {
                if (_input.GetValues(_Key) == null)
                    continue;
                foreach (string _Value in _input.GetValues(_Key))
                {
                    // Encoding applies to values only and uses the named charset, so with encode
                    // true an unknown CharSet makes Encoding.GetEncoding throw.
                    _res += _Key + "=" + (encode ? HttpUtility.UrlEncode(_Value, Encoding.GetEncoding(CharSet)) : _Value) + "&";
                }
            }
            return _res.Trim('&');
        }

        public static Hashtable ToHashtable(this NameValueCollection _input)
        {
            Hashtable _ht = new Hashtable();
            foreach (string _Key in _input.Keys)
            {
                // Each key is stored once, holding the comma-joined form of all its values, so
                // several values of one key arrive as a single string such as "1,2".
                if (!_ht.ContainsKey(_Key))
                    _ht.Add(_Key, _input[_Key]);
            }
            return _ht;
        }

        public static decimal GetDecimal(this NameValueCollection _input, string _parName, decimal defaultValue = 0)
        {
            return StringExtend.ToDecimal(_input.GetString(_parName), defaultValue);
        }

        public static short GetInt16(this NameValueCollection _input, string _parName, Int16 defaultValue = 0)
        {
            return StringExtend.ToInt16(_input.GetString(_parName), defaultValue);
        }

        public static int GetInt32(this NameValueCollection _input, string _parName, Int32 defaultValue = 0)
        {
            // Because GetString joins multiple values, a key holding 1 and 2 reads "1,2", which
            // integer parsing rejects, so defaultValue is returned.
            return StringExtend.ToInt32(_input.GetString(_parName), defaultValue);
        }

        public static long GetInt64(this NameValueCollection _input, string _parName, Int64 defaultValue = 0)
        {
            return StringExtend.ToInt64(_input.GetString(_parName), defaultValue);
        }

        public static float GetFloat(this NameValueCollection _input, string _parName, float defaultValue = 0)
        {
            return StringExtend.ToFloat(_input.GetString(_parName), defaultValue);
        }

        public static bool GetBool(this NameValueCollection _input, string _parName, bool defaultValue)
        {
            return StringExtend.ToBool(_input.GetString(_parName), defaultValue);
        }

        public static DateTime GetDateTime(this NameValueCollection _input, string _parName, DateTime defaultValue)
        {
            // Parsing follows the current culture's date rules; text that does not parse returns
            // defaultValue.
            return StringExtend.ToDateTime(_input.GetString(_parName), defaultValue);
        }

        public static Double GetDouble(this NameValueCollection _input, string _parName, double defaultValue = 0)
        {
            return StringExtend.ToDouble(_input.GetString(_parName), defaultValue);
        }

    }
}
