/*
 * Settings object for BaseCompositeEdit. Assign copies settings between BeginUpdate and EndUpdate
 * so the change is reported once. IsEmptyValue counts a value as empty when its DisplayFormat text
 * is empty. ActiveFormat is made public for the editor's display-text refresh.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace WinApp.Editors.Controls {
    public class RepositoryItemBaseUserControlEdit : DevExpress.XtraEditors.Repository.RepositoryItem {
		public override void Assign(RepositoryItem item) {
			RepositoryItemBaseUserControlEdit src = item as RepositoryItemBaseUserControlEdit;
			BeginUpdate();
			try {
				base.Assign(item);
			} finally {
				EndUpdate();
			}
		}
		protected internal virtual bool IsEmptyValue(object editValue) {
			return string.IsNullOrEmpty(GetDisplayText(DisplayFormat, editValue));
		}

        public new FormatInfo ActiveFormat
        {
            get { return base.ActiveFormat; }
        }
    }
}
