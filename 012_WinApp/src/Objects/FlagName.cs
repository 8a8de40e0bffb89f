namespace WinApp.Objects
{
  /// <summary>
  /// A named yes/no choice (for example Retail or Mail Order).
  /// </summary>
  public class FlagName
  {
    public bool Flag { get; set; }

    public string Name { get; set; }
  }
}
