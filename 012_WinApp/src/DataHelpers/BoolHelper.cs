/*
 * Converts loosely typed values such as database fields or strings into bool or nullable bool.
 * Both methods accept true, yes, false and no without regard to case, and also the strings 1 and
 * 0. GetBool turns null, DBNull and blank input into false, while GetBool_Null turns it into null.
 */
using System;

namespace WinApp.DataHelpers
{
    public static class BoolHelper
    {

        public static bool GetBool(object obj)
        {
            // Null and DBNull are checked before ToString is called on the object.
            if (obj == DBNull.Value || obj == null || StringHelper.IsBlank(obj.ToString()))
            {
                return false;
            }

            if (obj is bool)
            {
                return (bool)obj;
            }

            try
            {
                // The text is trimmed, so " Yes " counts as true.
                string strValue = obj.ToString().Trim();
                if (string.Compare(strValue, "true", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }

                if (string.Compare(strValue, "yes", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }

                if (string.Compare(strValue, "false", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return false;
                }

                if (string.Compare(strValue, "no", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return false;
                }

                if (string.CompareOrdinal(strValue, "1") == 0)
                {
                    return true;
                }

                if (string.CompareOrdinal(strValue, "0") == 0)
                {
                    return false;
                }
                
                // Other text is passed to Convert.ToBoolean; a FormatException gives false, while
                // other exceptions propagate.
                return Convert.ToBoolean(obj);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public static bool? GetBool_Null(object obj)
        {

            if (obj == DBNull.Value || obj == null || StringHelper.IsBlank(obj.ToString()))
            {
                return null;
            }


            if (obj is bool)
            {
                return (bool?)(bool)obj;
            }

            // The text is not trimmed here, so " yes " returns null, whereas GetBool returns true
            // for it.
            string strValue = obj.ToString();

            if (string.Compare(strValue, "true", true) == 0)
            {
                return true;
            }

            if (string.Compare(strValue, "yes", true) == 0)
            {
                return true;
            }

            if (string.Compare(strValue, "false", true) == 0)
            {
                return false;
            }

            if (string.Compare(strValue, "no", true) == 0)
            {
                return false;
            }

            if (string.Compare(strValue, "1") == 0)
            {
                return true;
            }
            if (string.Compare(strValue, "0") == 0)
            {
                return false;
            }

            bool bolTemp;
            // Text it does not recognise gives null instead of an exception.
            if (Boolean.TryParse(strValue, out bolTemp))
            {
                return bolTemp;
            }
            else
            {
                return null;
            }


        }
    }
}
