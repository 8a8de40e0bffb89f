// Stands in for DevExpress (DevExpress.Xpo): plain WinForms, no painting.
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

namespace DevExpress.Xpo
{
    public class XPInstantFeedbackSource : Component
    {
        public XPInstantFeedbackSource() { }
        public XPInstantFeedbackSource(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; set; }
    }
}

namespace DevExpress.Xpo.DB
{
}

namespace DevExpress.Xpo.DB { public interface IDataStore { } }
