/*
 * Joins the command-line arguments into one space-separated string and prints what several library
 * helpers make of it: two MD5 lengths, SHA-1, an HMAC-SHA256 signature, the password check, an
 * Int32 parse, a URL query string and JSON.
 */
using System;
using System.Collections.Specialized;
using Update.Object;
using Update.SystemExtend;

namespace Example
{
    /// <summary>
    /// 打印库的几项功能对命令行文本的结果
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            string _text = string.Join(" ", args);
            NameValueCollection _pars = new NameValueCollection();
            _pars.Add("text", _text);
            Console.WriteLine("Md5:        " + _text.Md5());
            Console.WriteLine("Md5(16):    " + _text.Md5(16));
            Console.WriteLine("Sha1Sign:   " + _text.Sha1Sign());
            Console.WriteLine("HmacSHA256: " + _text.HmacSHA256("secret"));
            Console.WriteLine("IsPassword: " + _text.IsPassword());
            // With no arguments the text is empty, so the parse fails and the default -1 is
            // printed.
            Console.WriteLine("ToInt32:    " + _text.ToInt32(-1));
            // The encode flag is on, so the text is percent-encoded as UTF-8 and any spaces become
            // +.
            Console.WriteLine("Url:        " + _pars.ToUrlParString("utf-8", true));
            Console.WriteLine("Json:       " + Json.ObjToJson(new { text = _text }));
        }
    }
}
