/*
 * Text editor for lab ranges whose input mask sits in a static field that its repository item's
 * Mask getter reads.
 */
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace MelriRel.DataControls
{
    public class LabRangeEdit : TextEdit
    {
        public static readonly string Edit_Mask;
        /// <summary>
        /// The mask is assigned before Register runs, and any read of Edit_Mask first runs this
        /// static constructor, so the repository item never sees the field unset.
        /// </summary>
        static LabRangeEdit()
        {
            Edit_Mask = "#.00-#.00";
            RepositoryItemLabRangeEdit.Register();
        }
        public LabRangeEdit() : base()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLabRangeEdit Properties { get { return base.Properties as RepositoryItemLabRangeEdit; } }

        public override string EditorTypeName { get { return nameof(LabRangeEdit); } }
    }
}
