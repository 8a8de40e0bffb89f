/*
 * Exercises Updox direct messaging and MeldRx document import against local HTTP servers that
 * StandInServer starts for each test, with their settings saved in one shared practice database.
 * The Lazy field creates that database once. Context seeds a practice and a user only when none
 * exist, so either test may run first. Context also resets ConfigHelper.ConnString, the global
 * service locator and UserGID, so it must run before the helper or the action classes are created.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using BelneTor.CCDA;
using CommonServiceLocator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataExchange.FHIRExchanger;
using MelriRel.DataExchange.UpdoxDataExchanger;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using MelriRel.TestSupport;
using Ninject;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.MessageManagement;
using WinApp.UICommon;
using WinApp.Web;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataExchange.Tests
{
    // Updox and MeldRx calls against their stand-ins (stubs/Updox, stubs/MeldRx), with the settings in a practice
    // database on the SQL Server stand-in.
    [Collection("ServiceLocator")]
    public class UpdoxMeldRxTests
    {
        /// <summary>
        /// Lazy, so the database is built the first time a test asks for it and then shared by
        /// every test in the class.
        /// </summary>
        static readonly Lazy<string> Practice = new Lazy<string>(() => Create("UpdoxMeldRxTest", "Membership.sql", "Practice.sql"));

        private class SignedIn : WinApp.App
        {
            /// <summary>
            /// UserGID is static, inherited from WinApp.App, which lets As set it without an
            /// instance.
            /// </summary>
            public static void As(Guid user) => UserGID = user;
        }

        // The practice and a signed-in user, with the services the program binds.
        static DataContextWrapper Context()
        {
            ConfigHelper.ConnString = Practice.Value;
            // The data-exchange module supplies the program's own bindings; the three lines below
            // add data access and HTTP.
            var kernel = new StandardKernel(new MelriRelDataExchangeNinjectModule());
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<IHttpWebRequestWrapFactory>().To<HttpWebRequestWrapFactory>();
            kernel.Bind<IHttpHelper>().To<HttpHelper>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            var dc = new DataContextWrapper(new MelriRelDataContext(Practice.Value, false));
            // Seed only on the first call: the database is shared, so otherwise the second test
            // would add a second practice and user.
            if (!dc.Practices.Any())
            {
                var user = new User { UserID = Guid.NewGuid(), UpdoxUserID = "amy", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
                dc.InsertOnSubmit(user);
                dc.InsertOnSubmit(new Practice { Name = "Lakeside Clinic", TaxID = "12-3456789", UpdoxAccountID = "lakeside", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                    PersOrg = new PersOrg { Name = "Lakeside Clinic", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } });
                dc.SubmitChanges();
            }
            // The first user is the one seeded above, since nothing else in this class inserts
            // users.
            SignedIn.As(dc.Users.First().UserID);
            return dc;
        }

        [Fact]
        public void UpdoxDirectMessageSentToAProviderIsFetchedByTheAccount_AndAWrongPasswordIsRefused()
        {
            using (var updox = new StandInServer("updox.py", "UPDOX"))
            {
                var dc = Context();
                var setting = new UpdoxSetting { ApplicationID = "melrirel", ApplicationPassword = "stand-in", UpdoxUrl = updox.Url };
                var provider = new Provider { DirectEmail = "drlee@lakeside.direct.example", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now,
                    PersOrg = new PersOrg { FirstName = "Li", LastName = "Lee", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
                dc.InsertOnSubmit(setting);
                dc.InsertOnSubmit(provider);
                dc.SubmitChanges();
                // Resolved after Context, so it comes from the kernel that Context just installed.
                var helper = L.Get<IUpdoxExchangeHelper>();

                // The returned message ID is nullable and must equal the ID of the message fetched
                // back.
                long? sent = helper.SendUpdoxMessage(new[] { new Recipient(RecipientType.ProviderDirect, provider.ID, Guid.Empty, "Li Lee") },
                    new Message { Subject = "Referral", ContentText = "Please see Ann Smith." });
                // Single() requires the account to hold exactly one message, the one just sent.
                var fetched = helper.UserFetchMessage(null).Single();

                Assert.Equal(sent, fetched.UpdoxMessageID);
                Assert.Equal(new[] { "Referral", "Please see Ann Smith.", "drlee@lakeside.direct.example" }, new[] { fetched.Subject, fetched.Content, fetched.To });
                // Saving the wrong password makes the next call authenticate with it.
                setting.ApplicationPassword = "wrong";
                dc.SubmitChanges();
                // Built on the same context, so it reads the setting just changed.
                var refused = new UpdoxMessageAction(dc).DirectMessageSend(new DirectMessageSendRequest { to = new[] { provider.DirectEmail }, subject = "Again" });
                Assert.False(refused.successful);
                // Both the flag and the response code are checked, so a failure reported only one
                // way still fails the test.
                Assert.NotEqual(UpdoxResponse.RESPONSECODE_OK, refused.responseCode);
            }
        }

        [Fact]
        public void MeldRxValidatesAndImportsACCDA_WhoseJobEndsWithThePatientListed()
        {
            using (var meldRx = new StandInServer("meldrx.py", "MELDRX"))
            {
                var dc = Context();
                // Authorization goes to the server root and the API to /api on the same server;
                // the secret is stored in the form FHIRSetting.Encrypt produces.
                dc.InsertOnSubmit(new FHIRSetting { AuthorizationURL = meldRx.Url, MeldRxAPIURL = meldRx.Url + "/api", ClientID = "melrirel",
                    ClientSecret = FHIRSetting.Encrypt("stand-in"), SampleOrganization = "melrirel-sample" });
                dc.SubmitChanges();
                // A unique temp name keeps repeated runs from reusing a file; the .txt companion
                // shares the same stem.
                var ccda = Path.Combine(Path.GetTempPath(), "meldrx-" + Guid.NewGuid().ToString("N") + ".xml");
                // A CCDA carrying only the patient's MRN and name is enough for validation, import
                // and the patient count.
                File.WriteAllText(ccda, new CCDA { patientRoleObj = new PatientRole { mrn = "P77", patientFirstName = "Bo", patientFamilyName = "Reed" } }.GenerateCCDA());
                var notCCDA = Path.ChangeExtension(ccda, ".txt");
                File.WriteAllText(notCCDA, "not a document");
                var meldRxAction = new MeldRxAction(dc);

                Assert.Equal("valid", meldRxAction.Validate(ccda));
                // For a file that is not XML, Validate returns a message instead of throwing.
                Assert.StartsWith("The file is not XML", meldRxAction.Validate(notCCDA));
                var job = meldRxAction.Import(ccda);
                var status = meldRxAction.GetImportStatus(job.ID);
                // Polls up to 50 times, sleeping 100 ms after each check (about five seconds), and
                // stops early once the job reports Completed.
                for (int i = 0; i < 50 && status.Status != "Completed"; i++, Thread.Sleep(100))
                    status = meldRxAction.GetImportStatus(job.ID);

                Assert.Equal("Completed", status.Status);
                Assert.True(status.Results.Single().Success);
                // The imported patient is the only one listed.
                Assert.Equal(1, meldRxAction.GetPatients().Total);
            }
        }
    }
}
