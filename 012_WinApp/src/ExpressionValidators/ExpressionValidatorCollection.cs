/*
 * Holds expression validators for a single entity type and runs them against an entity, collecting
 * results in a ModelStateDictionary. The first generic call fixes that type, and any later generic
 * call with a different TEntity throws. AddValidator and AddRange go through Add<TEntity>, which
 * uses ExpressionEqualityComparer.IgnoreParameterInstance to find a stored validator with a
 * matching expression and merges the new executors into it. Execute then calls each
 * ExpressionValidator<TEntity> in list order. The remaining IList members pass straight through to
 * the inner list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using WinApp.DataHelpers;
using WinApp.Expressions;

namespace WinApp.ExpressionValidators
{
  public class ExpressionValidatorCollection : IList<IExpressionValidator>
  {
    /// <summary>
    /// Null until EnsureEntityType first runs. Clear empties the list but leaves this value in
    /// place, so the type stays fixed.
    /// </summary>
    private Type _entityType;
    private readonly List<IExpressionValidator> _list = new List<IExpressionValidator>();

    public void Execute<TEntity>(TEntity entity, ModelStateDictionary modelState)
    {
      if (modelState == null)
      {
        throw new ArgumentNullException(nameof (modelState));
      }

      // The type check runs before any validator executes, so a wrong TEntity throws even when the
      // list is empty.
      EnsureEntityType<TEntity>();

      // OfType skips any item that is not an ExpressionValidator<TEntity>.
      foreach (var expressionValidator in this.OfType<ExpressionValidator<TEntity>>())
      {
        expressionValidator.Execute(entity, modelState);
      }
    }

    public void AddValidator<TEntity>(Expression<Func<TEntity, object>> expression, Action<TEntity, ModelStateDictionary> executor)
    {
      EnsureEntityType<TEntity>();

      // Create builds a new validator, and Add then merges it into a stored validator with a
      // matching expression if one exists.
      Add(ExpressionValidator<TEntity>.Create(expression, executor));
    }

    public IList<IExpressionValidator> GetValidatorsByExpression(Expression expression)
    {
      IList<IExpressionValidator> result = new List<IExpressionValidator>();
      foreach (var ex in this)
      {
        // Expressions are compared with the comparer rather than by reference, so a separately
        // built but matching tree is still found. An empty list gives an empty result.
        if (ExpressionEqualityComparer.IgnoreParameterInstance.Equals(ex.Expression, expression))
        {
          result.Add(ex);
        }
      }
      return result;
    }

    public IEnumerator<IExpressionValidator> GetEnumerator()
    {
      return _list.GetEnumerator();
    }

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion


    public void AddRange<TEntity>(IEnumerable<ExpressionValidator<TEntity>> collection)
    {
      EnsureEntityType<TEntity>();

      foreach (var item in collection)
      {
        Add(item);
      }
    }

    public void Add<TEntity>(ExpressionValidator<TEntity> item)
    {
      EnsureEntityType<TEntity>();

      // A match means the item's executors are merged into the stored validator and the item
      // itself is not stored. If there is no match, the item is appended.
      var validator = _list.FirstOrDefault(ex => ExpressionEqualityComparer.IgnoreParameterInstance.Equals(item.Expression, ex.Expression));
      if (validator == null)
      {
        _list.Add(item);
      }
      else
      {
        foreach (var executor in item.Executors)
        {
          ((ExpressionValidator<TEntity>)validator).AddExecutor(executor);
        }
      }
    }

    /// <summary>
    /// Hidden from the editor and always throws NotSupportedException. Items are added through
    /// Add&lt;TEntity&gt;, which does the type check and the merge.
    /// </summary>
    [Obsolete("Not Supported")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Add(IExpressionValidator item)
    {
      throw new NotSupportedException();
    }

    public void Clear()
    {
      _list.Clear();
    }


    public bool Contains(IExpressionValidator item)
    {
      return _list.Contains(item);
    }

    public void CopyTo(IExpressionValidator[] array, int arrayIndex)
    {
      _list.CopyTo(array, arrayIndex);
    }

    public bool Remove(IExpressionValidator item)
    {
      return _list.Remove(item);
    }

    public int Count
    {
      get { return _list.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public int IndexOf(IExpressionValidator item)
    {
      return _list.IndexOf(item);
    }

    public void Insert(int index, IExpressionValidator item)
    {
      _list.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
      _list.RemoveAt(index);
    }

    public IExpressionValidator this[int index]
    {
      get { return _list[index]; }
      set { _list[index] = value; }
    }

    /// <summary>
    /// Example: after AddValidator&lt;Customer&gt;, a call to Execute&lt;Order&gt; throws, while
    /// Execute&lt;Customer&gt; succeeds.
    /// </summary>
    private void EnsureEntityType<TEntity>()
    {
      if (_entityType == null)
      {
        _entityType = typeof (TEntity);
      }
      else
      {
        if (_entityType != typeof (TEntity))
        {
          throw new Exception("typeof TEntity is not consiste.");
        }
      }
    }
  }
}
