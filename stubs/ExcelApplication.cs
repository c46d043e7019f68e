// Заглушка (stand-in) для Microsoft Excel: Excel не установлен на этих машинах, а Mono не умеет
// создавать COM-объекты (Type.GetTypeFromProgID). Класс Excel.Application играет роль объекта
// автоматизации Excel только в тех членах, которые вызывает src/Excel.cs,
// и выполняет реальную работу с файлами .xlsx через ClosedXML. Собирается только вне Windows.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Excel
{
    /// <summary>
    /// Объект приложения Excel
    /// </summary>
    public class Application
    {
        /// <summary>
        /// Показывать ли предупреждения (заглушка их не показывает)
        /// </summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Коллекция книг
        /// </summary>
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Дескриптор экземпляра приложения: заглушка работает в процессе программы
        /// </summary>
        public int Hinstance => (int)Marshal.GetHINSTANCE(typeof(Application).Module).ToInt64();
    }

    /// <summary>
    /// Коллекция книг
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// Открывает книгу из файла
        /// </summary>
        public Workbook Open(string filename)
        {
            return new Workbook(new XLWorkbook(filename));
        }

        /// <summary>
        /// Создаёт новую книгу с одним листом
        /// </summary>
        public Workbook Add()
        {
            var book = new XLWorkbook();
            book.AddWorksheet();
            return new Workbook(book);
        }
    }

    /// <summary>
    /// Книга
    /// </summary>
    public class Workbook
    {
        private readonly XLWorkbook book;

        public Workbook(XLWorkbook book)
        {
            this.book = book;
        }

        /// <summary>
        /// Активный лист
        /// </summary>
        public Worksheet ActiveSheet => new Worksheet(book.Worksheets.FirstOrDefault(s => s.TabActive) ?? book.Worksheet(1));

        /// <summary>
        /// Сохраняет книгу в файл
        /// </summary>
        public void SaveAs(string filename)
        {
            book.SaveAs(filename);
        }

        /// <summary>
        /// Закрывает книгу; saveChanges - сохранять ли изменения
        /// </summary>
        public void Close(bool saveChanges)
        {
            if (saveChanges) book.Save();
            book.Dispose();
        }
    }

    /// <summary>
    /// Лист
    /// </summary>
    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Строки листа
        /// </summary>
        public Rows Rows => new Rows();

        /// <summary>
        /// Ячейки листа
        /// </summary>
        public Cells Cells => new Cells(sheet);
    }

    /// <summary>
    /// Строки листа
    /// </summary>
    public class Rows
    {
        /// <summary>
        /// Число строк листа, как у Excel
        /// </summary>
        public int Count => XLHelper.MaxRowNumber;
    }

    /// <summary>
    /// Ячейки листа
    /// </summary>
    public class Cells
    {
        private readonly IXLWorksheet sheet;

        public Cells(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Ячейка в строке row и столбце column (с 1)
        /// </summary>
        public Cell Item(int row, int column)
        {
            return new Cell(sheet.Cell(row, column));
        }
    }

    /// <summary>
    /// Ячейка
    /// </summary>
    public class Cell
    {
        private readonly IXLCell cell;

        public Cell(IXLCell cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Значение ячейки: число - double, текст - string, пустая - null
        /// </summary>
        public object Value2
        {
            get
            {
                var value = cell.Value;
                if (value.IsBlank) return null;
                if (value.IsUnifiedNumber) return value.GetUnifiedNumber();
                // A boolean cell also comes back as a string in this stub, unlike Excel, whose
                // Value2 gives a bool.
                return value.ToString();
            }
        }

        /// <summary>
        /// Записывает значение в ячейку; DBNull - пустая ячейка
        /// </summary>
        public object Value
        {
            // Value can only be written in this stub; in Excel it can also be read.
            set { cell.Value = XLCellValue.FromObject(value is DBNull ? null : value, null); }
        }
    }
}
