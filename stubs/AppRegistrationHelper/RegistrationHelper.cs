// Stands in for AppRegistrationHelper (the licence service client): this licence server refuses every registration,
// activation and trial; the store it hands back is never registered and holds no key.
using AlexPilotti.FTPS.Client.Proxy;

namespace AppRegistrationHelper
{
    public enum RegistrationStorePath
    {
        MelriRel,
        SuperBill,
        SuperBillPracticeConfig,
        FTPAutomation,
        Dashboard,
        LytecImporter
    }

    // The local copy of what the licence server said about this installation.
    public class DataStoreBase
    {
        public DataStoreBase(RegistrationStorePath path)
        {
            Path = path;
        }

        public RegistrationStorePath Path { get; }

        // Unregistered, so the Register menu stays visible.
        public bool RegistrationMenuVisible => true;

        public bool IsTrialOnServer()
        {
            return false;
        }
    }

    public interface IRegistrationHelper
    {
        DataStoreBase WriteLocalFromRemote(RegistrationStorePath path, ProxyData proxyData);
    }

    public class RegistrationHelper : IRegistrationHelper
    {
        // The server refuses: no registration, activation or trial is ever granted.
        public DataStoreBase WriteLocalFromRemote(RegistrationStorePath path, ProxyData proxyData)
        {
            return new DataStoreBase(path);
        }
    }
}
