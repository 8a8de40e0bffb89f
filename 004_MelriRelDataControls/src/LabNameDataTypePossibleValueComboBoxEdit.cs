using System.ComponentModel;
using DevExpress.XtraEditors;

namespace MelriRel.DataControls
{
    // A lab result value picked from the possible values of the lab name's data type (RepositoryLabNameDataTypePossibleValueItemComboBox.AddItems).
    [ToolboxItem(true)]
    public class LabNameDataTypePossibleValueComboBoxEdit : ComboBoxEdit
    {
        static LabNameDataTypePossibleValueComboBoxEdit()
        {
            RepositoryLabNameDataTypePossibleValueItemComboBox.Register();
        }

        public override string EditorTypeName => RepositoryLabNameDataTypePossibleValueItemComboBox.EditorName;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryLabNameDataTypePossibleValueItemComboBox Properties => base.Properties as RepositoryLabNameDataTypePossibleValueItemComboBox;
    }
}
