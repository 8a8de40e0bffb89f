/*
 * Combines a condition picker with free text. Items come from the Conditions table, sorted by
 * name. Saving yields the ID of the chosen item, or of an existing condition whose trimmed name
 * matches the typed text, or of a new condition added with that text.
 */
using System.Linq;
using DevExpress.XtraEditors;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class ConditionComboxEdit : ComboBoxEdit
    {
        public int SaveCondition()
        {
            if (this.EditValue is IDNameInactive condition)
            {
                return condition.ID;
            }
            else
            {
                // Typed text is trimmed and compared with trimmed stored names, so " Asthma "
                // matches "Asthma". A null or blank value becomes an empty name, which is looked
                // up and added like any other.
                var db = L.Get<IDataContextWrapperFactory>().Create(true);
                string conditionName = (this.EditValue?.ToString() ?? "").Trim();
                var realCondition = db.Conditions.FirstOrDefault(p => p.Name.Trim() == conditionName);
               
                if (realCondition != null)
                {
                    return realCondition.ID;
                }
                
                var newCondition = new Condition
                {
                    Name = conditionName
                };

                var id = ConditionMgr.Add(db, newCondition);
                newCondition.ID = id;
                return newCondition.ID;
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Skipping the load in design mode keeps the designer from querying the database.
            // Inactive conditions are loaded too, each carrying its Inactive flag.
            if (DesignMode)
            {
                return;
            }
            var db = L.Get<IDataContextWrapperFactory>().Create(false);
            this.Properties.Items.AddRange(db.Conditions
                .ToList()
                .Select(x => new IDNameInactive(x.ID, x.Name, x.Inactive)).OrderBy(e => e.Name).ToList());
        }
    }
}
