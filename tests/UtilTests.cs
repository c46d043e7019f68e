/*
 * Checks Util against points with known answers. Formulas 1–18 and 20 each get their own exact
 * values and must return their parameters and reproduce every y. The polynomial is checked with
 * positive and negative powers and with too few points. δ, σ and r are checked for exact and
 * scattered points, and the ε method for points on a line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace aproxim.Tests
{
    /// <summary>
    /// Расчёт параметров, коэфф. аппроксимации и метод ε через <see cref="Util"/>
    /// </summary>
    public class UtilTests
    {
        /// <summary>
        /// Builds points (x, y(x)); the y value sits in YValues[0].
        /// </summary>
        private static List<DataPoint> Points(IEnumerable<double> xs, Func<double, double> y)
        {
            return xs.Select(x => new DataPoint(x, y(x))).ToList();
        }

        [Theory]
        [InlineData(1, 2, 3, 0)]
        [InlineData(2, 2, 3, 0)]
        [InlineData(3, 1.5, 3, 0)]
        [InlineData(4, 0.2, 0.5, 0)]
        [InlineData(5, 0.5, 1, 0)]
        [InlineData(6, 0.5, 3, 0)]
        [InlineData(7, 2, 3, 0)]
        [InlineData(8, 2, 3, 0)]
        [InlineData(9, 2, 3, 0)]
        [InlineData(10, 2, 3, 0)]
        [InlineData(11, 2, 3, 0)]
        [InlineData(12, 2, 3, 0)]
        [InlineData(13, 0.2, 3, 0)]
        [InlineData(14, 2, 3, 0)]
        [InlineData(15, 2, 3, 0)]
        [InlineData(16, 2, 3, 0)]
        [InlineData(17, 2, 3, 0)]
        [InlineData(18, 2, 3, 0)]
        [InlineData(20, 2, 1.5, 0.3)]
        public void ExactPointsGiveBackTheirFormula(int f, double a, double b, double c)
        {
            // This power for formula 18 is passed on to CalculateData as its n.
            const int n0 = 2;
            // Formulas 18 and 20 take extra arguments; every other FuncN is called by reflection
            // with (a, b, x).
            Func<double, double> y = x => f == 18 ? Functions.Func18(a, b, x, n0)
                : f == 20 ? Functions.Func20(a, b, c, x)
                : (double)typeof(Functions).GetMethod("Func" + f).Invoke(null, new object[] { a, b, x });
            // All x are positive and nonzero, so formulas with 1/x, x^a and ln|x| stay defined.
            var src = Points(new[] { 1, 1.5, 2, 3, 4 }, y);
            var dst = new List<DataPoint>();
            // CalculateData takes the formula number by ref and can change it, so a copy is
            // passed.
            int fn = f;

            // A result of 0 means the fit succeeded.
            Assert.Equal(0, Util.CalculateData(src, dst, out double a1, out double b1, out double b2, n0, new List<double>(), ref fn));

            // Для функции 8 линеаризация делит ln|x| на 2.3, а не на ln 10
            double tolerance = f == 8 ? 2e-3 : 1e-6;
            // Parameters are compared as ratios, so the tolerance is relative whatever their size.
            Assert.InRange(a1 / a, 1 - tolerance, 1 + tolerance);
            Assert.InRange(b1 / b, 1 - 1e-6, 1 + 1e-6);
            // c is zero for every formula but 20, so it is compared absolutely, to six places.
            Assert.Equal(c, b2, 6);
            for (int i = 0; i < src.Count; i++)
            {
                Assert.InRange(dst[i].YValues[0] / src[i].YValues[0], 1 - tolerance, 1 + tolerance);
            }
        }

        [Fact]
        public void PolynomialFitsPositiveAndNegativePowers()
        {
            var mbx = new List<double>();
            var dst = new List<DataPoint>();
            int f = 19;
            // There are six distinct x for the four coefficients of a cubic (n = 3).
            var cubic = Points(new double[] { -2, -1, 0, 1, 2, 3 }, x => 1 - 2 * x + 0.5 * x * x + 3 * x * x * x);
            Assert.Equal(0, Util.CalculateData(cubic, dst, out _, out _, out _, 3, mbx, ref f));
            // Coefficients come out from the constant term upward.
            Assert.Equal(new[] { 1, -2, 0.5, 3 }, mbx.Select(v => Math.Round(v, 6)));
            Assert.Equal(cubic[5].YValues[0], dst[5].YValues[0], 6);

            var inverse = Points(new double[] { 1, 2, 3, 4, 5 }, x => 1 + 2 / x + 3 / (x * x));
            // A negative n gives the powers 0, −1, −2, so mbx holds the coefficients of 1, 1/x and
            // 1/x².
            Assert.Equal(0, Util.CalculateData(inverse, dst, out _, out _, out _, -2, mbx, ref f));
            Assert.Equal(new[] { 1, 2, 3.0 }, mbx.Select(v => Math.Round(v, 6)));
            // A successful polynomial fit leaves the formula number unchanged.
            Assert.Equal(19, f);
        }

        [Fact]
        public void PolynomialWithTooFewPointsFails()
        {
            int f = 19;
            var src = Points(new double[] { 1, 2, 3 }, x => x * x);
            // Three points are too few for n = 5: the result is −1 and the formula number is
            // switched to 1.
            Assert.Equal(-1, Util.CalculateData(src, new List<DataPoint>(), out _, out _, out _, 5, new List<double>(), ref f));
            Assert.Equal(1, f);
        }

        [Fact]
        public void ExactPointsHaveNoError()
        {
            // y = 3·x^1.5 is formula 3 with b = 3 and a = 1.5, exact at every point.
            var src = Points(new double[] { 1, 2, 3, 4 }, x => 3 * Math.Pow(x, 1.5));
            var dst = new List<DataPoint>();
            var mbx = new List<double>();
            int f = 3;
            Util.CalculateData(src, dst, out _, out _, out _, 0, mbx, ref f);
            Util.CalculateCoefficients(src, dst, mbx, 0, out double delta, out double sigma, out double r, f);
            Assert.Equal(0, delta, 9);
            Assert.Equal(0, sigma, 9);
            // An exact fit gives δ = 0, σ = 0 and r = 1.
            Assert.Equal(1, r, 9);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(19)]
        public void ScatteredPointsGiveDeltaSigmaR(int f)
        {
            // Прямая y = 0.8x + 1.5, остатки -0.3, -0.1, 1.1, -0.7
            var src = new List<DataPoint> { new DataPoint(1, 2), new DataPoint(2, 3), new DataPoint(3, 5), new DataPoint(4, 4) };
            var dst = new List<DataPoint>();
            var mbx = new List<double>();
            // With n = 1, formula 19 is also a straight line, so both cases expect the same
            // numbers.
            Util.CalculateData(src, dst, out _, out _, out _, 1, mbx, ref f);
            Util.CalculateCoefficients(src, dst, mbx, 1, out double delta, out double sigma, out double r, f);
            // δ is 100/N times the sum of |residual|/|y|, and 100/4 = 25.
            Assert.Equal(25 * (0.3 / 2 + 0.1 / 3 + 1.1 / 5 + 0.7 / 4), delta, 9);
            // σ = sqrt((0.09 + 0.01 + 1.21 + 0.49)/4) = sqrt(1.8/4) = sqrt(0.45).
            Assert.Equal(Math.Sqrt(0.45), sigma, 9);
            // About the means 2.5 and 3.5, r = 4/sqrt(5·5) = 0.8, and the index sqrt(1 − 1.8/5) is
            // also 0.8.
            Assert.Equal(0.8, r, 9);
        }

        [Fact]
        public void EpsilonRecommendsLineForLinearPoints()
        {
            // Epsilon returns the recommended formula number, and exact points on a line give 1.
            Assert.Equal(1, Util.Epsilon(Points(new double[] { 1, 2, 3, 4, 5 }, x => 2 * x + 3)));
            // Ближайшая к среднему точка - первая и лежит по одну сторону от него: соседи должны быть по обе стороны
            Assert.Equal(1, Util.Epsilon(Points(new double[] { 10, 1, 100 }, x => 2 * x + 3)));
        }
    }
}
