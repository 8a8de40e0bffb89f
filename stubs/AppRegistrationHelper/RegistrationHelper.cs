// Stands in for AppRegistrationHelper (the licence service client): this licence server refuses every registration,
// activation and trial; the store it hands back is never registered and holds no key.
using AlexPilotti.FTPS.Client.Proxy;

namespace AppRegistrationHelper
{
    // The products whose licence the server keeps, each stored under its product name.
    public sealed class RegistrationStorePath
    {
        public static readonly RegistrationStorePath MelriRel = new RegistrationStorePath("MelriRel");
        public static readonly RegistrationStorePath SuperBill = new RegistrationStorePath("SuperBill");
        public static readonly RegistrationStorePath SuperBillPracticeConfig = new RegistrationStorePath("SuperBillPracticeConfig");
        public static readonly RegistrationStorePath FTPAutomation = new RegistrationStorePath("FTPAutomation");
        public static readonly RegistrationStorePath Dashboard = new RegistrationStorePath("Dashboard");
        public static readonly RegistrationStorePath LytecImporter = new RegistrationStorePath("LytecImporter");

        private RegistrationStorePath(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; }

        public override string ToString() => ProductName;
    }

    // The local copy of what the licence server said about this installation.
    public class DataStoreBase
    {
        public DataStoreBase(RegistrationStorePath path)
        {
            Path = path;
        }

        public RegistrationStorePath Path { get; }

        // What the server said: nothing, so no user, no licence and no trial days.
        public RegistrationService.ClientAppConfig Config { get; } = new RegistrationService.ClientAppConfig();

        public Enums.ProductState ProductState => Enums.ProductState.Unregistered;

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
        void WriteStandardOnNetworkBroken(RegistrationStorePath path, ProxyData proxyData, string registerName, string serialNo);
        void Delete(RegistrationStorePath path);
    }

    public class RegistrationHelper : IRegistrationHelper
    {
        // The server refuses: no registration, activation or trial is ever granted.
        public DataStoreBase WriteLocalFromRemote(RegistrationStorePath path, ProxyData proxyData)
        {
            return new DataStoreBase(path);
        }

        // A local registration needs a key from the server; none is ever given, so nothing is written.
        public void WriteStandardOnNetworkBroken(RegistrationStorePath path, ProxyData proxyData, string registerName, string serialNo)
        {
        }

        public void Delete(RegistrationStorePath path)
        {
        }
    }

    public class RegisterInfo
    {
        public RegisterInfo(string licenseType, string registerName, string serialNo, bool isOnline)
        {
            LicenseType = licenseType;
            RegisterName = registerName;
            SerialNo = serialNo;
            IsOnline = isOnline;
        }

        public string LicenseType { get; }
        public string RegisterName { get; }
        public string SerialNo { get; }
        public bool IsOnline { get; }
    }

    // The licence server's answers: it refuses every registration and deactivation.
    public class ServerProcessing
    {
        public ServerProcessing(string productName)
        {
            ProductName = productName;
        }

        public string ProductName { get; }

        public Enums.ServerRegistrationResult Register(RegisterInfo info, RegistrationStorePath path, ProxyData proxyData, RegistrationService.CustomerInfo customerInfo)
        {
            return Enums.ServerRegistrationResult.Exception;
        }

        public Enums.DeactiveClientResult DeactiveClient(int customerLicenseID, ProxyData proxyData)
        {
            return Enums.DeactiveClientResult.Failed;
        }
    }

    // The licence store of this computer: it holds no registration.
    public static class IsolatedStorageHelper
    {
        public static bool Exist(RegistrationStorePath path) => false;

        public static RegistrationService.ClientAppConfig Read(RegistrationStorePath path) => new RegistrationService.ClientAppConfig();

        public static void Write(RegistrationStorePath path, RegistrationService.ClientAppConfig config)
        {
        }

        public static void Delete(RegistrationStorePath path)
        {
        }
    }
}

namespace AppRegistrationHelper.Enums
{
    public enum ProductState
    {
        Unregistered,
        Trial,
        TrialExpired,
        Licensed
    }

    public enum LicenseType
    {
        Standard,
        Trial
    }

    public enum ShowRegistrationDialogType
    {
        StandardRegistration,
        TrialExpired,
        StrictRegistration
    }

    public enum ServerRegistrationResult
    {
        Succeed,
        Exception,
        RequestKeyReachedClientCountLimit
    }

    public enum DeactiveClientResult
    {
        Success,
        Failed
    }
}

namespace AppRegistrationHelper.Encryption
{
    public static class EncryptionUIHelper
    {
        // The serial a registered name would have: only the licence server knows it, so this gives a value
        // no typed serial can equal (it holds a NUL character and changes on every call).
        public static string GenerateKey(string registerName, string productName)
        {
            return "\0" + System.Guid.NewGuid().ToString("N");
        }
    }
}

namespace AppRegistrationHelper.RegistrationService
{
    public class LicenseLevel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool IsTrial { get; set; }
        public string Description { get; set; }
    }

    public class DataStore
    {
        public int? CustomerLicenseID { get; set; }
        public bool IsRegistered { get; set; }
        public bool IsToRefreshDataStoreFromServer { get; set; }
        public string LicenseLevel { get; set; }
        public string RegistrationKey { get; set; }
        public System.DateTime? StartDate { get; set; }
        public string UniqueMachineID { get; set; }
    }

    public class ClientAppConfig
    {
        public string UserName { get; set; }
        public DataStore DataStoreSettings { get; set; } = new DataStore();
        public System.DateTime? ExpiredDate { get; set; }
        public LicenseLevel[] LicenseLevels { get; set; }
        public string LocalSerialKey { get; set; }
        public string ServerPublicKey { get; set; }
        public int TrialLengthDays { get; set; }
        public int ElapsedDaysSinceInstalled { get; set; }
    }

    public class CustomerInfo
    {
        public string ContactName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string ZipExt { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
    }
}
