/*
 * Runs any IExpressionValidator for entity type T; the cast fails unless it is an
 * ExpressionValidator<T>.
 */
namespace WinApp.ExpressionValidators {
    using WinApp.DataHelpers;

    public static class ExpressionValidatorExtensions {
        public static void Execute<T>(this IExpressionValidator validator, T entity, ModelStateDictionary modelState) {
            ((ExpressionValidator<T>)validator).Execute(entity, modelState);
        }
    }
}
