/*
 * Returns the first character of a string, or null when IsBlank reports it blank.
 */
namespace WinApp.DataHelpers
{
    public static class CharHelper
    {
        public static char? Get_Null(string value)
        {
            if (StringHelper.IsBlank(value))
            {
                return null;
            }

            return (char?)value[0];
        }
    }
}
