using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public static class AssignedPersonExtensions
    {
        /// <summary>
        ///NOTE:   If AddressCombined is set to true, AddressLine1 will include CtyState
        /// </summary>
        public static void SetAddresProperties(this AssignedPerson assignedPerson, PersOrg persOrg, bool isAddressCombined = false)
        {
            if (assignedPerson != null)
            {
                // With combined addressing, this line is replaced by the full address lines.
                assignedPerson.streetAddressLine = persOrg.AddressLine1;
                if (isAddressCombined)//Address has cited state/zip
                {
                    assignedPerson.streetAddressLine = persOrg.GetAddressLines();
                }
                assignedPerson.city = persOrg.CityName;
                assignedPerson.state = persOrg.GetStateCode();
                assignedPerson.country = "US";// US as constant
                assignedPerson.postalCode = persOrg.GetZipCode(false);
                assignedPerson.phone = persOrg.GetOfficePhone();
            }
        }
    }
}
