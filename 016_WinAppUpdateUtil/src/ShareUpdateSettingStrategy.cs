/*
 * Reads and writes the current application's update settings as one row per product name in a
 * shared database, mapping the row's columns to the strategy's FTP, folder and proxy properties.
 * GetInstance builds a strategy from the stored row, decrypting both passwords, or returns null
 * when the database cannot be prepared or holds no row for the product. Save writes the current
 * properties into the existing row or a new one, encrypting both passwords with the same DES
 * helpers and fixed key used for reading.
 */
using System;
using System.Linq;
using WinApp.DataAccess.ShareEntities;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.UpdateUtil.Enums;
using AlexPilotti.FTPS.Client.Proxy;


namespace WinApp.UpdateUtil
{
    public class ShareUpdateSettingStrategy : UpdateSettingStrategyBase
    {
        private const string EncryptKey = "{ENCRYPTION-KEY-PLACEHOLDER}";
        /// <summary>
        /// Serialises GetInstance calls so that database creation and the first read never run
        /// concurrently.
        /// </summary>
        private static readonly object s_lockObject = new object();

        /// <summary>
        /// Used only by GetInstance's object initializer, which sets the properties directly
        /// instead of passing settings data.
        /// </summary>
        private ShareUpdateSettingStrategy()
        {
        }

        public ShareUpdateSettingStrategy(IUpdateSettingData updateSettingData)
            : base(updateSettingData)
        {
        }

        public static ShareUpdateSettingStrategy GetInstance()
        {
            lock (s_lockObject)
            {
                // Null tells the caller to use another source; UpdateSettingComposite then falls
                // back to the disk settings.
                if (!ShareDatabaseInitializer.CreateShareDatabaseIfNotExist())
                {
                    return null;
                }

                var dbShare = L.Get<ShareDbContext>();
                var productName = L.Get<IUpdateSettingHelper>().GetUpdatedAppName();
                // EqualsIgnoreCase runs after ToList, so every row is loaded first and the match
                // is made in memory.
                var data = dbShare.UpdateSettings.ToList().FirstOrDefault(x => x.ProductName.EqualsIgnoreCase(productName));
                if (data == null)
                {
                    return null;
                }
                // If the stored text names no UpdateMethod member, TryParse leaves updateMethod at
                // its default value.
                Enum.TryParse<UpdateMethod>(data.UpdateMethod, out var updateMethod);
                // Null proxy columns become no authentication, port 21 and proxy type 0.
                return new ShareUpdateSettingStrategy
                {
                    FtpUrl = data.FtpUrl,
                    FtpUserName = data.FtpUserName,
                    FtpPassword = DecryptPassword(data.FtpPassword),
                    FtpPort = data.FtpPort,
                    FtpServerType = (FtpServerType)data.FtpServerType,
                    LocalFolder = data.LocalFolder,
                    UpdateMethod = updateMethod,                    
                    ProxyData = new ProxyData
                    {
                        Host = data.ProxyHost,
                        NeedAuthentication = data.ProxyNeedAuthenticate ?? false,
                        Password = DecryptPassword(data.ProxyPassword),
                        Port = data.ProxyPort ?? 21,
                        ProxyType = (ProxyType)(data.ProxyType ?? 0),
                        UserName = data.ProxyUserName
                    }
                };
            }
        }

        public override void Save()
        {
            string productName = L.Get<IUpdateSettingHelper>().GetUpdatedAppName();
            var dbShare = L.Get<ShareDbContext>();
            var currentSetting = dbShare.UpdateSettings.FirstOrDefault(x => x.ProductName == productName);
            // With no existing row, a new one is filled and added; otherwise the tracked row is
            // updated in place. In both cases SaveChanges writes the change.
            if (currentSetting == null)
            {
                currentSetting = new UpdateSetting();
                PopulateUpdateSetting(currentSetting, productName);
                dbShare.UpdateSettings.Add(currentSetting);
            }
            else
            {
                PopulateUpdateSetting(currentSetting, productName);
            }
            dbShare.SaveChanges();
        }

        private void PopulateUpdateSetting(UpdateSetting updateSetting, string productName)
        {
            updateSetting.ProductName = productName;
            updateSetting.FtpUrl = FtpUrl;
            updateSetting.FtpUserName = FtpUserName;
            updateSetting.FtpPassword = EncryptPassword(FtpPassword);
            updateSetting.FtpPort = FtpPort;
            updateSetting.FtpServerType = (int)FtpServerType;
            updateSetting.LocalFolder = LocalFolder;
            updateSetting.UpdateMethod = UpdateMethod.ToString();
            updateSetting.ProxyHost = ProxyData?.Host;
            updateSetting.ProxyNeedAuthenticate = ProxyData?.NeedAuthentication;
            // A null ProxyData leaves every proxy column null. A null or blank password is passed
            // through without encryption.
            updateSetting.ProxyPassword = EncryptPassword(ProxyData?.Password);
            updateSetting.ProxyPort = ProxyData?.Port;
            updateSetting.ProxyType = (int?)ProxyData?.ProxyType;
            updateSetting.ProxyUserName = ProxyData?.UserName;
        }

        private static string EncryptPassword(string pwd)
        {
            if (!string.IsNullOrWhiteSpace(pwd))
            {
                return Encryptor.EncryptDES(pwd, EncryptKey);
            }
            return pwd;
        }

        private static string DecryptPassword(string pwd)
        {
            if (string.IsNullOrWhiteSpace(pwd))
            {
                return pwd;
            }
            return Encryptor.DecryptDES(pwd, EncryptKey);
        }
    }
}
