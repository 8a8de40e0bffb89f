/*
 * Hyperlink editor that also carries an optional numeric entity ID.
 */
using DevExpress.XtraEditors;


namespace WinApp.GeneralModules.Modules.MessageManagement {
	public class EntityHyperLinkEdit : HyperLinkEdit {
		public int? EntityID { get; set; }
	}
}
