// Stands in for DevExpress (DevExpress.XtraPdfViewer (no page rendering)): plain WinForms, no painting.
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

namespace DevExpress.XtraPdfViewer
{
    // A PDF viewer: the stand-in cannot render PDF pages; it shows the loaded file's name and size.
    public class PdfViewer : XtraEditors.XtraUserControl
    {
        private readonly Label _info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        public PdfViewer() { Controls.Add(_info); }
        public string DocumentFilePath { get; private set; }
        public void LoadDocument(string path)
        {
            DocumentFilePath = path;
            _info.Text = File.Exists(path) ? Path.GetFileName(path) + " (" + new FileInfo(path).Length + " bytes)" : path;
        }
        public void CloseDocument() { DocumentFilePath = null; _info.Text = string.Empty; }
    }
}
