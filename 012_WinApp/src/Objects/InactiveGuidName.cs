/*
 * Adds an Inactive marker to GuidName. Only the three-argument constructor sets it; the
 * parameterless one leaves it false.
 */
using System;

namespace WinApp.Objects
{

  public class InactiveGuidName : GuidName
  {
    public InactiveGuidName()
    {
    }

    public InactiveGuidName(Guid guid, string name, bool inactive)
      : base(guid, name)
    {
      Inactive = inactive;
    }

    public bool Inactive { get; private set; }
  }
}
