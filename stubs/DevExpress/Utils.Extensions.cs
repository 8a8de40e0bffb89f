// Stands in for DevExpress (DevExpress.Utils.Extensions): plain WinForms, no painting.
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

namespace DevExpress.Utils.Extensions { public static class ControlExtensions { } }
