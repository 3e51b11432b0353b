// Working replacement for Excel's COM interop over NPOI (opens, reads, writes and saves .xls and .xlsx), written from the program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetType
    {
        xlWorksheet = -4167
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    /// <summary>
    /// No Excel process stands behind it: workbooks live in memory until saved.
    /// </summary>
    public class Application
    {
        private readonly Workbooks m_workbooks = new Workbooks();

        public bool Visible { get; set; }

        /// <summary>
        /// There is no window, so no process owns it.
        /// </summary>
        public int Hwnd
        {
            get { return 0; }
        }

        public Workbooks Workbooks
        {
            get { return m_workbooks; }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads the whole file into memory (.xls or .xlsx, told by its content), so the file stays
        /// free for Save. The other arguments are Excel's options and are not needed here.
        /// </summary>
        public Workbook _Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null,
            object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null)
        {
            string path = Path.GetFullPath(Filename);
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
            {
                return new Workbook(WorkbookFactory.Create(stream), path);
            }
        }

        /// <summary>
        /// A new workbook with one sheet, "Sheet1", as Excel makes it; it has no file until SaveAs.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            IWorkbook book = new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book, null);
        }
    }

    public class Workbook
    {
        private IWorkbook m_book;
        private string m_path;

        internal Workbook(IWorkbook book, string path)
        {
            m_book = book;
            m_path = path;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(m_book); }
        }

        public object ActiveSheet
        {
            get { return new Worksheet(m_book.GetSheetAt(m_book.ActiveSheetIndex)); }
        }

        /// <summary>
        /// Writes to the file the workbook was opened from or last saved as.
        /// </summary>
        public void Save()
        {
            if (m_path == null)
            {
                throw new InvalidOperationException("The workbook has no file yet; use SaveAs.");
            }
            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                m_book.Write(stream, true);
                bytes = stream.ToArray();
            }
            File.WriteAllBytes(m_path, bytes);
        }

        /// <summary>
        /// The file's extension chooses the format: .xls is written as HSSF, anything else as XSSF.
        /// A workbook held in the other format is copied over value by value first.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange,
            object ConflictResolution = null, object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null,
            object Local = null)
        {
            string path = Path.GetFullPath(Filename.ToString());
            bool bXls = string.Equals(Path.GetExtension(path), ".xls", StringComparison.OrdinalIgnoreCase);
            if (bXls != (m_book is HSSFWorkbook))
            {
                IWorkbook book = bXls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
                for (int i = 0; i < m_book.NumberOfSheets; i++)
                {
                    ISheet from = m_book.GetSheetAt(i);
                    ISheet to = book.CreateSheet(from.SheetName);
                    for (System.Collections.IEnumerator rows = from.GetRowEnumerator(); rows.MoveNext(); )
                    {
                        foreach (ICell cell in ((IRow)rows.Current).Cells)
                        {
                            Range.Put(to, cell.RowIndex, cell.ColumnIndex, Range.Read(cell));
                        }
                    }
                }
                book.SetActiveSheet(m_book.ActiveSheetIndex);
                m_book = book;
            }
            m_path = path;
            Save();
        }
    }

    public class Sheets
    {
        private readonly IWorkbook m_book;

        internal Sheets(IWorkbook book)
        {
            m_book = book;
        }

        public int Count
        {
            get { return m_book.NumberOfSheets; }
        }

        /// <summary>
        /// 1-based, as in Excel.
        /// </summary>
        public object this[int Index]
        {
            get { return new Worksheet(m_book.GetSheetAt(Index - 1)); }
        }

        /// <summary>
        /// With Before and After missing, Excel puts the new sheet (named SheetN) before the active
        /// one and makes it active; that is what is done here, one worksheet a call.
        /// </summary>
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int nName = m_book.NumberOfSheets + 1;
            while (m_book.GetSheet("Sheet" + nName) != null)
            {
                nName++;
            }
            int nIndex = m_book.NumberOfSheets == 0 ? 0 : m_book.ActiveSheetIndex;
            ISheet sheet = m_book.CreateSheet("Sheet" + nName);
            m_book.SetSheetOrder(sheet.SheetName, nIndex);
            m_book.SetActiveSheet(nIndex);
            m_book.SetSelectedTab(nIndex);
            return new Worksheet(sheet);
        }
    }

    public class Worksheet
    {
        private readonly ISheet m_sheet;

        internal Worksheet(ISheet sheet)
        {
            m_sheet = sheet;
        }

        public string Name
        {
            get { return m_sheet.SheetName; }
            set { m_sheet.Workbook.SetSheetName(m_sheet.Workbook.GetSheetIndex(m_sheet), value); }
        }

        public Range Cells
        {
            get { return new Range(m_sheet, 1, 1, false); }
        }

        public Range Rows
        {
            get { return new Range(m_sheet, 1, 1, false); }
        }

        public bool ProtectContents
        {
            get { return m_sheet.Protect; }
        }

        public void Unprotect(object Password = null)
        {
            m_sheet.ProtectSheet(null);
        }
    }

    /// <summary>
    /// One cell, or every cell of a sheet (Cells, Rows). Rows and columns are 1-based. Value2 is a
    /// double for a number, a string for text, a bool for TRUE/FALSE and null for an empty cell.
    /// </summary>
    public class Range
    {
        private readonly ISheet m_sheet;
        private readonly int m_row;
        private readonly int m_column;
        private readonly bool m_bOneCell;

        internal Range(ISheet sheet, int row, int column, bool bOneCell)
        {
            m_sheet = sheet;
            m_row = row;
            m_column = column;
            m_bOneCell = bOneCell;
        }

        /// <summary>
        /// The cell at that row and column, counted from this range's first cell.
        /// </summary>
        public Range this[int RowIndex, int ColumnIndex]
        {
            get { return new Range(m_sheet, m_row + RowIndex - 1, m_column + ColumnIndex - 1, true); }
        }

        public int Column
        {
            get { return m_column; }
        }

        /// <summary>
        /// Setting it works as typing into Excel: text that reads as a number in the current culture
        /// is stored as a number, and null or "" empties the cell.
        /// </summary>
        public object Value2
        {
            get
            {
                IRow row = m_sheet.GetRow(m_row - 1);
                ICell cell = row == null ? null : row.GetCell(m_column - 1);
                return cell == null ? null : Read(cell);
            }
            set
            {
                double dValue;
                string strValue = value as string;
                if (strValue != null && double.TryParse(strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue)
                    && double.IsFinite(dValue))
                {
                    value = dValue;
                }
                Put(m_sheet, m_row - 1, m_column - 1, value);
            }
        }

        /// <summary>
        /// Empties the cell, or every row of the sheet.
        /// </summary>
        public object Clear()
        {
            List<IRow> rows = new List<IRow>();
            for (System.Collections.IEnumerator e = m_sheet.GetRowEnumerator(); e.MoveNext(); )
            {
                IRow row = (IRow)e.Current;
                if (!m_bOneCell || row.RowNum == m_row - 1)
                {
                    rows.Add(row);
                }
            }
            foreach (IRow row in rows)
            {
                if (m_bOneCell)
                {
                    ICell cell = row.GetCell(m_column - 1);
                    if (cell != null)
                    {
                        row.RemoveCell(cell);
                    }
                }
                else
                {
                    m_sheet.RemoveRow(row);
                }
            }
            return true;
        }

        internal static object Read(ICell cell)
        {
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                // Excel hands an error over as the int of its CVErr code (2000 + the file's code).
                case CellType.Error: return unchecked((int)0x800A0000) + 2000 + cell.ErrorCellValue;
                default: return null;
            }
        }

        internal static void Put(ISheet sheet, int row, int column, object value)
        {
            IRow xRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
            ICell cell = xRow.GetCell(column) ?? xRow.CreateCell(column);
            if (value == null || value is DBNull || "".Equals(value))
            {
                cell.SetBlank();
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (Type.GetTypeCode(value.GetType()) >= TypeCode.SByte && Type.GetTypeCode(value.GetType()) <= TypeCode.Decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }
    }
}
