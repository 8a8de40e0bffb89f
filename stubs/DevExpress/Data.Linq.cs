// Stands in for DevExpress (DevExpress.Data.Linq): plain WinForms, no painting.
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

namespace DevExpress.Data.Linq { public class LinqServerModeSource : System.ComponentModel.Component { public System.Linq.IQueryable QueryableSource { get; set; } public string KeyExpression { get; set; } } }
