/*
 * Date editor that starts empty and sets HasChanges on every edit value change.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    [ToolboxBitmap(typeof(BaseDateEdit), "BaseDateEdit.bmp")]
    public class BaseDateEdit : DateEdit, IHasChangesComponent
    {
        public BaseDateEdit()
            : base()
        {
            // The display text uses the same mask as editing, so shown and typed formats match.
            this.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.EditValue = null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChanges { get; set; }
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            HasChanges = true;
        }
    }
}
