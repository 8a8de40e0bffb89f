namespace WinApp.Objects
{
    // A row saved earlier in the same business operation whose values belong in the audit record of its main entity.
    public interface INestAuditEntity
    {
    }
}
