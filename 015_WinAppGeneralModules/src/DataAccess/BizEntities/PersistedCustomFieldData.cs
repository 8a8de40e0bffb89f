/*
 * Collects custom field records in two separate lists, one for deletions and one for inserts or
 * updates, which callers can append to and read but not replace.
 */
using System.Collections.Generic;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class PersistedCustomFieldData
  {
    private readonly List<CustomFieldData> _deleted = new List<CustomFieldData>();
    private readonly List<CustomFieldData> _insertedOrUpdated = new List<CustomFieldData>();

    public IReadOnlyList<CustomFieldData> Deleted => _deleted;

    public IReadOnlyList<CustomFieldData> InsertedOrUpdated => _insertedOrUpdated;

    /// <summary>
    /// AddRange copies the element references, so later changes to the caller's list are not seen
    /// here, while changes to the items themselves are.
    /// </summary>
    public PersistedCustomFieldData(IList<CustomFieldData> insertedOrUpdated = null, IList<CustomFieldData> deleted = null)
    {
      if (insertedOrUpdated != null)
      {
        _insertedOrUpdated.AddRange(insertedOrUpdated);
      }

      if (deleted != null)
      {
        _deleted.AddRange(deleted);
      }
    }

    /// <summary>
    /// A call with a single argument binds to this constructor rather than to the one with optional
    /// parameters; both fill only the inserted-or-updated list in that case.
    /// </summary>
    public PersistedCustomFieldData(IList<CustomFieldData> insertedOrUpdated)
    {
      if (insertedOrUpdated != null)
      {
        _insertedOrUpdated.AddRange(insertedOrUpdated);
      }
    }

    public void AddDeleted(List<CustomFieldData> deleted)
    {
      if (deleted != null)
      {
        _deleted.AddRange(deleted);
      }
    }

    public void AddInsertedOrUpdated(List<CustomFieldData> insertedOrUpdated)
    {
      if (insertedOrUpdated != null)
      {
        _insertedOrUpdated.AddRange(insertedOrUpdated);
      }
    }

    /// <summary>
    /// Only inserted-or-updated items receive the new ID; deleted items keep their original
    /// EntityID.
    /// </summary>
    public void UpdateEntityID(int entityID)
    {
      foreach (var item in _insertedOrUpdated)
      {
        item.EntityID = entityID;
      }
    }
  }
}
