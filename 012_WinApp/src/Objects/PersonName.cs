/*
 * Holds the first name, last name and middle initial, and formats them as "Last,First,MI", leaving
 * out blank parts. It also converts implicitly to that string.
 */
using System.Text;
using WinApp.DataHelpers;

namespace WinApp.Objects
{
  public class PersonName
  {
    public PersonName(string firstName, char? middleInitial, string lastName)
      : this(firstName, lastName)
    {
      // For a null char, Nullable ToString gives an empty string, which ToString then treats as
      // blank.
      MiddleInitial = middleInitial.ToString();
    }

    public PersonName(string firstName, string middleInitial, string lastName)
      : this(firstName, lastName)
    {
      MiddleInitial = middleInitial;
    }

    private PersonName(string firstName, string lastName)
    {
      FirstName = firstName;
      LastName = lastName;
    }

    public string FirstName { get; private set; }

    public string LastName { get; private set; }

    public string MiddleInitial { get; private set; }


    public static implicit operator string(PersonName personName)
    {
      // A null PersonName converts to an empty string instead of throwing.
      if (personName == null)
      {
        return string.Empty;
      }
      return personName.ToString();
    }

    public override string ToString()
    {
      var sb = new StringBuilder();
      // A non-blank first name or middle initial gets a leading comma; the last name comes first
      // and has none.
      var fname = FirstName.IsBlank() ? string.Empty : "," + FirstName;
      var lname = LastName.IsBlank() ? string.Empty : LastName;
      var mi = MiddleInitial.IsBlank() ? string.Empty : "," + MiddleInitial;

      sb.Append(lname);
      sb.Append(fname);
      sb.Append(mi);

      // Trimming commas, spaces and nul characters removes the leading comma left by a blank last
      // name: ",First,M" becomes "First,M".
      return sb.ToString().Trim().Trim(',', ' ', '\0');
    }
  }
}
