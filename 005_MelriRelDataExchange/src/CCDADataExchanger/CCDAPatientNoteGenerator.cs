/*
 * Builds CCDA clinical notes for one patient. It first collects the IDs of that patient's
 * undeleted records flagged as notes, then loads each record again and converts it, and finally
 * drops notes with blank content.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using BelneTor.CCDA;
using WinApp;
using WinApp.UICommon;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDAPatientNoteGenerator : CCDABase
    {
        public CCDAPatientNoteGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient)
        {
        }

        public List<ClinicalNote> GetClinicalNotes()        
        {
            var cns = new List<ClinicalNote>();
            var list = (from x in _dc.GetEntities<PatientNote>()
                where x.PatientID == _patient.ID && !x.IsDeleted && x.IsNote
                select x.ID).ToList();

            foreach (var v in list)
            {
                // Each note gets its own context from the same connection string, passed to the
                // conversion; the note itself is read through _dc.
                var dc = L.Get<IDataContextWrapperFactory>().Create(_dc.ConnectionString, false);

                var n = _dc.GetEntities<PatientNote>().FirstOrDefault(p => p.ID == v);

                cns.Add(n?.ToClinicalNote(dc));
            }


            // Notes whose content is empty or whitespace are excluded, so the result can be
            // shorter than the ID list.
            return cns.Where(x => !string.IsNullOrWhiteSpace(x.noteContent)).ToList();
        }
    }
}
