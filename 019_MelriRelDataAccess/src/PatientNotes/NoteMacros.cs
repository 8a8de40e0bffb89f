// Note macros: the field groups offered in the note editor and the shortcut of each field ({Age}).
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataAccess.BizEntities
{
    public class NoteMacroGroup
    {
        public NoteMacroGroup(FieldGroupID fieldGroupID, string name)
        {
            FieldGroupID = fieldGroupID;
            Name = name;
        }

        public FieldGroupID FieldGroupID { get; }

        public string Name { get; }

        // One group per field group that has note fields; user-defined shortcuts have no group of their own.
        public static IList<NoteMacroGroup> NoteMacroGroupsWithoutUserDefined
        {
            get
            {
                var groups = FieldID.GetNoteFieldIDs().Select(x => x.Group).Distinct().ToList();
                return groups.Select(x => new NoteMacroGroup(x, x.Name)).ToList();
            }
        }
    }

    public class NoteMacroShortcutWrapper
    {
        public NoteMacroShortcutWrapper(FieldID fieldID, NoteMacroShortcutType shortcutType)
        {
            FieldID = fieldID;
            ShortcutType = shortcutType;
        }

        public FieldID FieldID { get; }

        public FieldGroupID FieldGroup => FieldID.Group;

        public NoteMacroShortcutType ShortcutType { get; }
    }
}
