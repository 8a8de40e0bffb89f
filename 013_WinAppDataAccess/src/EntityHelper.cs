/*
 * Copies the ID, Name and Code of any INameCodeEntity into a new IDNameCodeEntity, either through
 * a plain static call or through an extension method.
 */
using WinApp.DataAccess.Interfaces;
using WinApp.Objects;

namespace WinApp.DataAccess
{
    public static class EntityHelper
    {
        /// <summary>
        /// A null input gives null; otherwise a new object is created, holding the three copied
        /// values.
        /// </summary>
        public static IDNameCodeEntity GetNameCodeEntity(INameCodeEntity ncEntity)
        {
            if (ncEntity == null)
            {
                return null;
            }

            return new IDNameCodeEntity
            {
                ID = ncEntity.ID,
                Name = ncEntity.Name,
                Code=ncEntity.Code
            };
        }

        public static IDNameCodeEntity ToNameCodeEntity(this INameCodeEntity ncEntity)
        {
            return GetNameCodeEntity(ncEntity);
        }


    }
}
