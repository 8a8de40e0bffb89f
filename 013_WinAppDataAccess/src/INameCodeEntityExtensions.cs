/*
 * Offers GetNameCodeEntity as an extension on INameCodeEntity by delegating to EntityHelper, so a
 * null receiver gives null.
 */
using WinApp.DataAccess.Interfaces;
using WinApp.Objects;

namespace WinApp.DataAccess
{
    public static class INameCodeEntityExtensions
    {
        public static IDNameCodeEntity GetNameCodeEntity(this INameCodeEntity ncEntity)
        {
            return EntityHelper.GetNameCodeEntity(ncEntity);
        }
    }
}
