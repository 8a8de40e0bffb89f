using System;
using System.Web.Security;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace WinApp.Tests
{
    // ASP.NET Membership (Mono's SqlMembershipProvider) on a fresh database holding 019's Schema/Membership.sql,
    // on the SQL Server stand-in (stubs/SqlServer), which .ci/run starts.
    public class MembershipTests
    {
        // Once per run: a fresh database with the schema, and Membership configured on it.
        static readonly Lazy<bool> Ready = new Lazy<bool>(() =>
        {
            // The program's App.config holds these settings; xunit's AppDomain has no entry assembly, so Mono's web
            // configuration reads machine.config only: set the same settings in code before Membership starts.
            ConfigureMembership(Create("MembershipTest", "Membership.sql"));
            return true;
        });

        [Fact]
        public void Membership_CreatesValidatesChangesAndDeletesAUser()
        {
            Assert.True(Ready.Value);
            MembershipCreateStatus status;
            MembershipUser user = Membership.CreateUser("Dr. Smith", "first-pass", "smith@example.org", null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.Success, status);
            Membership.CreateUser("dr. smith", "other-pass", null, null, null, true, out status);
            Assert.Equal(MembershipCreateStatus.DuplicateUserName, status);

            user.Comment = "night shift";
            Membership.UpdateUser(user);
            MembershipUser byKey = Membership.GetUser(user.ProviderUserKey);
            Assert.Equal(new[] { "Dr. Smith", "night shift" }, new[] { byKey.UserName, byKey.Comment });
            Assert.Equal("Dr. Smith", Membership.GetAllUsers()["Dr. Smith"].UserName);

            Assert.True(Membership.ValidateUser("Dr. Smith", "first-pass"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "wrong-pass"));
            Assert.True(user.ChangePassword("first-pass", "second-pass"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "first-pass"));
            Assert.True(Membership.ValidateUser("Dr. Smith", "second-pass"));

            Assert.True(Membership.DeleteUser("Dr. Smith", true));
            Assert.Null(Membership.GetUser("Dr. Smith"));
            Assert.False(Membership.ValidateUser("Dr. Smith", "second-pass"));
        }

        [Fact]
        public void Membership_LocksOutAfterFiveWrongPasswordsUntilUnlocked()
        {
            Assert.True(Ready.Value);
            MembershipCreateStatus status;
            MembershipUser user = Membership.CreateUser("Nurse Jones", "right-pass", null, null, null, true, out status);
            for (int i = 0; i < 5; i++)
                Assert.False(Membership.ValidateUser("Nurse Jones", "wrong-pass"));
            Assert.True(Membership.GetUser("Nurse Jones").IsLockedOut);
            Assert.False(Membership.ValidateUser("Nurse Jones", "right-pass"));

            Assert.True(user.UnlockUser());
            Assert.True(Membership.ValidateUser("Nurse Jones", "right-pass"));
        }
    }
}
