/*
 * Pairs a char ID with a display name. Equality and hashing use only the ID, so two instances with
 * the same ID and different names are equal. ToString shows the name.
 */
using System;

namespace WinApp.Objects
{
  [Serializable]
  public class CharIDName
  {
    public char ID { get; set; }

    public string Name { get; set; }

    public CharIDName(char id, string name)
    {
      ID = id;
      Name = name;
    }


    public override string ToString()
    {
      return Name;
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj))
        return true;
      if (obj == null || !(obj is CharIDName))
        return false;
      return (obj as CharIDName).ID == ID;
    }

    public override int GetHashCode()
    {
      // The char widens to int, so the hash is its character code.
      return ID;
    }
  }
}
