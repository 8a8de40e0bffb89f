/*
 * Finds the connection string for the practice list database, stored as the first line of a text
 * file. The app data copy is read first, and if it is missing a default file is copied there.
 * Whatever is read is rewritten encrypted in the file and handed back decrypted, so callers always
 * get plain text. Encryption and decryption tell the two forms apart by trial: a value that
 * AES-decrypts counts as encrypted, and one that SqlConnectionStringBuilder accepts counts as
 * plain.
 */
using System;
using System.IO;
using System.Linq;

using System.Data.SqlClient;
using WinApp.DataHelpers;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.Interfaces;
using WinApp.Properties;
using Ninject;
using Ninject.Parameters;

namespace WinApp.DataAccess
{
    public static class PracticeDBHelper
    {
        public const string PracticeDBListConnFile = "PracticeDBConnection.txt";

        private static string _practiceDBConnectionPath;

        /// <summary>
        /// Resolved on first read and cached; setting null or empty makes the next read resolve the
        /// app data path again.
        /// </summary>
        public static string PracticeDBConnectionPath
        {
            get
            {
                if (string.IsNullOrEmpty(_practiceDBConnectionPath))
                {
                    _practiceDBConnectionPath = App.GetFileInAppdata(PracticeDBListConnFile);
                }
                return _practiceDBConnectionPath;
            }
            set { _practiceDBConnectionPath = value; }
        }

        /// <summary>
        /// Compares ignoring case and returns true when they differ; two nulls count as equal.
        /// </summary>
        public static bool IsConnectionStringChanged(string connectionString1, string connectionString2)
        {
            return string.Compare(connectionString1, connectionString2, true) != 0;
        }

        /// <summary>
        /// The app data copy wins; only when it is absent is the default file copied over it
        /// (overwrite true) and then encrypted, so the default file itself is never rewritten.
        /// </summary>
        public static string GetPracticeListConnectionString()
        {
            string connectionPath = PracticeDBConnectionPath;
            try
            {
                if (File.Exists(connectionPath))
                {
                    return EncryptThenDecrypt(connectionPath);
                }

                string defaultPath = App.GetFileOrDirFullPath(PracticeDBListConnFile);
                if (File.Exists(defaultPath))
                {
                    File.Copy(defaultPath, connectionPath, true);
                    return EncryptThenDecrypt(connectionPath);
                }
            }
            catch (IOException)
            {
                return null;
            }
            return null;
        }

        private static string EncryptThenDecrypt(string filePath)
        {
            string[] lines = File.ReadAllLines(filePath);
            // An empty file gives null here, which passes through encryption unchanged, so nothing
            // is written and null is returned.
            string connectionString = lines?.FirstOrDefault()?.Trim();
            string encrypted = EncryptConnectionString(connectionString);
            // The file is rewritten only when the line was plain text, and the rewrite keeps just
            // the encrypted first line.
            if (encrypted != connectionString)
            {
                FileHelper.WriteAllText(filePath, encrypted);
            }
            return DecryptConnectionString(encrypted);
        }

        public static DbConnectionExt GetDbConnection()
        {
            return new DbConnectionExt(GetPracticeListConnectionString());
        }

        /// <summary>
        /// If decryption fails, the value comes back unchanged whether or not it parses, so plain
        /// connection strings pass through.
        /// </summary>
        public static string DecryptConnectionString(string value)
        {
            if (value.IsBlank())
                return value;

            try
            {
                return Encryptor.DecryptAES(value, "<connection-string-key>");
            }
            catch
            {
                try
                {
                    new SqlConnectionStringBuilder(value);
                    return value;
                }
                catch
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// A value that decrypts is already encrypted and is returned as is; otherwise one that
        /// parses as a connection string is encrypted, and anything else is returned unchanged.
        /// </summary>
        public static string EncryptConnectionString(string connectionString)
        {
            if (connectionString.IsBlank())
                return connectionString;

            try
            {
                Encryptor.DecryptAES(connectionString, "<connection-string-key>");
                return connectionString;
            }
            catch
            {
                try
                {
                    new SqlConnectionStringBuilder(connectionString);
                    return Encryptor.EncryptAES(connectionString, "<connection-string-key>");
                }
                catch
                {
                    return connectionString;
                }
            }
        }
    }
}
