/*
 * Field checks that each return a new ModelStateDictionary holding at most one error, filed under
 * the field name. Callers merge them with AddAll before calling ThrowException. The errors they
 * add cannot be ignored. ValidatorBoolean gives plain true or false regex tests for numbers and
 * e-mail addresses.
 */
using System;
using System.Text.RegularExpressions;
using WinApp.Exceptions;
using WinApp.Resources;

namespace WinApp.DataHelpers
{
    public static class Validator
    {
        public static ModelStateDictionary ValidateLength(string fieldValue, string fieldName, int maxLength)
        {
            var state = new ModelStateDictionary();
            // A null value passes, and so does a length equal to maxLength. Example: a maxLength
            // of 10 fails an 11-character value.
            if (fieldValue != null && fieldValue.Length > maxLength)
                state.AddModelError(fieldName, new SimpleException(fieldName + ": " + string.Format(StringResources.THE_LENGTH_SHOULD_BE_LESS_THAN, maxLength)));
            return state;
        }

        public static ModelStateDictionary Validate_Not_Null_String(string fieldValue, string fieldName)
        {
            var state = new ModelStateDictionary();
            // The error is raised as not ignorable, so it blocks ThrowException for every message
            // type.
            if (StringHelper.IsBlank(fieldValue))
                state.AddModelError(fieldName, new BlankRequiredFieldException(fieldName, false));
            return state;
        }

        public static ModelStateDictionary Validate_Not_NullOrEmpty_Object(object fieldValue, string fieldName)
        {
            // Null and DBNull both count as missing. Any other object is checked through its
            // ToString text.
            return Validate_Not_Null_String(fieldValue == null || fieldValue == DBNull.Value ? null : fieldValue.ToString(), fieldName);
        }

        public static ModelStateDictionary Validate_Decimal_Range(decimal? fieldValue, string fieldName, decimal min, decimal max, string message)
        {
            var state = new ModelStateDictionary();
            // Null fails, and both bounds are inclusive. Example: with min 0 and max 100, 100
            // passes and 100.01 fails. A blank message falls back to the built-in text.
            if (!fieldValue.HasValue || fieldValue < min || fieldValue > max)
                state.AddModelError(fieldName, new SimpleException(StringHelper.IsBlank(message) ? string.Format("{0} must be between {1} and {2}.", fieldName, min, max) : message));
            return state;
        }
    }

    public static class ValidatorBoolean
    {
        /// <summary>
        /// Matches an optional sign, digits, at most one dot and surrounding spaces, such as "12",
        /// "-3.5" or " .5 ". Every part is optional, so an empty or all-space text also matches.
        /// </summary>
        private static readonly Regex NumericRegex = new Regex(@"^\s*[-+]?\d*\.?\d*\s*$");
        /// <summary>
        /// Needs one @ with no spaces on either side and a dot in the part after it. The value is
        /// trimmed before the match.
        /// </summary>
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsNumeric(string value) => value != null && NumericRegex.IsMatch(value);

        public static bool IsValidEmailAddress(string value) => value != null && EmailRegex.IsMatch(value.Trim());
    }
}
