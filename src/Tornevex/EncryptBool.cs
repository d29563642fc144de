/*
 * Wraps a bool with a second copy so that a change to one field alone is caught the next time the
 * value is read.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    public struct EncryptBool
    {
        private bool _value;
        private bool _encryptValue;

        public EncryptBool(bool v)
        {
            _value = v;
            _encryptValue = _value;
        }

        public static implicit operator EncryptBool(bool value)
        {
            return new EncryptBool(value);
        }

        public bool Value
        {
            get
            {
                Validate();
                return _value;
            }
            set{
                _value = value;
                _encryptValue = _value;
            }
        }

        public bool Validate()
        {
            // A default struct has both fields false and so passes; any mismatch throws instead of
            // returning false.
            bool check = _encryptValue == _value;
            if(!check) throw new System.Exception("data_cheating");
            return check;
        }
    }
}
