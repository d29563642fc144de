/*
 * Raises a number to a power and returns the result as a BigInteger. Zero bases and exponents are
 * answered at once, and Math.Pow is tried first. Only when Math.Pow overflows does it use
 * powerMap, which is built once in the static constructor and maps a base's string form to values
 * for that base at powers of ten. The exponent's decimal digits decide how often each table value
 * is multiplied in, and Math.Pow covers whatever remains.
 */
using System;
using System.Collections.Generic;

namespace Tornevex
{
    public static class PowHelper
    {
        /// <summary>
        /// Keyed by the base's ToString() text, then by a power of ten. It is filled in the static
        /// constructor and only read afterwards.
        /// </summary>
        private static Dictionary<string, Dictionary<int, BigInteger>> powerMap;

        public static BigInteger Pow(double value, double times)
        {
            // A zero base returns 0 before the exponent is checked, so 0^0 gives 0 here.
            if (value == 0)
            {
                return new BigInteger("0");
            }

            if (times == 0)
            {
                return new BigInteger("1");
            }

            var msg = value + "^" + times + "out of range, and cant find powmap value";
            var res = new BigInteger("1");

            // When the plain double result does not overflow, its text is parsed straight into the
            // BigInteger and the table is never touched.
            var tmpVal = Math.Pow(value, times);

            var strVal = tmpVal.ToString();

            if ("Infinity" != strVal)
            {
                res = new BigInteger(strVal);
                
                return res;
            }
            
            // Bases without a table entry are handed to BigInteger.Pow after a warning, with the
            // base narrowed to float.
            if (!powerMap.ContainsKey(value.ToString()))
            {
                Debuger.LogWarning(msg);
    
                return BigInteger.Pow((float)value,(BigInteger)times);
            }
            
            var powMapValues = powerMap[value.ToString()];

            // The exponent is truncated to an int and read digit by digit. Any fractional part
            // stays in times and ends up in the final Math.Pow.
            var intTimes = (int) times;

            var timesStr = intTimes.ToString();

            var residue = 0d;

            // Example: value 1.07, times 12345. Places 10000, 1000, 100 and 10 multiply in their
            // table values 1, 2, 3 and 4 times, so residue reaches 12340. The units place has no
            // key of 1, so 1.07^5 is left for Math.Pow.
            for (var i = timesStr.Length - 1; i >= 0; i--)
            {
                var powBase = (int) UnityEngine.Mathf.Pow(10, i);
                
                // The digit at place i, counted from the left of the decimal string, is the repeat
                // count for that power of ten.
                var powTimes = Convert.ToInt32(timesStr[timesStr.Length - 1 - i] - '0');

                // A place whose power is missing from the table is skipped and not added to
                // residue, so its share of the exponent is left to Math.Pow below.
                if (powMapValues.ContainsKey(powBase))
                {
                    var bigValue = powMapValues[powBase];
                    
                    for (var j = 0; j < powTimes; j++)
                    {
                        res *= bigValue;
                    }

                    residue += powBase * powTimes;
                }
            }

            var leftResult = Math.Pow(value, times - residue);

            var leftStrResult = leftResult.ToString();

            // If the leftover exponent still overflows a double, the call throws instead of
            // returning a partial product. An example is a 100000s digit for a base whose table
            // stops at 10000.
            if ("Infinity" != leftStrResult)
            {
                var bigValue = new BigInteger(leftStrResult);
                
                res *= bigValue;
            }
            else
            {
                throw new ArgumentOutOfRangeException( msg);
            }

            return res;
        }

        static PowHelper()
        {
            // Each inner key is a power of ten that Pow matches against a decimal place of the
            // exponent. Base 1.07 alone has a 100000 entry.
            powerMap = new Dictionary<string, Dictionary<int, BigInteger>>
            {
                //这个是1.07最擅长的
                {
                    "1.07",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("1.96715232160001e0")},
                        {100, new BigInteger("8.67720579177907e2")},
                        {1000, new BigInteger("2.4199086647771e29")},
                        {10000, new BigInteger("6.88636037025753e293")},
                        {100000, new BigInteger("2.38653891819112e2938")}
                    }
                },
                //这个是1.15 最擅长的
                {
                    "1.15",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("4.04555689698092e0")},
                        {100, new BigInteger("1.17431101611023e6")},
                        {1000, new BigInteger("4.98690792537728e60")},
                        {10000, new BigInteger("9.51291240912531e606")}
                    }
                },
                //这个是1.25最擅长的
                {
                    "1.25",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("9.31322574615479e0")},
                        {100, new BigInteger("4.90909346529773e9")},
                        {1000, new BigInteger("8.12854862555773e96")},
                        {10000, new BigInteger("1.25930254358408e969")}
                    }
                },
                //这个是1.35最擅长的
                {
                    "1.35",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("2.01065594195639e1")},
                        {100, new BigInteger("1.07988526801632e13")},
                        {1000, new BigInteger("2.15663259570611e130")},
                        {10000, new BigInteger("2.17651492318506e1303")}
                    }
                },
                //这个是1.45最擅长的
                {
                    "1.45",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("4.10847042628073e1")},
                        {100, new BigInteger("1.37025580840828e16")},
                        {1000, new BigInteger("2.33354680897357e161")},
                        {10000, new BigInteger("4.78812157339314e1613")}
                    }
                },
                {
                    "3",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("5.9049e4")},
                        {100, new BigInteger("5.15377520732011e47")},
                        {1000, new BigInteger("1.32207081948080e477")},
                        {10000, new BigInteger("1.63135018534262e4771")}
                    }
                },
                {
                    "4",
                    new Dictionary<int, BigInteger>
                    {
                        {10, new BigInteger("1.048576e6")},
                        {100, new BigInteger("1.60693804425899e60")},
                        {1000, new BigInteger("1.14813069527425e602")},
                        {10000, new BigInteger("3.98027684033796e6020")}
                    }
                }
            };
        }
        
    }
}
