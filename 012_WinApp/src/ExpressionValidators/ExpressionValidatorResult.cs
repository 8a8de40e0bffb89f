/*
 * Pairs an expression validator with a model-state dictionary that collects its errors, so callers
 * can ask whether a blank required field was reported. CreateInstance starts with an empty
 * dictionary, and errors added later through AddModelError drive RequiredField and EmptyAllowed.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using WinApp.DataHelpers;
using WinApp.Exceptions;

namespace WinApp.ExpressionValidators
{
    public class ExpressionValidatorResult
    {
        public ExpressionValidatorResult(IExpressionValidator validator, ModelStateDictionary modelState)
        {
            if (validator == null)
                throw new ArgumentNullException("validator");
            if (modelState == null)
                throw new ArgumentNullException("modelState");

            Validator = validator;
            ModelState = modelState;
        }

        private ExpressionValidatorResult(IExpressionValidator validator)
            : this(validator, new ModelStateDictionary())
        { }

        public IExpressionValidator Validator { get; private set; }
        public ModelStateDictionary ModelState { get; private set; }

        public static ExpressionValidatorResult CreateInstance<TEntity>(Expression expression)
        {
            // The cast throws InvalidCastException unless the expression is exactly
            // Expression<Func<TEntity, object>>.
            var expressionValidator = new ExpressionValidator<TEntity>((Expression<Func<TEntity, object>>)expression);
            return new ExpressionValidatorResult(expressionValidator);
        }

        public bool RequiredField
        {
            get
            {
                // Flattens the errors under every key and is true if any carries a
                // BlankRequiredFieldException; errors without an exception are skipped by OfType.
                return ModelState.Select(c => c.Value.Errors).SelectMany(c => c).Select(c => c.Exception).OfType<BlankRequiredFieldException>().Any();
            }
        }

        public bool EmptyAllowed(string emptyValue)
        {
            // A blank value passes only while no required-field error is recorded.
            if (!RequiredField && emptyValue.IsBlank())
                return true;

            return false;
        }

        public void AddModelError(string key, Exception exception)
        {
            ModelState.AddModelError(key, exception);
        }
    }
}
