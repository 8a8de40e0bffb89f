/*
 * Bundles what a parser needs for a segment: the patient, the global and connection caches, and
 * either an assigned target entity or none when each segment gets a new entity. Instances come
 * only from the Assigned and NewPerSegment factories, which set TargetEntityType to match whether
 * TargetEntity is supplied. Segment lists and sequence mappings are read through ConnectionCache
 * rather than copied.
 */
using System.Collections.Generic;
using System.Linq;

using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

using WinApp.DataAccess.Interfaces;

namespace MelriRel.HL7Connector.Core
{
    public class ParsingData
    {
        public Patient Patient { get; }
        public IEntity TargetEntity { get; }
        public TargetEntityType TargetEntityType { get; }
        public HL7GlobalCache GlobalCache { get; }
        public HL7ConnectionCache ConnectionCache { get; }

        /// <summary>
        /// Read through ConnectionCache on each access, so an instance built with a null connection
        /// cache throws NullReferenceException here and in SequenceMappings.
        /// </summary>
        public IList<HL7ConnectionSegment> HL7ConnectionSegments
        {
            get
            {
                return this.ConnectionCache.HL7ConnectionSegments;
            }
        }

        public IReadOnlyList<HL7SegmentSequenceMapping> SequenceMappings
        {
            get
            {
                return this.ConnectionCache.SequenceMappings;
            }
        }

        /// <summary>
        /// Private, so TargetEntityType is always set by one of the two factory methods below.
        /// </summary>
        private ParsingData(HL7GlobalCache cache,
            HL7ConnectionCache connectionCache,
            Patient patient,
            IEntity targetEntity,
            TargetEntityType targetEntityType)
        {
            this.GlobalCache = cache;
            this.Patient = patient;
            this.TargetEntity = targetEntity;
            this.TargetEntityType = targetEntityType;
            this.ConnectionCache = connectionCache;
        }

        public static ParsingData Assigned(HL7GlobalCache cache,
            HL7ConnectionCache connectionCache,
            Patient patient, IEntity targetEntity)
        {
            return new ParsingData(cache,connectionCache, patient, targetEntity, TargetEntityType.Assigned);
        }

        public static ParsingData NewPerSegment(HL7GlobalCache cache, 
            HL7ConnectionCache connectionCache,
            Patient patient)
        {
            return new ParsingData(cache, connectionCache, patient, null, TargetEntityType.NewPerSegment);
        }

        public IList<HL7SegmentSequenceMapping> GetSequenceMappings(int segmentID)
        {
            // Returns a new list of the mappings whose SegmentID equals segmentID; the list is
            // empty when none match.
            return Enumerable.ToList(Enumerable.Where(this.SequenceMappings, x => x.SegmentID == segmentID));
        }

        /// <summary>
        /// The new Patient is created on each call and not stored, so two calls return two
        /// different objects; otherwise Patient is returned as is and may be null.
        /// </summary>
        public Patient GetPatient(bool isErrorRecon)
        {
            // if is error reconciliation, we need to save the missing patient by insert a patient record
            // else we must intercept the operation,because we need to filter some attributes which are null in the patient entity.
            if (isErrorRecon && Patient == null)
                return new Patient();
            return Patient;
        }
    }
}
