/*
 * Supplies a checked combo box for choosing several exercises. The control gets its items from the
 * repository item, which registers the pair under one editor name, sets the drop-down height and
 * loads the exercise list. Either type's static constructor performs the registration.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class ExerciseCheckedComboBoxEdit : IDNameCheckedComboBoxEdit
    {
        static ExerciseCheckedComboBoxEdit()
        {
            RepositoryItemExerciseCheckedComboBox.Register();
        }
        public override string EditorTypeName
        {
            get { return "RepositoryItemExerciseCheckedComboBox"; }
        }

        protected override IList<IDNameInactive> DataSource
        {
            get { return RepositoryItemExerciseCheckedComboBox.GetDataSource(); }
        }
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemExerciseCheckedComboBox : RepositoryItemCheckedComboBoxEdit
    {
        /// <summary>
        /// Must match the string the control's EditorTypeName returns, so both types resolve to one
        /// registration.
        /// </summary>
        internal const string EditorName = "RepositoryItemExerciseCheckedComboBox";
        static RepositoryItemExerciseCheckedComboBox()
        {
            Register();
        }
        internal static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(ExerciseCheckedComboBoxEdit), typeof(RepositoryItemExerciseCheckedComboBox));
        }
        public RepositoryItemExerciseCheckedComboBox()
        {
            // Shows up to 20 rows before the drop-down scrolls.
            DropDownRows = 20;
        }
        public override string EditorTypeName
        {
            get { return EditorName; }
        }

        /// <summary>
        /// Loads all exercises through a newly created context, including inactive ones with their
        /// flag, and sorts them by name. A new list is built on each call.
        /// </summary>
        internal static List<IDNameInactive> GetDataSource()
        {
            return L.Get<IDataContextWrapperFactory>().Create(false)
                .Exercises.ToList()
                .Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive)).OrderBy(c => c.Name).ToList();
        }
    }
}
