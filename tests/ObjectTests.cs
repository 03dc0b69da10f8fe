/*
 * xUnit tests for FormatObj's enum conversions and the Json helpers. Color uses the gapped values
 * 1 and 5, so a map keyed by value cannot pass by matching ordinal positions. The JSON tests pin
 * the date format, and check that malformed input throws Newtonsoft's JsonReaderException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Update.Object;
using Xunit;

namespace Update.Tests
{
    public class ObjectTests
    {
        private enum Color
        {
            Red = 1,
            Green = 5
        }

        [Fact]
        public void EnumToKeyValueCollection_MapsNameToValue()
        {
            Assert.Equal(new Dictionary<string, int> { { "Red", 1 }, { "Green", 5 } }, FormatObj.EnumToKeyValueCollection(typeof(Color)));
        }

        [Fact]
        public void EnumToHashtable_MapsNameToValue()
        {
            Hashtable _ht = FormatObj.EnumToHashtable(typeof(Color));
            Assert.Equal(2, _ht.Count);
            Assert.Equal(5, _ht["Green"]);
        }

        [Fact]
        public void EnumToHashtableV2_MapsValueToName()
        {
            Hashtable _ht = FormatObj.EnumToHashtableV2(typeof(Color));
            Assert.Equal(2, _ht.Count);
            // This map is keyed by the boxed int value, so it must be looked up with 5, not with
            // "Green".
            Assert.Equal("Green", _ht[5]);
        }

        [Fact]
        public void ObjToJson_WritesDatesWithoutZoneOrFraction()
        {
            // The 600 ms part disappears rather than rounding 05 up to 06, so fractions are cut
            // off.
            Assert.Equal("{\"d\":\"2024-01-02 03:04:05\",\"n\":[1,2]}", Json.ObjToJson(new { d = new DateTime(2024, 1, 2, 3, 4, 5, 600), n = new[] { 1, 2 } }));
        }

        [Fact]
        public void JsonToObj_ReadsJsonAndThrowsOnMalformedInput()
        {
            Assert.Equal(2, Json.JsonToObj<Dictionary<string, int>>("{\"a\":1,\"b\":2}")["b"]);
            Assert.Throws<JsonReaderException>(() => Json.JsonToObj<Dictionary<string, int>>("{\"a\":x}"));
        }
    }
}
