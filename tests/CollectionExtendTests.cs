/*
 * xUnit tests for the Hashtable and NameValueCollection extensions and FormatObj.UrlParToString.
 * Pars builds a fixture with a repeated key a, a null-valued key n and a non-ASCII value with a
 * space. The tests pin three behaviours: missing or null values read as empty strings, and
 * unparsable ones give the supplied default. A repeated key reads as one comma-joined value, but
 * appears as separate pairs in URL output.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Update.Object;
using Update.SystemExtend;
using Xunit;

namespace Update.Tests
{
    public class CollectionExtendTests
    {
        /// <summary>
        /// A new collection on each call, since one test adds to it and others compare two separate
        /// builds.
        /// </summary>
        private static NameValueCollection Pars()
        {
            NameValueCollection _nv = new NameValueCollection();
            _nv.Add("a", "1");
            _nv.Add("a", "2");
            _nv.Add("n", null);
            _nv.Add("c", "中 文");
            return _nv;
        }

        [Fact]
        public void Hashtable_ToHttpParameter_WritesNullAsEmpty()
        {
            // Only lookups are asserted, because Hashtable enumeration order is not fixed.
            NameValueCollection _nv = new Hashtable { { "a", 1 }, { "b", null } }.ToHttpParameter();
            Assert.Equal("1", _nv["a"]);
            Assert.Equal("", _nv["b"]);
        }

        [Fact]
        public void Hashtable_Getters_GiveEmptyOrDefaultForMissingNullOrBadValues()
        {
            Hashtable _ht = new Hashtable { { "i", 5 }, { "n", null }, { "s", "x" }, { "d", "2024-01-02" } };
            Assert.Equal("5", _ht.GetString("i"));
            Assert.Equal(5, _ht.GetInt32("i"));
            Assert.Equal(new DateTime(2024, 1, 2), _ht.GetDateTime("d", DateTime.MinValue));
            Assert.Equal("", _ht.GetString("missing"));
            Assert.Equal("", _ht.GetString("n"));
            Assert.Equal(9L, _ht.GetInt64("missing", 9));
            Assert.Equal(9m, _ht.GetDecimal("s", 9));
            Assert.False(_ht.GetBool("n", false));
        }

        [Fact]
        public void NameValueCollection_Getters_JoinRepeatedKeysAndSoFallBack()
        {
            NameValueCollection _nv = Pars();
            _nv.Add("i", "5");
            Assert.Equal(5, _nv.GetInt32("i"));
            Assert.Equal("1,2", _nv.GetString("a"));
            // GetString gives "1,2" for a, which is not an integer, so GetInt32 falls back to 9.
            Assert.Equal(9, _nv.GetInt32("a", 9));
            Assert.Equal("", _nv.GetString("missing"));
            Assert.Equal("", _nv.GetString("n"));
            Assert.Equal(9d, _nv.GetDouble("missing", 9));
        }

        [Fact]
        public void ToUrlParString_PairsEachValueSkipsNullAndEncodesInTheCharset()
        {
            // Without encoding the value passes through raw, space included; n has a null value
            // and is left out entirely.
            Assert.Equal("a=1&a=2&c=中 文", Pars().ToUrlParString());
            // In gb2312, 中 is D6 D0 and 文 is CE C4; the hex comes out lowercase and the space
            // becomes +.
            Assert.Equal("a=1&a=2&c=%d6%d0+%ce%c4", Pars().ToUrlParString("gb2312", true));
            // The default charset is UTF-8, giving three bytes per character: E4 B8 AD and E6 96
            // 87.
            Assert.Equal("a=1&a=2&c=%e4%b8%ad+%e6%96%87", Pars().ToUrlParString(encode: true));
            Assert.Equal("", new NameValueCollection().ToUrlParString());
        }

        [Fact]
        public void UrlParToString_GivesTheSameOutputAsToUrlParString()
        {
            Assert.Equal(Pars().ToUrlParString(), FormatObj.UrlParToString(Pars(), "utf-8"));
            Assert.Equal(Pars().ToUrlParString("gb2312", true), FormatObj.UrlParToString(Pars(), "gb2312", true));
        }

        [Fact]
        public void ToHashtable_AddsARepeatedKeyOnceCommaJoined()
        {
            Hashtable _ht = Pars().ToHashtable();
            // Three keys: a, n and c. The null-valued n is still added, unlike in the URL string.
            Assert.Equal(3, _ht.Count);
            Assert.Equal("1,2", _ht["a"]);
            Assert.Equal("中 文", _ht["c"]);
        }
    }
}
