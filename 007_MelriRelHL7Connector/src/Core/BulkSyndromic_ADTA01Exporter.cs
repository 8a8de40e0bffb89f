/*
 * Adapts the generic bulk exporter to Syndromic_ADTA01Exporter and PatientProblem records, passing
 * the connection string and job logger to the base class.
 */
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
  public class BulkSyndromic_ADTA01Exporter : BaseBulkExporter<Syndromic_ADTA01Exporter, PatientProblem>
  {
    public BulkSyndromic_ADTA01Exporter(string practiceConnectionString, BussinessManager.HL7.IHL7JobLogger logger)
      : base(practiceConnectionString, logger)
    {
    }

    PatientProblem GetSingle(IDataContextWrapper dc, int patientProblemID) => BussinessManager.Dictionaries.PatientProblemMgr.GetSingle(dc, patientProblemID);
    /// <summary>
    /// Supplies GetSingle as the delegate for loading one PatientProblem by integer ID within a
    /// data context.
    /// </summary>
    protected override  Func<IDataContextWrapper, int, PatientProblem> GetSingleFunc { get => GetSingle; }
  }
}
