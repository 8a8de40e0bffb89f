/*
 * Moves a product's stored registration data from its version 1 isolated-storage record into the
 * version 2 record, copying each field and nested object into fresh instances, and can delete the
 * old record afterwards. An AppDomain hook loads the bundled AppRegistrationHelper.v1.dll when a
 * version 1 build of that assembly is requested. Product names map to store paths through two
 * lookup methods, and unknown names throw NotImplementedException.
 */
using AppRegistrationHelper;
using AppRegistrationHelper.RegistrationService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IsoHelper = AppRegistrationHelper.IsolatedStorageHelper;
using RegistrationInfoV2 = AppRegistrationHelper.RegistrationService.ClientAppConfig;
using RegistrationInfoV1 = AppRegistrationHelper.RegistrationService.ClientAppConfig;

namespace WinApp.GeneralModules.Modules
{
    public static class RegistrationInfoMigration
    {
        /// <summary>
        /// Call this before anything triggers loading of the version 1 assembly; the handler only
        /// fires for assemblies the runtime cannot locate on its own.
        /// </summary>
        public static void AssemblyResolve(AppDomain appDomain)
        {
            appDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Matches any version 1.x request by a prefix on the full assembly name, and loads the
            // v1 DLL from the directory of this module's own assembly.
            if (args.Name.StartsWith("AppRegistrationHelper, Version=1"))
            {
                return Assembly.LoadFrom(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(RegistrationInfoMigration).Assembly.Location), "AppRegistrationHelper.v1.dll"));
            }
            return args.RequestingAssembly;
        }


        /// <summary>
        /// Does nothing when the version 2 store already exists, or when there is no version 1
        /// store to copy from.
        /// </summary>
        public static void MigrateV1ToV2(string productName)
        {
            if (IsoHelper.Exist(GetDataStoreName(productName)))
            {
                return;
            }

            if (!IsoHelper.Exist(GetDataStoreNameV1(productName)))
            {
                return;
            }

            RegistrationInfoV1 registrationV1 = IsoHelper.Read(GetDataStoreNameV1(productName));
            // Fields are copied one by one instead of reusing the object that was read, so the
            // written record is built from new instances of the nested DataStore and LicenseLevel
            // objects.
            RegistrationInfoV2 registrationInfoV2 = new RegistrationInfoV2();

            registrationInfoV2.DataStoreSettings = CopyDataStore(registrationV1.DataStoreSettings);
            registrationInfoV2.ExpiredDate = registrationV1.ExpiredDate;
            registrationInfoV2.LicenseLevels = CopyLicenseLevels(registrationV1.LicenseLevels);
            registrationInfoV2.LocalSerialKey = registrationV1.LocalSerialKey;
            registrationInfoV2.ServerPublicKey = registrationV1.ServerPublicKey;
            registrationInfoV2.TrialLengthDays = registrationV1.TrialLengthDays;
            registrationInfoV2.UserName = registrationV1.UserName;

            IsoHelper.Write(GetDataStoreName(productName), registrationInfoV2);
        }

        public static void DeleteV1(string productName)
        {
            // For LytecImporter, which has no version 1 path, the lookup yields null and nothing
            // is deleted; unknown product names throw before this check.
            RegistrationStorePath registrationStorePath = GetDataStoreNameV1(productName);
            if (registrationStorePath != null)
            {
                IsoHelper.Delete(registrationStorePath);
            }
        }

        private static LicenseLevel[] CopyLicenseLevels(LicenseLevel[] v1LicenseLevels)
        {
            if (v1LicenseLevels == null)
            {
                return null;
            }

            IList<LicenseLevel> copiedLiceneses = new List<LicenseLevel>(); 
            // Null entries are dropped, so the result can be shorter than the input: three levels
            // with one null yield an array of two copies. A null array stays null.
            foreach (var license in v1LicenseLevels.Where(x => x != null))
            {
                LicenseLevel copiedLicense = new LicenseLevel();
                copiedLicense.ID = license.ID;
                copiedLicense.Name = license.Name;
                copiedLicense.IsTrial = license.IsTrial;
                copiedLicense.Description = license.Description;

                copiedLiceneses.Add(copiedLicense);
            }

            return copiedLiceneses.ToArray();
        }

        /// <summary>
        /// A null store stays null; otherwise each setting is copied into a new DataStore.
        /// </summary>
        private static DataStore CopyDataStore(DataStore dataStoreV1)
        {
            if (dataStoreV1 == null)
            {
                return null;
            }

            return new DataStore
            {
                CustomerLicenseID = dataStoreV1.CustomerLicenseID,
                IsRegistered = dataStoreV1.IsRegistered,
                IsToRefreshDataStoreFromServer = dataStoreV1.IsToRefreshDataStoreFromServer,
                LicenseLevel = dataStoreV1.LicenseLevel,
                RegistrationKey = dataStoreV1.RegistrationKey,
                StartDate = dataStoreV1.StartDate,
                UniqueMachineID = dataStoreV1.UniqueMachineID
            };
        }

        /// <summary>
        /// Maps a product name to its version 2 storage path by comparing it with each known path's
        /// ProductName.
        /// </summary>
        private static RegistrationStorePath GetDataStoreName(string productName)
        {
            if (productName == RegistrationStorePath.MelriRel.ProductName)
            {
                return RegistrationStorePath.MelriRel;
            }

            if (productName == RegistrationStorePath.Dashboard.ProductName)
            {
                return RegistrationStorePath.Dashboard;
            }

            if (productName == RegistrationStorePath.FTPAutomation.ProductName)
            {
                return RegistrationStorePath.FTPAutomation;
            }

            if (productName == RegistrationStorePath.SuperBill.ProductName)
            {
                return RegistrationStorePath.SuperBill;
            }

            if (productName == RegistrationStorePath.SuperBillPracticeConfig.ProductName)
            {
                return RegistrationStorePath.SuperBillPracticeConfig;
            }

            if (productName == RegistrationStorePath.LytecImporter.ProductName)
            {
                return RegistrationStorePath.LytecImporter;
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Uses the same mapping as GetDataStoreName, except that LytecImporter has no version 1
        /// store and returns null.
        /// </summary>
        private static RegistrationStorePath GetDataStoreNameV1(string productName)
        {
            if (productName == RegistrationStorePath.MelriRel.ProductName)
            {
                return RegistrationStorePath.MelriRel;
            }

            if (productName == RegistrationStorePath.Dashboard.ProductName)
            {
                return RegistrationStorePath.Dashboard;
            }

            if (productName == RegistrationStorePath.FTPAutomation.ProductName)
            {
                return RegistrationStorePath.FTPAutomation;
            }

            if (productName == RegistrationStorePath.SuperBill.ProductName)
            {
                return RegistrationStorePath.SuperBill;
            }

            if (productName == RegistrationStorePath.SuperBillPracticeConfig.ProductName)
            {
                return RegistrationStorePath.SuperBillPracticeConfig;
            }

            if (productName == RegistrationStorePath.LytecImporter.ProductName)
            {
                return null;
            }


            throw new NotImplementedException();
        }


    }
}
