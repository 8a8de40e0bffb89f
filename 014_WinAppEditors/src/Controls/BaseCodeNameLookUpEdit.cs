/*
 * Ties the generic lookup to NameCode items, which the base binds with Code as value and Name as
 * text.
 */
using WinApp.Objects;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public abstract class BaseCodeNameLookUpEdit : BaseOtherLookUpEdit<NameCode>
    {
    }
}
