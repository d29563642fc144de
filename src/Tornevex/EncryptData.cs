/*
 * Wraps a BigInteger, a float and an int in structs that keep a second, XOR-scrambled copy of each
 * value next to the plain one, so that a change to the plain field alone is detected. Every read
 * goes through the Value getter, which calls Validate to rebuild the scrambled form from the plain
 * value and throws an Exception with the message data_cheating when the two disagree.
 * Constructors, the Value setters and the implicit conversions from raw values set both fields
 * together. The comparison and arithmetic operators read Value from each operand, compute on the
 * raw type, and turn the result back into a wrapper through an implicit conversion, which builds a
 * fresh scrambled copy.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using XLua;

namespace Tornevex
{
    /// <summary>
    /// Holds the number in _value and its text form, XORed character by character, in
    /// _encryptValue; the two fields must change together, which the constructor and the Value
    /// setter do.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public struct EncryptBigInteger
    {
        public const char _key = 'k';

        private BigInteger _value;

        /// <summary>
        /// Null only in a default-constructed struct; Validate accepts null so that
        /// default(EncryptBigInteger) can be read without throwing.
        /// </summary>
        private string _encryptValue;

        [DoNotToLua]
        public EncryptBigInteger(BigInteger v)
        {
            this._value = v;
            // Built from ToEString so it matches what Validate later recomputes from the same
            // value.
            this._encryptValue = EncryptBigInteger.Encrypt(this._value.ToEString());
        }

        public BigInteger Value
        {
            get
            {
                // Validate throws before the stored value is returned, so any caller that reads
                // Value, including every operator here, stops on a mismatch.
                this.Validate();
                return this._value;
            }
            set
            {
                this._value = value;
                // Assigning _value without recomputing _encryptValue would make the next read
                // throw.
                this._encryptValue = EncryptBigInteger.Encrypt(this._value.ToEString());
            }
        }

        public bool Validate()
        {
            // Passes when the string is null or equals a fresh Encrypt of the current text form of
            // _value.
            bool flag = this._encryptValue == null || this._encryptValue == EncryptBigInteger.Encrypt(this._value.ToEString());
            if (!flag)
            {
                // Failure is reported by the exception, so the returned flag is true whenever the
                // method returns.
                throw new Exception("data_cheating");
            }
            return flag;
        }

        /// <summary>
        /// XORs each UTF-16 char of str with 'k'; for "12" the chars 0x31 and 0x32 become 0x5A and
        /// 0x59, giving "ZY". Applying it twice returns the input, and an empty string yields an
        /// empty string.
        /// </summary>
        public static string Encrypt(string str)
        {
            StringBuilder stringBuilder = new StringBuilder();
            char[] array = str.ToCharArray();
            foreach (char c in array)
            {
                char value = (char)(c ^ 'k');
                stringBuilder.Append(value);
            }
            return stringBuilder.ToString();
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // The unboxing cast throws InvalidCastException when obj is another type; otherwise
            // both sides are validated through Value before the comparison.
            EncryptBigInteger encryptBigInteger = (EncryptBigInteger)obj;
            return encryptBigInteger.Value == this.Value;
        }

        public static int Compare(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            int result;
            if (object.ReferenceEquals(leftSide, rightSide))
            {
                result = 0;
            }
            else if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }
            else if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }
            else
            {
                // Ordering comes from the > and == operators, so each operand's Value is read and
                // validated more than once.
                result = ((leftSide > rightSide) ? 1 : ((leftSide == rightSide) ? 0 : -1));
            }
            return result;
        }

        public static bool operator >(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value > rightSide.Value;
        }

        public static bool operator <(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value < rightSide.Value;
        }

        public static bool operator ==(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value == rightSide.Value;
        }

        public static bool operator !=(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value != rightSide.Value;
        }

        /// <summary>
        /// Arithmetic runs on the raw values, and the raw result becomes a new wrapper through the
        /// implicit conversion from BigInteger, which computes a fresh _encryptValue.
        /// </summary>
        public static EncryptBigInteger operator +(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value + rightSide.Value;
        }

        public static EncryptBigInteger operator -(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value - rightSide.Value;
        }

        public static EncryptBigInteger operator *(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value * rightSide.Value;
        }

        public static EncryptBigInteger operator /(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide.Value / rightSide.Value;
        }

        public static EncryptBigInteger operator ++(EncryptBigInteger leftSide)
        {
            // Returns a new wrapper built from Value plus one; the operand itself is unchanged and
            // the compiler assigns the result back. The -- operator below works the same way.
            return leftSide.Value + 1;
        }

        public static EncryptBigInteger operator --(EncryptBigInteger leftSide)
        {
            return leftSide.Value - 1;
        }

        public static implicit operator EncryptBigInteger(BigInteger v)
        {
            return new EncryptBigInteger(v);
        }

        public static implicit operator EncryptBigInteger(float v)
        {
            // The int cast truncates toward zero before the wrapper is built, so 2.9f becomes 2
            // and -2.9f becomes -2.
            return new EncryptBigInteger((int)v);
        }

        public static implicit operator EncryptBigInteger(string v)
        {
            // Parsing is done by the BigInteger string constructor, so its rules for malformed
            // text apply here.
            return new EncryptBigInteger(new BigInteger(v));
        }

        public static implicit operator string(EncryptBigInteger v)
        {
            // Goes through ToString, which reads and validates Value.
            return v.ToString();
        }

        public static implicit operator BigInteger(EncryptBigInteger v)
        {
            return v.Value;
        }

        public static EncryptBigInteger Add(EncryptBigInteger leftSide, EncryptBigInteger rightSide)
        {
            return leftSide + rightSide;
        }

        public override string ToString()
        {
            BigInteger value = this.Value;
            return value.ToString();
        }

        public BigInteger ToBigInteger()
        {
            return this.Value;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Keeps the float next to an int formed by multiplying it by 10000, truncating to int and
    /// XORing with 107, so only the first four decimal places take part in the check.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public struct EncryptFloat
    {
        public const char _key = 'k';

        private float _value;

        private int _encryptValue;

        [DoNotToLua]
        public EncryptFloat(float v)
        {
            this._value = v;
            // For 1.5f: 1.5 * 10000 is 15000, and 15000 ^ 107 is 15091. Floats whose scaled forms
            // truncate to the same int share a check value.
            this._encryptValue = (int)(v * 10000f) ^ 107;
        }

        public float Value
        {
            get
            {
                this.Validate();
                return this._value;
            }
            set
            {
                this._value = value;
                // Recomputed from the new value on every set, keeping both fields consistent for
                // the next read.
                this._encryptValue = (int)(this._value * 10000f) ^ 107;
            }
        }

        public bool Validate()
        {
            // The second clause covers default(EncryptFloat), where both fields are zero; a
            // constructed 0f stores 0 ^ 107, which the first clause already accepts.
            bool flag = this._encryptValue == ((int)(this._value * 10000f) ^ 107) || (this._value == 0f && this._encryptValue == 0);
            if (!flag)
            {
                throw new Exception("data_cheating");
            }
            return flag;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Unboxing throws InvalidCastException for any other type; both Values are validated
            // before comparing.
            EncryptFloat encryptFloat = (EncryptFloat)obj;
            return encryptFloat.Value == this.Value;
        }

        public static int Compare(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            int result;
            if (object.ReferenceEquals(leftSide, rightSide))
            {
                result = 0;
            }
            else if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }
            else if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }
            else
            {
                // Built from > and ==, so a NaN on either side makes both false and the result -1.
                result = ((leftSide > rightSide) ? 1 : ((leftSide == rightSide) ? 0 : -1));
            }
            return result;
        }

        public static bool operator >(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value > rightSide.Value;
        }

        public static bool operator <(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value < rightSide.Value;
        }

        public static bool operator ==(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            // Compares the raw floats, so NaN never equals itself and 0f equals -0f.
            return leftSide.Value == rightSide.Value;
        }

        public static bool operator !=(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value != rightSide.Value;
        }

        public static EncryptFloat operator +(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            // The float result is wrapped again through the implicit conversion from float,
            // producing a new check value.
            return leftSide.Value + rightSide.Value;
        }

        public static EncryptFloat operator -(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value - rightSide.Value;
        }

        public static EncryptFloat operator *(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value * rightSide.Value;
        }

        public static EncryptFloat operator /(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide.Value / rightSide.Value;
        }

        public static EncryptFloat operator ++(EncryptFloat leftSide)
        {
            // 1f is first converted to EncryptFloat, then + adds the raw values and wraps the sum.
            return leftSide + 1f;
        }

        public static implicit operator EncryptFloat(float v)
        {
            return new EncryptFloat(v);
        }

        public static implicit operator EncryptFloat(double v)
        {
            // Narrowed to float first, so precision beyond float is lost before the check value is
            // formed.
            return new EncryptFloat((float)v);
        }

        public static implicit operator EncryptFloat(string v)
        {
            // Invariant culture makes "1.5" parse with a dot separator under any current locale;
            // malformed text throws from float.Parse.
            return new EncryptFloat(float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
        }

        public static implicit operator string(EncryptFloat v)
        {
            return v.ToString();
        }

        public static implicit operator double(EncryptFloat v)
        {
            // Widening reads Value, so the conversion validates like any other read.
            return (double)v.Value;
        }

        public static EncryptFloat Add(EncryptFloat leftSide, EncryptFloat rightSide)
        {
            return leftSide + rightSide;
        }

        public override string ToString()
        {
            float value = this.Value;
            return value.ToString();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Stores the int and the int XORed with 107; Encrypt is the single place that computes the
    /// scrambled form.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public struct EncryptInt
    {
        public const char _key = 'k';

        private int _value;

        private int _encryptValue;

        [DoNotToLua]
        public EncryptInt(int v)
        {
            this._value = v;
            this._encryptValue = EncryptInt.Encrypt(this._value);
        }

        public int Value
        {
            get
            {
                this.Validate();
                return this._value;
            }
            set
            {
                this._value = value;
                this._encryptValue = EncryptInt.Encrypt(this._value);
            }
        }

        /// <summary>
        /// XOR with a fixed constant is its own inverse: Encrypt(5) is 110 and Encrypt(110) is 5.
        /// </summary>
        public static int Encrypt(int v)
        {
            return v ^ 107;
        }

        public bool Validate()
        {
            // The zero clause lets default(EncryptInt) pass, since a zeroed struct holds
            // _encryptValue 0 rather than Encrypt(0), which is 107.
            bool flag = this._encryptValue == EncryptInt.Encrypt(this._value) || (this._value == 0 && this._encryptValue == 0);
            if (!flag)
            {
                // The raw value is appended to the message, so a mismatch at 42 reads
                // data_cheating42.
                throw new Exception("data_cheating" + this._value);
            }
            return flag;
        }

        public static int Compare(EncryptInt leftSide, EncryptInt rightSide)
        {
            int result;
            if (object.ReferenceEquals(leftSide, rightSide))
            {
                result = 0;
            }
            else if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }
            else if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }
            else
            {
                // Each comparison operator reads both Values, so every branch validates both
                // operands.
                result = ((leftSide > rightSide) ? 1 : ((leftSide == rightSide) ? 0 : -1));
            }
            return result;
        }

        public static EncryptInt Add(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide + rightSide;
        }

        public static bool operator >(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value > rightSide.Value;
        }

        public static bool operator <(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value < rightSide.Value;
        }

        public static bool operator ==(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value == rightSide.Value;
        }

        public static bool operator !=(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value != rightSide.Value;
        }

        public static EncryptInt operator +(EncryptInt leftSide, EncryptInt rightSide)
        {
            // The int sum becomes a new wrapper through the implicit conversion from int, which
            // calls Encrypt again.
            return leftSide.Value + rightSide.Value;
        }

        public static EncryptInt operator -(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value - rightSide.Value;
        }

        public static EncryptInt operator *(EncryptInt leftSide, EncryptInt rightSide)
        {
            return leftSide.Value * rightSide.Value;
        }

        public static EncryptInt operator /(EncryptInt leftSide, EncryptInt rightSide)
        {
            // Integer division truncates toward zero, so 7 / 2 gives 3, and a right-hand Value of
            // 0 throws DivideByZeroException.
            return leftSide.Value / rightSide.Value;
        }

        public static implicit operator EncryptInt(int v)
        {
            return new EncryptInt(v);
        }

        public static implicit operator EncryptInt(float v)
        {
            // Truncates toward zero: 3.7f becomes 3 and -3.7f becomes -3.
            return new EncryptInt((int)v);
        }

        public static implicit operator string(EncryptInt v)
        {
            return v.ToString();
        }

        public static implicit operator int(EncryptInt v)
        {
            // Each conversion out of the wrapper reads Value, so converting to int, double or
            // float also validates.
            return v.Value;
        }

        public static implicit operator double(EncryptInt v)
        {
            return (double)v.Value;
        }

        public static implicit operator float(EncryptInt v)
        {
            return (float)v.Value;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // Unboxing throws InvalidCastException when obj is not an EncryptInt.
            EncryptInt encryptInt = (EncryptInt)obj;
            return encryptInt.Value == this.Value;
        }

        public override string ToString()
        {
            // Reading Value here makes ToString, and the implicit string conversion that calls it,
            // throw on a mismatch.
            int value = this.Value;
            return value.ToString();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
