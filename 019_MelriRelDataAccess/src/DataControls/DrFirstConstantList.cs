/*
 * Supplies the fixed pick lists of the e-prescribing screens: user kinds as IDName pairs numbered
 * 1 to 3, and the five DEA schedules as MedicationScheduleList pairs whose ID is the Roman numeral
 * itself. Both properties build a new list on every read.
 */
using System.Collections.Generic;
using WinApp.Objects;

namespace MelriRel.DataAccess.DrFirstTool
{
    // Fixed lists of the DrFirst (Rcopia) e-prescribing screens.
    public static class DrFirstConstantList
    {
        // Rcopia user kinds: prescriber, mid-level prescriber, staff.
        public static List<IDName> UserTypeList => new List<IDName> { new IDName(1, "Provider"), new IDName(2, "Mid-level Provider"), new IDName(3, "Staff") };

        // The DEA controlled-substance schedules.
        public static List<MedicationScheduleList> MedicationSchedules => new List<MedicationScheduleList>
        {
            new MedicationScheduleList("I", "Schedule I"), new MedicationScheduleList("II", "Schedule II"), new MedicationScheduleList("III", "Schedule III"),
            new MedicationScheduleList("IV", "Schedule IV"), new MedicationScheduleList("V", "Schedule V")
        };
    }

    public class MedicationScheduleList
    {
        /// <summary>
        /// ID is text such as "II", which IDName's integer ID cannot hold.
        /// </summary>
        public MedicationScheduleList(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public string ID { get; }
        public string Name { get; }
    }
}
