/*
 * Guards a double with an int check value, which is the double scaled by 10000, truncated and
 * XORed with EncryptLong's key; a read throws when the two disagree.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    public struct EncryptDouble
    {
        public const char _key = 'k';
        private double _value;
        private int _encryptValue;

        public EncryptDouble(double v)
        {
            _value = v;
            // Truncation leaves digits past the fourth decimal unguarded: 2.5 and 2.50004 both
            // give 25000 before the XOR, so a change smaller than 0.0001 leaves the check
            // unchanged.
            _encryptValue = (int)(v * 10000) ^ EncryptLong._key;
        }

        public static implicit operator EncryptDouble(int value)
        {
            return new EncryptDouble(value);
        }

        public static implicit operator EncryptDouble(float value)
        {
            return new EncryptDouble(value);
        }

        public static implicit operator EncryptDouble(double value)
        {
            return new EncryptDouble(value);
        }


        public double Value
        {
            get
            {
                Validate();
                return _value;
            }
            set{
                _value = value;
                _encryptValue = (int)(_value * 10000) ^ EncryptLong._key;
            }
        }

        public bool Validate()
        {
            // Both-zero admits a default struct, whose check field is 0 rather than 0 XOR the key.
            bool check = (_encryptValue == 0 && _value == 0) || _encryptValue == ((int)(_value * 10000) ^ EncryptLong._key);
            if(!check) throw new System.Exception("data_cheating");
            return check;
        }
    }
}
