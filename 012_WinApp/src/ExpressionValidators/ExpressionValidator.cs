/*
 * Stores one lambda expression for an entity type and an ordered list of validation actions, and
 * runs those actions against an entity, recording outcomes in a ModelStateDictionary. Build one
 * with Create, or with the constructor followed by AddExecutor, then call Execute. The expression
 * is only stored and exposed, for callers that match validators by it.
 */
namespace WinApp.ExpressionValidators {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using WinApp.DataHelpers;

    [DebuggerDisplay("{GenericExpression}")]
    public class ExpressionValidator<TEntity> : IExpressionValidator {
        private readonly IList<Action<TEntity, ModelStateDictionary>> _executors = new List<Action<TEntity, ModelStateDictionary>>();
        public ExpressionValidator(Expression<Func<TEntity, object>> expression) {
            this.GenericExpression = expression;
        }

        public Expression GenericExpression { get; private set; }
        /// <summary>
        /// Each read wraps the live list in a new read-only view, so later AddExecutor calls show
        /// through it but callers cannot add or remove.
        /// </summary>
        public ReadOnlyCollection<Action<TEntity, ModelStateDictionary>> Executors { get { return new ReadOnlyCollection<Action<TEntity, ModelStateDictionary>>(this._executors); } }
        public void AddExecutor(Action<TEntity, ModelStateDictionary> executor) {
            this._executors.Add(executor);
        }

        public void Execute(TEntity entity, ModelStateDictionary modelState) {
            if (entity == null) {
                throw new ArgumentNullException(nameof(entity));
            }

            if (modelState == null) {
                throw new ArgumentNullException(nameof(modelState));
            }

            if (this._executors == null || this._executors.Count == 0) {
                return;
            }

            // Executors run in the order they were added and all write into the same modelState,
            // so a later one can see entries left by an earlier one.
            foreach (var executor in this._executors) {
                executor(entity, modelState);
            }
        }

        public Expression Expression { get { return this.GenericExpression; } }

        /// <summary>
        /// T is a separate type parameter from TEntity, so the entity type of the returned
        /// validator is set by T alone.
        /// </summary>
        public static ExpressionValidator<T> Create<T>(Expression<Func<T, object>> expression, Action<T, ModelStateDictionary> executor) {
            Guard.ArgumentNotNull(expression, nameof(expression));
            Guard.ArgumentNotNull(executor, nameof(executor));

            var result = new ExpressionValidator<T>(expression);
            result.AddExecutor(executor);

            return result;
        }
    }
}
