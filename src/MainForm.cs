/*
 * The grid is bound to a DataTable whose last row is kept blank for entry. Calculate takes the
 * rows that have both X and Y and passes their points, the chosen function number and numericN to
 * Util.CalculateData. It then writes the computed Y back into the same rows and prints the
 * parameters with δ, σ and r. The ε button maps Util.Epsilon's answer through EpsilonFunctions to
 * a list position. A function number is always its list index plus one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace aproxim
{
    /// <summary>
    /// Главное окно: таблица точек, выбор функции, расчёт параметров и метод ε
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Номера функций, которые рекомендует метод ε (в порядке списка z1 метода <see cref="Util.Epsilon"/>)
        /// </summary>
        private static readonly int[] EpsilonFunctions = { 1, 7, 12, 9, 3, 2, 10 };

        /// <summary>
        /// Таблица точек: X, Y и вычисленные значения функции
        /// </summary>
        private readonly DataTable table = new DataTable();

        public MainForm()
        {
            InitializeComponent();
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            table.Columns.Add("Y расч.", typeof(double));
            dataGridView.DataSource = table;
            // A single blank row gives the grid a place to enter the first point.
            table.Rows.Add();
            listFunctions.SelectedIndex = 0;
        }

        /// <summary>
        /// Строка новой записи DataGridView в Mono путает строки привязанной таблицы,
        /// поэтому она отключена, а в конце таблицы всегда есть пустая строка для ввода
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only an edit in the last row adds a row, so exactly one spare row stays at the end.
            if (e.RowIndex == table.Rows.Count - 1) table.Rows.Add();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;
            // Clear drops the rows but keeps the three columns the loader fills; the spare blank
            // row is added back afterwards.
            table.Clear();
            Excel.OpenXls(table, openFileDialog.FileName);
            table.Rows.Add();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() != DialogResult.OK) return;
            Excel.SaveXls(table, saveFileDialog.FileName);
        }

        /// <summary>
        /// Строки таблицы, в которых заданы и X, и Y
        /// </summary>
        private List<DataRow> GetRows()
        {
            // The trailing blank row and any half-filled row are skipped, so the returned rows and
            // the points built from them share indices.
            return table.Rows.Cast<DataRow>().Where(r => !r.IsNull("X") && !r.IsNull("Y")).ToList();
        }

        /// <summary>
        /// Точки (X, Y) строк таблицы
        /// </summary>
        private static List<DataPoint> GetPoints(List<DataRow> rows)
        {
            return rows.Select(r => new DataPoint((double)r["X"], (double)r["Y"])).ToList();
        }

        private void buttonCalculate_Click(object sender, EventArgs e)
        {
            var rows = GetRows();
            var src_data = GetPoints(rows);
            var dst_data = new List<DataPoint>();
            var mbx = new List<double>();
            int n0 = (int)numericN.Value;
            int f = listFunctions.SelectedIndex + 1;
            // f is passed by ref, so after an error the list shows the function number left in f.
            // A negative err means the polynomial system failed; a positive err is the point
            // number where conversion failed.
            int err = Util.CalculateData(src_data, dst_data, out double a1, out double b1, out double b2, n0, mbx, ref f);
            if (err != 0)
            {
                listFunctions.SelectedIndex = f - 1;
                MessageBox.Show(err < 0 ? "Не удалось решить систему уравнений полинома" : "Ошибка преобразования данных в точке " + err, Text);
                return;
            }
            for (int i = 0; i < rows.Count; i++)
            {
                // dst_data must hold one point per filtered row in the same order; column 2 is "Y
                // расч.".
                rows[i][2] = dst_data[i].YValues[0];
            }
            Util.CalculateCoefficients(src_data, dst_data, mbx, n0, out double delta, out double sigma, out double r, f);

            var text = new StringBuilder();
            if (f == 19)
            {
                for (int j = 0; j < mbx.Count; j++)
                {
                    // A negative n0 gives negative powers, e.g. n0 = -3 prints c2 as the
                    // coefficient of x^-2.
                    text.AppendLine($"c{j} (при x^{(n0 < 0 ? -j : j)}) = {mbx[j]:G6}");
                }
            }
            else
            {
                text.AppendLine($"a = {a1:G6}");
                text.AppendLine($"b = {b1:G6}");
                // Only function 20 has a third parameter, b2.
                if (f == 20) text.AppendLine($"c = {b2:G6}");
            }
            text.AppendLine($"δ = {delta:G6} %");
            text.AppendLine($"σ = {sigma:G6}");
            text.Append($"r = {r:G6}");
            textResult.Text = text.ToString();
        }

        private void buttonEpsilon_Click(object sender, EventArgs e)
        {
            int eps = Util.Epsilon(GetPoints(GetRows()));
            if (eps == 0)
            {
                textResult.Text = "Метод ε: функция не найдена";
                return;
            }
            // eps is a 1-based position in EpsilonFunctions, e.g. eps = 3 gives function 12, which
            // is list index 11.
            listFunctions.SelectedIndex = EpsilonFunctions[eps - 1] - 1;
            textResult.Text = "Метод ε рекомендует функцию " + listFunctions.SelectedItem;
        }
    }
}
