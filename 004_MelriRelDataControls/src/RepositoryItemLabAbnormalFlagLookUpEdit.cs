/*
 * Repository item for the abnormal-flag lookup: it registers the editor pairing with DevExpress
 * under its EditorName and supplies the flag list.
 */
using System.Linq;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Collections.Generic;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabAbnormalFlagLookUpEdit : RepositoryItemLookUpEdit
    {
        internal const string EditorName = "RepositoryItemLabAbnormalFlagLookUpEdit"; static RepositoryItemLabAbnormalFlagLookUpEdit() { Register(); }
        internal static void Register()
        {
            // Links the name to LabAbnormalFlagLookUpEdit, lookup view info and a button painter;
            // the edit's EditorTypeName returns the same string, so the two must stay equal.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(LabAbnormalFlagLookUpEdit),
                typeof(RepositoryItemLabAbnormalFlagLookUpEdit),
                typeof(LookUpEditViewInfo),
                new ButtonEditPainter(),
                true));
        }
        public RepositoryItemLabAbnormalFlagLookUpEdit() { }
        public override string EditorTypeName { get { return EditorName; } }
        internal static List<NameCode> GetDataSouce()
        {
            // Opens a new DataContextWrapper per call and sorts the name-code pairs by Name.
            return LabAbnormalFlagMgr.GetNameCodes(new DataContextWrapper(false)).OrderBy(e => e.Name).ToList();
        }
    }
}
