/*
 * An IEntity that also exposes read-only Name and Code.
 */
using System.Data.Linq;

namespace WinApp.DataAccess.Interfaces
{
    /// <summary>
    /// INameCodeEntity
    /// </summary>
    public interface INameCodeEntity : IEntity
    {
        string Name { get; }
        string Code { get; }
    }
}
