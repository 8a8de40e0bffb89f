using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace MelriRel.DataControls
{
    /// <summary>
    /// The attribute names the static Register method. The static constructor also calls that
    /// method.
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabRangeLabRangeEditNewEdit : RepositoryItemTextEdit
    {
        /// <summary>
        /// The name of the custom editor.
        /// </summary>
        public const string EditorName = "LabRangeEditNew";

        /// <summary>
        /// Initializes static members of the <see cref="RepositoryItemLabRangeLabRangeEditNewEdit"/> 
        /// class.
        /// </summary>
        static RepositoryItemLabRangeLabRangeEditNewEdit()
        {
            // Registering here ensures the editor is known before any instance of this repository
            // item is created.
            Register();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryItemLabRangeLabRangeEditNewEdit"/>
        /// class.
        /// </summary>
        public RepositoryItemLabRangeLabRangeEditNewEdit()
        {
        }

        /// <summary>
        /// Override mask to apply mask expression
        /// </summary>
        public override MaskProperties Mask
        {
            get
            {
                // A new MaskProperties is built on every read, so changes made through Mask do not
                // persist. The mask always comes from LabRangeEdit.Edit_Mask. SaveLiteral false
                // keeps the mask's literal characters out of the stored value.
                // UseMaskAsDisplayFormat shows values in the mask's format even when not editing.
                return new MaskProperties
                {
                    EditMask = LabRangeEdit.Edit_Mask,
                    MaskType = MaskType.Simple,
                    SaveLiteral = false,
                    UseMaskAsDisplayFormat = true
                };
            }
        }
        /// <summary>
        /// Gets the name of the editor.
        /// </summary>
        public override string EditorTypeName
        {
            // Must equal the name passed to EditorClassInfo in Register, which is what ties this
            // repository item to LabRangeEdit.
            get { return EditorName; }
        }

        /// <summary>
        /// Registers the <see cref="LabRangeEdit"/> as a custom editor allowing
        /// its placement on a form at design-time.
        /// </summary>
        public static void Register()
        {
            // Registers the editor.  Passes in a reference to the type of the custom editor,
            // and the type of the repository editor.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,                             // name of the editor
                typeof(LabRangeEdit),                // instance of the editor
                typeof(RepositoryItemLabRangeLabRangeEditNewEdit), // instance of 
                                                                   // repository item
                typeof(TextEditViewInfo),               // instance of painter properties
                new TextEditPainter(),                  // instance of the painter
                true, 
                null));                                 // an editor image to
                                                        // display within the
                                                        // toolbox
        }
    }
}
