/*
 * Holds a name with a list of attribute strings. Attributes stays null until a list is assigned.
 */
using System.Collections.Generic;

namespace WinApp.Objects
{
  public class NameAttribute
  {
    public string Name { get; set; }

    public List<string> Attributes { get; set; }
  }
}
