// What the data exchange (C-CDA import/export, FHIR/MeldRx, Updox) reads of the dictionaries and settings: RxNorm and CVX codes, allergy severities, MeldRx URLs, Updox accounts.
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.DataAccess.Interfaces;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Enums
{
    // The IDs of ConstantList.AllergySeverities.
    public enum AllergySeverities { Mild = 1, Moderate = 2, Severe = 3, Life_Threatening = 4 }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class Allergy
    {
        [Column] public int? TypeID { get; set; }
        [Column] public long? RxnormID { get; set; }
        // The code system of RxnormID when it is not RxNorm (e.g. "SNOMED").
        [Column] public string RxnormIDType { get; set; }
    }

    public partial class Medication
    {
        [Column] public long? RxnormID { get; set; }
    }

    public partial class Immunization
    {
        [Column] public string CVXCode { get; set; }
    }

    public partial class AllergyReaction
    {
        public ModelStateDictionary Validate(IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            if (string.IsNullOrWhiteSpace(Name)) ms.AddModelError("Name", "Reaction name is required.");
            return ms;
        }
    }

    // The MeldRx (FHIR) service: its API and token URLs, the client, and the organization the data goes to.
    public partial class FHIRSetting
    {
        [Column] public string MeldRxAPIURL { get; set; }
        [Column] public string AuthorizationURL { get; set; }
        [Column] public string ClientID { get; set; }
        [Column] public string SampleOrganization { get; set; }
    }

    public partial class Practice
    {
        [Column] public string UpdoxAccountID { get; set; }
    }

    public partial class User
    {
        [Column] public string UpdoxUserID { get; set; }
    }

    public partial class Patient
    {
        [Column] public string UpdoxPassword { get; set; }
    }
}

namespace MelriRel.DataAccess.Entities
{
    // An Updox video call: its state, and the host's user, label and join time.
    public partial class PatientTeleHealth
    {
        [Column] public string Status { get; set; }
        [Column] public string HostUserID { get; set; }
        [Column] public System.DateTime? HostJoinAt { get; set; }
        [Column] public string HostLabel { get; set; }
    }

    // A participant of an Updox video call: when joined, and how (method) and where (destination) invited.
    public partial class PatientTeleHealthParticipant
    {
        [Column] public System.DateTime? JoinAt { get; set; }
        [Column] public string InviteDestination { get; set; }
        [Column] public string InviteMethod { get; set; }
    }
}
