/*
 * Holds an entity's type and ID plus a flag marking it as a default; EntityIDDefaultValue keeps
 * only the ID and flag, and unlike CustomFieldEntityID it cannot be changed after construction.
 */
namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class CustomFieldEntityID
  {
    public CustomFieldEntityID(bool isDefaultValue, int entityTypeID, int entityID)
    {
      IsDefaultValue = isDefaultValue;
      EntityTypeID = entityTypeID;
      EntityID = entityID;
    }

    public bool IsDefaultValue { get; set; }

    public int EntityTypeID { get; set; }

    public int EntityID { get; set; }
  }

  public class EntityIDDefaultValue
  {
    public EntityIDDefaultValue(int entityID, bool isDefaultValue)
    {
      IsDefaultValue = isDefaultValue;
      EntityID = entityID;
    }

    public bool IsDefaultValue { get; private set; }

    public int EntityID { get; private set; }
  }
}
