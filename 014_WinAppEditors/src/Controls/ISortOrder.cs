/*
 * Contract for anything that carries a settable integer sort position.
 */
namespace WinApp.Editors.Controls
{
    public interface ISortOrder
    {
        int SortOrder { get; set; }
    }
}
