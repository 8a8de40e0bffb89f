// HL7 connector support in the data layer: a context on a given practice database, the groups a bulk export sends, the lab-name rows of a cross reference.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;
using WinApp.DataAccess.Interfaces;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.DataAccess
{
    public partial class DataContextWrapper
    {
        // A context on the practice database of that connection string (the services serve several practices).
        public DataContextWrapper(bool isAudit, string connectionString)
            : this(new MelriRelDataContext(connectionString, isAudit))
        {
        }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    public partial class GroupEntityIDCollection
    {
        // The entities of that type no HL7 file has carried yet, one group each.
        public static IList<GroupEntityIDCollection> GetGroupEntityIDs<T>(IDataContextWrapper dc) where T : class, IEntity
        {
            int entityTypeID = (int)GetHL7EntityType(typeof(T));
            var sent = dc.GetEntities<HL7OutHistory>().Where(h => h.EntityTypeID == entityTypeID).Select(h => h.EntityID);
            return dc.GetEntities<T>().Select(x => x.ID).Where(id => !sent.Contains(id)).ToList()
                .Select(id => new GroupEntityIDCollection(Guid.NewGuid(), id)).ToList();
        }

        private static HL7EntityTypes GetHL7EntityType(Type type)
        {
            if (type == typeof(Patient)) return HL7EntityTypes.Patient;
            if (type == typeof(PatientProblem)) return HL7EntityTypes.PatientProblem;
            if (type == typeof(PatientImmunization)) return HL7EntityTypes.PatientImmunization;
            if (type == typeof(Schedule)) return HL7EntityTypes.SIU_S12;
            throw new NotSupportedException(type.Name + " is not exported through HL7.");
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class HL7SegmentSequenceMapping
    {
        // True when the mapping fills the lab name of a lab result.
        public bool IsLabResultLabNameField()
        {
            return ((ConcatenateFieldID)InternalFieldID)?.FieldID?.ID == LabResultFieldID.LabName.ID;
        }

        // Adds a row without external value for each active lab name no row maps to yet, so the user can fill them in.
        public void AppendMissingLabNamesToCrossReference()
        {
            if (!IsLabResultLabNameField())
                return;
            var names = new DataContextWrapper(false).GetEntities<LabName>().Where(x => !x.Inactive).Select(x => x.Name).ToList();
            foreach (string name in names.Where(n => !string.IsNullOrWhiteSpace(n)).Distinct())
            {
                if (!CrossReferences.Any(x => x.ExistInternal(name)))
                {
                    CrossReferences.Add(new HL7SequenceMappingCrossReference { InternalValue = name, ExternalValue = string.Empty });
                }
            }
        }

        // Drops the added lab-name rows the user left without external value.
        public void RemoveCrossReferencesForLabName()
        {
            if (!IsLabResultLabNameField())
                return;
            foreach (var crossReference in CrossReferences.Where(x => x.ID == 0 && string.IsNullOrWhiteSpace(x.ExternalValue)).ToList())
            {
                CrossReferences.Remove(crossReference);
            }
        }
    }
}
