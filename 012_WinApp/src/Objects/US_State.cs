/*
 * Provides a fixed set of 51 entries, the 50 states plus DC, built once by the static constructor.
 * Static lookups find an entry by ID or by whitespace-insensitive name or code, and another
 * property gives an ID/name list sorted by name. Only the class itself can create instances. Every
 * lookup first copies the set through US_States, so changing a returned list does not change the
 * stored set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;

namespace WinApp.Objects
{
  public sealed class US_State : IIDEntity, IValidateEntity
  {
    /// <summary>
    /// US_State does not override Equals, so this set compares entries by reference. A HashSet does
    /// not guarantee enumeration order.
    /// </summary>
    private static readonly HashSet<US_State> _state;

    private US_State(int id, string code, string name)
    {
      ID = id;
      Code = code;
      Name = name;
    }

    /// <summary>
    /// Runs once, before the type is first used. IDs 1 to 50 follow the alphabetical order of the
    /// state names, and 51 is DC.
    /// </summary>
    static US_State()
    {
      _state = new HashSet<US_State>();
      _state.Add(new US_State(1, "AL", "Alabama"));
      _state.Add(new US_State(2, "AK", "Alaska"));
      _state.Add(new US_State(3, "AZ", "Arizona"));
      _state.Add(new US_State(4, "AR", "Arkansas"));
      _state.Add(new US_State(5, "CA", "California"));
      _state.Add(new US_State(6, "CO", "Colorado"));
      _state.Add(new US_State(7, "CT", "Connecticut"));
      _state.Add(new US_State(8, "DE", "Delaware"));
      _state.Add(new US_State(9, "FL", "Florida"));
      _state.Add(new US_State(10, "GA", "Georgia"));
      _state.Add(new US_State(11, "HI", "Hawaii"));
      _state.Add(new US_State(12, "ID", "Idaho"));
      _state.Add(new US_State(13, "IL", "Illinois"));
      _state.Add(new US_State(14, "IN", "Indiana"));
      _state.Add(new US_State(15, "IA", "Iowa"));
      _state.Add(new US_State(16, "KS", "Kansas"));
      _state.Add(new US_State(17, "KY", "Kentucky"));
      _state.Add(new US_State(18, "LA", "Louisiana"));
      _state.Add(new US_State(19, "ME", "Maine"));
      _state.Add(new US_State(20, "MD", "Maryland"));
      _state.Add(new US_State(21, "MA", "Massachusetts"));
      _state.Add(new US_State(22, "MI", "Michigan"));
      _state.Add(new US_State(23, "MN", "Minnesota"));
      _state.Add(new US_State(24, "MS", "Mississippi"));
      _state.Add(new US_State(25, "MO", "Missouri"));
      _state.Add(new US_State(26, "MT", "Montana"));
      _state.Add(new US_State(27, "NE", "Nebraska"));
      _state.Add(new US_State(28, "NV", "Nevada"));
      _state.Add(new US_State(29, "NH", "New Hampshire"));
      _state.Add(new US_State(30, "NJ", "New Jersey"));
      _state.Add(new US_State(31, "NM", "New Mexico"));
      _state.Add(new US_State(32, "NY", "New York"));
      _state.Add(new US_State(33, "NC", "North Carolina"));
      _state.Add(new US_State(34, "ND", "North Dakota"));
      _state.Add(new US_State(35, "OH", "Ohio"));
      _state.Add(new US_State(36, "OK", "Oklahoma"));
      _state.Add(new US_State(37, "OR", "Oregon"));
      _state.Add(new US_State(38, "PA", "Pennsylvania"));
      _state.Add(new US_State(39, "RI", "Rhode Island"));
      _state.Add(new US_State(40, "SC", "South Carolina"));
      _state.Add(new US_State(41, "SD", "South Dakota"));
      _state.Add(new US_State(42, "TN", "Tennessee"));
      _state.Add(new US_State(43, "TX", "Texas"));
      _state.Add(new US_State(44, "UT", "Utah"));
      _state.Add(new US_State(45, "VT", "Vermont"));
      _state.Add(new US_State(46, "VA", "Virginia"));
      _state.Add(new US_State(47, "WA", "Washington"));
      _state.Add(new US_State(48, "WV", "West Virginia"));
      _state.Add(new US_State(49, "WI", "Wisconsin"));
      _state.Add(new US_State(50, "WY", "Wyoming"));
      _state.Add(new US_State(51, "DC", "Washington, DC"));
    }

    #region properties

    public string Code { get; }

    public string Name { get; }


    #endregion

    /// <summary>
    /// Builds a new list on every access, so each lookup below copies all 51 entries before
    /// searching.
    /// </summary>
    public static List<US_State> US_States => _state.ToList();

    /// <summary>
    /// Projects each entry to IDName and sorts by name, so "Washington, DC" falls after
    /// "Washington" and before "West Virginia".
    /// </summary>
    public static List<IDName> OrderedStatus
    {
      get
      {
        return US_States.Select(e => new IDName
        {
          ID = e.ID,
          Name = e.Name
        }).OrderBy(e => e.Name).ToList();
      }
    }

    /// <summary>
    /// A null ID gives an empty string, but an ID with no match, such as 0 or 52, gives null.
    /// </summary>
    public static string GetStateName(int? stateID)
    {
      if (!stateID.HasValue)
        return string.Empty;
      return US_States.FirstOrDefault(s => s.ID == stateID)?.Name;
    }

    /// <summary>
    /// Follows the same rule as GetStateName: an empty string for a null ID and null for an unknown
    /// ID.
    /// </summary>
    public static string GetStateCode(int? stateID)
    {
      if (!stateID.HasValue)
        return string.Empty;
      return US_States.FirstOrDefault(s => s.ID == stateID)?.Code;
    }


    /// <summary>
    /// The input goes through RemoveWhiteSpace, and each stored name and code has its spaces
    /// removed before a case-insensitive comparison in the current culture, so "newyork" matches
    /// "New York". Names are tried before codes. A null input matches nothing and the method
    /// returns null.
    /// </summary>
    public static US_State GetSingleByWhiteSpaceInsensitiveNameOrCode(string name)
    {
      string ripWhiteSpace = name?.RemoveWhiteSpace();
      var result = US_States
        .FirstOrDefault(x => x.Name.Replace(" ", string.Empty)
          .Equals(ripWhiteSpace, StringComparison.CurrentCultureIgnoreCase));

      if (result == null)
        result = US_States.FirstOrDefault(x => x.Code
          .Replace(" ", string.Empty).Equals(ripWhiteSpace, StringComparison.CurrentCultureIgnoreCase));

      return result;
    }

    public int ID { get; set; }

    /// <summary>
    /// Returns a new, empty ModelStateDictionary and never reads dc.
    /// </summary>
    public ModelStateDictionary Validate(IGetSequenceNumber dc)
    {
      return new ModelStateDictionary();
    }
  }
}
