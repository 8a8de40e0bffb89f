// Sex, marital status and ethnicity of a person: the IDs stored in the patient row with their names and codes.
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataAccess.Enums
{
    public class SexEntity
    {
        public static readonly SexEntity Male = new SexEntity(1, "Male");
        public static readonly SexEntity Female = new SexEntity(2, "Female");
        public static readonly SexEntity Unknown = new SexEntity(3, "Unknown");
        public static readonly IList<SexEntity> Items = new List<SexEntity> { Male, Female, Unknown }.AsReadOnly();

        private SexEntity(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public override string ToString() => Name;

        public static explicit operator int(SexEntity sex) => sex.ID;

        public static explicit operator byte(SexEntity sex) => (byte)sex.ID;

        // The sex of a stored ID; null for none or an unknown ID.
        public static explicit operator SexEntity(byte? id) => Items.FirstOrDefault(x => x.ID == id);

        // The HL7 administrative gender code: M, F, UN.
        public string Code => ID == 1 ? "M" : ID == 2 ? "F" : "UN";

        // The name of the ID, or null for none or an unknown ID.
        public static string GetName(int? id) => Items.FirstOrDefault(x => x.ID == id)?.Name;

        public static SexEntity GetByName(string name) => Items.FirstOrDefault(x => string.Equals(x.Name, name?.Trim(), System.StringComparison.OrdinalIgnoreCase));
    }

    public class MaritalStatusEntity
    {
        public static readonly MaritalStatusEntity Single = new MaritalStatusEntity(1, "Single");
        public static readonly MaritalStatusEntity Married = new MaritalStatusEntity(2, "Married");
        public static readonly MaritalStatusEntity Divorced = new MaritalStatusEntity(3, "Divorced");
        public static readonly MaritalStatusEntity Widowed = new MaritalStatusEntity(4, "Widowed");
        public static readonly MaritalStatusEntity Legally_Separated = new MaritalStatusEntity(5, "Legally Separated");
        public static readonly MaritalStatusEntity Significant_Other = new MaritalStatusEntity(6, "Significant Other");
        public static readonly MaritalStatusEntity Unknown = new MaritalStatusEntity(7, "Unknown");
        public static readonly IList<MaritalStatusEntity> Items = new List<MaritalStatusEntity> { Single, Married, Divorced, Widowed, Legally_Separated, Significant_Other, Unknown }.AsReadOnly();
        public static List<WinApp.Objects.IDName> IDNameItems => Items.Select(x => new WinApp.Objects.IDName(x.ID, x.Name)).ToList();

        private MaritalStatusEntity(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public override string ToString() => Name;

        public static explicit operator int(MaritalStatusEntity status) => status.ID;

        public static string GetName(int? id) => Items.FirstOrDefault(x => x.ID == id)?.Name;
    }

    // Ethnicity with its CDC race and ethnicity code, as C-CDA and QRDA write it.
    public class HispanicType
    {
        public static readonly HispanicType Hispanic = new HispanicType(1, "Hispanic or Latino", "2135-2");
        public static readonly HispanicType NonHispanic = new HispanicType(2, "Not Hispanic or Latino", "2186-5");
        public static readonly HispanicType Unknown = new HispanicType(3, "Unknown", null);
        public static readonly HispanicType Declined = new HispanicType(4, "Declined to specify", null);
        public static readonly IList<HispanicType> Items = new List<HispanicType> { Hispanic, NonHispanic, Unknown, Declined }.AsReadOnly();

        private HispanicType(int id, string name, string cdaCode)
        {
            ID = id;
            Name = name;
            CDACode = cdaCode;
        }

        public int ID { get; }

        public string Name { get; }

        public string CDACode { get; }

        // The display name written beside CDACode.
        public string CDAName => Name;

        // Without a CDC code the ethnicity goes out as a null flavor: "ASKU" when declined, else "UNK".
        public string GranularethnicCDACode => CDACode != null ? null : ID == 4 ? "ASKU" : "UNK";
        public string GranularethnicCDAName => CDACode != null ? null : Name;

        public override string ToString() => Name;

        // The name of the ID, or null for none or an unknown ID.
        public static string GetHispanic(int? id) => Items.FirstOrDefault(x => x.ID == id)?.Name;
    }
}
