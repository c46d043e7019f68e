/*
 * Drives the main window through its buttons. Points of y = 1/(1+x) go into the grid's table, the
 * ε button must pick formula 12, and Calculate must then give a = 1, b = 1, a δ line and the
 * computed column.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace aproxim.Tests
{
    /// <summary>
    /// Главное окно: метод ε и расчёт кнопками окна (нужен дисплей, например xvfb-run)
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void EpsilonSelectsFormulaAndCalculateFillsResults()
        {
            using (var form = new MainForm())
            {
                // The window is shown so its controls exist, which needs a display.
                form.Show();
                var table = (DataTable)((DataGridView)form.Controls.Find("dataGridView", true)[0]).DataSource;
                table.Clear();
                for (int x = 1; x <= 5; x++)
                {
                    // These points are formula 12 with a = 1 and b = 1.
                    table.Rows.Add(x, 1.0 / (1 + x));
                }
                var list = (ListBox)form.Controls.Find("listFunctions", true)[0];
                var result = form.Controls.Find("textResult", true)[0];

                ((Button)form.Controls.Find("buttonEpsilon", true)[0]).PerformClick();
                // Index 11 is the twelfth list item, y = 1/(b + a·x).
                Assert.Equal(11, list.SelectedIndex);
                Assert.Contains("y = 1/(b + a·x)", result.Text);

                ((Button)form.Controls.Find("buttonCalculate", true)[0]).PerformClick();
                // Carriage returns are stripped so the check holds for either line ending.
                Assert.Contains("a = 1\n", result.Text.Replace("\r", ""));
                Assert.Contains("b = 1\n", result.Text.Replace("\r", ""));
                Assert.Contains("δ = ", result.Text);
                // Column 2 of the last row holds the computed y at x = 5, that is 1/(1+5).
                Assert.Equal(1.0 / 6, (double)table.Rows[4][2], 9);
            }
        }
    }
}
