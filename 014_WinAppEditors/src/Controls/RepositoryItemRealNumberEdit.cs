/*
 * Registers RealNumberEdit in the default editor registry under "RealNumberEdit", paired with this
 * repository item, the text-edit view info and painter. The static constructor runs this once, on
 * first use of the type.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Data;

namespace WinApp.Editors.Controls
{
    public class RepositoryItemRealNumberEdit: RepositoryItemTextEdit {	
		public const string EditorName = "RealNumberEdit";
		static RepositoryItemRealNumberEdit() {
		   Register();
        }

	    public override string EditorTypeName {
            get { return EditorName; }
        }
		
		/// <summary>
		/// Each read returns a new mask object with the numeric "f" settings, whatever was set
		/// before.
		/// </summary>
		public override MaskProperties Mask {
			get {
				MaskProperties mask = new MaskProperties();
				mask.EditMask = "f";
                mask.MaskType = MaskType.Numeric;
				mask.UseMaskAsDisplayFormat = true;
				return mask;
			}
		}		

		/// <summary>
		/// Each read returns a new appearance built from the base appearance with horizontal
		/// alignment set to Far.
		/// </summary>
		public override AppearanceObject Appearance {
			get {
				AppearanceObject res = new AppearanceObject();
				res.AssignInternal(base.Appearance);
				res.TextOptions.HAlignment = HorzAlignment.Far;
				return res;
			}
		}

        public static void Register() {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(RealNumberEdit)
                , typeof(RepositoryItemRealNumberEdit), typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo)
                , new DevExpress.XtraEditors.Drawing.TextEditPainter(), true, (Image)null));
        }       
	}
}
