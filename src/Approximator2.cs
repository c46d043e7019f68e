using System.Collections.Generic;
using System.Linq;

namespace aproxim
{
    using System.Windows.Forms.DataVisualization.Charting;
    /// <summary>
    /// Статический класс, вычисляет методом наименьших квадратов параметры функции ln|Y|=B+A*ln|X|+B2*X
    /// (линеаризация функции Y=A*X^B*e^(C*X))
    /// </summary>
    public static class Approximator2
    {
        /// <summary>
        /// Вычисляет коэфф. A при ln|X|
        /// </summary>
        /// <param name="data">Линеаризованные данные: X - ln|x|, Y[0] - x, Y[1] - ln|y|</param>
        public static double GetA(List<DataPoint> data)
        {
            return Solve(data)[1];
        }

        /// <summary>
        /// Вычисляет свободный член B
        /// </summary>
        /// <param name="data">Линеаризованные данные: X - ln|x|, Y[0] - x, Y[1] - ln|y|</param>
        public static double GetB(List<DataPoint> data)
        {
            return Solve(data)[0];
        }

        /// <summary>
        /// Вычисляет коэфф. B2 при X
        /// </summary>
        /// <param name="data">Линеаризованные данные: X - ln|x|, Y[0] - x, Y[1] - ln|y|</param>
        public static double GetB2(List<DataPoint> data)
        {
            return Solve(data)[2];
        }

        /// <summary>
        /// Решает нормальную систему 3x3 для коэфф. B, A, B2
        /// </summary>
        private static double[] Solve(List<DataPoint> data)
        {
            var rows = data.Select(d => new[] { 1, d.XValue, d.YValues[0] }).ToList();
            return Approximator.LeastSquares(rows, data.Select(d => d.YValues[1]).ToList());
        }
    }
}
