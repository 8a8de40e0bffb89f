// One record offered for import from a C-CDA (problem, allergy, result...): what it is, its status and date, and whether it came from this system.
using System.Collections.Generic;

namespace MelriRel.DataAccess.BizEntities
{
    public class IDDescriptionStatusDate
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public string Date { get; set; }
        public bool IsFromSystem { get; set; }
        public bool IsDelete { get; set; }
    }

    // A record with the records under it, as a lab result with its observations.
    public class IDDescriptionStatusDateAndChild : IDDescriptionStatusDate
    {
        public List<IDDescriptionStatusDate> Children { get; set; } = new List<IDDescriptionStatusDate>();
    }
}
