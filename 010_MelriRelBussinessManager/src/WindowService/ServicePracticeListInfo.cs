/*
 * Describes one list database from the service's XML file: server, database name and connection
 * string, plus practices added to it. GetPracticeInfos reads the practice table through UDL and
 * builds one ServicePracticeInfo per row with a non-blank connection string, while IsBroken runs a
 * test query against the same table. The practice list is not serialized and comes back empty
 * after deserialization; Copy likewise leaves it and DiskUDL out. MaskUDL and ToString give a form
 * of the entry without the password.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using MelriRel.DataAccess.SchedulerJob;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess.DataTablers;
using WinApp.DataHelpers;
using WinApp.UICommon;
using MelriRel.DataAccess;


namespace MelriRel.BussinessManager.WindowService
{
    [Serializable]
    public class ServicePracticeListInfo
    {
        #region Fields

        /// <summary>
        /// A NonSerialized field skips its initializer when deserialized and would be null, so
        /// OnDeserialized below creates the list again.
        /// </summary>
        [NonSerialized]
        private List<ServicePracticeInfo> _practices = new List<ServicePracticeInfo>();

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _practices = new List<ServicePracticeInfo>();
        }

        #endregion Fields

        #region Properties

        public Guid ID { get; set; }

        public string Server { get; set; }

        public string Database { get; set; }

        public string UDL { get; set; }

        public string DiskUDL { get; set; }

        /// <summary>
        /// Treats DiskUDL as encrypted when decrypting it yields different text and as plain when
        /// it comes back unchanged; GetList uses a false value here to rewrite the file.
        /// </summary>
        public bool IsDiskUDLEncrypted => PracticeDBHelper.DecryptConnectionString(DiskUDL) != DiskUDL;

        public string MaskUDL
        {
            get
            {
                try
                {
                    // Any text the builder cannot parse makes the property return an empty string
                    // instead of throwing.
                    var builder = new SqlConnectionStringBuilder(UDL);

                    // Only a non-blank Password key is removed; user ID and all other keys stay in
                    // the result.
                    if (StringHelper.IsBlank(builder.Password) == false)
                    { builder.Remove("Password"); }

                    return builder.ConnectionString;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// A read-only wrapper over the live list, so later AddPractice and RemovePractice calls
        /// show through it.
        /// </summary>
        public ReadOnlyCollection<ServicePracticeInfo> Practices => _practices.AsReadOnly();

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Returns the entries of old whose ID is absent from current, e.g. old IDs {A, B} and
        /// current {B, C} give the A entry; an entry keeping its ID but changing server is not
        /// counted.
        /// </summary>
        public static IList<ServicePracticeListInfo> GetDeletedOld(IList<ServicePracticeListInfo> old, IList<ServicePracticeListInfo> current)
        {
            var deletedIds = old.Select(x => x.ID).Except(current.Select(p => p.ID)).ToList();
            return old.Where(x => deletedIds.Contains(x.ID)).ToList();
        }

        public IReadOnlyList<ServicePracticeInfo> GetPracticeInfos(IBelneTorLogger logger)
        {

            try
            {
                var result = new List<ServicePracticeInfo>();

                // Expects a non-null logger; a failure reading the table returns an empty list,
                // and a failure on one row logs it and skips that row.
                var practices = PracticeDBInfoMgr.GetPracticeDBInfos(UDL, false);

                foreach (var item in practices)
                {
                    try
                    {
                        if (!StringHelper.IsBlank(item.UDLWithSecurityInfo))
                        {
                            result.Add(new ServicePracticeInfo(ID, Database, item.ID, item.UDLWithSecurityInfo));
                        }
                    }

                    catch (Exception exc)
                    {
                        logger.Debug(exc);
                    }
                }


                return result;
            }
            catch (Exception e)
            {
                logger.Debug(e);
                return new List<ServicePracticeInfo>();
            }



        }

        public void AddPractice(ServicePracticeInfo practice)
        {
            if (practice == null)
            {
                throw new ArgumentNullException(nameof(practice));
            }

            _practices.Add(practice);
        }

        public void RemovePractice(ServicePracticeInfo practice)
        {
            if (practice == null)
            {
                throw new ArgumentNullException(nameof(practice));
            }

            _practices.Remove(practice);
        }

        /// <summary>
        /// Server and database names are compared ignoring case; ID and UDL play no part.
        /// </summary>
        public bool IsSameDatabase(ServicePracticeListInfo other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            return string.Compare(Server, other.Server, true) == 0
                    && string.Compare(Database, other.Database, true) == 0;
        }

        public virtual bool IsBroken(IBelneTorLogger logger)
        {
            try
            {
               var testQuery = "SELECT 1 FROM dbo." + DataTableHelper.GetTabelNameWithouSchema<PracticeDBInfo>();
               // Broken means the test query on the practice table did not succeed through UDL, or
               // any exception was thrown, which is logged with the database name.
               return !L.Get<IDbConnectionExtFactory>().CreateDbConnectionExt(UDL).TestConnection(true, testQuery, 15);
            }
            catch (Exception e)
            {
                logger?.Debug(e, Database);
                return true;
            }
        }


        /// <summary>
        /// The copy has no practices and no DiskUDL.
        /// </summary>
        public ServicePracticeListInfo Copy()
        {
            return new ServicePracticeListInfo
            {
                ID = ID,
                Database = Database,
                Server = Server,
                UDL = UDL
            };
        }

        /// <summary>
        /// Uses MaskUDL rather than UDL so the password does not reach the text.
        /// </summary>
        public override string ToString()
        {
            var builder = new ToStringBuilder<ServicePracticeListInfo>(this, true);
            builder.Append(x => x.ID);
            builder.Append(x => x.Server);
            builder.Append(x => x.Database);
            builder.Append(x => x.MaskUDL);
            return builder.ToString();
        }

        #endregion Public Methods




    }
}
