/*
 * Adapts the generic bulk exporter to patient immunizations. VXUV04Exporter builds each message.
 * The immunization manager loads each record by ID and also supplies the grouped ID sets to
 * export.
 */
using MelriRel.BussinessManager.Dictionaries;
using System;
using System.Collections.Generic;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Core
{
    public class BulkVXUV04Exporter : BaseBulkExporter<VXUV04Exporter, PatientImmunization>
    {
        public BulkVXUV04Exporter(string practiceConnectionString, IHL7JobLogger logger) : base(practiceConnectionString, logger)
        {
        }

        /// <summary>
        /// Wraps the generic manager call so that it matches the Func signature the base class
        /// expects.
        /// </summary>
        private PatientImmunization GetSingle(IDataContextWrapper dc, int id) => PatientImmunizationMgr.Instance.GetSingle<PatientImmunization>(dc, id);
        protected override Func<IDataContextWrapper, int, PatientImmunization> GetSingleFunc => GetSingle;

        protected override IList<GroupEntityIDCollection> GetGroupEntityIDs(IDataContextWrapper dc) => PatientImmunizationMgr.GetEntityIDs(dc);
    }
}
