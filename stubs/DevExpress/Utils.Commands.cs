// Stands in for DevExpress (DevExpress.Utils.Commands): the UI state a command updates.
namespace DevExpress.Utils.Commands
{
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
    }
}
