using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.DataHelpers;

namespace WinApp.Editors.Controls
{
	[ToolboxBitmap(typeof(HttpUrlEdit), "HttpUrlEdit.bmp")]
	public class HttpUrlEdit : HyperLinkEdit
	{
		static HttpUrlEdit()
		{
			RepositoryItemHttpUrlEdit.Register();
		}

		public HttpUrlEdit()
		{
			EditValue = HTTPS;
			EditValueChanged += HttpUrlEdit_EditValueChanged;
		}
		internal const string HTTPS = "https://";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemHttpUrlEdit Properties
		{
			get { return base.Properties as RepositoryItemHttpUrlEdit; }
		}
		public override string EditorTypeName
		{
			get { return "RepositoryItemHttpUrlEdit"; }
		}
		
		void HttpUrlEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Null is turned into an empty string first; assigning HTTPS raises this event again,
			// and that second pass stops because the prefix is not blank.
			if (StringHelper.IsBlank(EditValue?.ToString() ?? ""))
				EditValue = HTTPS;
		}
		protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
		{
			if (buttonInfo.Button.Index == 0)
				EditValue = HTTPS;
			base.OnClickButton(buttonInfo);
		}
	}

	// for grids
	[UserRepositoryItem("Register")]
	public class RepositoryItemHttpUrlEdit : RepositoryItemHyperLinkEdit
	{
		/// <summary>
		/// This must equal the string from HttpUrlEdit.EditorTypeName so that the editor and the
		/// repository item resolve to the same registration.
		/// </summary>
		public const string EditorName = "RepositoryItemHttpUrlEdit";

		static RepositoryItemHttpUrlEdit()
		{
			Register();
		}

		public RepositoryItemHttpUrlEdit()
		{
			SingleClick = false;
			OpenLink += (sender, e) => { if (e.EditValue == null || string.Compare(e.EditValue.ToString(), HttpUrlEdit.HTTPS, true) == 0) e.Handled = true; };
		}

		public override string EditorTypeName => EditorName;
		public static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(HttpUrlEdit), typeof(RepositoryItemHttpUrlEdit), typeof(HyperLinkEditViewInfo), new HyperLinkEditPainter(), true));
		}

		public override DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle
		{
			get => DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			// The setter discards the assigned value, so the style stays Standard whatever is set.
			set { base.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard; }
		}
		public override void CreateDefaultButton() { Buttons.Add(ClearEditorButton.CreateInstance()); }
	}
}
