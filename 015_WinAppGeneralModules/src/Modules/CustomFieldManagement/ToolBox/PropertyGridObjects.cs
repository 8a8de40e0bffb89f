// Property grid objects of the text and number fields, and the toolbox rows built from the registered field kinds.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox
{
    /// <summary>
    /// Shows the text field's maximum length in the property grid. Reads and writes go straight to
    /// the CustomField held by the template control, and nothing is copied here.
    /// </summary>
    public class TextPropertyGridSelectedObject : DefaultPropertyGridSelectedObject
    {
        public TextPropertyGridSelectedObject(CustomFieldTemplate templateControl) : base(templateControl) { }

        [Category("Design"), Description("Maximum number of characters.")]
        public int Length
        {
            // An unset Length is shown as 100, but the getter does not store that value, so the
            // field stays null until the user edits it.
            get { return _templateControl.CustomField.Length ?? 100; }
            set { _templateControl.CustomField.Length = value; }
        }
    }

    /// <summary>
    /// The range bounds pass through as text in both directions; this class neither parses them nor
    /// compares Start with End.
    /// </summary>
    public class NumberPropertyGridSelectedObject : DefaultPropertyGridSelectedObject
    {
        public NumberPropertyGridSelectedObject(CustomFieldTemplate templateControl) : base(templateControl) { }

        [Category("Range"), Description("Range Start")]
        public string Start { get { return _templateControl.CustomField.RangeStart; } set { _templateControl.CustomField.RangeStart = value; } }

        [Category("Range"), Description("Range End")]
        public string End { get { return _templateControl.CustomField.RangeEnd; } set { _templateControl.CustomField.RangeEnd = value; } }
    }

    // One category row per field group, then one entry per field kind of the group.
    public static class GetToolBoxItem
    {
        public static List<ToolBoxProperty> ToolBoxItem()
        {
            var ret = new List<ToolBoxProperty>();
            // Only properties with a ControlType become toolbox rows. Groups are keyed on ID and
            // name together and sorted by GroupID.
            foreach (var group in L.Get<ICustomFieldService>().FindProperties().Where(p => p.ControlType != null).GroupBy(p => new { p.GroupID, p.GroupName }).OrderBy(g => g.Key.GroupID))
            {
                // Category IDs are made negative so they stay clear of the root ParentID 0 and of
                // any non-negative DataTypeID: GroupID 0 becomes -1, and GroupID 3 becomes -4.
                int categoryID = -group.Key.GroupID - 1;
                ret.Add(new ToolBoxProperty { ID = categoryID, ParentID = 0, Name = group.Key.GroupName });
                foreach (var p in group)
                    ret.Add(new ToolBoxProperty { ID = (int)p.DataTypeID, ParentID = categoryID, Name = p.Name, FullName = p.ControlType.FullName, Icon = p.GetIcon() });
            }
            return ret;
        }
    }
}
