/*
 * Combines the history, modified date, ID and validation contracts with a read-only Binary
 * TimeStamp.
 */
namespace WinApp.DataAccess.Interfaces
{
    using Objects;
    using System.Data.Linq;

    /// <summary>
    /// IEntity
    /// </summary>
    public interface IEntity : IRecordHistory, IModifiedDateEntity, IIDEntity,IValidateEntity
    {
        Binary TimeStamp { get; }
    }
}
