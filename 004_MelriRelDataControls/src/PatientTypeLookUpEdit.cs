/*
 * Fills a lookup editor with patient type entries from PatientTypeList under the caption "Patient
 * Group2". Each entry is reduced to an ID and name pair, and the list is sorted by name.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.DataControls
{
    public class PatientTypeLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get {

                // OrderBy is stable, so entries with equal names keep the order GetList returned
                // them in; a new list is built on each read.
                return

                                            PatientTypeList.GetList()
                                            .Select(e => new IDName() {
                                                ID = e.ID,
                                                Name = e.Name
                                            })
                                            .OrderBy(e=>e.Name)
                                            .ToList()
                ;
            }
        }

        protected override string Caption
        {
            get { return "Patient Group2"; }
        }


    }
}
