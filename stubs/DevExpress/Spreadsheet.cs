// Stands in for DevExpress (DevExpress.Spreadsheet and DevExpress.Spreadsheet.Export): a workbook
// that loads .xlsx/.xls through ExcelDataReader (.csv as text) and exports a cell range into a DataTable.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.Spreadsheet.Export;
using ExcelDataReader;

namespace DevExpress.Spreadsheet
{
    public enum CellValueType { None, Boolean, Numeric, DateTime, Text, Error, Unknown }

    public class CellValue
    {
        public static readonly CellValue Empty = new CellValue(null);

        public CellValue(object value)
        {
            RawValue = value is DBNull ? null : value;
        }

        internal object RawValue { get; }

        public CellValueType Type
        {
            get
            {
                switch (RawValue)
                {
                    case null: return CellValueType.None;
                    case bool _: return CellValueType.Boolean;
                    case DateTime _: return CellValueType.DateTime;
                    case string _: return CellValueType.Text;
                    case double _: case int _: case long _: case decimal _: case float _: return CellValueType.Numeric;
                    default: return CellValueType.Unknown;
                }
            }
        }

        public bool IsEmpty => RawValue == null;
        public bool IsText => Type == CellValueType.Text;
        public bool IsNumeric => Type == CellValueType.Numeric;
        public bool IsBoolean => Type == CellValueType.Boolean;
        public bool IsDateTime => Type == CellValueType.DateTime;
        public string TextValue => RawValue as string;
        public double NumericValue => IsNumeric ? Convert.ToDouble(RawValue) : 0;
        public bool BooleanValue => RawValue is bool b && b;
        public DateTime DateTimeValue => RawValue is DateTime d ? d : DateTime.MinValue;
        public override string ToString() => RawValue == null ? string.Empty : Convert.ToString(RawValue);
    }

    public class Cell
    {
        internal Cell(int rowIndex, int columnIndex, CellValue value)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Value = value;
        }

        public int RowIndex { get; }
        public int ColumnIndex { get; }
        /// <summary>
        /// Value has no setter in this stub, so cells are read-only, unlike DevExpress, where
        /// setting a cell's value writes it into the sheet.
        /// </summary>
        public CellValue Value { get; }
        /// <summary>
        /// DisplayText ignores any number format in this stub and gives Convert.ToString of the raw
        /// value, while DevExpress returns the cell's formatted text.
        /// </summary>
        public string DisplayText => Value.ToString();
    }

    public class CellRange
    {
        private readonly Worksheet _sheet;

        internal CellRange(Worksheet sheet, int topRowIndex, int leftColumnIndex, int rowCount, int columnCount)
        {
            _sheet = sheet;
            TopRowIndex = topRowIndex;
            LeftColumnIndex = leftColumnIndex;
            RowCount = rowCount;
            ColumnCount = columnCount;
        }

        public int TopRowIndex { get; }
        public int LeftColumnIndex { get; }
        public int RowCount { get; }
        public int ColumnCount { get; }

        public Cell this[int rowOffset, int columnOffset] => _sheet.Cells[TopRowIndex + rowOffset, LeftColumnIndex + columnOffset];
    }

    public class CellCollection
    {
        private readonly Worksheet _sheet;

        internal CellCollection(Worksheet sheet)
        {
            _sheet = sheet;
        }

        public Cell this[int rowIndex, int columnIndex]
        {
            get
            {
                var row = rowIndex < _sheet.Rows.Count ? _sheet.Rows[rowIndex] : null;
                var value = row != null && columnIndex < row.Length ? row[columnIndex] : null;
                return new Cell(rowIndex, columnIndex, value == null ? CellValue.Empty : new CellValue(value));
            }
        }
    }

    public class Worksheet
    {
        internal Worksheet(string name, List<object[]> rows)
        {
            Name = name;
            Rows = rows;
            Cells = new CellCollection(this);
        }

        public string Name { get; }
        internal List<object[]> Rows { get; }
        public CellCollection Cells { get; }

        public CellRange GetDataRange()
        {
            // From A1 to the last row and column that hold a value.
            int lastRow = -1, lastColumn = -1;
            for (int r = 0; r < Rows.Count; r++)
            {
                for (int c = 0; c < Rows[r].Length; c++)
                {
                    var v = Rows[r][c];
                    if (v == null || v is DBNull || (v is string s && s.Length == 0))
                        continue;
                    lastRow = Math.Max(lastRow, r);
                    lastColumn = Math.Max(lastColumn, c);
                }
            }
            return new CellRange(this, 0, 0, lastRow + 1, lastColumn + 1);
        }

        public DataTable CreateDataTable(CellRange range, bool rangeHasHeaders)
        {
            var table = new DataTable(Name);
            int firstDataRow = rangeHasHeaders ? 1 : 0;
            for (int c = 0; c < range.ColumnCount; c++)
            {
                string name = rangeHasHeaders ? range[0, c].DisplayText : string.Empty;
                if (string.IsNullOrEmpty(name) || table.Columns.Contains(name))
                    name = "Column" + (c + 1);
                var type = range.RowCount > firstDataRow ? range[firstDataRow, c].Value.Type : CellValueType.None;
                table.Columns.Add(name, GetColumnType(type));
            }
            return table;
        }

        public DataTableExporter CreateDataTableExporter(CellRange range, DataTable dataTable, bool rangeHasHeaders)
        {
            return new DataTableExporter(range, dataTable, rangeHasHeaders);
        }

        private static Type GetColumnType(CellValueType type)
        {
            switch (type)
            {
                case CellValueType.Boolean: return typeof(bool);
                case CellValueType.Numeric: return typeof(double);
                case CellValueType.DateTime: return typeof(DateTime);
                default: return typeof(string);
            }
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        /// <summary>
        /// In this stub the first sheet always counts as active, whatever the file marks, while
        /// DevExpress uses the sheet the workbook has active.
        /// </summary>
        public Worksheet ActiveWorksheet => Count > 0 ? this[0] : null;

        public Worksheet this[string name] => this.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public enum DocumentFormat { Undefined, Xlsx, Xls, Csv }

    public class Workbook : IDisposable
    {
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public bool LoadDocument(string fileName)
        {
            var format = Path.GetExtension(fileName).Equals(".csv", StringComparison.OrdinalIgnoreCase) ? DocumentFormat.Csv : DocumentFormat.Undefined;
            using (var stream = File.OpenRead(fileName))
                return LoadDocument(stream, format);
        }

        public bool LoadDocument(Stream stream)
        {
            return LoadDocument(stream, DocumentFormat.Undefined);
        }

        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            Worksheets.Clear();
            using (var reader = format == DocumentFormat.Csv ? ExcelReaderFactory.CreateCsvReader(stream) : ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    Worksheets.Add(new Worksheet(reader.Name ?? "Sheet" + (Worksheets.Count + 1), rows));
                } while (reader.NextResult());
            }
            return true;
        }

        /// <summary>
        /// Dispose releases nothing in this stub, unlike DevExpress, whose workbook frees its
        /// loaded document.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace DevExpress.Spreadsheet.Export
{
    public enum DataTableExporterAction { Continue, SkipRow, Stop }

    public class CellValueConversionErrorEventArgs : EventArgs
    {
        public CellValueConversionErrorEventArgs(Cell cell, DataColumn column, object dataTableValue)
        {
            Cell = cell;
            DataColumn = column;
            DataTableValue = dataTableValue;
        }

        public Cell Cell { get; }
        public CellValue CellValue => Cell.Value;
        public DataColumn DataColumn { get; }
        public object DataTableValue { get; set; }
        public DataTableExporterAction Action { get; set; }
    }

    public delegate void CellValueConversionErrorEventHandler(object sender, CellValueConversionErrorEventArgs e);

    public class DataTableExporter
    {
        private readonly CellRange _range;
        private readonly DataTable _table;
        private readonly bool _rangeHasHeaders;

        internal DataTableExporter(CellRange range, DataTable table, bool rangeHasHeaders)
        {
            _range = range;
            _table = table;
            _rangeHasHeaders = rangeHasHeaders;
        }

        public event CellValueConversionErrorEventHandler CellValueConversionError;

        public void Export()
        {
            for (int r = _rangeHasHeaders ? 1 : 0; r < _range.RowCount; r++)
            {
                var row = _table.NewRow();
                var action = DataTableExporterAction.Continue;
                for (int c = 0; c < _range.ColumnCount && c < _table.Columns.Count; c++)
                {
                    var cell = _range[r, c];
                    var column = _table.Columns[c];
                    if (TryConvert(cell.Value, column.DataType, out var value))
                    {
                        row[c] = value;
                        continue;
                    }
                    var e = new CellValueConversionErrorEventArgs(cell, column, DBNull.Value);
                    CellValueConversionError?.Invoke(this, e);
                    row[c] = e.DataTableValue ?? DBNull.Value;
                    action = e.Action;
                    if (action != DataTableExporterAction.Continue)
                        break;
                }
                if (action == DataTableExporterAction.Stop)
                    return;
                if (action == DataTableExporterAction.Continue)
                    _table.Rows.Add(row);
            }
        }

        private static bool TryConvert(CellValue value, Type type, out object result)
        {
            result = DBNull.Value;
            if (value.IsEmpty)
                return true;
            if (type == typeof(string))
            {
                result = value.ToString();
                return true;
            }
            try
            {
                result = Convert.ChangeType(value.RawValue, type, System.Globalization.CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }
    }
}
