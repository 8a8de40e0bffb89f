/*
 * Supplies XPO sessions to an instant feedback source: each session request builds and connects a
 * new session on ConfigHelper.ConnString, and each dismissal disposes the session stored in the
 * request's tag. For a patient source, the session runs on a thread-safe data layer over a
 * BelneTorProvider. Its metadata dictionary is prepared on a background task started by the
 * constructor and awaited before each patient session. BelneTorProvider rewrites two shapes of
 * COUNT(*) query on PatientList and passes every other select to the standard SQL Server
 * formatting.
 */
namespace MelriRel.DataControls
{
    using DevExpress.Xpo;
    using DevExpress.Xpo.DB;
    using DevExpress.Xpo.Metadata;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Threading.Tasks;
    using WinApp.DataAccess.Connection;

    /// <summary>
    /// An instant feedback source whose sessions, when the patient flag is set, go through
    /// BelneTorProvider so patient-list counts use cheaper SQL.
    /// </summary>
    public class XPOSource : XPInstantFeedbackSource
    {
        private readonly bool _isPatient;
        /// <summary>
        /// Null unless the source was built as a patient source; only the patient branch waits on
        /// it.
        /// </summary>
        private Task _task;
        /// <summary>
        /// Holds the most recently resolved session and is reassigned on every resolve.
        /// </summary>
        public Session CurrentSession { get; private set; }
        private XPDictionary _patientDictionary = new ReflectionDictionary();

        private XPOSource()
        {
            ResolveSession += XPOSource_ResolveSession;
            DismissSession += XPOSource_DismissSession;
        }

        public XPOSource(Type objectType)
            : this()
        {
            ObjectType = objectType;
        }

        public XPOSource(Type objectType, bool isPatient)
            : this(objectType)
        {
            _isPatient = isPatient;

            if (isPatient)
            {
                // Building the schema for the object type in the background lets construction
                // return at once; ResolveSession blocks until it finishes.
                _task = Task.Run(() =>
                {
                    _patientDictionary.GetDataStoreSchema(objectType);
                }); 
            }
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ResolveSession -= XPOSource_ResolveSession;
                DismissSession -= XPOSource_DismissSession;
                _patientDictionary = null;
                _task?.Dispose();
                _task = null;
            }
            base.Dispose(disposing);
        }

        private void XPOSource_ResolveSession(object sender, ResolveSessionEventArgs e)
        {
            try
            {
                if (_isPatient)
                {
                    // If schema building failed, Wait throws and the catch below hands out the
                    // in-memory session.
                    _task.Wait();
                    IDisposable[] objectsToDisposeOnDisconnect;
                    // The SqlConnection created for the provider is passed as an object to dispose
                    // on disconnect, so it is released along with the session.
                    CurrentSession = new Session(
                        new ThreadSafeDataLayer
                        (
                            _patientDictionary,
                            BelneTorProvider.CreateMyProviderFromString(ConfigHelper.ConnString, AutoCreateOption.None, out objectsToDisposeOnDisconnect)
                        ),
                        objectsToDisposeOnDisconnect
                    );
                }
                else
                {
                    CurrentSession = new Session()
                    {
                        ConnectionString = ConfigHelper.ConnString
                    };
                }

                CurrentSession.Connect();
                e.Session = CurrentSession;
                // Storing the session as the tag lets XPOSource_DismissSession dispose it later.
                e.Tag = CurrentSession;
            }
            catch
            {
                // Any failure yields an empty in-memory session, so the bound view still gets a
                // session; the null tag leaves dismissal nothing to dispose.
                e.Session = new Session(new SimpleDataLayer(new InMemoryDataStore()));
                e.Tag = null;
            }
        }

        private void XPOSource_DismissSession(object sender, ResolveSessionEventArgs e)
        {
            IDisposable disposable = e.Tag as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }

    public class BelneTorProvider : MSSqlConnectionProvider
    {
        private BelneTorProvider(IDbConnection connection, AutoCreateOption autoCreateOption)
            : base(connection, autoCreateOption)
        {

        }

        public static IDataStore CreateMyProviderFromString(string connectionString, AutoCreateOption autoCreateOption,out IDisposable[] objectsToDisposeOnDisconnect)
        {
            IDbConnection connection = new SqlConnection(connectionString);
            objectsToDisposeOnDisconnect = new IDisposable[] { connection };
            return CreateMyProviderFromConnection(connection, autoCreateOption);
        }

        static IDataStore CreateMyProviderFromConnection(IDbConnection connection, AutoCreateOption autoCreateOption)
        {
            return new BelneTorProvider(connection, autoCreateOption);
        }

        public override string FormatSelect(string selectedPropertiesSql, string fromSql, string whereSql, string orderBySql, string groupBySql, string havingSql, int skipSelectedRecords, int topSelectedRecords)
        {
            // A query is rewritten only if it is an ungrouped COUNT(*) with top 1 over a source
            // containing PATIENTLIST, both matched case-insensitively.
            if (selectedPropertiesSql.ToUpper() == "COUNT(*)"
                && fromSql.ToUpper().Contains("PATIENTLIST")
                && topSelectedRecords == 1
                && groupBySql == null
                && havingSql == null
                )
            {
                string result;
                if (whereSql == null)
                {
                    // With no filter, the count is the number of Dic_Patient rows not marked
                    // deleted.
                    result = @"SELECT Count(1) RowCnt FROM   Dic_Patient WHERE  IsDeleted = 0";
                }
                else if (whereSql == @"(N0.""Inactive"" = 0)")
                {
                    // For the active-only filter, the count of non-deleted patients is summed with
                    // minus the count of inactive person records joined to non-deleted patients;
                    // 100 patients with 7 inactive give 100 + (-7) = 93.
                    result = $@" SELECT SUM(RowCnt) as cnt FROM (SELECT Count(1) RowCnt
                            FROM   Dic_Patient
                            WHERE  IsDeleted = 0
                            UNION ALL
                            SELECT 0 - Count(1)        
                            FROM   Com_PersOrg a left join Dic_Patient b on a.ID=b.PersOrgID 
                            WHERE  Inactive = 1
								   and b.IsDeleted=0
                            ) t ";

                }
                else
                {
                    // Any other filter falls back to the standard SQL text.
                    result = base.FormatSelect(selectedPropertiesSql, fromSql, whereSql, orderBySql, groupBySql, havingSql, skipSelectedRecords, topSelectedRecords);
                }
                return result;
            }
            else
            {
                return base.FormatSelect(selectedPropertiesSql, fromSql, whereSql, orderBySql, groupBySql, havingSql, skipSelectedRecords, topSelectedRecords);
            }

        }
    }
}
