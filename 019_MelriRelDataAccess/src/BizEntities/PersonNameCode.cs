// A person picked by name and code, e.g. to filter lists and histories by patient.
namespace MelriRel.DataAccess.BizEntities
{
    public class PersonNameCode
    {
        public int? ID { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Code { get; set; }
    }
}
