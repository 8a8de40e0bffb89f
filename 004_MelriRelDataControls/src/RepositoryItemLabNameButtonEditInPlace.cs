/*
 * Provides the repository item for LabNameButtonEditInPlace. It registers that editor under the
 * name "LabNameButtonEdit2" and caches the lab names the editor uses to turn an ID into display
 * text. The list is loaded once, in the constructor, so each item instance holds a snapshot taken
 * when it was created.
 */
using BindingOriented.Adapters;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabNameButtonEditInPlace : RepositoryItemBaseButtonEdit
    {
        internal const string EditorName = "LabNameButtonEdit2";
        private readonly IList<IDNameCode> _labNames;


        static RepositoryItemLabNameButtonEditInPlace() => Register();
        /// <summary>
        /// Pairs the editor type with this repository item under EditorName.
        /// </summary>
        internal static void Register() => EditorHelper.RegisterEditor(EditorName, typeof(LabNameButtonEditInPlace), typeof(RepositoryItemLabNameButtonEditInPlace));

        public RepositoryItemLabNameButtonEditInPlace()
        {
            _labNames = new List<IDNameCode>();
            // Creates a new data context, maps each lab name to ID, Code and Name, and sorts by
            // Name.
            _labNames = L.Get<IDataContextWrapperFactory>().Create().LabNames
                .Select(c => new IDNameCode() { ID = c.ID, Code = c.Code, Name = c.Name }).OrderBy(c => c.Name).ToList();
        }

        public IList<IDNameCode> LabNames => _labNames;
        public override string EditorTypeName => EditorName;
    }
}
