/*
 * Custom-field executor for fields on a custom tab attached to a patient order. It passes
 * FieldGroupID.OrderCustomField to the base so these fields are grouped as order custom fields,
 * and keeps the order they belong to.
 */
using Doddle.Linq;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using System.Diagnostics.CodeAnalysis;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    /// <summary>
    /// 此类为OrderCustom自定义字段
    /// </summary>
    public class OrderCustomFieldCommandExecutor : CustomFieldCommandExecutor
    {
        /// <summary>
        /// Set once in the constructor and exposed through PatientOrder; it is not checked for
        /// null.
        /// </summary>
        private readonly PatientOrder _patientOrder;

        /// <summary>
        /// Initializes a new instance of the OrderCustomFieldCommandExecutor class.
        /// </summary>
        public OrderCustomFieldCommandExecutor(IDataContextWrapper dc, int patientID, PatientOrder patientOrder, SlimCustomTabField customTabField)
            : base(dc, patientID, customTabField, FieldGroupID.OrderCustomField)
		{
            _patientOrder = patientOrder;
		}

        public PatientOrder PatientOrder
        {
            get { return _patientOrder; }
        }
    }
}
