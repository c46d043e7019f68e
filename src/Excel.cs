/*
 * Copies data between a DataTable and an Excel workbook through late-bound COM automation. OpenXls
 * fills the table with X and Y pairs read from the first two columns of the active sheet, starting
 * at row 2. SaveXls writes the column names to row 1 and the row values below them, then saves the
 * workbook. Each method starts its own Excel instance, closes the workbook in a finally block, and
 * then kills any EXCEL process whose main module base address matches that instance's Hinstance.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace aproxim
{
    public static class Excel
    {
        public static void OpenXls(DataTable table, string path)
        {
            // If no Excel automation type is found, the method returns without touching the table.
            var excelApp = Type.GetType("Excel.Application") ?? Type.GetTypeFromProgID("Excel.Application");
            if (excelApp == null) return;
            dynamic excelObj = Activator.CreateInstance(excelApp);

            // Suppressing alerts keeps Close and SaveAs from stopping on a dialog.
            excelObj.DisplayAlerts = false;
            var workbooks = excelObj.Workbooks;
            var workbook = workbooks.Open(path);
            try
            {
                var worksheet = workbook.ActiveSheet;

                GetRowValues(table, worksheet);
            }
            finally
            {
                workbook.Close(false);

                var processes = Process.GetProcessesByName("EXCEL");

                foreach (var p in processes)
                {
                    // The process is matched by its main module base address, cast to int, against
                    // the Hinstance of the automation object.
                    var hinstance = (int)p.MainModule.BaseAddress.ToInt64();

                    if (hinstance == excelObj.Hinstance)
                    {
                        p.Kill();
                    }
                }
            }

        }

        public static void SaveXls(DataTable table, string path)
        {

            var excelApp = Type.GetType("Excel.Application") ?? Type.GetTypeFromProgID("Excel.Application");
            if (excelApp == null) return;
            dynamic excelObj = Activator.CreateInstance(excelApp);

            excelObj.DisplayAlerts = false;
            var workbooks = excelObj.Workbooks;
            var workbook = workbooks.Add();
            try
            {
                var worksheet = workbook.ActiveSheet;

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    // Excel cells are 1-based, so table column i goes to sheet column i+1 in
                    // header row 1.
                    worksheet.Cells.Item(1, i + 1).Value = table.Columns[i].ColumnName;
                }

                SetRowValues(table, worksheet);

                workbook.SaveAs(path);
            }
            finally
            {
                workbook.Close(false);

                var processes = Process.GetProcessesByName("EXCEL");

                foreach (var p in processes)
                {
                    var hinstance = (int)p.MainModule.BaseAddress.ToInt64();

                    if (hinstance == excelObj.Hinstance)
                    {
                        p.Kill();
                    }
                }
            }
        }

        private static void GetRowValues(DataTable table, dynamic worksheet)
        {
            // This bound is the whole sheet, so in practice the loop ends at the first blank cell.
            int rows = worksheet.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                DataRow row = table.NewRow();

                // Data starts below the header row, so i=0 reads cells (2,1) and (2,2).
                var x = worksheet.Cells.Item(i + 2, 1).Value2;
                var y = worksheet.Cells.Item(i + 2, 2).Value2;

                // Reading stops at the first row where either cell is empty, and rows after that
                // gap are not read.
                if (x == null || y == null) return;

                // The table must already have columns named X and Y.
                row["X"] = x;
                row["Y"] = y;
                

                table.Rows.Add(row);
            }
        }

        private static void SetRowValues(DataTable table, dynamic worksheet)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                for (int j = 0; j < table.Rows[i].ItemArray.Length; j++)
                {
                    // Table row i goes to sheet row i+2, below the header row.
                    worksheet.Cells.Item(i + 2, j + 1).Value = table.Rows[i].ItemArray[j];
                }
            }
        }

    }
}
