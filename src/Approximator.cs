using System;
using System.Collections.Generic;
using System.Linq;

namespace aproxim
{
    using System.Windows.Forms.DataVisualization.Charting;
    /// <summary>
    /// Статический класс, вычисляет методом наименьших квадратов параметры линейной функции и полинома,
    /// а также коэфф. аппроксимации (δ, σ, r)
    /// </summary>
    public static class Approximator
    {
        /// <summary>
        /// Вычисляет коэфф. A (наклон) линейной функции Y=A*X+B
        /// </summary>
        /// <param name="data">Линеаризованные данные</param>
        public static double GetA(List<DataPoint> data)
        {
            double n = data.Count;
            double sx = data.Sum(d => d.XValue);
            double sy = data.Sum(d => d.YValues[0]);
            double sxy = data.Sum(d => d.XValue * d.YValues[0]);
            double sxx = data.Sum(d => d.XValue * d.XValue);
            return (n * sxy - sx * sy) / (n * sxx - sx * sx);
        }

        /// <summary>
        /// Вычисляет коэфф. B (свободный член) линейной функции Y=A*X+B
        /// </summary>
        /// <param name="data">Линеаризованные данные</param>
        public static double GetB(List<DataPoint> data)
        {
            return (data.Sum(d => d.YValues[0]) - GetA(data) * data.Sum(d => d.XValue)) / data.Count;
        }

        /// <summary>
        /// Вычисляет коэфф. полинома методом наименьших квадратов
        /// </summary>
        /// <param name="data">Исходные данные</param>
        /// <param name="mbx">Массив коэфф. полинома: c0, c1, ... при степенях X 0, k, 2k, ... (k - знак m)</param>
        /// <param name="m">Число коэфф. полинома со знаком степеней</param>
        /// <returns>false - система уравнений вырождена (различных X меньше, чем коэфф.)</returns>
        public static bool GetPolynom(List<DataPoint> data, List<double> mbx, int m)
        {
            mbx.Clear();
            int count = Math.Abs(m);
            if (data.Select(d => d.XValue).Distinct().Count() < count)
            {
                return false;
            }
            var rows = data.Select(d => Enumerable.Range(0, count).Select(j => Math.Pow(d.XValue, Math.Sign(m) * j)).ToArray());
            mbx.AddRange(LeastSquares(rows.ToList(), data.Select(d => d.YValues[0]).ToList()));
            return true;
        }

        /// <summary>
        /// Решает нормальную систему уравнений метода наименьших квадратов методом Гаусса
        /// </summary>
        /// <param name="rows">Значения базисных функций в каждой точке</param>
        /// <param name="values">Значения Y в каждой точке</param>
        /// <returns>Коэфф. при базисных функциях</returns>
        internal static double[] LeastSquares(List<double[]> rows, List<double> values)
        {
            int n = rows[0].Length;
            var a = new double[n, n + 1];
            for (int p = 0; p < rows.Count; p++)
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        a[i, j] += rows[p][i] * rows[p][j];
                    }
                    a[i, n] += rows[p][i] * values[p];
                }
            }
            //Прямой ход с выбором главного элемента
            for (int i = 0; i < n; i++)
            {
                int max = i;
                for (int k = i + 1; k < n; k++)
                {
                    if (Math.Abs(a[k, i]) > Math.Abs(a[max, i])) max = k;
                }
                for (int j = 0; j <= n; j++)
                {
                    double t = a[i, j];
                    a[i, j] = a[max, j];
                    a[max, j] = t;
                }
                for (int k = i + 1; k < n; k++)
                {
                    double c = a[k, i] / a[i, i];
                    for (int j = i; j <= n; j++)
                    {
                        a[k, j] -= c * a[i, j];
                    }
                }
            }
            //Обратный ход
            var result = new double[n];
            for (int i = n - 1; i >= 0; i--)
            {
                double s = a[i, n];
                for (int j = i + 1; j < n; j++)
                {
                    s -= a[i, j] * result[j];
                }
                result[i] = s / a[i, i];
            }
            return result;
        }

        /// <summary>
        /// σ-средняя квадратичная погрешность линейной функции на линеаризованных данных
        /// </summary>
        /// <param name="data">Линеаризованные данные</param>
        public static double Sigma(List<DataPoint> data)
        {
            double a = GetA(data);
            double b = GetB(data);
            return Math.Sqrt(data.Sum(d => Math.Pow(d.YValues[0] - (a * d.XValue + b), 2)) / data.Count);
        }

        /// <summary>
        /// σ-средняя квадратичная погрешность полинома
        /// </summary>
        /// <param name="data">Исходные данные</param>
        /// <param name="mbx">Массив коэфф. полинома</param>
        /// <param name="m">Число коэфф. полинома со знаком степеней</param>
        public static double PolynomSigma(List<DataPoint> data, List<double> mbx, int m)
        {
            int n0 = m - Math.Sign(m);
            return Math.Sqrt(data.Sum(d => Math.Pow(d.YValues[0] - Functions.Func19(mbx, d.XValue, n0), 2)) / data.Count);
        }

        /// <summary>
        /// R-коэфф. линейной корреляции X и Y
        /// </summary>
        /// <param name="data">Линеаризованные данные</param>
        public static double Correlation(List<DataPoint> data)
        {
            double mx = data.Average(d => d.XValue);
            double my = data.Average(d => d.YValues[0]);
            double sxy = data.Sum(d => (d.XValue - mx) * (d.YValues[0] - my));
            double sxx = data.Sum(d => Math.Pow(d.XValue - mx, 2));
            double syy = data.Sum(d => Math.Pow(d.YValues[0] - my, 2));
            return sxy / Math.Sqrt(sxx * syy);
        }

        /// <summary>
        /// Индекс корреляции: R=sqrt(1-Σ(y-y')²/Σ(y-ȳ)²)
        /// </summary>
        /// <param name="src_data">Исходные данные</param>
        /// <param name="dst_data">Вычисленные данные</param>
        public static double CorrelationRatio(List<DataPoint> src_data, List<DataPoint> dst_data)
        {
            double my = src_data.Average(d => d.YValues[0]);
            double residual = src_data.Zip(dst_data, (s, d) => Math.Pow(s.YValues[0] - d.YValues[0], 2)).Sum();
            double total = src_data.Sum(d => Math.Pow(d.YValues[0] - my, 2));
            return Math.Sqrt(1 - residual / total);
        }

        /// <summary>
        /// δ-погрешность аппроксимации: средняя относительная ошибка в процентах
        /// </summary>
        /// <param name="src_data">Исходные данные</param>
        /// <param name="dst_data">Вычисленные данные</param>
        public static double Delta(List<DataPoint> src_data, List<DataPoint> dst_data)
        {
            return 100.0 / src_data.Count * src_data.Zip(dst_data, (s, d) => Math.Abs(s.YValues[0] - d.YValues[0]) / Math.Abs(s.YValues[0])).Sum();
        }
    }
}
