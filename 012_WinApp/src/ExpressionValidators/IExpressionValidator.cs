/*
 * Contracts for validation by expression. A validator exposes an expression, and an entity returns
 * a result collection from a list of validators. The generic form also supplies its own validator
 * collection.
 */
namespace WinApp.ExpressionValidators {
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public interface IExpressionValidator {
        Expression Expression { get; }
    }

    public interface IExpressionValidatorEntity {
        ExpressionValidatorResultCollection Validate(IList<IExpressionValidator> handledValidators);
    }

    public interface IGenericExpressionValidatorEntity<TEntity> : IExpressionValidatorEntity {
        ExpressionValidatorCollection GetExpressionValidators();
    }
}
