/*
 * Fits one of the curve types numbered 0 to 20 to chart points, and offers helpers for extremes,
 * interpolation between neighbouring points and a mean-based check. CalculateData drives the fit.
 * LinearData passes every source point through LinearParameters. Approximator, Approximator2 or
 * GetPolynom then derive coefficients from the transformed points, CalculateParameters converts
 * them, and the matching Functions member evaluates the curve at each original X.
 * CalculateCoefficients repeats the transform to produce error and correlation figures, so it must
 * get the same f and n0 as the fit. Epsilon combines CalculateMin, CalculateMax, GetParameters and
 * GetParameter to compare the data's values at three means of its X range with the same means of
 * its Y range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace aproxim
{
    using System.Windows.Forms.DataVisualization.Charting;
    /// <summary>
    /// Статический класс, вычисляет параметры линейной функции и параметры исходной функции, проводит расчёт данных
    /// </summary>
    public static class Util
    {
        /// <summary>
        /// При помощи данного метода рассчитываются параметры линейной функции
        /// в соответствии с выбранной нелинейной функцией
        /// </summary>
        /// <param name="x">Исходная переменная по X</param>
        /// <param name="y">Исходная переменная по Y</param>
        /// <param name="x1">Преобразованная переменная по X</param>
        /// <param name="y1">Преобразованная переменная по Y</param>
        /// <param name="func">Выбранная функция</param>
        /// <param name="n0">Степень, в которую необходимо возвести Х при аппроксимации степенной функцией</param>
        public static void LinearParameters(double x, double y, out double x1, out double y1, int func, int n0)
        {
            // Maps a source point to the coordinates the fitting step works on, and several
            // numbers of f share one transform. Logarithms are taken of absolute values, so the
            // sign is dropped: y = -e gives y1 = 1. A zero x or y yields infinity from 1/x or
            // Math.Log rather than an exception. Example for f = 3: x = e, y = e² gives x1 = 1, y1
            // = 2.
            switch (func)
            {
                //Линейная функция
                case 0://x
                    x1 = x;
                    y1 = y;
                    break;
                // Y=А+Вx 
                case 1:
                    x1 = x;
                    y1 = y;
                    break;
                //Y=А+В/x 
                case 2:
                    x1 = 1 / x;
                    y1 = y;
                    break;
                // Степенная функция
                // Y=Ax^B
                case 3:
                    x1 = Math.Log(Math.Abs(x));
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Экспоненциальная функция
                // Y=Ae^Bx
                case 4:
                    x1 = x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Y=(Ae-x)^B
                case 7:
                    x1 = x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Показательная функция
                // Y=Ae^Bx, A>0
                case 5:
                    x1 = x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Y=Ab^x, A>0, b>0
                case 6:
                    x1 = x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Y=1/(A+Be^(-x))
                case 14:
                    x1 = Math.Exp(-x);
                    y1 = 1 / y;
                    break;
                // Логарифмическая функция
                // Y=A+BlnX
                case 8:
                    x1 = Math.Log(Math.Abs(x)) / 2.3;
                    y1 = y;
                    break;
                // Y=А+Вln(X+B)
                case 9:
                    x1 = Math.Log(Math.Abs(x));
                    y1 = y;
                    break;
                // Гиперболическая функция
                // Y=1/(A+Bx)
                case 10:
                    x1 = 1 / x;
                    y1 = 1 / y;
                    break;
                // Y=x/(Ax+B)
                case 11:
                    x1 = 1 / x;
                    y1 = 1 / y;
                    break;
                // Y=1/(A+Be^(-x))
                case 12:
                    x1 = x;
                    y1 = 1 / y;
                    break;
                // Y=1/(A+Bb^x), A>0, b>0
                case 13:
                    x1 = x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Y=1/(A+B/(x+1))
                case 15:
                    x1 = x;
                    y1 = 1 / y;
                    break;
                // Дробно-линейная функция
                // Y=1/(Ax+B)
                case 16:
                    x1 = 1 / x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Y=x/(Ax+B)
                case 17:
                    x1 = 1 / x;
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Степенная функция с нецелочисленной степенью
                case 18:
                    // Only this case uses n0: x = 2, n0 = 3 gives x1 = 8. A negative n0 gives a
                    // reciprocal power, and x = 0 with a negative n0 gives infinity.
                    x1 = Math.Pow(x, n0);
                    y1 = y;
                    break;
                // Polynomial points pass through unchanged; the degree is applied later, when n0
                // reaches GetPolynom and Func19.
                case 19://Полиномиальная функция
                    x1 = x;
                    y1 = y;
                    break;
                // Функция вида Y=Ae^(Bx^C)
                case 20:
                    x1 = Math.Log(Math.Abs(x));
                    y1 = Math.Log(Math.Abs(y));
                    break;
                // Any number not listed, such as 21 or a negative value, leaves the point
                // unchanged.
                default://x
                    x1 = x;
                    y1 = y;
                    break;
            }
        }

        /// <summary>
        /// Вычисляет параметры исходной функции
        /// </summary>
        /// <param name="a">Параметр А линейной функции</param>
        /// <param name="b">Параметр В линейной функции</param>
        /// <param name="a1">Вычисленный параметр А функции</param>
        /// <param name="b1">Вычисленный параметр В функции</param>
        /// <param name="func">Выбранная функция</param>
        public static void CalculateParameters(double a, double b, out double a1, out double b1, int func)
        {
            // Converts the coefficients a and b found on transformed data into the parameters
            // later passed to the Functions delegates. The case chosen must match the one
            // LinearParameters used for the same fit.
            switch (func)
            {
                //Линейная функция
                case 0:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=А+Вx
                case 1:
                    a1 = a;
                    b1 = b;
                    break;
                case 2:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=As^Y
                case 3:
                    a1 = a;
                    b1 = Math.Exp(b);
                    break;
                // Y=Ae^Bx
                case 4:
                    a1 = a / Math.Log(10);
                    b1 = b / Math.Log(10);
                    break;
                // Y=(Ae-x)^B
                case 7:
                    a1 = Math.Exp(a);
                    b1 = Math.Exp(b);
                    break;
                // Y=Ae^Bx, A>0
                case 5:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=Ab^x, A>0, b>0
                case 6:
                    a1 = a;
                    b1 = Math.Exp(b);
                    break;
                // Y=A+BlnX
                case 8:
                // Y=А+Вln(X+B)
                case 9:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=1/(A+Bx)
                case 10:
                    // The two coefficients swap roles here: a = 3, b = 5 gives a1 = 5, b1 = 3.
                    a1 = b;
                    b1 = a;
                    break;
                // Y=x/(Ax+B)
                case 11:
                    // Both results divide by b: a = 2, b = 4 gives a1 = 0.5, b1 = 0.25. With b = 0
                    // the results are infinity or NaN, and nothing is thrown.
                    a1 = a / b;
                    b1 = 1 / b;
                    break;
                // Y=1/(A+Be^(-x))
                case 12:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=1/(A+Bb^x), A>0, b>0
                case 13:
                    a1 = a / Math.Log(10);
                    b1 = Math.Exp(b);
                    break;
                // Y=1/(A+Be^(-x))
                case 14:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=1/(A+B/(x+1))
                case 15:
                    // Here the divisor is a: a = 4, b = 2 gives a1 = 0.5, b1 = 0.25.
                    a1 = b / a;
                    b1 = 1 / a;
                    break;
                // Y=1/(Ax+B)
                case 16:
                    a1 = a;
                    b1 = Math.Exp(b);
                    break;
                // Y=x/(Ax+B)
                case 17:
                    a1 = a / Math.Log(10);
                    b1 = Math.Exp(b);
                    break;
                // Степенная функция с нецелочисленной степенью
                case 18:
                    a1 = a;
                    b1 = b;
                    break;
                // Y=Ae^(Bx^C)
                case 20:
                    // For type 20 the parameters are cross-assigned: b is exponentiated into a1,
                    // while a becomes b1. So a = 2, b = 0 gives a1 = 1, b1 = 2.
                    a1 = Math.Exp(b);
                    b1 = a;
                    break;
                // Type 19 lands here with a = b = 0 from CalculateData, because polynomial
                // coefficients travel in mbx rather than in a1 and b1.
                default://x
                    a1 = a;
                    b1 = b;
                    break;
            }
        }

        /// <summary>
        /// Линеаризует данные
        /// </summary>
        /// <param name="src_data">Массив точек исходной функции</param>
        /// <param name="linear_data">Массив точек получившийся после линеаризации</param>
        /// <param name="n0">Степень, в которую необходимо возвести Х при аппроксимации степенной функцией</param>
        /// <param name="f">Номер выбранной функции</param>
        /// <returns>0 - ошибок нет, >0 - в конвертации данных возникла ошибка</returns>
        public static int LinearData(IEnumerable<DataPoint> src_data, List<DataPoint> linear_data, int n0, int f)
        {
            // Runs LinearParameters on each point and appends the results to linear_data. That
            // list is not cleared first, so callers pass a fresh one.
            int cnt = 0;
            foreach (var d in src_data)
            {
                // cnt is the 1-based position of the current point and is returned if its
                // transform throws. Points already added stay in linear_data.
                cnt++;
                double x = d.XValue;
                // Only the first Y value of each source point is read.
                double y = d.YValues[0];
                double x1;
                double y1;
                try
                {
                    LinearParameters(x, y, out x1, out y1, f, n0);
                }
                catch (Exception)
                {
                    return cnt;
                }

                // For type 20 the point keeps two Y values: YValues[0] is the raw x and YValues[1]
                // is the transformed y, so lineardata carries the raw x alongside ln|x|.
                linear_data.Add(f != 20 ? new DataPoint(x1, y1) : new DataPoint(x1, new[] { x, y1 }));
            }
            return 0;
        }

        /// <summary>
        /// Вычисляет данные
        /// </summary>
        /// <param name="src_data">Исходные данные</param>
        /// <param name="dst_data">Вычисленные данные</param>
        /// <param name="a1">Параметр А</param>
        /// <param name="b1">Параметр В</param>
        /// <param name="b2">Параметр B2, используемый с функцией Y=A*exp(B*(x^C))</param>
        /// <param name="n0">Степень, в которую необходимо возвести Х при аппроксимации степенной функцией</param>
        /// <param name="mbx">Массив параметров матрицы</param>
        /// <param name="f">Номер выбранной функции</param>
        /// <returns>0 - конвертация произошла без ошибок, >0 - ошибка в функции LinearData, -1 - ошибка операции с матрицами</returns>
        public static int CalculateData(List<DataPoint> src_data, List<DataPoint> dst_data, out double a1, out double b1, out double b2, int n0, List<double> mbx, ref int f)
        {
            // The steps run in a fixed order: linearise, obtain a and b, convert them with
            // CalculateParameters, then evaluate at each source X. a1 and b1 must be set before
            // the evaluation loop reads them.
            var lineardata = new List<DataPoint>();
            // k is the sign of n0, with zero counted as positive, so n0 + k moves the degree one
            // step away from zero: 2 gives 3, -2 gives -3, 0 gives 1.
            int k = n0 >= 0 ? 1 : -1;
            // dst_data is emptied before any early return, so after an error it is left empty.
            dst_data.Clear();
            b2 = 0;
            int err = LinearData(src_data, lineardata, n0, f);
            if (err != 0)
            {
                a1 = 0;
                b1 = 0;
                b2 = 0;
                // The error code is the 1-based index of the point LinearData failed on, and all
                // outputs are zeroed.
                return err;
            }
            double a = 0, b = 0;
            switch (f)
            {
                case 19://Вычисляем параметры линейной функции методом наименьших квадратов
                    // On failure f is set to 1 through the ref parameter, so the caller's function
                    // choice becomes the linear one, and -1 is returned.
                    if (!Approximator.GetPolynom(lineardata, mbx, n0 + k))
                    {
                        f = 1;
                        a1 = 0;
                        b1 = 0;
                        b2 = 0;
                        return -1;
                    }
                    break;
                default:
                    //Если функция нелинейная, то вычисляем коэфф. регрессии линеаризованной функции
                    if (f <= 18)
                    {
                        // Types 0 to 18 take a and b from Approximator, and type 20 uses
                        // Approximator2, which also supplies b2. Any other number above 20 leaves
                        // a and b at 0.
                        a = Approximator.GetA(lineardata);
                        b = Approximator.GetB(lineardata);
                    }
                    else if (f == 20)
                    {
                        a = Approximator2.GetA(lineardata);
                        b = Approximator2.GetB(lineardata);
                        b2 = Approximator2.GetB2(lineardata);
                    }
                    break;
            }

            //Вычисляем параметры исходной функции
            CalculateParameters(a, b, out a1, out b1, f);
            //Создаём массив функций
            var functions = new List<Func<double, double, double, double>>();
            // Holds seventeen delegates taking (a, b, x), where index i holds Func(i+1). So
            // functions[f - 1] picks Func2 for f = 2 and Func17 for f = 17. The list is rebuilt on
            // every call.
            functions.Add(Functions.Func1);
            functions.Add(Functions.Func2);
            functions.Add(Functions.Func3);
            functions.Add(Functions.Func4);
            functions.Add(Functions.Func5);
            functions.Add(Functions.Func6);
            functions.Add(Functions.Func7);
            functions.Add(Functions.Func8);
            functions.Add(Functions.Func9);
            functions.Add(Functions.Func10);
            functions.Add(Functions.Func11);
            functions.Add(Functions.Func12);
            functions.Add(Functions.Func13);
            functions.Add(Functions.Func14);
            functions.Add(Functions.Func15);
            functions.Add(Functions.Func16);
            functions.Add(Functions.Func17);
            //Расчитываем значения точек функции по X
            foreach (var d in src_data)
            {
                double y = 0;
                // The curve is evaluated at the original X of each source point, not the
                // transformed one. dst_data therefore gets one point per source point, in the same
                // order.
                double xv = d.XValue;
                // Numbers 0 and 1, and any negative number, all evaluate with Func1.
                if (f <= 1)
                {
                    y = functions[0](a1, b1, xv);
                }
                else
                {
                    if (f < 18)
                    {
                        y = functions[f - 1](a1, b1, xv);
                    }
                    else
                    {
                        // Types 18 to 20 need an extra input (n0, mbx or b2) and are called
                        // directly. A number above 20 matches no case and gets y = 0.
                        switch (f)
                        {
                            case 18:
                                y = Functions.Func18(a1, b1, xv, n0);
                                break;
                            case 19:
                                y = Functions.Func19(mbx, xv, n0);
                                break;
                            case 20:
                                y = Functions.Func20(a1, b1, b2, xv);
                                break;
                        }
                    }
                }
                dst_data.Add(new DataPoint(xv, y));
            }
            return 0;
        }

        /// <summary>
        /// Рассчитывает коэфф. аппроксимации (<see cref="Approximator"/>)
        /// </summary>
        /// <param name="src_data">Исходные данные</param>
        /// <param name="dst_data">Вычисленные данные</param>
        /// <param name="mbx">Массив параметров матрицы</param>
        /// <param name="n0">Степень, в которую необходимо возвести Х при аппроксимации степенной функцией</param>
        /// <param name="delta">δ-погрешность аппроксимации</param>
        /// <param name="sigma">σ-средняя квадратичная погрешность аппроксимации</param>
        /// <param name="r">R-коэфф. линейной корреляции</param>
        public static void CalculateCoefficients(List<DataPoint> src_data, List<DataPoint> dst_data, List<double> mbx, int n0, out double delta, out double sigma, out double r, int f)
        {

            // Computes metrics for a fit CalculateData has already made. The source points are
            // transformed again with the same f and n0, and Delta compares dst_data with src_data.
            var lineardata = new List<DataPoint>();
            int k = n0 >= 0 ? 1 : -1;
            if (f == 19)//Полином
            {
                // The return value of LinearData is ignored here, so after a failed transform
                // lineardata holds only the points before the failing one.
                LinearData(src_data, lineardata, n0, f);
                delta = Approximator.Delta(src_data, dst_data);
                // The polynomial branch reuses the n0 + k degree shift from CalculateData. Its r
                // comes from a correlation ratio of lineardata against dst_data instead of a
                // linear correlation.
                sigma = Approximator.PolynomSigma(lineardata, mbx, n0 + k);
                r = Approximator.CorrelationRatio(lineardata, dst_data);
            }
            else//Любая другая функция
            {
                LinearData(src_data, lineardata, n0, f);
                delta = Approximator.Delta(src_data, dst_data);
                // For every other type, sigma and r come from the transformed points alone.
                sigma = Approximator.Sigma(lineardata);
                r = Approximator.Correlation(lineardata);
            }
        }

        //----------------(Максимальные X и Y)-----------------
        public static DataPoint CalculateMax(IList<DataPoint> data)
        {
            // A new point is built from data[0], so the search can overwrite its X and Y without
            // touching the list; an empty list fails at data[0]. X and Y maxima are tracked
            // separately, so the result can mix points: (1,9) and (4,2) give (4,9).
            DataPoint maxP = new DataPoint(data[0].XValue, data[0].YValues[0]);
            int cnt;
            // The loop repeats until a whole pass changes nothing. The first pass already reaches
            // both maxima, so the second pass only confirms them.
            do
            {
                cnt = 0;
                foreach (var p in data)
                {
                    if (maxP.XValue < p.XValue)
                    {
                        maxP.XValue = p.XValue;
                        cnt = 1;
                    }
                    if (maxP.YValues[0] < p.YValues[0])
                    {
                        maxP.YValues[0] = p.YValues[0];
                        cnt = 1;
                    }
                }
            }
            while (cnt == 1);
            return maxP;
        }

        //----------------(Минимальные X и Y)-----------------
        public static DataPoint CalculateMin(IList<DataPoint> data)
        {
            // Works like CalculateMax with the comparisons reversed, again per coordinate: (1,9)
            // and (4,2) give (1,2).
            DataPoint minP = new DataPoint(data[0].XValue, data[0].YValues[0]);
            int cnt;
            do
            {
                cnt = 0;
                foreach (var p in data)
                {
                    if (minP.XValue > p.XValue)
                    {
                        minP.XValue = p.XValue;
                        cnt = 1;
                    }
                    if (minP.YValues[0] > p.YValues[0])
                    {
                        minP.YValues[0] = p.YValues[0];
                        cnt = 1;
                    }
                }
            }
            while (cnt == 1);
            return minP;
        }

        //----------------(Получение меньшего X)-----------------
        public static DataPoint GetLesserThan(List<DataPoint> data, double x)
        {
            // Finds the point nearest to x with X strictly below it, so a point exactly at x is
            // never chosen. If no point lies below x, data[0] is returned. With X values 5, 1, 3
            // and x = 4: 5 is only the start, 1 replaces it, then 3 replaces 1 because it is
            // closer.
            DataPoint dP = data[0];
            foreach (var d in data)
            {
                if (dP.XValue >= x || Math.Abs(dP.XValue - x) > Math.Abs(d.XValue - x))
                {
                    if (d.XValue < x)
                    {
                        dP = d;
                    }
                }
            }
            return dP;
        }

        //----------------(Получение большего X)-----------------
        public static DataPoint GetGreaterThan(List<DataPoint> data, double x)
        {
            // Runs the same search from above: it returns the nearest point with X strictly
            // greater than x, or data[0] when none exists.
            DataPoint dP = data[0];
            foreach (var d in data)
            {
                if (dP.XValue <= x || Math.Abs(dP.XValue - x) > Math.Abs(d.XValue - x))
                {
                    if (d.XValue > x)
                    {
                        dP = d;
                    }
                }
            }
            return dP;
        }

        //----------------(Среднее арифметическое, геометрическое и гармоническое)-----------------
        public static Tuple<double, double, double> GetParameters(double v1, double v2)
        {

            // For v1 = 2, v2 = 8 the results are 5, 4 and 3.2.
            double arithmeticMean = (v1 + v2) / 2d;
            // A negative product gives NaN from Math.Sqrt, and v1 + v2 = 0 turns the harmonic mean
            // into a division by zero.
            double geometricMean = Math.Sqrt(v1 * v2);
            double harmonicMean = (2 * v1 * v2) / (v1 + v2);

            return new Tuple<double, double, double>(arithmeticMean, geometricMean, harmonicMean);
        }

        //----------------(Вычисление параметра)-----------------
        public static double Interpolation(double x1, double x2, double y1, double y2, double xar)
        {

            // Evaluates the straight line through (x1, y1) and (x2, y2) at xar: x1 = 1, y1 = 2, x2
            // = 3, y2 = 6, xar = 2 gives 4. Equal x1 and x2 give infinity or NaN.
            return y1 + ((y2 - y1) / (x2 - x1)) * (xar - x1);
        }
        //----------------(Значение Y в точке X по соседним точкам)-----------------
        public static double GetParameter(List<DataPoint> data, double xparam)
        {
            // xparam is bracketed by the nearest points strictly left and right of it. When one
            // side has no point, data[0] stands in for that side.
            DataPoint A = GetLesserThan(data, xparam);
            DataPoint B = GetGreaterThan(data, xparam);

            return Interpolation(A.XValue, B.XValue, A.YValues[0], B.YValues[0], xparam);
        }

        //----------------метод Епсилон---------------

        public static int Epsilon(List<DataPoint> data)
        {
            // Minima and maxima are found per coordinate, so the X and Y ranges can come from
            // different points, and each call scans the data again.
            double minXv = CalculateMin(data).XValue;
            double maxXv = CalculateMax(data).XValue;
            double minYv = CalculateMin(data).YValues[0];
            double maxYv = CalculateMax(data).YValues[0];

            var x = GetParameters(minXv, maxXv);
            var y = GetParameters(minYv, maxYv);

            // Interpolates the data's Y values at the arithmetic, geometric and harmonic means of
            // the X range; they are compared below with the same means of the Y range.
            double v1 = GetParameter(data, x.Item1);
            double v2 = GetParameter(data, x.Item2);
            double v3 = GetParameter(data, x.Item3);

            // Seven distances in a fixed order: v1 against the arithmetic, geometric and harmonic
            // Y means, v2 against the arithmetic and geometric, v3 against the arithmetic and
            // harmonic.
            double[] z1 = { Math.Abs(v1 - y.Item1), Math.Abs(v1 - y.Item2), Math.Abs(v1 - y.Item3), Math.Abs(v2 - y.Item1), Math.Abs(v2 - y.Item2), Math.Abs(v3 - y.Item1), Math.Abs(v3 - y.Item3) };

            double minErr1 = z1.Min();
            // Returns the 1-based position of the first distance within 0.0001 of the smallest, so
            // 1 to 7 identifies the pair. On near-ties the earlier entry wins.
            for (int i = 0; i < z1.Length; i++)
            {
                if (Math.Abs(minErr1 - z1[i]) < 0.0001)
                {
                    return i + 1;
                }
            }
            // Reached only when minErr1 is NaN or infinite, since then no difference is below
            // 0.0001. Otherwise the minimum matches itself inside the loop.
            return 0;
        }

    }

}
