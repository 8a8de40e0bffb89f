using System.Data.Linq.Mapping;

namespace MelriRel.DataAccess.Entities
{
    // The Direct (secure messaging) address a provider or referring physician is reached at.
    public partial class Provider
    {
        [Column] public string DirectEmail { get; set; }
    }

    public partial class ReferringPhysician
    {
        [Column] public string DirectEmail { get; set; }
    }
}
