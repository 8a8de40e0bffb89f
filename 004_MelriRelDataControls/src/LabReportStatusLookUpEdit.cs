/*
 * Lookup editor for lab report statuses that also carries a FieldID and HL7 connection ID, letting
 * lab-result code handle it like the other result editors.
 */
using WinApp.Editors.Controls;
using WinApp.Objects;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    public class LabReportStatusLookUpEdit : BaseLookUpEdit, IPatientLabResultFieldID
    {
        public override string EditorTypeName => RepositoryItemLabReportStatusLookUpEdit.EditorName;
        public new RepositoryItemLabReportStatusLookUpEdit Properties { get { return base.Properties as RepositoryItemLabReportStatusLookUpEdit; } }
        /// <summary>
        /// Builds a fresh list from LabReportStatusEntity.IDNames on every read.
        /// </summary>
        protected override List<IDName> DataSource { get { return LabReportStatusEntity.IDNames.ToList(); } }
        protected override string Caption => "Report Status";
        public FieldID FieldID { get; set; }
        public int HL7ConnectionID { get; set; }
        /// <summary>
        /// Registers the repository item so that EditorTypeName, which returns its EditorName,
        /// resolves.
        /// </summary>
        static LabReportStatusLookUpEdit()
        {
            RepositoryItemLabReportStatusLookUpEdit.Register();
        }
    }
}
