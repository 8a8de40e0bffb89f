/*
 * Ties the generic lookup to IDNameCode items, keyed by ID with Code as the extra field, and sets
 * ShowCodeColumn to true.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public abstract class BaseIDCodeNameLookUpEdit : BaseOtherLookUpEdit<IDNameCode>
    {
        protected override bool ShowCodeColumn => true;
    }
}
