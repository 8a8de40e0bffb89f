/*
 * Lists the internal fields that can drive HL7 entity matching for patients, providers and
 * schedules. GetFieldIDs scans the assembly that declares the chosen builder base and creates one
 * instance of every concrete subclass. It keys each instance by the FieldID that the instance
 * reports from FieldIDWithMatchingDataType. GetEntityMatchingInternalFields turns those keys into
 * ID/name pairs, sorted by field name, for one matching type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;
using WinApp.Objects;

namespace MelriRel.HL7Connector.EntityMatchers {
    public abstract class EntityMatchingBaseSqlBuilder {
        /// <summary>
        /// Returns an empty list for any matching type other than Patient, Provider or Schedule.
        /// The ID of each pair is the integer cast of its FieldID.
        /// </summary>
        public static List<IDName> GetEntityMatchingInternalFields(HL7EntityMatchingType matchingType) {
            switch (matchingType) {
                case HL7EntityMatchingType.Patient:
                    return GetFieldIDs<PatientMatchingSqlBuilder>().Select(x => new IDName((int)x.Key, x.Key.FieldName)).OrderBy(x => x.Name).ToList();
                case HL7EntityMatchingType.Provider:
                    return GetFieldIDs<ProviderMatchingSqlBuilder>().Select(x => new IDName((int)x.Key, x.Key.FieldName)).OrderBy(x => x.Name).ToList();
                case HL7EntityMatchingType.Schedule:
                    return GetFieldIDs<ScheduleMatchingSqlBuilder>().Select(x => new IDName((int)x.Key, x.Key.FieldName)).OrderBy(x => x.Name).ToList();
            }
            return new List<IDName>();
        }

        [DebuggerDisplay("{Value},{DataFormat}")]
        protected class ValueDataFormat {
            public IDataContextWrapper Dc { get; set; }
            public object Value { get; set; }
            public string DataFormat { get; set; }
            public IHL7JobLogger Logger { get; set; }
            public HL7GlobalCache Cache { get; set; }

            public ValueDataFormat(IDataContextWrapper dc, object value, string dataFormat, IHL7JobLogger logger, HL7GlobalCache cache) {
                Dc = dc;
                Value = value;
                DataFormat = dataFormat;
                Logger = logger;
                Cache = cache;
            }
        }

        /// <summary>
        /// Names the internal field a concrete builder handles. It is the dictionary key in
        /// GetFieldIDs, so two concrete builders of one base that report the same FieldID make
        /// Dictionary.Add throw.
        /// </summary>
        protected abstract FieldID FieldIDWithMatchingDataType { get; }

        public static IDictionary<FieldID, T> GetFieldIDs<T>() where T : EntityMatchingBaseSqlBuilder {
            // Only the three builder bases are accepted as T. Any other type, including a concrete
            // subclass, throws ArgumentException.
            if (typeof(T) != typeof(ProviderMatchingSqlBuilder) && typeof(T) != typeof(PatientMatchingSqlBuilder) && typeof(T) != typeof(ScheduleMatchingSqlBuilder)) {
                throw new ArgumentException("T");
            }
            IDictionary<FieldID, T> dictionary = new Dictionary<FieldID, T>();
            foreach (Type type in typeof(T).Assembly.GetTypes()) {
                if (typeof(T).IsAssignableFrom(type) && !type.IsAbstract) {
                    // With nonPublic set to false, each concrete builder needs a public
                    // parameterless constructor, or CreateInstance throws.
                    T instance = (T)Activator.CreateInstance(type, false);
                    dictionary.Add(instance.FieldIDWithMatchingDataType, instance);
                }
            }
            return dictionary;
        }
    }
}
