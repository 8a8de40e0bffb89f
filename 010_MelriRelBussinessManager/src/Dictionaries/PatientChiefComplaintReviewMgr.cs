/*
 * Answers whether any chief-complaint review uses a given custom field ID by passing the query
 * straight to the review DAO with the supplied context.
 */
using WinApp;
using WinApp.DataAccess;
using WinApp.UICommon;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using WinApp.Objects;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientChiefComplaintReviewMgr
    {
        public static bool HasCustomFieldID(IGetSequenceNumber dc, int fieldID)
        {
            return PatientChiefComplaintReviewDAO.HasCustomFieldID(dc, fieldID);
        }
    }
}
