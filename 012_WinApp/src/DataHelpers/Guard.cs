using System;

namespace WinApp
{
    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
                throw new ArgumentNullException(argumentName);
        }

        public static void ArgumentMatch<T>(T argumentValue, string argumentName, Func<T, bool> predicate)
        {
            if (!predicate(argumentValue))
                throw new ArgumentException("The argument does not match the expected condition.", argumentName);
        }
    }
}
