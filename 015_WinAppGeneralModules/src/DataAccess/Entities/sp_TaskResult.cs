/*
 * Holds one stored-procedure result row with eleven columns: task ID, creator ID and name,
 * subject, creation date, priority and status IDs, optional start and due dates, optional entity
 * ID and an assigned-to text. LINQ to SQL writes each value straight into the private field named
 * by the column's Storage. The public setters assign only when the value differs, without change
 * notifications. Nullable value-type columns map to Nullable<T>, and nullable text columns map to
 * plain strings.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    // SP Result (class)
    public class sp_TaskResult
    {
        // ------ Private Fields --------
        private int _ID;

        /// <summary>
        /// UniqueIdentifier NOT NULL, so it is a plain Guid rather than Guid?.
        /// </summary>
        private System.Guid _CreatorID;

        /// <summary>
        /// Up to 256 Unicode characters and nullable, so a null creator name is valid.
        /// </summary>
        private string _CreatorName;

        /// <summary>
        /// NOT NULL with CanBeNull = false, and at most 200 non-Unicode characters.
        /// </summary>
        private string _Subject;

        private System.DateTime _CreatedDate;

        /// <summary>
        /// Plain int, NOT NULL; no enum is attached to it in this class.
        /// </summary>
        private int _PriorityID;

        private int _StatusID;

        /// <summary>
        /// Nullable, so a task without a start date reads as null rather than DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _StartDate;

        /// <summary>
        /// Nullable like the start date.
        /// </summary>
        private System.Nullable<System.DateTime> _DueDate;

        /// <summary>
        /// Optional integer reference; null when the row has none.
        /// </summary>
        private System.Nullable<int> _EntityID;

        /// <summary>
        /// NVarChar(MAX), so the text has no fixed length limit, and it may be null.
        /// </summary>
        private string _AssignedTo;

        // ------ Constructors ---------
        public sp_TaskResult()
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
                // Writes only on change. Nothing else happens in the setter, so the check only
                // avoids a redundant assignment.
                if ((this._ID != value))
                {
                    this._ID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreatorID", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CreatorID
        {
            get
            {
                return this._CreatorID;
            }
            set
            {
                if ((this._CreatorID != value))
                {
                    this._CreatorID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreatorName", DbType = "NVarChar(256)")]
        public string CreatorName
        {
            get
            {
                return this._CreatorName;
            }
            set
            {
                if ((this._CreatorName != value))
                {
                    this._CreatorName = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Subject", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
        public string Subject
        {
            get
            {
                return this._Subject;
            }
            set
            {
                if ((this._Subject != value))
                {
                    this._Subject = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CreatedDate", DbType = "DateTime NOT NULL")]
        public System.DateTime CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                if ((this._CreatedDate != value))
                {
                    this._CreatedDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PriorityID", DbType = "Int NOT NULL")]
        public int PriorityID
        {
            get
            {
                return this._PriorityID;
            }
            set
            {
                if ((this._PriorityID != value))
                {
                    this._PriorityID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StatusID", DbType = "Int NOT NULL")]
        public int StatusID
        {
            get
            {
                return this._StatusID;
            }
            set
            {
                if ((this._StatusID != value))
                {
                    this._StatusID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StartDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                // For Nullable<DateTime> the != operator is lifted: null compared with null counts
                // as equal, so setting null over null writes nothing, while null compared with a
                // date writes.
                if ((this._StartDate != value))
                {
                    this._StartDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DueDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> DueDate
        {
            get
            {
                return this._DueDate;
            }
            set
            {
                if ((this._DueDate != value))
                {
                    this._DueDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_EntityID", DbType = "Int")]
        public System.Nullable<int> EntityID
        {
            get
            {
                return this._EntityID;
            }
            set
            {
                if ((this._EntityID != value))
                {
                    this._EntityID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AssignedTo", DbType = "NVarChar(MAX)")]
        public string AssignedTo
        {
            get
            {
                return this._AssignedTo;
            }
            set
            {
                // String != compares contents, so assigning an equal but distinct string instance
                // is skipped.
                if ((this._AssignedTo != value))
                {
                    this._AssignedTo = value;
                }
            }
        }
    }
}
