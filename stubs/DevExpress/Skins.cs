// Stands in for DevExpress (DevExpress.Skins (skin colours: the system colours)): plain WinForms, no painting.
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

namespace DevExpress.Skins
{
    public class SkinColors
    {
        /// <summary>
        /// Names other than Control and ControlText all give SystemColors.Window in this stub,
        /// while DevExpress reads each named colour from the skin.
        /// </summary>
        public Color this[string name] => name == "Control" ? SystemColors.Control : name == "ControlText" ? SystemColors.ControlText : SystemColors.Window;
    }

    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
        public Color TranslateColor(Color color) { return color; }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return new Skin(); }
    }
}
