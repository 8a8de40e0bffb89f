/*
 * Bundles the data context, custom tabs, note entity and patient into one object. All four are set
 * once in the constructor and have private setters.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class HeaderFooterData
    {
        public IList<SlimCustomTab> Tabs { get; private set; }

        public IDataContextWrapper Dc { get; private set; }

        public ICreateDateEntity PatientNote { get; private set; }

        public Patient Patient { get; private set; }

        public HeaderFooterData(IDataContextWrapper dc, IList<SlimCustomTab> tabs, ICreateDateEntity patientNote, Patient patient)
        {
            this.Dc = dc;
            Dc = dc;
            Tabs = tabs;
            PatientNote = patientNote;
            Patient = patient;
        }
    }
}
