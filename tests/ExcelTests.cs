/*
 * Round-trips a small table through an .xlsx file: saves it, inspects cells directly with
 * ClosedXML, then reads it back into a two-column table. The expected rows show that reading stops
 * at the first row whose Y is empty, and that the third saved column is not read.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace aproxim.Tests
{
    /// <summary>
    /// Запись и чтение книги через <see cref="Excel"/>
    /// </summary>
    public class ExcelTests
    {
        [Fact]
        public void SavedTableIsReadBackUpToFirstEmptyCell()
        {
            var table = new DataTable();
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            table.Columns.Add("Y расч.", typeof(double));
            table.Rows.Add(1.5, 2, 2.1);
            // An empty third column does not end reading: this row is still expected back.
            table.Rows.Add(2, -4.25, DBNull.Value);
            table.Rows.Add(3, DBNull.Value, DBNull.Value);
            table.Rows.Add(4, 8, 8);
            // A unique name in the temp folder keeps runs apart, and the finally block deletes the
            // file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                Excel.SaveXls(table, path);

                using (var book = new ClosedXML.Excel.XLWorkbook(path))
                {
                    Assert.Equal("Y расч.", book.Worksheet(1).Cell(1, 3).GetText());
                    // Row 1 holds column names, so data row 4 sits in sheet row 5.
                    Assert.Equal(8, book.Worksheet(1).Cell(5, 3).GetDouble());
                }

                var read = new DataTable();
                read.Columns.Add("X", typeof(double));
                read.Columns.Add("Y", typeof(double));
                Excel.OpenXls(read, path);
                // Row 3 has an empty Y, which ends reading, so row 4 is never reached.
                Assert.Equal(2, read.Rows.Count);
                // The int 2 was stored in a double column, so it comes back as 2.0.
                Assert.Equal(new object[] { 1.5, 2.0 }, read.Rows[0].ItemArray);
                Assert.Equal(new object[] { 2.0, -4.25 }, read.Rows[1].ItemArray);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
