/*
 * DevExpress text editor whose mask accepts only three digits, a dash, two digits, a dash and four
 * digits. SSNTextEdit has no logic of its own: its Properties come from RepositoryItemSSNTextEdit.
 * Both classes report the editor name "SSNTextEdit". Register maps that name to these two types
 * and to the stock text-edit view info and painter, so the editor is drawn like a plain TextEdit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraRichEdit.API.Native;

namespace WinApp.Editors.Controls
{
	[ToolboxBitmap(typeof(SSNTextEdit), "SSNTextEdit.bmp")]
	public class SSNTextEdit : TextEdit
	{
        public static readonly string Edit_Mask = @"\d{3}-\d{2}-\d{4}";
        static SSNTextEdit() {
			RepositoryItemSSNTextEdit.Register();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSSNTextEdit Properties { get { return base.Properties as RepositoryItemSSNTextEdit; } }
		public override string EditorTypeName { get { return "SSNTextEdit"; } }
	}

    public class RepositoryItemSSNTextEdit : RepositoryItemTextEdit
    {
        public static readonly string Edit_Mask = "999-99-9999";
        public const string EditorName = "SSNTextEdit";

        static RepositoryItemSSNTextEdit() {
			 Register(); 
		}

		public RepositoryItemSSNTextEdit()
		{
            // The mask string is 11 characters, nine digits plus two dashes, so typed text can
            // never be longer than the masked form.
            MaxLength = Edit_Mask.Length;
        }

        public override MaskProperties Mask
        {
            get
            {
                // A new MaskProperties object is built on every read, so any setting changed on
                // the returned object is not kept.
                return new MaskProperties
                {
                    EditMask = Edit_Mask,
                    MaskType = MaskType.Simple,
                    SaveLiteral = true,
                    UseMaskAsDisplayFormat = true
                };
                
            }
        }

        public override string EditorTypeName { get { return EditorName; } }

        public static void Register() {
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(SSNTextEdit), typeof(RepositoryItemSSNTextEdit),
				typeof(TextEditViewInfo), new TextEditPainter(), true));
		}
    }

}
