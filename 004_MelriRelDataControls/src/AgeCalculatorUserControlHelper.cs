/*
 * Formats a serialized date/age value for display, returning empty text when the value is blank or
 * holds no date.
 */
using System.Text;

namespace MelriRel.DataControls
{
    public static class AgeCalculatorUserControlHelper
    {
        public static string GetDisplayText(object editValue, bool showInNotes = false)
        {
            if (string.IsNullOrWhiteSpace(editValue?.ToString()))
                return string.Empty;

            AgeCalculatorData data = (AgeCalculatorData)editValue.ToString();
            if (!data.Date.HasValue) return string.Empty;
            StringBuilder editText = new StringBuilder();
            // The default form is "Date: <short date>  Age: 42". With showInNotes it becomes
            // "<short date>  42 years", with "year" used when the age is 1.
            if (!showInNotes) editText.Append("Date: ");
            editText.Append(data.Date.Value.ToShortDateString());
            if (!showInNotes)
                editText.Append("  Age: ");
            else
                editText.Append("  ");
            editText.Append(data.Age);
            if (showInNotes)
                editText.Append(data.Age == 1 ? " year" : " years");
            return editText.ToString();
        }
    }
}
