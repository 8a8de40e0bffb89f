/*
 * Carries the options that BackUpDatabase in DBHelper turns into one BACKUP DATABASE statement:
 * target disks, backup set name and description, expiry, handling of existing or new media,
 * checksum, error handling, compression and verification afterwards.
 */
using System;
using System.Collections.Generic;

namespace WinApp.DataAccess
{
    public class DBBackUpParameter
    {
        /// <summary>
        /// Each entry becomes one DISK = N'...' target. The list must not be null, because
        /// BackUpDatabase calls ToArray on it.
        /// </summary>
        public List<string> listDisks { get; set; }
        public string backupSetName { get; set; }
        public bool isCopyOnly { get; set; }
        /// <summary>
        /// A value of 1 adds DIFFERENTIAL; any other value gives a full backup.
        /// </summary>
        public int backUpType { get; set; }
        public string backupSetDescription { get; set; }
        public bool backupExpireAfter { get; set; }
        /// <summary>
        /// Read only when backupExpireAfter is true and the text is not "0". It must then hold an
        /// integer, because int.Parse throws on anything else.
        /// </summary>
        public string backupExpireAfterDays { get; set; }
        public DateTime backupExpireOn { get; set; }
        public bool backupToExistingMedia { get; set; }
        public bool backupExistingAppend { get; set; }
        public bool backupExistingOverwrite { get; set; }
        public bool checkBackupExpiration { get; set; }
        public string backupExistingMediaName { get; set; }
        public bool backupToNewMedia { get; set; }
        public string newMediaName { get; set; }
        public string newMediaDesciption { get; set; }
        public bool performCheckSumBeforeWriting { get; set; }
        public bool continueOnError { get; set; }
        /// <summary>
        /// A value of 2 adds NO_COMPRESSION and 1 adds COMPRESSION; any other value adds neither,
        /// so the server's default applies.
        /// </summary>
        public int backupCompression { get; set; }
        public bool verifyAfterFinished { get; set; }

    }
}
