// The custom-field entity type IDs that managers pass to 015's custom field data.
namespace MelriRel.DataAccess
{
    public static class EntityType
    {
        public const int PatientOrder = (int)Enums.CustomFieldEntityType.Order;
    }
}
