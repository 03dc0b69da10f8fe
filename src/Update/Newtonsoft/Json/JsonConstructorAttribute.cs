/*
 * Marker attribute, at most one per constructor, that carries no data and only tags it.
 */
using System;

namespace Update.Newtonsoft.Json
{
    [AttributeUsage(AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class JsonConstructorAttribute : Attribute
    {
        public JsonConstructorAttribute()
        {
        }
    }
}
