/*
 * Lookup editor for lab categories. Through IPatientLabResultFieldID it also carries a lab-result
 * field ID and an HL7 connection ID. Its static constructor registers the matching repository
 * item. Its items come from the LabCategories set of a data context created on each read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.UICommon;
using WinApp.Objects;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    public class LabCategoryLookUpEdit : BaseLookUpEdit, IPatientLabResultFieldID
    {
        #region Static Constructors

        static LabCategoryLookUpEdit()
        {
            RepositoryItemLabCategoryLookUpEdit.Register();
        }

        #endregion

        #region IPatientLabResultFieldID Members

        public FieldID FieldID { get; set; }

        public int HL7ConnectionID { get; set; }

        #endregion

        #region Protected Properties

        protected override List<IDName> DataSource
        {
            get
            {
                // In the designer no data context is opened, and the editor gets an empty list.
                if (DesignMode)
                    return new List<IDName>();

                // The first ToList loads every category, so the projection and the sort by name
                // both run in memory.
                return
                    L.Get<IDataContextWrapperFactory>().Create(false).LabCategories.ToList()
                        .Select(e => new IDName(e.ID, e.Name))
                        .OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption => "Category";

        #endregion
    }
}
