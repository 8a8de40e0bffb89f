/*
 * Removes equality terms on IsFamilyHx and Inactive from a filter string. The parsing and
 * rebuilding are left to RemoveBinaryCriteriaVisitor, with ShouldBeRemoved as the test applied to
 * each binary operator.
 */
namespace MelriRel.DataControls
{
    using DevExpress.Data.Filtering;
    using WinApp.Editors;

    public static class DiagnosisCodeButtonEditCriteriaVisitor
    {
        public static string RemoveInactiveIsFamilyFx(string filterString)
        {
            return RemoveBinaryCriteriaVisitor.RemoveCriteriaOperater(filterString, ShouldBeRemoved);
        }

        private static bool ShouldBeRemoved(BinaryOperator theOperator)
        {
            return RemoveBinaryCriteriaVisitor.IsEqualBinary(theOperator, "IsFamilyHx") ||
                   RemoveBinaryCriteriaVisitor.IsEqualBinary(theOperator, "Inactive");
        }
    }
}
