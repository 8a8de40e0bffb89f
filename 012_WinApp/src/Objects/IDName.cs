/*
 * Small ID and name records used as list items. ToString returns Name, so a control that displays
 * items by ToString shows the name. Subclasses add an inactive flag, a code, and the row an entity
 * was picked from. NameCode and GuidName use a text code or a Guid in place of the ID, and ID2Name
 * adds a parent ID.
 */
using System;

namespace WinApp.Objects
{
  [Serializable]
  public class IDName
  {
    public int ID { get; set; }

    public string Name { get; set; }

    public IDName()
    {
    }

    public IDName(int id, string name)
    {
      ID = id;
      Name = name;
    }

    public override string ToString()
    {
      // Name may be null, and then ToString returns null.
      return Name;
    }
  }

  public class IDNameInactive : IDName
  {
    public bool Inactive { get; set; }

    public IDNameInactive()
    {
    }

    public IDNameInactive(int id, string name)
      : base(id, name)
    {
    }

    public IDNameInactive(int id, string name, bool inactive)
      : base(id, name)
    {
      // Inactive is false unless this constructor sets it.
      Inactive = inactive;
    }
  }

  public class IDNameCode : IDName
  {
    public string Code { get; set; }

    public IDNameCode()
    {
    }

    public IDNameCode(int id, string name, string code)
      : base(id, name)
    {
      Code = code;
    }
  }

  public class IDNameCodeEntity : IDNameCode
  {
    public IDNameCodeEntity()
    {
    }

    public IDNameCodeEntity(int id, string name, string code)
    {
      ID = id;
      Name = name;
      Code = code;
    }

    /// <summary>
    /// Copies ID, Name and Code only. A null entity throws NullReferenceException.
    /// </summary>
    public IDNameCodeEntity(IDNameCode entity)
      : this(entity.ID, entity.Name, entity.Code)
    {
    }

    // The row the entity was picked from, when the picker passes it on.
    public object Data { get; set; }
  }

  public class NameCode
  {
    public string Code { get; set; }

    public string Name { get; set; }

    public NameCode()
    {
    }

    public NameCode(string code, string name)
    {
      Code = code;
      Name = name;
    }

    public override string ToString()
    {
      // NameCode displays its Name, not its Code.
      return Name;
    }
  }

  public class GuidName
  {
    public Guid Guid { get; set; }

    public string Name { get; set; }

    public GuidName()
    {
    }

    public GuidName(Guid guid, string name)
    {
      Guid = guid;
      Name = name;
    }

    public override string ToString()
    {
      // GuidName displays its Name, not its Guid.
      return Name;
    }
  }

  public class ID2Name
  {
    public int ID { get; set; }

    // The ID of the parent item; 0 for a root item.
    public int FID { get; set; }

    public string Name { get; set; }

    public override string ToString()
    {
      // Like the other records, ID2Name displays its Name.
      return Name;
    }
  }
}
