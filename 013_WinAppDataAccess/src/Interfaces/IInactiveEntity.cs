namespace WinApp.DataAccess.Interfaces
{
    /// <summary>
    /// IInactiveEntity
    /// </summary>
    public interface IInactiveEntity
    {
        /// <summary>
        /// get/set Inactive
        /// </summary>
        bool Inactive { get; set; }
    }
}
