/*
 * Extends IDName with a boolean flag, set through the constructor or the property.
 */
namespace WinApp.Objects
{
  public class FlagIDName : IDName
  {
    public bool Flag { get; set; }

    public FlagIDName()
    {
    }

    public FlagIDName(bool flag, int id, string name)
    {
      Flag = flag;
      ID = id;
      Name = name;
    }
  }
}
