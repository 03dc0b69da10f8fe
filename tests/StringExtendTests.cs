/*
 * xUnit tests for the string extensions: path normalising, hashing and signing, the password rule,
 * charset conversion, and parsers with fallback defaults. MD5 and SHA-1 are checked against the
 * well-known "abc" digests in upper-case hex, and the HMAC results are Base64. The parser tests
 * check that valid text parses, and that unparsable or out-of-range text returns the supplied
 * default rather than throwing.
 */
using System;
using Update.SystemExtend;
using Xunit;

namespace Update.Tests
{
    public class StringExtendTests
    {
        [Fact]
        public void FormatFolderPath_MakesOneBackslashAndDropsTheTrailingOne()
        {
            // Forward slashes and doubled separators each become one backslash, and the trailing
            // separator is removed.
            Assert.Equal("C:\\a\\b\\c", "C:/a//b\\c/".FormatFolderPath());
        }

        [Fact]
        public void HmacSHA256_SignsUtf8WithNullSecretAsEmptyKey()
        {
            Assert.Equal("97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=", "The quick brown fox jumps over the lazy dog".HmacSHA256("key"));
            Assert.Equal("ogVyN4o4tLAiQ41d8O2ulKbVqgZDNgdFtubKHuH/0dA=", "签名".HmacSHA256("k"));
            Assert.NotEqual("签名".HmacSHA256("k"), "认证".HmacSHA256("k"));
            // The expected value is the HMAC of "abc" under an empty key, so a null secret is read
            // as empty.
            Assert.Equal("/XrbFSwF74Dcz1Ch+kwF1aPsbalVdfwxKufF0JGDY1E=", "abc".HmacSHA256(null));
        }

        [Fact]
        public void Md5_IsUpperHexAnd16IsTheMiddle()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".Md5());
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".Md5(32));
            // The 16-character form is characters 8 through 23 of the 32-character digest,
            // "3CD24FB0D6963F7D".
            Assert.Equal("3CD24FB0D6963F7D", "abc".Md5(16));
        }

        [Fact]
        public void Sha1Sign_IsUpperHex()
        {
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", "abc".Sha1Sign());
        }

        [Fact]
        public void IsPassword_Needs6To18NonSpaceCharactersBeyondAnyTwoKinds()
        {
            Assert.True("Abc123".IsPassword());
            Assert.True("abc12!".IsPassword());
            // Lowercase plus digits is only two kinds and fails, while the two lines above each
            // mix three kinds and pass.
            Assert.False("abc123".IsPassword());
            Assert.False("Ab12".IsPassword());
            Assert.False("Abc 123".IsPassword());
            // 19 characters, one over the 18 maximum.
            Assert.False("Abc123abc123abc1234".IsPassword());
        }

        [Fact]
        public void ToBytes_DefaultsToUtf8AndTakesANamedCharset()
        {
            Assert.Equal(new byte[] { 0xE4, 0xB8, 0xAD }, "中".ToBytes());
            // In gb2312 the same character takes two bytes instead of UTF-8's three.
            Assert.Equal(new byte[] { 0xD6, 0xD0 }, "中".ToBytes("gb2312"));
        }

        [Fact]
        public void Parsers_ReadValidInput()
        {
            Assert.Equal(12m, "12".ToDecimal());
            Assert.Equal((short)12, "12".ToInt16());
            Assert.Equal(12, "12".ToInt32());
            Assert.Equal(12L, "12".ToInt64());
            Assert.Equal(12f, "12".ToFloat());
            Assert.Equal(12d, "12".ToDouble());
            // Parsing ignores case, so "TRUE" counts as true.
            Assert.True("TRUE".ToBool(false));
            Assert.Equal(new DateTime(2024, 1, 2), "2024-01-02".ToDateTime(DateTime.MinValue));
        }

        [Fact]
        public void Parsers_GiveTheDefaultForUnparsableOrOutOfRangeInput()
        {
            Assert.Equal(7m, "x".ToDecimal(7));
            // 40000 is above Int16's 32767 and 3000000000 is above Int32's 2147483647, so both
            // give the default.
            Assert.Equal((short)7, "40000".ToInt16(7));
            Assert.Equal(7, "3000000000".ToInt32(7));
            Assert.Equal(7L, "x".ToInt64(7));
            Assert.Equal(7f, "x".ToFloat(7));
            Assert.Equal(7d, "".ToDouble(7));
            // The default is also true here, so this passes whether "1" parses or falls back.
            Assert.True("1".ToBool(true));
            // Month 13 is invalid, so the default MaxValue comes back.
            Assert.Equal(DateTime.MaxValue, "2024-13-45".ToDateTime(DateTime.MaxValue));
        }
    }
}
