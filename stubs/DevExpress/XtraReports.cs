// Stands in for DevExpress (DevExpress.XtraReports settings): plain WinForms, no painting.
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

namespace DevExpress.XtraReports.UI
{
    public enum PromptBoolean { True, False }
}

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions { public UI.PromptBoolean ConvertBindingsToExpressions { get; set; } }
    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Unrestricted, Deny }
    public class ScriptPermissionManager
    {
        public ScriptPermissionManager(ExecutionMode mode) { Mode = mode; }
        public ExecutionMode Mode { get; }
        public static ScriptPermissionManager GlobalInstance { get; set; }
    }
}
