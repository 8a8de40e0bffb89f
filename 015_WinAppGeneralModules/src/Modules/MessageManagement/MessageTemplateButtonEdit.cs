/*
 * Button editor for picking message templates: it offers the message template list as its data and
 * resolves a typed code to a single template through MessageTemplateDAO.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace WinApp.GeneralModules.Modules.MessageManagement {
	[ToolboxItem(true)]
	public class MessageTemplateButtonEdit : BaseButtonEdit {
		/// <summary>
		/// Calls GetList on every read of the property.
		/// </summary>
		protected override object DataSource {
			get {
				return MessageTemplateList.GetList();
			}
		}

		protected override INameCodeEntity DoGetEntity(string code) {
			return MessageTemplateDAO.GetSingleByCode(code);
		}
	}
}
