namespace WinApp.Objects
{
  /// <summary>
  /// A checkable code row (for example a diagnosis code) with its description.
  /// </summary>
  public class FlagIDNameCodeDescription : IDNameCode
  {
    public bool Flag { get; set; }
    public string Description { get; set; }
  }
}
