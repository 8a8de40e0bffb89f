// Checks social security numbers against the patients on file.
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Accessor.Common
{
    public static class SSNDAO
    {
        // True when a patient not deleted has the same number; dashes and spaces are ignored, a blank number never exists.
        public static bool IsSSNExists(string ssn)
        {
            string digits = (ssn ?? string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty);
            if (digits.Length == 0)
            {
                return false;
            }
            using (var dc = new DataContextWrapper(false))
            {
                return dc.GetEntities<Patient>().Any(p => !p.IsDeleted && p.SSN.Replace("-", string.Empty).Replace(" ", string.Empty) == digits);
            }
        }
    }
}
