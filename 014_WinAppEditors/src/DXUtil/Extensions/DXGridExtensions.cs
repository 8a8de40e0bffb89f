/*
 * Extension methods for DevExpress grid and pivot grid controls that load, save, export and clear
 * their data. The DisplayData overloads funnel into two that fill a DataTable through a
 * SqlDataAdapter and bind it as the grid's DataSource. SaveData later pushes the changes in that
 * same bound DataTable back through insert, update and delete commands built from one shared
 * parameter list. The export methods ask for a target path with a SaveFileDialog and do nothing
 * when it is cancelled. MoveAllDataTo and DisplayCSVInGrid work on in-memory data instead: a bound
 * List<T> or a caller-supplied DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using WinApp.DataHelpers;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class DXGridExtensions
    {
        public static void SetAllGridViewMultiSelect(this GridControl grid,  bool multiSelect)
        {
            // MultiSelectMode is set to RowSelect even when multiSelect is false, so every view
            // ends up in row-selection mode.
            foreach (GridView grv in grid.Views)
            {
                grv.OptionsSelection.MultiSelect = multiSelect;
                grv.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            }
        }

        public static void MoveAllDataTo<T>(this GridControl grdFrom, GridControl grdTo)
        {
            // Both grids must be bound to a List<T> of the same T; the as casts give null for any
            // other data source.
            var listFrom = grdFrom.DataSource as List<T>;
            var listTo = grdTo.DataSource as List<T>;
            if (listFrom != null)
            {
                // AddRange copies the element references into the target list before listFrom is
                // cleared; reversing these two steps would move nothing.
                listTo?.AddRange(listFrom);
                grdTo.RefreshDataSource();
                listFrom.Clear(); 
            }
            // The source grid is refreshed so it redraws its now-empty list.
            grdFrom.RefreshDataSource();    
        }
        /// <summary>
        /// Each call builds a new DataTable, so the grid shows only the rows of this query.
        /// </summary>
        public static void DisplayData(this GridControl grid,  string connString, string displayCommand)
        {
            var dt = new DataTable();
            DisplayData(grid, connString, displayCommand, dt);
        }

        public static void DisplayData(this GridControl grid, string connString, string displayCommand,
            ArrayList parameters)
        {
            var dt = new DataTable();
            DisplayData(grid, connString, displayCommand, dt, parameters);
        }

        /// <summary>
        /// Fill opens the connection if it is closed and closes it again afterwards, so no explicit
        /// Open is needed. Rows are added to dt, so a table that already holds rows keeps them
        /// alongside the new ones unless a primary key lets Fill merge matching rows.
        /// </summary>
        public static void DisplayData(this GridControl grid, string connString, string displayCommand, DataTable dt)
        {
            var da = new SqlDataAdapter();

            var conn = new SqlConnection(connString);
            var cmd = new SqlCommand(displayCommand, conn);
            da.SelectCommand = cmd;

            da.Fill(dt);

            grid.DataSource = dt;
        }

        public static void DisplayData(this GridControl grid, string connString, string displayCommand, DataTable dt,
            ArrayList parameters)
        {
            var da = new SqlDataAdapter();

            var conn = new SqlConnection(connString);
            var cmd = new SqlCommand(displayCommand, conn);

            // Every element must be a SqlParameter or the foreach cast throws, and an ADO.NET
            // parameter can belong to only one command's collection at a time.
            foreach (SqlParameter parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }

            da.SelectCommand = cmd;
            da.Fill(dt);

            grid.DataSource = dt;
        }

        /// <summary>
        /// dt must already have its columns defined in file order. The first line is read and
        /// discarded as a header.
        /// </summary>
        public static void DisplayCSVInGrid(this GridControl grid, string filename, DataTable dt)
        {
            using (var sr = new StreamReader(filename))
            {
                sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    string[] rows = sr.ReadLine()?.Split(',');
                    dt.Rows.Add(rows);
                }
            }

            grid.DataSource = dt;
        }

        public static void EX_ExportToExcel(this GridControl grid)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = @"Excel Files *.xls | *.xls"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any export exception is caught and reported in a message box, so callers
                    // never see it.
                    grid.ExportToXls(dialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show(@"An error occurred exporting the file.  Please try again.", @"Export Data");
                }
            }
        }

        public static void EX_ExportToCSV(this GridView grv, string fileName, char seperator)
        {
            // fileName is only the name the dialog suggests; the user may pick another path.
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = @"CSV Files *.csv | *.csv",
                FileName = fileName
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // QuoteStringsWithSeparators wraps any value that contains the separator in
                // quotes, and Text mode writes the formatted display text. Errors from this export
                // are not caught here.
                var options = new TextExportOptions
                {
                    QuoteStringsWithSeparators = true,
                    TextExportMode = TextExportMode.Text,
                    Separator = seperator.ToString()
                };
                grv.ExportToText(dialog.FileName, options);
            }
        }


        public static void ExportData(this PivotGridControl pivotGrid)
        {
            // The parameterless overload exports in native format, that is with
            // TextExportMode.Value.
            ExportData(pivotGrid, true);
        }

        public static void ExportData(this PivotGridControl pivotGrid, bool useNativeFormat)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Filter = @"Excel Files *.xls | *.xls";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Value mode writes the underlying cell values so Excel keeps numbers and
                    // dates as typed data; Text mode writes the formatted strings shown on screen.
                    var mode = TextExportMode.Value;
                    if (!useNativeFormat)
                    {
                        mode = TextExportMode.Text;
                    }
                    pivotGrid.ExportToXls(dialog.FileName, mode);
                }
                catch (Exception)
                {
                    MessageBox.Show(@"An error occurred exporting the file.  Please try again.", @"Export Data");
                }
            }
        }

        /// <summary>
        /// Nothing is saved unless the grid's DataSource is a DataTable. The parameters must be
        /// SqlParameter objects whose SourceColumn names match table columns, because
        /// DataAdapter.Update fills each command's parameters from the changed row through that
        /// mapping.
        /// </summary>
        public static void SaveData(this GridControl grid, string connString, string updateCommand,
            string insertCommand, string deleteCommand, ArrayList parameters)
        {
            var da = new SqlDataAdapter();

            var conn = new SqlConnection(connString);
            var cmd = new SqlCommand(updateCommand, conn);

            // The update command takes the original parameter objects themselves.
            foreach (var parameter in parameters)
            {
                cmd.Parameters.Add(parameter);
            }

            da.UpdateCommand = cmd;

            // An empty string skips the insert command, leaving the adapter with no InsertCommand.
            if (insertCommand != "")
            {
                cmd = new SqlCommand(insertCommand, conn);
                foreach (SqlParameter parameter in parameters)
                {
                    // Each command gets a fresh copy because a SqlParameter already owned by the
                    // update command's collection cannot be added to a second one. The copy keeps
                    // only the name, type, size and source column.
                    var param = new SqlParameter(parameter.ParameterName, parameter.SqlDbType, parameter.Size, parameter.SourceColumn);
                    cmd.Parameters.Add(param);
                }
                da.InsertCommand = cmd;
            }

            if (deleteCommand != "")
            {
                cmd = new SqlCommand(deleteCommand, conn);
                foreach (SqlParameter parameter in parameters)
                {
                    var param = new SqlParameter(parameter.ParameterName, parameter.SqlDbType, parameter.Size, parameter.SourceColumn);
                    cmd.Parameters.Add(param);
                }
                da.DeleteCommand = cmd;
            }

            if (grid.DataSource is DataTable dt)
            {
                // Update walks the rows by RowState and runs the insert, update or delete command
                // for each Added, Modified or Deleted row. A changed row whose command was not
                // supplied makes Update throw.
                da.Update(dt);
            }
        }

        public static void ClearDataSource(this GridControl grd, bool clearColumns)
        {
            // With clearColumns, the main view's columns are then regenerated from the now-null
            // data source.
            grd.DataSource = null; 
            grd.RefreshDataSource();
            if (grd.MainView != null && clearColumns)
            {
                grd.MainView.PopulateColumns();
            }
        }
    }
}
