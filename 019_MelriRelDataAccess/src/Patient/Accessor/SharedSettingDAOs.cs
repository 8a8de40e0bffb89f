// Reads of the settings the patient records use: the health information exchanges an encounter is sent to, and note code copies.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public partial class HIESettingDAO
    {
        // The exchanges whose IDs are listed (comma separated); unknown or malformed IDs are skipped.
        public static List<HIESetting> GetList(IGetSequenceNumber dc, string hieSettingIDs)
        {
            var ids = (hieSettingIDs ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0)
                .Select(x => { int id; return int.TryParse(x, out id) ? id : 0; }).Where(x => x > 0).Distinct().ToList();
            if (ids.Count == 0)
            {
                return new List<HIESetting>();
            }
            return dc.GetEntities<HIESetting>().Where(x => ids.Contains(x.ID)).ToList();
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class NoteCode
    {
        // A new row with this note code's values, to be inserted as another version.
        public NoteCode Copy(IGetSequenceNumber dc)
        {
            var copy = new NoteCode();
            EntityMapper.Copy(this, copy);
            return copy;
        }
    }
}
