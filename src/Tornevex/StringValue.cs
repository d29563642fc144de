/*
 * Attribute that attaches a fixed string, given at construction and read-only through Value.
 */
namespace Tornevex
{
    using System;
    public class StringValue : Attribute
    {
        private string _value;
        public StringValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
