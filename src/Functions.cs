/*
 * Evaluates one of several curve models at a point x from its coefficients, returning the model's
 * y value. Most models take two coefficients a and b; Func18 adds an integer power n0, Func19
 * takes a coefficient list with n0, and Func20 takes three coefficients. The methods are static
 * and share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace aproxim
{
    public static class Functions
    {
        public static Double Func1(Double a, Double b, Double x)
        {
            return (a * x + b);
        }

        public static Double Func2(Double a, Double b, Double x)
        {
            return (a / x + b);
        }

        public static Double Func3(Double a, Double b, Double x)
        {
            return (b * Math.Pow(x, a));
        }

        public static Double Func4(Double a, Double b, Double x)
        {
            return (Math.Pow(10.0, b + a * x));
        }

        public static Double Func5(Double a, Double b, Double x)
        {
            return (Math.Exp(a * x + b));
        }

        public static Double Func6(Double a, Double b, Double x)
        {
            return (b * Math.Exp(a * x));
        }

        public static Double Func7(Double a, Double b, Double x)
        {
            return (b * Math.Pow(a, x));
        }

        public static Double Func8(Double a, Double b, Double x)
        {
            // Divides the natural log by ln 10 to get a base-10 log; the absolute value lets
            // negative x be used, and x = 0 gives an infinite log.
            return (b + a * Math.Log(Math.Abs(x)) / Math.Log(10));
        }

        public static Double Func9(Double a, Double b, Double x)
        {
            return (b + a * Math.Log(Math.Abs(x)));
        }

        public static Double Func10(Double a, Double b, Double x)
        {
            return (x / (a * x + b));
        }

        public static Double Func11(Double a, Double b, Double x)
        {
            return (b * x / (a + x));
        }

        public static Double Func12(Double a, Double b, Double x)
        {
            return (1 / (b + a * x));
        }

        public static Double Func13(Double a, Double b, Double x)
        {
            return (b * Math.Pow(10, a * x));
        }

        public static Double Func14(Double a, Double b, Double x)
        {
            return (1 / (b + a * Math.Exp(-x)));
        }

        public static Double Func15(Double a, Double b, Double x)
        {
            return (b / (a + x));
        }

        public static Double Func16(Double a, Double b, Double x)
        {
            return (b * Math.Exp(a / x));
        }

        public static Double Func17(Double a, Double b, Double x)
        {
            return (b * Math.Pow(10, a / x));
        }

        public static Double Func18(Double a, Double b, Double x, Int32 n0)
        {
            // n0 is a fixed integer exponent, so only a and b vary.
            return (b + a * Math.Pow(x, n0));
        }

        public static Double Func19(List<Double> mbx, Double x, Int32 n0)
        {
            Double result = 0.0;

            // The loop steps toward n0 from 1 (or -1 when n0 is negative) and includes n0 itself.
            // mbx must therefore hold at least |n0| + 1 entries. For n0 = -2 it adds mbx[1]/x +
            // mbx[2]/x²; for n0 = 0 no terms run and only mbx[0] is returned.
            for (int i = n0 >= 0 ? 1 : -1; i != n0 + (n0 >= 0 ? 1 : -1);
                                     i += n0 >= 0 ? 1 : -1)
                result += mbx[Math.Abs(i)] * Math.Pow(x, i);

            return (mbx[0] + result);
        }

        public static Double Func20(Double a, Double b1, Double b2, Double x)
        {
            // Multiplies a power of x by an exponential, so it has three coefficients rather than
            // two.
            return (a * Math.Pow(x, b1) * Math.Exp(b2 * x));
        }
    }
}
