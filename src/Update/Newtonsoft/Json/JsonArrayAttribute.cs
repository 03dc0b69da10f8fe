/*
 * Attribute for a class or interface, applied at most once, that records whether null items are
 * allowed and can carry an id handed to its base container attribute.
 */
using System;
using Newtonsoft.Json;

namespace Update.Newtonsoft.Json
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false)]
    public sealed class JsonArrayAttribute : JsonContainerAttribute
    {
        private bool _allowNullItems;

        public bool AllowNullItems
        {
            get { return _allowNullItems; }
            set { _allowNullItems = value; }
        }

        public JsonArrayAttribute()
        {
        }

        public JsonArrayAttribute(bool allowNullItems)
        {
            _allowNullItems = allowNullItems;
        }

        /// <summary>
        /// Only the id reaches the base here; AllowNullItems keeps its default of false.
        /// </summary>
        public JsonArrayAttribute(string id)
            : base(id)
        {
        }
    }
}
