/*
 * Removes blank columns and rows from a rich-edit document table, where a cell counts as empty
 * when its text IsBlank. Column helpers allow ragged rows, in which a row may have fewer cells
 * than the widest row, by skipping rows too short to hold the column.
 */
using System;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public static class TableExtensions
    {
        public static void DeleteEmptyColumns(this Table table, Document doc)
        {
            int columnCount = table.GetColumnCount();
            // Goes from the last column down so that deleting one does not shift the indexes still
            // to be checked.
            for (int columnIndex = columnCount - 1; columnIndex >= 0; columnIndex--)
            {
                if (table.IsEmptyColumn(doc, columnIndex))
                    table.DeleteEmptyColumn(columnIndex);
            }
        }

        /// <summary>
        /// Width of the widest row: for rows of 2 and 4 cells the result is 4.
        /// </summary>
        public static int GetColumnCount(this Table table)
        {
            int columnCount = 0;
            table.ForEachCell(
              (cell, rowIndex, cellIndex) => { columnCount = Math.Max(columnCount, cellIndex + 1); });

            return columnCount;
        }

        public static void DeleteEmptyColumn(this Table table, int columnIndex)
        {
            foreach (var row in table.Rows)
            {
                if (columnIndex < row.Cells.Count)
                    row.Cells[columnIndex].Delete();
            }
        }
        
        public static bool IsEmptyColumn(this Table table, Document doc, int columnIndex)
        {
            foreach (var row in table.Rows)
            {
                if (columnIndex >= row.Cells.Count) continue;

                if (!doc.GetText(row.Cells[columnIndex].Range).IsBlank()) return false;
            }
            return true;
        }

        public static void DeleteEmptyRows(this Table table, Document doc)
        {
            // Deletes bottom up for the same reason as the column loop.
            for (int rowIndex = table.Rows.Count - 1; rowIndex >= 0; rowIndex--)
            {
                var row = table.Rows[rowIndex];
                if (IsEmptyRow(row, doc))
                    row.Delete();
            }
        }

        private static bool IsEmptyRow(TableRow row, Document doc)
        {
            foreach (var cell in row.Cells)
            {
                if (!doc.GetText(cell.Range).IsBlank()) return false;
            }
            return true;
        }
    }
}
