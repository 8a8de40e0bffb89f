/*
 * Maps Lytec entity types to their synchronizer classes and builds synchronizer instances by
 * reflection. CreateSynchronizer looks up the registered class and calls its public constructor
 * that takes a SynchronizerData. GetRecursiveDependencyEntityTypes expands a requested set of
 * types with their DependencySyncTypes, recursively. The result is a list where each dependency
 * not yet listed is inserted ahead of the type that needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.LytecEntities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public static class SynchronizerFactory
    {
        /// <summary>
        /// Filled once in the static constructor; its key set also filters which requested types
        /// GetRecursiveDependencyEntityTypes keeps.
        /// </summary>
        public static readonly IDictionary<LytecEntityType, Type> SyncTypes;

        static SynchronizerFactory()
        {
            SynchronizerFactory.SyncTypes = new Dictionary<LytecEntityType, Type>();
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Patient, typeof(PatientSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.InsuranceCompany, typeof(InsuranceCompanySynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Guarantor, typeof(GuarantorSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Employer, typeof(EmployerSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Provider, typeof(ProviderSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.ReferringPhysician, typeof(ReferringPhysicianSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Schedule, typeof(ScheduleSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.ScheduleReason, typeof(ScheduleReasonSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.ProcedureCode, typeof(ProcedureCodeSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.DiagnosisCode, typeof(DiagnosisCodeSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Attorney, typeof(AttorneySynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Facility, typeof(FacilitySynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.Location, typeof(LocationSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.PatientType, typeof(PatientTypeSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.PatientCode, typeof(PatientCodeSynchronizer));
            SynchronizerFactory.SyncTypes.Add(LytecEntityType.ScheduleResource, typeof(ScheduleResourceSynchronizer));
        }

        public static ISynchronizer CreateSynchronizer
          (LytecEntityType type, SynchronizerData synchronizerData)
        {
            Type synchronizerType;
            // Unregistered types give null rather than an exception.
            if (!SynchronizerFactory.SyncTypes.TryGetValue(type, out synchronizerType))
                return null;
            Type[] types = new Type[1] { typeof(SynchronizerData) };
            object[] parameters = new object[1] { synchronizerData };
            // A class without a public constructor taking exactly SynchronizerData also gives
            // null, because GetConstructor returns null and the ?. skips the call.
            return (ISynchronizer)synchronizerType.GetConstructor(types)?.Invoke(parameters);
        }

        internal static IList<LytecEntityType> GetRecursiveDependencyEntityTypes(
          IList<LytecEntityType> entityTypes)
        {
            IList<LytecEntityType> lytecEntityTypes = new List<LytecEntityType>();
            foreach (LytecEntityType dependencyEntityTypesCore in SynchronizerFactory.GetRecursiveDependencyEntityTypesCore(entityTypes))
                lytecEntityTypes.Add(dependencyEntityTypesCore);
            return lytecEntityTypes;
        }

        private static List<LytecEntityType> GetRecursiveDependencyEntityTypesCore(
          IList<LytecEntityType> entityTypes)
        {
            // Null or empty input yields an empty list.
            if (entityTypes == null || entityTypes.Count == 0)
                return new List<LytecEntityType>();
            List<LytecEntityType> source = new List<LytecEntityType>();
            // Requested types are kept in the registry's enumeration order, and types with no
            // registered synchronizer are dropped.
            foreach (KeyValuePair<LytecEntityType, Type> syncType in SynchronizerFactory.SyncTypes)
            {
                if (entityTypes.Contains(syncType.Key))
                    source.Add(syncType.Key);
            }
            List<LytecEntityType> orderedEntityTypes = new List<LytecEntityType>();
            foreach (LytecEntityType current in source)
                SynchronizerFactory.EnlistRecursiveDependencyEntityTypes(current, orderedEntityTypes);
            return orderedEntityTypes;
        }

        private static void EnlistRecursiveDependencyEntityTypes(
          LytecEntityType current,
          List<LytecEntityType> orderedEntityTypes)
        {
            // A type already present, whether requested earlier or pulled in as a dependency, is
            // neither added again nor moved.
            if (orderedEntityTypes.Any(x => current == x))
                return;
            // The type is appended at the end first, so its dependencies can then be inserted just
            // before it.
            orderedEntityTypes.Add(current);
            SynchronizerFactory.EnlistDependencyEntityTypes(current, orderedEntityTypes);
        }

        private static void EnlistDependencyEntityTypes(
          LytecEntityType current,
          List<LytecEntityType> orderedEntityTypes)
        {
            IReadOnlyList<LytecEntityType> dependencySyncTypes = current.DependencySyncTypes;
            if (dependencySyncTypes == null || dependencySyncTypes.Count == 0)
                return;
            foreach (LytecEntityType dependency in dependencySyncTypes)
            {
                // Only dependencies not yet listed are inserted, each directly before current and
                // then expanded the same way, e.g. with A needing B and B needing C, [A] becomes
                // [B, A] and then [C, B, A]. Dependencies already listed keep their position.
                if (!orderedEntityTypes.Any(x => x == dependency))
                {
                    orderedEntityTypes.Insert(orderedEntityTypes.IndexOf(current), dependency);
                    SynchronizerFactory.EnlistDependencyEntityTypes(dependency, orderedEntityTypes);
                }
            }
        }
    }
}
