/*
 * Wraps a long with a XOR-keyed shadow copy and lets it be used like a number. Comparison and
 * arithmetic operators read each operand through Value, so every operand is checked, and a
 * tampered one throws before a result is produced. Arithmetic builds a fresh instance through the
 * constructor, which recomputes the shadow. Implicit conversions let ints and floats in and let
 * the value out as long, int, double, float or string, each going through the same check.
 */
using UnityEngine;
using System;

namespace Tornevex
{
    public struct EncryptLong
    {
        public const char _key = 'k';
        private long _value;
        private long _encryptValue;

        public EncryptLong(long v)
        {
            _value = v;
            _encryptValue = Encrypt(_value);
        }

        public long Value {
            get {
                Validate();
                return _value;
            }
            set{
                _value = value;
                _encryptValue = Encrypt(_value);
            }
        }

        /// <summary>
        /// The same XOR both encodes and decodes. For example 0 maps to the key's code, not 0,
        /// which is why Validate also accepts a 0/0 pair from a default struct.
        /// </summary>
        public static long Encrypt(long v)
        {
            return v^ EncryptLong._key;
        }

        public bool Validate()
        {
            bool check = _encryptValue == Encrypt(_value) || (_value == 0 && _encryptValue == 0);
            if(!check) throw new Exception("data_cheating" + _value);
            return check;
        }

        public static int Compare(EncryptLong leftSide, EncryptLong rightSide)
        {
            if (object.ReferenceEquals(leftSide, rightSide))
            {
                return 0;
            }
            if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }
            if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }
                
            // Order is settled by > and then ==, which leaves -1 for the less-than case; each
            // operator validates both sides.
            if(leftSide > rightSide) return 1;
            if(leftSide == rightSide) return 0;
            return -1;
        }

        public static EncryptLong Add(EncryptLong leftSide, EncryptLong rightSide)
        {
            return leftSide + rightSide;
        }

        public static bool operator >(EncryptLong leftSide, EncryptLong rightSide)
        {
            return leftSide.Value > rightSide.Value;
        }

        public static bool operator <(EncryptLong leftSide, EncryptLong rightSide)
        {
            return leftSide.Value < rightSide.Value;
        }
        
        public static bool operator ==(EncryptLong leftSide, EncryptLong rightSide)
        {
            return leftSide.Value == rightSide.Value;
        }

        public static bool operator !=(EncryptLong leftSide, EncryptLong rightSide)
        {
            return leftSide.Value != rightSide.Value;
        }

        public static EncryptLong operator +(EncryptLong leftSide, EncryptLong rightSide)
        {
            return new EncryptLong(leftSide.Value + rightSide.Value);
        }

        public static EncryptLong operator -(EncryptLong leftSide, EncryptLong rightSide)
        {
            return new EncryptLong(leftSide.Value - rightSide.Value);
        }

        public static EncryptLong operator *(EncryptLong leftSide, EncryptLong rightSide)
        {
            return new EncryptLong(leftSide.Value * rightSide.Value);
        }

        public static EncryptLong operator /(EncryptLong leftSide, EncryptLong rightSide)
        {
            // Integer division truncates toward zero, so 7 / 2 gives 3, and a zero divisor throws
            // DivideByZeroException before any instance is built.
            return new EncryptLong(leftSide.Value / rightSide.Value);
        }

        public static implicit operator EncryptLong(int v)
        {
            return new EncryptLong(v);
        }

        public static implicit operator EncryptLong(float v)
        {
            // The cast truncates toward zero, so 2.9f becomes 2 and -2.9f becomes -2.
            return new EncryptLong( (long) v);
        }
        
        public static implicit operator string(EncryptLong v)
        {
            return v.ToString();
        }

        public static implicit operator long(EncryptLong v)
        {
            return v.Value;
        }

        public static implicit operator int(EncryptLong v)
        {
            // In the default unchecked context narrowing keeps only the low 32 bits, so 4294967297
            // becomes 1.
            return (int)v.Value;
        }

        public static implicit operator double(EncryptLong v)
        {
            return v.Value;
        }

        public static implicit operator float(EncryptLong v)
        {
            return v.Value;
        }
        
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null)) {
                return false;
            }
            if (object.ReferenceEquals(this, obj)) {
                return true;
            }
            // obj must box an EncryptLong, otherwise this cast throws InvalidCastException;
            // equality then compares the validated values through ==.
            EncryptLong encryptLong = (EncryptLong)obj;
            bool flag = encryptLong == this;

            return flag;
        }

        public override string ToString()
        {
            long encryptLong = Value;
            return encryptLong.ToString();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
