/*
 * A DevExpress check box that adds a HasChanges flag for change tracking and takes design mode
 * from DesignHelper instead of the inherited property.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseCheckEdit : DevExpress.XtraEditors.CheckEdit, IHasChangesComponent
    {

        public new bool DesignMode
        {
            get
            {
                return DesignHelper.IsDesignMode();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasChanges { get; set; }
      
    }
}
