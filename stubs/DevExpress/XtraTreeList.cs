// Stands in for DevExpress (DevExpress.XtraTreeList): plain WinForms, no painting.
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

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView { }
}

namespace DevExpress.XtraTreeList.Nodes
{
}

namespace DevExpress.XtraTreeList.Columns
{
}

namespace DevExpress.XtraTreeList.Nodes { public class TreeListNode : System.Windows.Forms.TreeNode { } }

namespace DevExpress.XtraTreeList.Columns { public class TreeListColumn { public string FieldName { get; set; } public string Caption { get; set; } } }
