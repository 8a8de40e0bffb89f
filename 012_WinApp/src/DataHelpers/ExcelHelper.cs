using System;
using System.Linq;
using System.IO;
using System.Data.OleDb;
using System.Data;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Export;

namespace WinApp.DataHelpers
{
    public static class ExcelHelper
    {
        public static DataTable ExportToDataTable(Stream stream)
        {
            Workbook workbook = new Workbook();
            workbook.LoadDocument(stream);
            return ExportDataTableCore(workbook);
        }

        public static DataTable ExportToDataTable(string filePath)
        {
            Workbook workbook = new Workbook();
            workbook.LoadDocument(filePath);
            return ExportDataTableCore(workbook);
        }

        private static DataTable ExportDataTableCore(Workbook workbook)
        {
            // Obtain a reference to the worksheet.
            Worksheet worksheet = workbook.Worksheets.ActiveWorksheet;
            // Get the worksheet's data range.
            CellRange range = worksheet.GetDataRange();
            // Create a DataTable with its schema and populate it with the data retrieved from the worksheet. 
            // The worksheet's first row used as a schema for the DataTable.
            DataTable table = worksheet.CreateDataTable(range, true);
            // A column whose cells do not all share the first row's value type is switched to
            // string, so the export does not fail on mixed data.
            for (int columnIndex = 0; columnIndex < range.ColumnCount; columnIndex++)
            {
                // Row 0 is the header row, so a column is switched to string whenever its header
                // cell's type differs from the types of its data cells.
                CellValueType cellType = range[0, columnIndex].Value.Type;
                for (int rowIndex = 1; rowIndex < range.RowCount; rowIndex++)
                {
                    // Check all cell types within the column.
                    if (cellType != range[rowIndex, columnIndex].Value.Type)
                    {
                        //If there are different cell types within the column, set the column type to "string".
                        table.Columns[columnIndex].DataType = typeof(String);
                        break;
                    }
                }
            }
            // Create an exporter to populate the DataTable with the worksheet's data.
            DataTableExporter exporter = worksheet.CreateDataTableExporter(range, table, true);
            // Handle the CellValueConversionError event to process incorrectly formatted data.
            exporter.CellValueConversionError += exporter_CellValueConversionError;
            // Populate the DataTable instance with the data from the worksheet. 
            exporter.Export();
            return table;
        }


        static void exporter_CellValueConversionError(object sender, CellValueConversionErrorEventArgs e)
        {
            // A cell that cannot be converted drops its whole row from the table rather than
            // stopping the import.
            e.DataTableValue = null;
            e.Action = DataTableExporterAction.SkipRow;
        }


        /// <summary>
        /// Excel转换为指定的 Datatable
        /// </summary>
        /// <param name="fullFileName">全名,包括物理路径</param>
        public static DataTable ParserData(string fullFileName)
        {
            if(!File.Exists(fullFileName))
                return null;
            DataTable dt = null;
            var fileInfo = new FileInfo(fullFileName);

            // HDR=YES takes the first row as column names; IMEX=1 reads mixed-type columns as
            // text.
            string strConn = "Provider={0};Data Source={1};Extended Properties=\"{2};HDR=YES;IMEX=1\";";

            // Only ".XLS" uses the Jet provider; every other extension is opened with the ACE
            // provider.
            if(fileInfo.Extension.ToUpper() == ".XLS")
                strConn = string.Format(strConn, "Microsoft.Jet.OLEDB.4.0", fullFileName, "Excel 8.0");
            else
                strConn = string.Format(strConn, "Microsoft.ACE.OLEDB.12.0", fullFileName, "Excel 12.0 Xml");

            string tableName = null;

            using(OleDbConnection conn = new OleDbConnection(strConn)) {
                conn.Open();

                DataTable tablesSchema = conn.GetSchema("Tables");
                if((tablesSchema != null) && (tablesSchema.Rows.Count > 0)) {
                    // Only the first table the schema lists is read; its order may differ from the
                    // tab order in the workbook.
                    tableName = tablesSchema.Rows[0]["TABLE_NAME"].ToString();
                }

                var oda = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}]", tableName), conn);

                dt = new DataTable();

                oda.Fill(dt);
            }

            return dt;
        }

    }
}
