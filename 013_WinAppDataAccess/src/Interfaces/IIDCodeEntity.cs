/*
 * An ID entity that validates and carries a settable Code.
 */
namespace WinApp.DataAccess.Interfaces
{
    /// <summary>
    /// IIDCodeEntity
    /// </summary>
    public interface IIDCodeEntity : Objects.IIDEntity, Objects.IValidateEntity
    {
        string Code { get; set; }
    }
}
