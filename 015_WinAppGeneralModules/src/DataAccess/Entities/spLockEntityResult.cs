/*
 * Holds one stored-procedure result row with the columns ID, LockedDate, LockedBy, LockMode,
 * ClientIP and ApplicationSessionID. Each ColumnAttribute names a private field as Storage, so
 * LINQ to SQL writes that field directly when it materializes a row. The public setters assign
 * only when the new value differs, and they raise no change notifications.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    // SP Result (class)
    public class spLockEntityResult
    {
        // ------ Private Fields --------
        private int _ID;

        /// <summary>
        /// DateTime NOT NULL, so it is a plain DateTime rather than a nullable one.
        /// </summary>
        private System.DateTime _LockedDate;

        /// <summary>
        /// Declared NOT NULL with CanBeNull = false, so a row is expected to carry a value of at
        /// most 50 characters.
        /// </summary>
        private string _LockedBy;

        /// <summary>
        /// Nullable Unicode column of at most 50 characters, so null is a valid value.
        /// </summary>
        private string _LockMode;

        /// <summary>
        /// Nullable, up to 50 non-Unicode characters.
        /// </summary>
        private string _ClientIP;

        /// <summary>
        /// UniqueIdentifier NOT NULL, mapped to a plain Guid.
        /// </summary>
        private System.Guid _ApplicationSessionID;

        // ------ Constructors ---------
        public spLockEntityResult()
        {
        }

        // ------ Mapped Columns ----------
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", DbType = "Int NOT NULL")]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Assigns only on change. Since nothing else happens in the setter, the check only
                // avoids a redundant assignment.
                if ((this._ID != value))
                {
                    this._ID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LockedDate", DbType = "DateTime NOT NULL")]
        public System.DateTime LockedDate
        {
            get
            {
                return this._LockedDate;
            }
            set
            {
                if ((this._LockedDate != value))
                {
                    this._LockedDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LockedBy", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
        public string LockedBy
        {
            get
            {
                return this._LockedBy;
            }
            set
            {
                if ((this._LockedBy != value))
                {
                    this._LockedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LockMode", DbType = "NVarChar(50)")]
        public string LockMode
        {
            get
            {
                return this._LockMode;
            }
            set
            {
                if ((this._LockMode != value))
                {
                    this._LockMode = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ClientIP", DbType = "VarChar(50)")]
        public string ClientIP
        {
            get
            {
                return this._ClientIP;
            }
            set
            {
                if ((this._ClientIP != value))
                {
                    this._ClientIP = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ApplicationSessionID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ApplicationSessionID
        {
            get
            {
                return this._ApplicationSessionID;
            }
            set
            {
                if ((this._ApplicationSessionID != value))
                {
                    this._ApplicationSessionID = value;
                }
            }
        }
    }
}
