/*
 * Converts enum types and name/value collections into other shapes. Two methods map each enum name
 * to its number and one maps each number to its name, all by walking the names or values the Enum
 * class reports and parsing each back to an enum member. The URL methods flatten a
 * NameValueCollection into one k=v&k=v string, and the shorter overload leaves values unencoded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Newtonsoft.Json.Converters;

namespace Update.Object
{
    /// <summary>
    /// 格式化对象
    /// </summary>
    public class FormatObj
    {
        /// <summary>
        /// 枚举转换为键值对集Dictionary
        /// </summary>
        /// <typeparam name="Enum">Enum类型</typeparam>
        /// <typeparam name="key">名</typeparam>
        /// <typeparam name="value">值</typeparam>
        public static Dictionary<string, int> EnumToKeyValueCollection(Type enumObj)
        {
            Dictionary<string, int> _Dit = new Dictionary<string, int>();
            foreach (string _key in Enum.GetNames(enumObj))
            {
                // Enum.Parse returns the boxed member, and GetHashCode yields its underlying
                // number for an int-based enum; names are unique, so Add never meets a duplicate
                // key here.
                _Dit.Add(_key, Enum.Parse(enumObj, _key).GetHashCode());
            }
            return _Dit;
        }

        /// <summary>
        /// 枚举转换为键值对集HashTable
        /// </summary>
        /// <typeparam name="Enum">Enum类型</typeparam>
        /// <typeparam name="key">名</typeparam>
        /// <typeparam name="value">值</typeparam>
        public static Hashtable EnumToHashtable(Type enumObj)
        {
            Hashtable _Dit = new Hashtable();
            foreach (string _key in Enum.GetNames(enumObj))
            {
                _Dit.Add(_key, Enum.Parse(enumObj, _key).GetHashCode()); //添加到键值对集合里面
            }
            return _Dit;
        }

        /// <summary>
        /// 枚举转换为键值对集HashTable
        /// </summary>
        /// <typeparam name="Enum">Enum类型</typeparam>
        /// <typeparam name="key">名</typeparam>
        /// <typeparam name="value">值</typeparam>
        public static Hashtable EnumToHashtableV2(Type enumObj)
        {
            Hashtable _Dit = new Hashtable();
            // Each boxed value is unboxed as int, which succeeds only when the enum's underlying
            // type is int. Two names that share one number give two equal values, and the second
            // Add throws ArgumentException.
            foreach (int _key in Enum.GetValues(enumObj))
            {
                // Parsing the number's text gives back the member, whose ToString is its name: for
                // Low = 0 this adds 0 -> "Low".
                _Dit.Add(_key, Enum.Parse(enumObj, _key.ToString()).ToString()); //添加到键值对集合里面
            }
            return _Dit;
        }

        /// <summary>
        /// 转换Url参数串（k=v&k=v...）
        /// </summary>
        /// <param name="Pars"></param>
        /// <param name="CharSet"></param>
        /// <returns></returns>
        public static string UrlParToString(NameValueCollection Pars, string CharSet)
        {
            return UrlParToString(Pars, CharSet, false);
        }

        /// <summary>
        /// 转换Url参数串（k=v&k=v...）
        /// </summary>
        /// <param name="Pars"></param>
        /// <param name="CharSet"></param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public static string UrlParToString(NameValueCollection Pars, string CharSet, bool encode)
        {
            string _res = "";
            // Enumerating a NameValueCollection yields its keys; a key with several values emits
            // one pair per value, so a=1,2 and b=3 give "a=1&a=2&b=3".
            foreach (string _Key in Pars)
            {
                if (Pars.GetValues(_Key) == null)
                    continue;
                foreach (string _Value in Pars.GetValues(_Key))
                {
                    // When encode is true only the value is URL-encoded, in the named charset;
                    // keys are written unchanged.
                    _res += _Key + "=" + (encode ? HttpUtility.UrlEncode(_Value, Encoding.GetEncoding(CharSet)) : _Value) + "&";
                }
            }
            // Trim drops the final separator, and also any '&' at the start of the first unencoded
            // value or the end of the last one.
            return _res.Trim('&');
        }

    }
}
