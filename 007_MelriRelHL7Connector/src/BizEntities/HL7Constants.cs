/*
 * Shared constants: the executable name, a display name, a registry subkey path, a handle name, a
 * one-minute setting, and a mutex name in the Windows Global namespace.
 */
namespace MelriRel.HL7Connector.BizEntities
{
    public static class HL7Constants
    {
        public const string HL7ConnectionApplicationName = "MelriRel.HL7Connector.exe";
        public const int HL7ConnectorActiveMinutes = 1;
        public const string HL7Connecter = "HL7 Connector";
        public const string HL7ConnectorRegistryKey = @"Software\HL7 Connector";
        public const string HL7ConnectorHandle = "HL7ConnectorHandle";
        public const string HL7Mutex = @"Global\{Mutext5667B179-D63F-4E2C-B9F5-83D40CF99518}";
    }
}
