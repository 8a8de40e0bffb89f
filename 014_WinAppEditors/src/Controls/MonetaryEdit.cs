/*
 * A text editor for currency amounts and its grid repository item, which masks and displays values
 * with the numeric currency mask "c" and right-aligns the text. MonetaryEdit adds no behavior of
 * its own: its Properties are the repository item, which supplies mask and alignment through
 * overridden getters, and the static constructors register the editor under the name
 * "MonetaryEdit".
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.ComponentModel;
using System.Drawing;

namespace WinApp.Editors.Controls
{
	[ToolboxBitmap(typeof(MonetaryEdit), "MonetaryEdit.bmp")]
	public class MonetaryEdit : TextEdit
	{
		static MonetaryEdit()
		{
			RepositoryItemMonetaryEdit.Register();
		}

		public MonetaryEdit()
		{
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMonetaryEdit Properties
		{
			get { return base.Properties as RepositoryItemMonetaryEdit; }
		}
		public override string EditorTypeName
		{
			get { return "MonetaryEdit"; }
		}
	}

	// for grids
	public class RepositoryItemMonetaryEdit : RepositoryItemTextEdit
	{
		public const string EditorName = "MonetaryEdit";

		static RepositoryItemMonetaryEdit()
		{
			Register();
		}
		public override string EditorTypeName => EditorName;
		/// <summary>
		/// Each read builds a new MaskProperties, so settings assigned through this property do not
		/// persist between reads.
		/// </summary>
		public override MaskProperties Mask => new MaskProperties { EditMask = "c", UseMaskAsDisplayFormat = true, MaskType = MaskType.Numeric };
		public override AppearanceObject Appearance {
			get
			{
				var appearanceObject = new AppearanceObject();
				// The base appearance is copied on each read and only the copy gets far alignment,
				// leaving the base object unchanged.
				appearanceObject.AssignInternal(base.Appearance);
				appearanceObject.TextOptions.HAlignment = HorzAlignment.Far;
				return appearanceObject;
			}
		}
		public static void Register()
		{
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(MonetaryEdit), typeof(RepositoryItemMonetaryEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
		}
	}
}
