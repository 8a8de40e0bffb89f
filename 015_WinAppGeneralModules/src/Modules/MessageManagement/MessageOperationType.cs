/*
 * Two plain enums: the message operations and the recipient kinds, each numbered from 0 in the
 * order declared.
 */
namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public enum MessageOperationType
    {
        New,
        View,
        Reply,
        ReplyToAll,
        Forward
    }

    public enum RecipientType
    {
        User,
        UserGroup,
        PatientDirect,
        ProviderDirect,
        ReferringPhysicianDirect
    }
}
