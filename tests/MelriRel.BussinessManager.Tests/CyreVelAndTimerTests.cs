using System;
using System.Collections.Generic;
using MelriRel.BussinessManager.CyreVel;
using MelriRel.BussinessManager.WindowService;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.SchedulerJob;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    public class CyreVelAndTimerTests
    {
        [Fact]
        public void CachedTokenServesSameCredentialsAndIsDroppedWhenTheyChange()
        {
            var config = new CyreVelConfiguration { AccountID = "acc", ClientID = "client", ClientSecret = "secret", BaseUrl = "https://cyrevel.example/" };
            CachedAccessToken.Caching(new AccessToken { Token = "t1", ExpiresIn = 3600 }, config);

            Assert.Equal("t1", CachedAccessToken.GetCached(config).Token);
            Assert.Equal("https://cyrevel.example/oauth/token", config.GetUrl("/oauth/token"));

            var changed = new CyreVelConfiguration { AccountID = "acc", ClientID = "client", ClientSecret = "other" };
            Assert.Null(CachedAccessToken.GetCached(changed));
            Assert.Null(CachedAccessToken.GetCached(config));
        }

        [Fact]
        public void TimerCollectionKeepsOneTimerPerPracticeAndStopsDeletedOnes()
        {
            var list = Guid.NewGuid();
            var timers = new ServiceConnectionStringTimerCollection();

            var first = timers.GetTimer(new ServicePracticeInfo(list, "List", 1, "cs1"), 30);
            Assert.True(first.IsNew);
            Assert.Equal(30000, first.Interval);

            var again = timers.GetTimer(new ServicePracticeInfo(list, "List", 1, "cs2"), 30);
            Assert.Same(first, again);
            Assert.False(again.IsNew);
            Assert.Equal("cs2", again.PracticeConnectionString);

            timers.GetTimer(new ServicePracticeInfo(list, "List", 2, "cs3"), 30);
            timers.RemoveAndStopDeleted(new List<ServicePracticeInfo> { new ServicePracticeInfo(list, "List", 2, "cs3") });
            Assert.Equal(2, Assert.Single(timers).PracticeID);
        }
    }
}
