/*
 * LINQ to SQL context for the program's database, built from a connection string or an open
 * connection, optionally with a mapping source. Its mapped method calls the stored procedure
 * dbo.spGetSequenceNumber, whose result rows carry one nullable number each.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;

namespace WinApp.Entities
{
    public partial class WinAppDataContext : DataContext
    {
        public WinAppDataContext(string connection)
            : base(connection)
        {
        }

        public WinAppDataContext(IDbConnection connection)
            : base(connection)
        {
        }

        public WinAppDataContext(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public WinAppDataContext(IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        // Reserves step numbers of the named sequence and returns the first of them.
        [Function(Name = "dbo.spGetSequenceNumber")]
        public ISingleResult<spGetSequenceNumberResult> spGetSequenceNumber([Parameter(Name = "Type", DbType = "VarChar(50)")] string type, [Parameter(Name = "Step", DbType = "Int")] int? step)
        {
            // ExecuteMethodCall reads the Function and Parameter attributes from this method's
            // MethodInfo, so the arguments must be passed in the order the parameters are
            // declared.
            IExecuteResult result = ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), type, step);
            // Callers read SequenceNumber from the result row, and it can be null.
            return (ISingleResult<spGetSequenceNumberResult>)result.ReturnValue;
        }
    }

    public partial class spGetSequenceNumberResult
    {
        /// <summary>
        /// Storage names the private field, so LINQ to SQL writes _SequenceNumber directly when it
        /// builds result rows instead of going through the setter.
        /// </summary>
        [Column(Storage = "_SequenceNumber", DbType = "Int")]
        public int? SequenceNumber
        {
            get { return _SequenceNumber; }
            set { _SequenceNumber = value; }
        }

        private int? _SequenceNumber;
    }
}
