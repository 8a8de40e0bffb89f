/*
 * Holds two IDNameCode variants: one adds an optional date, and the other adds an inactive marker
 * that only its constructor sets.
 */
using System;

namespace WinApp.Objects
{
  public class IDNameCodeDate : IDNameCode
  {
    public DateTime? Date { get; set; }
  }

  public class IDNameCodeInactive : IDNameCode
  {
    public IDNameCodeInactive(int id, string name, bool inactive, string code)
    {
      this.ID = id;
      this.Name = name;
      this.Inactive = inactive;
      this.Code = code;
    }

    public bool Inactive { get; private set; }
  }
}
