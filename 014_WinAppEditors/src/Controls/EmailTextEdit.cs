/*
 * Defines a text editor whose input is held to an e-mail shape by a regular-expression mask, with
 * its repository item registered under the name "EmailTextEdit". The control's static constructor
 * sets the mask pattern and triggers registration. The repository item builds its mask from that
 * shared pattern.
 */
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace WinApp.Editors.Controls
{
    public class EmailTextEdit : DevExpress.XtraEditors.TextEdit
    {
        public static readonly string Edit_Mask;

        static EmailTextEdit()
        {
            // Requires allowed characters, an @, a domain, a dot and a final part of 2 to 4
            // letters, so an ending of 5 or more letters can't be entered.
            Edit_Mask = @"[a-zA-Z0-9._-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,4}";
            EmailRepositoryItemTextEdit.Register();
        }

        public EmailTextEdit() : base()
        {
        }

        public override string EditorTypeName => EmailRepositoryItemTextEdit.EditorName;
    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class EmailRepositoryItemTextEdit : RepositoryItemTextEdit
    {
        public const string EditorName = "EmailTextEdit";

        static EmailRepositoryItemTextEdit()
        {
            Register();
        }
        public EmailRepositoryItemTextEdit() : base()
        {
            // Limits input to 200 characters in addition to the mask.
            MaxLength = 200;
        }

        public override MaskProperties Mask
        {
            get
            {
                // A new MaskProperties is returned on every read, so changes made to the returned
                // object are not kept; the mask always comes from Edit_Mask.
                return new MaskProperties()
                {
                    EditMask = EmailTextEdit.Edit_Mask,
                    MaskType = MaskType.RegEx,
                    SaveLiteral = false
                };
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }
        public static void Register()
        {
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo(EditorName, typeof(EmailTextEdit), typeof(EmailRepositoryItemTextEdit), typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo), new DevExpress.XtraEditors.Drawing.TextEditPainter(), true));
        }
    }
}
