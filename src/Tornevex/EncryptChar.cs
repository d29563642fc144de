/*
 * Keeps a char beside its XOR with a fixed key and throws on read if the pair no longer matches.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    public struct EncryptChar
    {
        public const char _key = 'k';
        private char _value;
        private char _encryptValue;

        public EncryptChar(char v)
        {
            _value = v;
            _encryptValue = (char)(v ^ (ushort)_key);
        }

        public static implicit operator EncryptChar(char value)
        {
            return new EncryptChar(value);
        }

        public char Value
        {
            get
            {
                Validate();
                return _value;
            }
            set{
                _value = value;
                _encryptValue = (char)(_value ^ (ushort)_key);
            }
        }

        public bool Validate()
        {
            // The both-zero case lets a default-initialised struct pass, because '\0' XOR the key
            // gives the key, not '\0'; otherwise the stored check must equal the value XOR the
            // key.
            bool check = (_value == '\0' && _encryptValue == '\0') || _encryptValue == (_value ^  (ushort)_key);
            if(!check) throw new System.Exception("data_cheating");
            return check;
        }
    }
}
