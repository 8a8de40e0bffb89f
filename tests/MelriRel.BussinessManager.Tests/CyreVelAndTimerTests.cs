/*
 * Checks two CyreVel paths and the per-practice timer collection. The first fact builds a
 * database, binds the CyreVel services in a Ninject kernel behind the process-wide ServiceLocator,
 * stores encrypted credentials for a signed-in user, and sends a charge and a patient lookup
 * through APIAccessor to the server started by StandInServer. The token fact works on
 * CachedAccessToken's shared cache, and the timer fact works on one
 * ServiceConnectionStringTimerCollection. The "ServiceLocator" collection keeps this class from
 * running in parallel with others that set the same global locator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.CyreVel;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;
using MelriRel.TestSupport;
using Ninject;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.SystemWrapper.Interface.Net;
using WinApp.DataAccess.SystemWrapper.Wrapper.Net;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.BussinessManager.Tests
{
    [Collection("ServiceLocator")]
    public class CyreVelAndTimerTests
    {
        /// <summary>
        /// The class derives from WinApp.App only so that As can set UserGID, the ID the
        /// CyreVelUser row below is stored under.
        /// </summary>
        private class SignedIn : WinApp.App
        {
            public static void As(Guid user) => UserGID = user;
        }

        [Fact]
        public void CyreVelKeepsTheChargeSentAsHL7_AndGivesBackItsPatient()
        {
            using (var cyreVel = new StandInServer("cyrevel.py", "CYREVEL"))
            {
                // ConfigHelper.ConnString is global, so every later data access in this fact uses
                // the new database.
                ConfigHelper.ConnString = Create("CyreVelTest", "Membership.sql", "Practice.sql");
                var kernel = new StandardKernel();
                kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
                kernel.Bind<IHttpWebRequestWrapFactory>().To<HttpWebRequestWrapFactory>();
                kernel.Bind<ICyreVelMgr>().To<CyreVelMgr>();
                kernel.Bind<IOAuthAccessor>().To<OAuthAccessor>();
                kernel.Bind<IAPIAccessor>().To<APIAccessor>();
                ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
                SignedIn.As(Guid.NewGuid());
                var dc = new DataContextWrapper(false);
                dc.InsertOnSubmit(new CyreVelConfiguration { BaseUrl = cyreVel.Url, AccountID = CyreVelConfiguration.Encrypt("lakeside"),
                    ClientID = CyreVelConfiguration.Encrypt("melrirel"), ClientSecret = CyreVelConfiguration.Encrypt("stand-in"), IsEnabled = true });
                dc.InsertOnSubmit(new CyreVelUser { UserID = WinApp.App.UserGID, UserName = "amy" });
                dc.SubmitChanges();
                // The cast gives access to SaveChargeAPI and GetPatient on the concrete accessor;
                // .Result blocks until each call finishes.
                var api = (APIAccessor)L.Get<IAPIAccessor>();

                var charge = api.SaveChargeAPI("MSH|^~\\&|MelriRel|Lakeside|CyreVel|Lakeside|20260105||DFT^P03|1|P|2.5\rPID|1||P100||Reed^Bo||19710506|M\r"
                    + "FT1|1|||20260105|20260105|CG|||1||||||||||||||99213^Office visit\r").Result;
                var patient = api.GetPatient("P100").Result;

                Assert.True(charge.Success);
                Assert.False(string.IsNullOrEmpty(charge.TransactionId));
                Assert.True(patient.Success);
                Assert.Equal("P100", patient.ResponseMsg.Patient.MRN);
                // The two API calls leave three CyreVelRequestLog rows in the database.
                Assert.Equal(3, dc.GetEntities<CyreVelRequestLog>().Count());
            }
        }

        [Fact]
        public void CachedTokenServesSameCredentialsAndIsDroppedWhenTheyChange()
        {
            var config = new CyreVelConfiguration { AccountID = "acc", ClientID = "client", ClientSecret = "secret", BaseUrl = "https://cyrevel.example/" };
            CachedAccessToken.Caching(new AccessToken { Token = "t1", ExpiresIn = 3600 }, config);

            Assert.Equal("t1", CachedAccessToken.GetCached(config).Token);
            // GetUrl joins a BaseUrl ending in / with a path starting in / without doubling the
            // slash.
            Assert.Equal("https://cyrevel.example/oauth/token", config.GetUrl("/oauth/token"));

            var changed = new CyreVelConfiguration { AccountID = "acc", ClientID = "client", ClientSecret = "other" };
            // A configuration with a different secret gets no token.
            Assert.Null(CachedAccessToken.GetCached(changed));
            // After that miss the original configuration finds nothing either, so the miss dropped
            // the cached token instead of keeping one per configuration.
            Assert.Null(CachedAccessToken.GetCached(config));
        }

        [Fact]
        public void TimerCollectionKeepsOneTimerPerPracticeAndStopsDeletedOnes()
        {
            var list = Guid.NewGuid();
            var timers = new ServiceConnectionStringTimerCollection();

            // The interval is given in seconds and stored in milliseconds: 30 becomes 30000.
            var first = timers.GetTimer(new ServicePracticeInfo(list, "List", 1, "cs1"), 30);
            Assert.True(first.IsNew);
            Assert.Equal(30000, first.Interval);

            // Same list and practice ID returns the existing timer, marked not new, with its
            // connection string replaced by the new one.
            var again = timers.GetTimer(new ServicePracticeInfo(list, "List", 1, "cs2"), 30);
            Assert.Same(first, again);
            Assert.False(again.IsNew);
            Assert.Equal("cs2", again.PracticeConnectionString);

            timers.GetTimer(new ServicePracticeInfo(list, "List", 2, "cs3"), 30);
            // Practice 1 is missing from the list passed in, so its timer is removed and stopped,
            // leaving only practice 2.
            timers.RemoveAndStopDeleted(new List<ServicePracticeInfo> { new ServicePracticeInfo(list, "List", 2, "cs3") });
            Assert.Equal(2, Assert.Single(timers).PracticeID);
        }
    }
}
