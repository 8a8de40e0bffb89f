/*
 * Declares one method for binding an implementer's custom field data source.
 */
namespace MelriRel.DataControls
{
    public interface ICustomFieldDataSource
    {
        void BindDataSource();
    }
}
