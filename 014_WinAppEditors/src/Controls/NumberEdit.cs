/*
 * An integer editor and grid repository item that use the numeric mask "d" as both the edit and
 * the display format and right-align the text. The editor sets these values on its Properties in
 * the constructor, while the repository item returns them from overridden getters and registers
 * itself under "NumberEdit" from its static constructor.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace WinApp.Editors.Controls
{
	[ToolboxBitmap(typeof(NumberEdit), "NumberEdit.bmp")]
	public class NumberEdit : TextEdit
	{
		/// <summary>
		/// NumberEdit overrides neither Properties nor EditorTypeName, so it works with an ordinary
		/// text edit repository item and sets mask and alignment on it directly.
		/// </summary>
		public NumberEdit()
		{
			Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			Properties.Mask.EditMask = "d";
			Properties.Mask.MaskType = MaskType.Numeric;
			Properties.Mask.UseMaskAsDisplayFormat = true;
		}
	}

	// for grids
	public class RepositoryItemNumberEdit : RepositoryItemTextEdit
    {
        public const string EditorName = "NumberEdit";

        static RepositoryItemNumberEdit()
        {
            Register();
        }
        public override string EditorTypeName => EditorName;
        public override MaskProperties Mask => new MaskProperties {EditMask = "d", UseMaskAsDisplayFormat = true, MaskType = MaskType.Numeric};
		public override AppearanceObject Appearance
		{
			get
			{
				var appearanceObject = new AppearanceObject();
				appearanceObject.AssignInternal(base.Appearance);
				appearanceObject.TextOptions.HAlignment = HorzAlignment.Far;
				return appearanceObject;
			}
		}
		public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(NumberEdit), typeof(RepositoryItemNumberEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
        }
    }
}
