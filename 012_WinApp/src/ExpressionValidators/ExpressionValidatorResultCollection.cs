/*
 * Runs an entity's expression validators and keeps one result per validator that ran, each with
 * its own ModelStateDictionary. Validate skips validators whose expression matches one in
 * handledValidators. The collection then offers a merged model state and error counts for chosen
 * expressions. Expressions are matched with the IgnoreParameterInstance comparer, both when
 * skipping and when counting.
 */
namespace WinApp.ExpressionValidators {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.DataHelpers;
    using WinApp.Expressions;

    public class ExpressionValidatorResultCollection : List<ExpressionValidatorResult> {
        public static ExpressionValidatorResultCollection Validate<TEntity>(IGenericExpressionValidatorEntity<TEntity> entity, IList<IExpressionValidator> handledValidators) {
            if (entity == null) {
                throw new ArgumentNullException(nameof(entity));
            }

            if (handledValidators == null) {
                throw new ArgumentNullException(nameof(handledValidators));
            }

            var eq = ExpressionEqualityComparer.IgnoreParameterInstance;
            var result = new ExpressionValidatorResultCollection();

            foreach (var validator in entity.GetExpressionValidators().Select(x => x)) {
                if (!handledValidators.Any(hv => eq.Equals(hv.Expression, validator.Expression))) {
                    // A fresh dictionary for each validator keeps each result's errors separate;
                    // ModelState merges them later, on demand.
                    var modelState = new ModelStateDictionary();
                    // The cast goes through object because the entity's interface type and TEntity
                    // are unrelated at compile time. It throws InvalidCastException if the entity
                    // is not a TEntity.
                    validator.Execute((TEntity)(object)entity, modelState);
                    result.Add(new ExpressionValidatorResult(validator, modelState));
                }
            }

            return result;
        }

        public ModelStateDictionary ModelState {
            get {
                // The merged dictionary is rebuilt on every read, so later changes to the results
                // show up, but edits to the returned dictionary are not kept.
                var result = new ModelStateDictionary();
                foreach (var item in this) {
                    result.AddAll(item.ModelState);
                }

                return result;
            }
        }

        public int GetErrorCount(params System.Linq.Expressions.Expression[] expressions) {
            if (expressions == null || expressions.Length == 0) {
                throw new ArgumentException(nameof(expressions));
            }

            var result = 0;
            // Counts are summed once per argument, so an expression passed twice is counted twice.
            // For example, if two results match a with 1 and 2 errors and none match b,
            // GetErrorCount(a, b) returns 3.
            foreach (var expression in expressions) {
                var validatorResults = this.FindByExpression(expression);
                result += validatorResults.Sum(x => x.ModelState.ErrorCount);
            }

            return result;
        }

        public int GetErrorCount<TException>(params System.Linq.Expressions.Expression[] expressions) where TException : Exception {
            if (expressions == null || expressions.Length == 0) {
                throw new ArgumentException(nameof(expressions));
            }

            var result = 0;
            foreach (var expression in expressions) {
                var validatorResults = this.FindByExpression(expression);
                // Only errors that carry an exception of type TException, or of a type derived
                // from it, are counted; errors with only a message are left out.
                result += validatorResults.SelectMany(x => x.ModelState.Values)
                                          .SelectMany(x => x.Errors)
                                          .Select(x => x.Exception)
                                          .Where(exception => exception != null)
                                          .OfType<TException>()
                                          .Count();
            }

            return result;
        }

        private IList<ExpressionValidatorResult> FindByExpression(System.Linq.Expressions.Expression expression) {
            var eq = ExpressionEqualityComparer.IgnoreParameterInstance;
            return this.Where(x => eq.Equals(x.Validator.Expression, expression)).ToList();
        }
    }
}
