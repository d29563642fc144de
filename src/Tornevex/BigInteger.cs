/*
 * Stores a decimal number as a double mantissa times a power of ten, so values far past the range
 * of long can be added, compared and shown with limited precision. Every constructor and
 * arithmetic operator ends in Format, which shifts digits between baseValue and exponent until the
 * mantissa has one digit before the point. The comparison operators and Equals call Format on
 * their copies before reading the fields. Text enters through the string constructor, in plain or
 * e-notation, and leaves through ToString, ToEString or the FormatNumStr family, which picks a
 * language from GameUtils.GetLang and prints local unit words or an e suffix. Only the double
 * mantissa is kept, so digits beyond its precision are lost in every operation.
 */
using System;
using System.Text;
using System.Globalization;

namespace Tornevex
{
    /// <summary>
    /// A value is baseValue × 10^exponent. After Format, a nonzero baseValue has magnitude in [1,
    /// 10), except when it is below 1 and exponent is already 0 or less, where it is left as it is;
    /// zero always has exponent 0. Both fields are public, so code that writes them directly should
    /// call Format before relying on that form.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public struct BigInteger
    {

        // 底数
        public double baseValue;
        // 指数
        public int exponent;
        // 科学计数法中e后的指数
        public int Exponent
        {
            get
            {
                // Normalizes first so the result is the e-notation exponent: fields 12.5 and 3
                // report 4. Format changes this instance, so a variable read through this property
                // stays normalized.
                this.Format();
                return this.exponent;
            }
        }


        public BigInteger(double number)
        {
            // A struct constructor must assign every field before calling an instance method, and
            // Format also reads exponent, so it starts at 0.
            this.exponent = 0;

            this.baseValue = number;
            this.Format();
        }

        public BigInteger(long number)
        {
            this.exponent = 0;

            // A long beyond 2^53 in magnitude is rounded by the conversion to double before Format
            // runs.
            this.baseValue = number;
            this.Format();
        }

        public BigInteger(ulong number)
        {
            this.exponent = 0;

            this.baseValue = number;
            this.Format();
        }

        public BigInteger(string digits)
        {
            this.exponent = 0;
            this.baseValue = 0;
            // Uppercasing lets a lowercase e select the exponent path too: "1.5e12" becomes
            // "1.5E12" and goes to ConstructE. The plain path gets the untouched text, and
            // Construct uppercases and trims it itself.
            string tempDigits = digits.ToUpper();

            if (tempDigits.Contains("E"))
            {
                this.ConstructE(tempDigits);
            }
            else
            {
                this.Construct(digits);
            }
        }

        /// <summary>
        /// Used by the operators to build a result from a raw mantissa and exponent; Format
        /// normalizes it, for example (37.5, 2) becomes 3.75e3.
        /// </summary>
        private BigInteger(double b, int exp)
        {
            this.baseValue = b;
            this.exponent = exp;
            this.Format();
        }

        private void ConstructE(string digits)
        {
            if (digits == null)
            {
                throw new ArgumentNullException("digits");
            }

            // Text before the E is the mantissa and text after it the exponent: "2.5E-3" gives 2.5
            // and -3. The mantissa is parsed with the invariant culture, so '.' is the decimal
            // point, and Format moves a mantissa of 10 or more: "25E3" becomes 2.5e4.
            string[] dig = digits.Split('E');
            this.baseValue = Convert.ToDouble(dig[0], CultureInfo.InvariantCulture);
            this.exponent = Convert.ToInt32(dig[1]);
            this.Format();
        }

        private void Construct(string digits)
        {
            if (digits == null)
            {
                throw new ArgumentNullException("digits");
            }

            digits = digits.ToUpper(CultureInfo.CurrentCulture).Trim();

            int decIndex = digits.IndexOf('.');
            int numDecs = 0;
            if (decIndex >= 0)
            {
                // numDecs is minus the count of digits after the point: "1.2345" has decIndex 1
                // and length 6, so numDecs is -4.
                numDecs = decIndex + 1 - digits.Length;
            }

            // Ignore decimals for now, so 1.2345 would be 12345.
            digits = digits.Replace(".", string.Empty);

            int neg = digits[0] == '-' ? 1 : 0;

            if (neg == 1)
            {
                // At most nine digits after the sign become the mantissa; later digits are dropped
                // without rounding and counted into the exponent instead.
                string leadDigits = digits.Substring(1, Math.Min(9, digits.Length - 1));
                this.baseValue = -Convert.ToDouble(leadDigits);
                // The exponent adds back the dropped digits and the decimal shift, and the extra
                // -1 removes the sign character from the length. "-12.5" gives digits "-125", lead
                // "125", exponent -1 + 4 - 3 - 1 = -1, so -125e-1, which Format turns into
                // -1.25e1.
                this.exponent = numDecs + digits.Length - leadDigits.Length - 1;
            }
            else
            {
                string leadDigits = digits.Substring(0, Math.Min(9, digits.Length));
                this.baseValue = Convert.ToDouble(leadDigits);
                // "12345678912" keeps lead 123456789 with exponent 11 - 9 = 2; Format then gives
                // 1.23456789e10.
                this.exponent = numDecs + digits.Length - leadDigits.Length;
            }

            this.Format();
        }

        public bool IsNegative
        {
            get
            {
                // The sign lives only in the mantissa; zero is not negative.
                return this.baseValue < 0;
            }
        }

        public bool IsZero
        {
            get
            {
                // A zero mantissa means zero whatever the exponent holds.
                return this.baseValue == 0;
            }
        }

        // BigInteger计算
        public static BigInteger Log(BigInteger number, BigInteger baseNumber)
        {
            // Counts how many times number can be divided by baseNumber while it is still at least
            // baseNumber, giving the floor of the logarithm: Log(1000, 10) passes 1000, 100 and 10
            // and returns 3. A number below the base gives 0. The loop runs once per unit of the
            // result.
            BigInteger sum = new BigInteger(0L);
            for (; number >= baseNumber; number /= baseNumber)
            {
                sum = sum + 1;
            }
            return sum;
        }

        public static BigInteger MultiplyFloat(BigInteger baseValue, float floatValue)
        {
            // The float is scaled by 10000 in float arithmetic, widened, multiplied in, then
            // divided back out: 2.5 × 1.5 becomes 2.5 × 15000 / 10000 = 3.75.
            return baseValue * (BigInteger)((double)(floatValue * 10000f)) / (BigInteger)10000;
        }

        public static BigInteger Pow(float baseNumber, BigInteger exponent)
        {
            // The base is scaled by 10000 once, multiplied in exponent times, then divided by
            // 10000 the same number of times. Pow(1.5, 3): ba is 15000, the product is 3.375e12,
            // and three divisions leave 3.375.
            BigInteger ba = (BigInteger)((double)(baseNumber * 10000f));
            BigInteger result = 1;

            BigInteger i = exponent;
            // An exponent of 0 or less skips both loops and returns 1. Since i steps down by 1
            // while above 0, a fractional exponent such as 2.5 runs three times, and time grows
            // with the exponent's size.
            while (i > 0)
            {
                i -= 1;
                result *= ba;
            }

            i = exponent;
            while (i > 0)
            {
                i -= 1;
                result /= 10000;
            }

            return result;
        }
        // 格式化底数
        public void Format()
        {
            // Zero gets exponent 0 so zeros built in different ways have the same fields and pass
            // Equals.
            if (this.baseValue == 0)
            {
                this.exponent = 0;
            }

            if (this.baseValue > 0)
            {
                // Divides by 10 until the mantissa is below 10: 375 with exponent 0 becomes 3.75
                // with exponent 2.
                while (this.baseValue >= 10.0)
                {
                    this.baseValue /= 10;
                    this.exponent++;
                }
                // Multiplies up only while the exponent is positive, so this step never pushes the
                // exponent below 0: 0.5e0 stays as it is, while 0.05e3 becomes 5e1.
                while (this.baseValue < 1.0)
                {
                    if (this.exponent > 0)
                    {
                        this.baseValue *= 10;
                        this.exponent--;
                    }
                    else
                    {
                        break;
                    }

                }
            }
            if (this.baseValue < 0)
            {
                // Mirror of the positive case, with bounds -10 and -1: -0.5e3 becomes -5e2.
                while (this.baseValue <= -10.0)
                {
                    this.baseValue /= 10;
                    this.exponent++;
                }
                while (this.baseValue > -1.0)
                {
                    if (this.exponent > 0)
                    {
                        this.baseValue *= 10;
                        this.exponent--;
                    }
                    else
                    {
                        break;
                    }
                }
            }

        }
        #region 类转换
        public static implicit operator BigInteger(double value)
        {
            return new BigInteger(value);
        }

        public static implicit operator BigInteger(long value)
        {
            return new BigInteger(value);
        }

        public static implicit operator BigInteger(ulong value)
        {
            return new BigInteger(value);
        }

        /// <summary>
        /// int and uint go through the long and ulong constructors.
        /// </summary>
        public static implicit operator BigInteger(int value)
        {
            return new BigInteger((long)value);
        }

        public static implicit operator BigInteger(uint value)
        {
            return new BigInteger((ulong)value);
        }

        #endregion

        #region 运算符重载
        // 相加
        public static BigInteger operator +(BigInteger leftSide, BigInteger rightSide)
        {
            // The sum is built at the smaller exponent: the operand with the larger exponent has
            // its mantissa scaled up by 10^offset. 3e5 + 2e3 has offset 2, so 300 + 2 = 302 at
            // exponent 3, which Format turns into 3.02e5.
            int sameExp = Math.Min(leftSide.exponent, rightSide.exponent);
            double leftBase = leftSide.baseValue;
            int leftExp = leftSide.exponent;
            double rightBase = rightSide.baseValue;
            int rightExp = rightSide.exponent;

            if (sameExp < leftSide.exponent)
            {
                int offset = leftSide.exponent - sameExp;
                // When the exponents differ by more than 8, the smaller operand is dropped and the
                // larger one is returned as it is: 1e12 + 5e2 gives 1e12. Scaling therefore never
                // exceeds 10^8.
                if (offset > 8)
                {
                    return new BigInteger(leftSide.baseValue, leftSide.exponent);
                }
                leftBase *= Math.Pow(10, offset);
                leftExp = sameExp;
            }
            if (sameExp < rightSide.exponent)
            {
                int offset = rightSide.exponent - sameExp;
                if (offset > 8)
                {
                    return new BigInteger(rightSide.baseValue, rightSide.exponent);
                }
                rightBase *= Math.Pow(10, offset);
                rightExp = sameExp;
            }

            // Mixed signs cancel here and Format renormalizes: 5e3 + (-4.5e3) gives 0.5 at
            // exponent 3, which becomes 5e2.
            double newBase = rightBase + leftBase;
            int newExp = sameExp;
            return new BigInteger(newBase, newExp);
        }

        public static BigInteger Add(BigInteger leftSide, BigInteger rightSide)
        {
            return leftSide + rightSide;
        }

        // 自增
        public static BigInteger operator ++(BigInteger leftSide)
        {
            // Works on the copy passed in; C# assigns the result back to the variable for x++ and
            // ++x.
            return leftSide + 1;
        }

        public static BigInteger Increment(BigInteger leftSide)
        {
            return leftSide + 1;
        }

        // 相减
        public static BigInteger operator -(BigInteger leftSide, BigInteger rightSide)
        {
            // Subtraction adds the right side with its mantissa negated and its exponent kept.
            return leftSide + new BigInteger(-rightSide.baseValue, rightSide.exponent);
        }

        public static BigInteger Subtract(BigInteger leftSide, BigInteger rightSide)
        {
            return leftSide - rightSide;
        }

        // 自减
        public static BigInteger operator --(BigInteger leftSide)
        {
            return leftSide - 1;
        }

        public static BigInteger Decrement(BigInteger leftSide)
        {
            return leftSide - 1;
        }
        // 取反
        public static BigInteger operator -(BigInteger leftSide)
        {
            if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }

            // Flips the mantissa sign and keeps the exponent.
            return new BigInteger(-leftSide.baseValue, leftSide.exponent);
        }

        public BigInteger Negate()
        {
            return -this;
        }

        public static BigInteger Abs(BigInteger leftSide)
        {
            return new BigInteger(Math.Abs(leftSide.baseValue), leftSide.exponent);
        }

        // 相乘
        public static BigInteger operator *(BigInteger leftSide, BigInteger rightSide)
        {
            if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }

            if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }

            // Mantissas multiply and exponents add, and Format pulls a product of 10 or more back
            // below 10: 2.5e3 × 4e2 gives 10 at exponent 5, that is 1e6.
            return new BigInteger(leftSide.baseValue * rightSide.baseValue, leftSide.exponent + rightSide.exponent);
        }

        public static BigInteger Multiply(BigInteger leftSide, BigInteger rightSide)
        {
            return leftSide * rightSide;
        }

        // 相除
        public static BigInteger operator /(BigInteger leftSide, BigInteger rightSide)
        {
            // Only the mantissa is tested, so any zero divisor throws.
            if (rightSide.IsZero)
            {
                throw new DivideByZeroException();
            }

            // The copies are normalized so the exponent difference comes from the e-notation form:
            // 2e5 / 4e2 gives 0.5 at exponent 3, which Format turns into 5e2.
            leftSide.Format();
            rightSide.Format();

            if (leftSide.exponent < rightSide.exponent)
            {
                return new BigInteger(leftSide.baseValue / rightSide.baseValue, leftSide.exponent - rightSide.exponent);
            }
            else
            {
                return new BigInteger(leftSide.baseValue / rightSide.baseValue, leftSide.exponent - rightSide.exponent);
            }
        }

        public static BigInteger Divide(BigInteger leftSide, BigInteger rightSide)
        {
            return leftSide / rightSide;
        }

        public int CompareTo(BigInteger value)
        {
            return BigInteger.Compare(this, value);
        }

        /// <summary>
        /// Ordering comes from &gt; and then ==, returning 1, 0 or -1; &gt;= and &lt;= are routed
        /// through here.
        /// </summary>
        public static int Compare(BigInteger leftSide, BigInteger rightSide)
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

            if (leftSide > rightSide)
            {
                return 1;
            }

            if (leftSide == rightSide)
            {
                return 0;
            }

            return -1;
        }
        #region 逻辑判断
        // 等于
        public static bool operator ==(BigInteger leftSide, BigInteger rightSide)
        {
            if (object.ReferenceEquals(leftSide, rightSide))
            {
                return true;
            }

            if (object.ReferenceEquals(leftSide, null) || object.ReferenceEquals(rightSide, null))
            {
                return false;
            }

            // Values of opposite sign are unequal before any normalizing.
            if (leftSide.IsNegative != rightSide.IsNegative)
            {
                return false;
            }

            // Equals normalizes both copies and needs an exact match of mantissa and exponent, so
            // results that differ only by double rounding compare unequal.
            return leftSide.Equals(rightSide);
        }
        // 不等于
        public static bool operator !=(BigInteger leftSide, BigInteger rightSide)
        {
            return !(leftSide == rightSide);
        }
        // 大于
        public static bool operator >(BigInteger leftSide, BigInteger rightSide)
        {
            if (object.ReferenceEquals(leftSide, null))
            {
                throw new ArgumentNullException("leftSide");
            }

            if (object.ReferenceEquals(rightSide, null))
            {
                throw new ArgumentNullException("rightSide");
            }

            // With different signs the left side is greater exactly when the right is negative;
            // zero counts as not negative, so 0 > -3 is true and -3 > 0 is false.
            if (leftSide.IsNegative != rightSide.IsNegative)
            {
                return rightSide.IsNegative;
            }

            leftSide.Format();
            rightSide.Format();
            if (leftSide.IsNegative)
            {
                // Both negative: with equal exponents the mantissas decide; otherwise the smaller
                // exponent is nearer zero and so greater, as in -5e2 > -3e4.
                if (leftSide.exponent == rightSide.exponent)
                {
                    return leftSide.baseValue > rightSide.baseValue;
                }
                else
                {
                    return leftSide.exponent < rightSide.exponent;
                }
            }
            else
            {
                // A zero operand has exponent 0 after Format, so its exponent says nothing about
                // size and the mantissas are compared instead: 0 > 5e-3 tests 0 > 5 and is false.
                if (leftSide.exponent == rightSide.exponent || leftSide.IsZero || rightSide.IsZero)
                {
                    return leftSide.baseValue > rightSide.baseValue;
                }
                else
                {
                    // Both positive with different exponents: the larger exponent is the larger
                    // value.
                    return leftSide.exponent > rightSide.exponent;
                }
            }
        }
        // 小于
        public static bool operator <(BigInteger leftSide, BigInteger rightSide)
        {
            // Less-than is greater-than with the operands swapped.
            return rightSide > leftSide;
        }
        // 大于等于
        public static bool operator >=(BigInteger leftSide, BigInteger rightSide)
        {
            return BigInteger.Compare(leftSide, rightSide) >= 0;
        }
        // 小于等于
        public static bool operator <=(BigInteger leftSide, BigInteger rightSide)
        {
            return BigInteger.Compare(leftSide, rightSide) <= 0;
        }
        #endregion 逻辑判断
        #endregion 运算符重载

        #region 比较方法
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
            // obj must be a boxed BigInteger; any other type makes the cast throw
            // InvalidCastException.
            BigInteger bigInteger = (BigInteger)obj;
            bigInteger.Format();
            // Normalizes this instance in place as well as the copy of obj.
            this.Format();
            if (bigInteger.baseValue == this.baseValue && bigInteger.exponent == this.exponent)
            {
                return true;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the fields as they are stored, without calling Format first.
            return base.GetHashCode();
        }
        #endregion

        #region 人类可读字符串

        public override string ToString()
        {
            this.Format();
            if (this.baseValue == 0)
            {
                return "0";
            }

            // Above exponent 8 the nine leading digits come from mantissa × 10^8 and zeros pad the
            // rest: 1.23456789e12 gives 123456789 plus four zeros, "1234567890000".
            if (this.exponent > 8)
            {
                int num = (int)Math.Round(this.baseValue * Math.Pow(10, 8), 6);

                StringBuilder sb = new StringBuilder();
                sb.Append(num);

                for (int i = 0; i < this.exponent - 8; i++)
                {
                    sb.Append(0);
                }

                return sb.ToString();
            }

            // Otherwise the value is rounded to six decimals and cast to int, which drops the
            // fraction toward zero: 12.7 prints "12", -12.7 prints "-12", and 5e-3 prints "0". The
            // magnitude stays below 1e9, inside int range.
            int num2 = (int)Math.Round(this.baseValue * Math.Pow(10, (double)this.exponent), 6);

            return num2.ToString();
        }

        /// <summary>
        /// 科学计数法字符串
        /// </summary>
        /// <returns>科学计数法字符串</returns>
        public string ToEString()
        {
            this.Format();
            if (this.baseValue == 0)
            {
                return "0";
            }

            StringBuilder sb = new StringBuilder();
            // The invariant culture keeps '.' as the decimal point: 1.5e12 prints "1.5e12".
            sb.Append(this.baseValue.ToString(CultureInfo.InvariantCulture));
            sb.Append("e");
            sb.Append(this.exponent);
            return sb.ToString();
        }

        /// <summary>
        /// 科学计数法字符串
        /// </summary>
        /// <param name="digits">数值保留位数</param>
        /// <returns>科学计数法字符串</returns>
        public string ToEString(int digits)
        {
            this.Format();
            if (this.baseValue == 0)
            {
                return "0";
            }

            StringBuilder sb = new StringBuilder();
            // Math.Round(double, int) rounds midpoints to even; 1.23456e7 with 2 digits prints
            // "1.23e7".
            sb.Append(Math.Round(baseValue, digits).ToString(CultureInfo.InvariantCulture));
            sb.Append("e");
            sb.Append(this.exponent);
            return sb.ToString();
        }

        /// <summary>
        /// 转换为short值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>short值</returns>
        public static int ToInt16(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // Each conversion parses the ToString text, so the fraction is already gone, and a
            // value outside the target type makes Parse throw OverflowException. This one returns
            // the short widened to int.
            return short.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 转换为ushort值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>ushort值</returns>
        public static uint ToUInt16(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            // A negative value gives text with a minus sign, which ushort.Parse rejects with
            // OverflowException; the same holds for the other unsigned conversions.
            return ushort.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 转换为int值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>int值</returns>
        public static int ToInt32(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            return int.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 转换为uint值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>uint值</returns>
        public static uint ToUInt32(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            return uint.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 转换为long值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>long值</returns>
        public static long ToInt64(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            return long.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 转换为ulong值
        /// </summary>
        /// <param name="value">值</param>
        /// <returns>ulong值</returns>
        public static ulong ToUInt64(BigInteger value)
        {
            if (object.ReferenceEquals(value, null))
            {
                throw new ArgumentNullException("value");
            }

            return ulong.Parse(value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 数值格式转换为字符串
        /// </summary>
        /// <returns>数值格式化</returns>
        public string ToNumStr()
        {
            // The language-specific formatter is chosen in FormatNumStr(BigInteger).
            return BigInteger.FormatNumStr(this);
        }

        public static string FormatNumStr(string numStr)
        {
            // The text goes through the string constructor, so plain and e-notation input are both
            // accepted.
            return BigInteger.FormatNumStr(new BigInteger(numStr));
        }

        // The shown digits of a double product, less its rounding error: 4.35 * 100 is 434.99999999999994.
        static double Floor(double value)
        {
            // Rounding to six decimals first removes such error, and Floor then rounds down, so
            // negative values move away from zero: -12.5 gives -13.
            return Math.Floor(Math.Round(value, 6));
        }

        public static int GetPointKeepCount(BigInteger value)
        {
            // Exponents 4 through 16 give 2; all others, including negative ones and everything
            // above 16, give 3. GetNumPointFormat uses the same thresholds, so the truncation
            // count and the printed decimals agree.
            int pointKeepCount = 3;

            if (value.exponent > 1000)
            {
                pointKeepCount = 3;
            }
            else if (value.exponent > 100)
            {
                pointKeepCount = 3;
            }
            else if (value.exponent > 20)
            {
                pointKeepCount = 3;
            }
            else if (value.exponent > 16)
            {
                pointKeepCount = 3;
            }
            else if (value.exponent > 3)
            {
                pointKeepCount = 2;
            }
            return pointKeepCount;
        }

        public static string GetNumPointFormat(BigInteger value)
        {
            // Mirrors GetPointKeepCount: "F2" for exponents 4 through 16 and "F3" otherwise.
            string pointFormat="F3";

            if (value.exponent > 1000)
            {
                pointFormat = "F3";
            }
            else if (value.exponent > 100)
            {
                pointFormat = "F3";
            }
            else if (value.exponent > 20)
            {
                pointFormat = "F3";
            }
            else if (value.exponent > 16)
            {
                pointFormat = "F3";
            }
            else if (value.exponent > 3)
            {
                pointFormat = "F2";
            }

            return pointFormat;
        }

        public static string FormatNumStr(BigInteger value)
        {
            // "zh", "tw" and "en" pick their formatters; any other code falls back to the US one.
            string lang = GameUtils.GetLang();
            string numStr = null;
            switch (lang)
            {
                case "zh":
                    numStr = FormatNumStrCN(value);
                    break;
                case "tw":
                    numStr = FormatNumStrTW(value);
                    break;
                case "en":
                    numStr = FormatNumStrUS(value);
                    break;
                default:
                    numStr = FormatNumStrUS(value);
                    break;
            }
            return numStr;
        }


        public static string FormatNumStrCN(BigInteger value)
        {
            string numStr = null;
            int pointKeepCount = GetPointKeepCount(value);
            string numPointFormat = GetNumPointFormat(value);

            // Units step every four powers of ten; each band divides the value by its unit and
            // prints the count.
            int exponent_10000 = 4;//万
            int exponent_100000000 = 8;//亿
            int exponent_1000000000000 = 12;//万亿
            int exponent_10000000000000000 = 16;

            if (value.exponent < 0)
            {//小于1
                StringBuilder num_10 = new StringBuilder();

                // Below 1 the mantissa is truncated to pointKeepCount decimals and printed with
                // default ToString, so trailing zeros are not padded: 1.23456e-2 gives "1.234e-2".
                double temp = Floor((value.baseValue * Math.Pow(10.0, pointKeepCount))) / Math.Pow(10, pointKeepCount);

                num_10.Append(temp);
                num_10.Append("e");
                num_10.Append(value.exponent);
                numStr = num_10.ToString();
            }
            else if (value.exponent >= 0 && value.exponent < exponent_10000)
            {//小于10000
                // Exponents 0 to 3 print the whole number rounded down: 1234.9 prints "1234".
                var temp = Floor(value.baseValue * Math.Pow(10, value.exponent));
                numStr = temp.ToString();
            }
            else if (value.exponent >= exponent_10000 && value.exponent < exponent_100000000)
            {//小于100000000 大于等于10000

                float rest = value.exponent - exponent_10000;
                // The mantissa is scaled to a count of 万, truncated to pointKeepCount decimals,
                // then printed: 1.23456e6 has rest 2 and keep 2, so 123.456 becomes Floor(12345.6)
                // / 100 = 123.45, printed "123.45万".
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("万");
                numStr = num_10000.ToString();
            }
            else if (value.exponent >= exponent_100000000 && value.exponent < exponent_1000000000000)
            {//小于1000000000000 大于等于100000000
                float rest = value.exponent - exponent_100000000;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("亿");
                numStr = num_10000.ToString();
            }
            else if (value.exponent >= exponent_1000000000000 && value.exponent < exponent_10000000000000000)
            {//小于10000000000000000 大于等于1000000000000
                float rest = value.exponent - exponent_1000000000000;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("万亿");

                numStr = num_10000.ToString();
            }
            else if (value.exponent >= exponent_10000000000000000)
            {//大于等于10000000000000000
                StringBuilder num_10000000000000000 = new StringBuilder();
                // From exponent 16 up the value is shown as a truncated mantissa with an e suffix:
                // 1.23456e20 keeps 3 decimals and prints "1.234e20"; at exponent 16 two decimals
                // are kept.
                var temp = Floor(value.baseValue * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);
                num_10000000000000000.Append(temp.ToString(numPointFormat));
                num_10000000000000000.Append("e");
                num_10000000000000000.Append(value.exponent);
                numStr = num_10000000000000000.ToString();
            }
            return numStr;
        }

        public static string FormatNumStrTW(BigInteger value)
        {
            // Same bands and arithmetic as FormatNumStrCN, with the unit characters 萬, 億 and 萬億;
            // only the band from exponent 16 differs.
            string numStr = null;
            int pointKeepCount = GetPointKeepCount(value);
            string numPointFormat = GetNumPointFormat(value);

            int exponent_10000 = 4;//万
            int exponent_100000000 = 8;//亿
            int exponent_1000000000000 = 12;//万亿
            int exponent_10000000000000000 = 16;

            if (value.exponent < 0)
            {//小于1
                StringBuilder num_10 = new StringBuilder();

                double temp = Floor((value.baseValue * Math.Pow(10.0, pointKeepCount))) / Math.Pow(10, pointKeepCount);

                num_10.Append(temp);
                num_10.Append("e");
                num_10.Append(value.exponent);
                numStr = num_10.ToString();
            }
            else if (value.exponent >= 0 && value.exponent < exponent_10000)
            {//小于10000
                var temp = Floor(value.baseValue * Math.Pow(10, value.exponent));
                numStr = temp.ToString();
            }
            else if (value.exponent >= exponent_10000 && value.exponent < exponent_100000000)
            {//小于100000000 大于等于10000

                float rest = value.exponent - exponent_10000;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("萬");
                numStr = num_10000.ToString();
            }
            else if (value.exponent >= exponent_100000000 && value.exponent < exponent_1000000000000)
            {//小于1000000000000 大于等于100000000
                float rest = value.exponent - exponent_100000000;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("億");

                numStr = num_10000.ToString();
            }

            else if (value.exponent >= exponent_1000000000000 && value.exponent < exponent_10000000000000000)
            {//小于10000000000000000 大于等于1000000000000
                float rest = value.exponent - exponent_1000000000000;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_10000 = new StringBuilder();
                num_10000.Append(temp.ToString(numPointFormat));
                num_10000.Append("萬億");

                numStr = num_10000.ToString();
            }

            else if (value.exponent >= exponent_10000000000000000)
            {//大于等于10000000000000000
                StringBuilder num_10000000000000000 = new StringBuilder();
                // The keep count comes from the "E_POINT_KEEP_COUNT" setting through int.Parse,
                // which throws if the text is not an integer. Printing still uses numPointFormat,
                // so a configured 1 turns 1.23456e20 into 1.2 and prints "1.200e20".
                pointKeepCount = int.Parse(GameConst_info.GetString("E_POINT_KEEP_COUNT", null));
                var temp = Floor(value.baseValue * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);
                num_10000000000000000.Append(temp.ToString(numPointFormat));
                num_10000000000000000.Append("e");
                num_10000000000000000.Append(value.exponent);

                numStr = num_10000000000000000.ToString();
            }
            return numStr;
        }
        public static string FormatNumStrUS(BigInteger value)
        {
            string numStr = null;
            int pointKeepCount = GetPointKeepCount(value);
            string numPointFormat = GetNumPointFormat(value); 

            // Units step every three powers of ten, with e-notation from exponent 15.
            int exponentK = 3;//K
            int exponentM = 6;//M
            int exponentB = 9;//B
            int exponentT = 12;//T
            int exponente = 15;//e
            if (value.exponent < 0)
            {
                StringBuilder num_e = new StringBuilder();

                double temp = Floor(value.baseValue * Math.Pow(10.0, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                num_e.Append(temp);
                num_e.Append("e");
                num_e.Append(value.exponent);
                numStr = num_e.ToString();
            }
            else if (value.exponent >= 0 && value.exponent < exponentK)
            {
                // Exponents 0 to 2 print the whole number rounded down.
                var temp = Floor(value.baseValue * Math.Pow(10, value.exponent));
                numStr = temp.ToString();
            }
            else if (value.exponent >= exponentK && value.exponent < exponentM)
            {//小于1000000 大于等于1000

                float rest = value.exponent - exponentK;
                // At exponent 3 the keep count is 3 and at 4 or 5 it is 2: 1.5e3 prints "1.500K",
                // while 2.345e4 has rest 1, gives Floor(2345) / 100 = 23.45 and prints "23.45K".
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_K = new StringBuilder();
                num_K.Append(temp.ToString(numPointFormat));
                num_K.Append("K");
                numStr = num_K.ToString();
            }
            else if (value.exponent >= exponentM && value.exponent < exponentB)
            {//小于1000000000 大于等于1000000
                float rest = value.exponent - exponentM;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_M = new StringBuilder();
                num_M.Append(temp.ToString(numPointFormat));
                num_M.Append("M");
                numStr = num_M.ToString();
            }
            else if (value.exponent >= exponentB && value.exponent < exponentT)
            {//小于1000000000000 大于等于1000000000
                float rest = value.exponent - exponentB;
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_B = new StringBuilder();
                num_B.Append(temp.ToString(numPointFormat));
                num_B.Append("B");
                numStr = num_B.ToString();
            }
            else if (value.exponent >= exponentT && value.exponent < exponente)
            {//小于1000000000000000 大于等于1000000000000
                float rest = value.exponent - exponentT;
                // 1.5e13 has rest 1 and keep 2, so 15 prints "15.00T".
                var temp = Floor(value.baseValue * Math.Pow(10, rest) * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                StringBuilder num_T = new StringBuilder();
                num_T.Append(temp.ToString(numPointFormat));
                num_T.Append("T");
                numStr = num_T.ToString();
            }
            else if (value.exponent >= exponente)
            {//大于等于1000000000000000
                StringBuilder num_e = new StringBuilder();
                // As in the Chinese formatter, the configured keep count truncates the mantissa,
                // while the printed decimals stay "F2" at exponents 15 and 16 and "F3" above.
                pointKeepCount = int.Parse(GameConst_info.GetString("E_POINT_KEEP_COUNT", null));
                var temp = Floor(value.baseValue * Math.Pow(10, pointKeepCount)) / Math.Pow(10, pointKeepCount);

                num_e.Append(temp.ToString(numPointFormat));
                num_e.Append("e");
                num_e.Append(value.exponent);
                numStr = num_e.ToString();
            }

            return numStr;
        }

        /// <summary>
        /// 计算两数比值
        /// </summary>
        /// <returns>比值</returns>
        public static float FormatPercent(string mole, string deno)
        {
            // Both strings go through the string constructor, so either notation works.
            return BigInteger.FormatPercent(new BigInteger(mole), new BigInteger(deno));
        }

        /// <summary>
        /// 计算两数比值
        /// </summary>
        /// <returns>比值</returns>
        public static float FormatPercent(BigInteger moleBI, BigInteger denoBI)
        {
            // A zero numerator or denominator returns 0 before any division, so a zero denominator
            // never throws here.
            if (new BigInteger(0) == denoBI || new BigInteger(0) == moleBI)
            {
                return 0;
            }

            // The result is the plain ratio, not multiplied by 100: 1 / 4 gives 1e4 / 4 = 2.5e3,
            // then 2500 / 10000 = 0.25.
            BigInteger numStr = moleBI * new BigInteger(10000) / denoBI;
            // The product mantissa × 10^exponent is formed in double and then narrowed to float,
            // which keeps about seven significant digits.
            float temp = (float)(numStr.baseValue * Math.Pow(10, numStr.exponent)) / 10000;
            return temp;
        }
        #endregion

    }
}
