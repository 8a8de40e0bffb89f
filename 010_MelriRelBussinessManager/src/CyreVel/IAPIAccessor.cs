/*
 * Declares one asynchronous call that submits an HL7 message string and returns a charge-save
 * response.
 */
namespace MelriRel.BussinessManager.CyreVel
{
    using System.Threading.Tasks;

    using MelriRel.BussinessManager.CyreVel.Entities;

    public interface IAPIAccessor
    {
        #region Public Methods and Operators

        Task<SaveChargeAPIResponse> SaveChargeAPI(string hl7Message);

        #endregion
    }
}
