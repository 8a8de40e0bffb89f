namespace WinApp.Editors
{
    // A component whose changed state can be both read and reset by its form.
    public interface IHasChangesComponent : IHasChangesGetterComponent, IHasChangesSetterComponent
    {
    }
}
