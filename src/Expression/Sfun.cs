using System;

namespace Expression
{

    /// <summary>
    /// Special functions that System.Math lacks.
    /// </summary>
    public class Sfun
    {

        private static readonly double[] LANCZOS = { 0.99999999999980993, 676.5203681218851,
      -1259.1392167224028, 771.32342877765313, -176.61502916214059, 12.507343278686905,
      -0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7 };

        public static double sinh(double x)
        {
            return Math.Sinh(x);
        }

        public static double cosh(double x)
        {
            return Math.Cosh(x);
        }

        public static double tanh(double x)
        {
            return Math.Tanh(x);
        }

        public static double asinh(double x)
        {
            return Math.Asinh(x);
        }

        public static double acosh(double x)
        {
            return Math.Acosh(x);
        }

        public static double atanh(double x)
        {
            return Math.Atanh(x);
        }

        public static double cot(double x)
        {
            return 1.0 / Math.Tan(x);
        }


        /// <summary>
        /// Error function: power series near zero, the continued fraction of erfc further out.
        /// </summary>
        public static double erf(double x)
        {
            if (Math.Abs(x) >= 2.5)
            {
                return 1.0 - erfc(x);
            }

            double term = x, sum = x;
            for (int n = 1; n < 100 && Math.Abs(term) > 1e-17 * Math.Abs(sum); n++)
            {
                term *= -x * x / n;
                sum += term / (2 * n + 1);
            }

            return 2.0 / Math.Sqrt(Math.PI) * sum;
        }


        /// <summary>
        /// Complementary error function, 1 - erf(x).
        /// </summary>
        public static double erfc(double x)
        {
            if (x < 0)
            {
                return 2.0 - erfc(-x);
            }

            if (x < 2.5)
            {
                return 1.0 - erf(x);
            }

            // exp(-x^2)/sqrt(pi) / (x + (1/2)/(x + 1/(x + (3/2)/(x + ...))))
            double f = x;
            for (int k = 60; k >= 1; k--)
            {
                f = x + k * 0.5 / f;
            }

            return Math.Exp(-x * x) / Math.Sqrt(Math.PI) / f;
        }


        /// <summary>
        /// Gamma function (Lanczos approximation, reflection below 1/2).
        /// </summary>
        public static double gamma(double x)
        {
            if (x < 0.5)
            {
                return Math.PI / (Math.Sin(Math.PI * x) * gamma(1.0 - x));
            }

            x -= 1.0;
            double a = LANCZOS[0];
            double t = x + 7.5;
            for (int i = 1; i < LANCZOS.Length; i++)
            {
                a += LANCZOS[i] / (x + i);
            }

            return Math.Sqrt(2 * Math.PI) * Math.Pow(t, x + 0.5) * Math.Exp(-t) * a;
        }

    }

}
