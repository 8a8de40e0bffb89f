/*
 * Reads and changes the settings of the configured ASP.NET membership and profile providers at run
 * time by reflecting on their non-public fields. Every helper except
 * IsHashAlgorithmFromMembershipConfig finds fields through a lookup that may return null, and each
 * write is skipped when the field is absent. The connection-string setter writes both the
 * plain-string and the settings-entry fields on both providers, then enables password reset on the
 * membership provider.
 */
using System.Configuration;
using System.Reflection;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.Security;

namespace WinApp
{
    public static class AspNetDBHelper
    {
        public static bool IsHashAlgorithmEqualSHA256()
        {
            FieldInfo hashAlgorithm = GetMembershipProviderField("s_HashAlgorithm");

            // The static object.Equals gives false both when the field is missing and when its
            // value is anything other than the string "SHA256".
            return Equals(hashAlgorithm?.GetValue(Membership.Provider), "SHA256");
        }

        public static void SetHashAlgorithmToSHA256()
        {
            FieldInfo hashAlgorithm = GetMembershipProviderField("s_HashAlgorithm");

            hashAlgorithm?.SetValue(Membership.Provider, "SHA256");
        }

        public static void SetHashAlgorithmToSHA1()
        {
            FieldInfo hashAlgorithm = GetMembershipProviderField("s_HashAlgorithm");

            hashAlgorithm?.SetValue(Membership.Provider, "SHA1");
        }

        public static void SetMembershipProviderConnectionString(string connectionString)
        {
            FieldInfo connStringField = GetMembershipProviderField("_sqlConnectionString");

            connStringField?.SetValue(Membership.Provider, connectionString);
            // Mono's providers keep the settings entry of the connection string instead.
            GetMembershipProviderField("connectionString")?.SetValue(Membership.Provider, new ConnectionStringSettings(Membership.Provider.Name, connectionString, "System.Data.SqlClient"));

            // The profile provider is looked up separately, because GetMembershipProviderField
            // only inspects Membership.Provider.
            FieldInfo profileConnStringField = ProfileManager.Provider.GetType().GetField("_sqlConnectionString", BindingFlags.Instance | BindingFlags.NonPublic);

            profileConnStringField?.SetValue(ProfileManager.Provider, connectionString);
            ProfileManager.Provider.GetType().GetField("connectionString", BindingFlags.Instance | BindingFlags.NonPublic)?.SetValue(ProfileManager.Provider, new ConnectionStringSettings(ProfileManager.Provider.Name, connectionString, "System.Data.SqlClient"));

            // Each connection-string change also switches password reset on for the membership
            // provider.
            ChangePasswordResetField();
        }

        public static MembershipPasswordCompatibilityMode GetMembershipPasswordCompatibilityMode()
        {
            FieldInfo passwordModeField = GetMembershipProviderField("_LegacyPasswordCompatibilityMode");

            object value = passwordModeField?.GetValue(Membership.Provider);

            // When the field is absent, the result falls back to Framework20.
            return value != null ? (MembershipPasswordCompatibilityMode)value : MembershipPasswordCompatibilityMode.Framework20;
        }

        public static bool IsHashAlgorithmFromMembershipConfig()
        {
            // Reads a non-public static property of Membership and unboxes it to bool.
            return (bool)typeof(Membership)
                .GetProperty("IsHashAlgorithmFromMembershipConfig",
                    BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null, null);
        }

        private static void ChangePasswordResetField()
        {
            FieldInfo passwordResetField = GetMembershipProviderField("_EnablePasswordReset");

            passwordResetField?.SetValue(Membership.Provider, true);
        }

        private static FieldInfo GetMembershipProviderField(string field)
        {
            // The lookup covers non-public instance fields on the provider's runtime type; private
            // fields declared on a base class are not returned.
            return Membership.Provider.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
