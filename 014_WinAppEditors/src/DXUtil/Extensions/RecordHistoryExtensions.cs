// Fills the "created by / on, modified by / on" labels of a detail screen.
using System;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class RecordHistoryExtensions
    {
        public static void UpdateControls(this IRecordHistory entity, Control createdBy, Control createdDate, Control modifiedBy, Control modifiedDate)
        {
            createdBy.Text = entity.CreatedBy;
            createdDate.Text = DateTimeHelper.FormatDateTime(entity.CreatedDate);
            modifiedBy.Text = entity.ModifiedBy;
            modifiedDate.Text = entity is IModifiedDateEntity m ? DateTimeHelper.FormatDateTime(m.ModifiedDate) : string.Empty;
        }

        // A new record: created and modified now by the current user.
        public static void SetDefaultValues(Control createdBy, Control createdDate, Control modifiedBy, Control modifiedDate)
        {
            createdBy.Text = modifiedBy.Text = App.UserName;
            createdDate.Text = modifiedDate.Text = DateTimeHelper.FormatDateTime(DateTime.Now);
        }
    }
}
