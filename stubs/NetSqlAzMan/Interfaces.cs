// Stands in for NetSqlAzMan: the interfaces and enums of NetSqlAzMan.Interfaces that callers use.
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace NetSqlAzMan.Interfaces
{
    public enum AuthorizationType : byte
    {
        Neutral = 0,
        Allow = 1,
        Deny = 2,
        AllowWithDelegation = 3
    }

    public enum ItemType : byte
    {
        Role = 0,
        Task = 1,
        Operation = 2
    }

    public enum WhereDefined : byte
    {
        LDAP = 0,
        Local = 1,
        Database = 2,
        Store = 3,
        Application = 4
    }

    public interface IAzManSid
    {
        string StringValue { get; }
    }

    public interface IAzManDBUser
    {
        string UserName { get; }
        IAzManSid CustomSid { get; }
    }

    /// <summary>
    /// NetSqlAzMan's interface also declares store management such as Stores and CreateStore. Here
    /// those exist only on the SqlAzManStorage class, so code holding an IAzManStorage cannot reach
    /// them.
    /// </summary>
    public interface IAzManStorage : IDisposable
    {
        string ConnectionString { get; }
        void OpenConnection();
        void CloseConnection();
        IAzManDBUser GetDBUser(string userName);
        IAzManDBUser GetDBUser(IAzManSid customSid);
        AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters);
        AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, WindowsIdentity windowsIdentity, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters);
        AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, IAzManDBUser dbUser, DateTime validFor, bool operationsOnly, params KeyValuePair<string, object>[] contextParameters);
        AuthorizationType CheckAccess(string storeName, string applicationName, string itemName, IAzManDBUser dbUser, DateTime validFor, bool operationsOnly, out List<KeyValuePair<string, string>> attributes, params KeyValuePair<string, object>[] contextParameters);
    }
}
