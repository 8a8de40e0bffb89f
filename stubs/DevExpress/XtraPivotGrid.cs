// Stands in for DevExpress (DevExpress.XtraPivotGrid): plain WinForms, no painting.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : XtraEditors.XtraUserControl
    {
        public object DataSource { get; set; }
        public void ExportToXls(string filePath, XtraPrinting.TextExportMode mode)
        {
            // Writes an empty file; DevExpress writes the grid's cells as a workbook.
            File.WriteAllText(filePath, string.Empty);
        }
    }
}
