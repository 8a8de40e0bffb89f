using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;

namespace WinApp.Editors.Controls
{
    // Builds a find grid's filter: the user's filter without its own Inactive conditions, plus [Inactive] = False
    // unless "show inactive" is checked.
    public static class InactiveCriteriaVisitor
    {
        public const string InactiveColumn = "Inactive";

        public static string GetFilterString(bool containsInactiveColumn, CheckEdit showInactiveEdit, string activeFilterString)
        {
            if (!containsInactiveColumn)
                return activeFilterString;
            var criteria = RemoveInactive(CriteriaOperator.Parse(activeFilterString));
            if (showInactiveEdit == null || !showInactiveEdit.Checked)
                criteria = CriteriaOperator.And(criteria, new BinaryOperator(InactiveColumn, false));
            return CriteriaOperator.ToString(criteria);
        }

        // Drops the conditions on the Inactive column from the top-level And group.
        private static CriteriaOperator RemoveInactive(CriteriaOperator criteria)
        {
            if (ReferenceEquals(criteria, null))
                return null;
            var group = criteria as GroupOperator;
            if (group != null && group.OperatorType == GroupOperatorType.And)
                return CriteriaOperator.And(group.Operands.Where(o => !IsOnlyInactive(o)).ToArray());
            return IsOnlyInactive(criteria) ? null : criteria;
        }

        private static bool IsOnlyInactive(CriteriaOperator op)
        {
            return ColumnCollector.Contains(op, InactiveColumn) && !(op is GroupOperator);
        }
    }
}
