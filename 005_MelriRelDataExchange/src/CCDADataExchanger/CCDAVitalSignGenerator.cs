/*
 * Converts a patient's non-deleted vital records into CCDA vital sign entries, one per record,
 * each holding a list of coded observations. Records are first narrowed by the inherited
 * FilterDataByDateRange using a VitalDate predicate from GetFilter. For each record, the entry's
 * time range comes from VitalDate or ModifiedDate. An observation is then added for each
 * measurement greater than zero, with an id built from the measurement name and the record ID.
 * GetHeightVitalSignObs and GetEffectiveTime are shared helpers that fill the height observation
 * and every observation's time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDAVitalSignGenerator : CCDABase
    {
        public CCDAVitalSignGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient)
        {
        }

        /// <summary>
        /// Date predicate for FilterDataByDateRange: isGreater false tests VitalDate on or before
        /// the date, and true tests strictly after it. VitalDate is nullable, so a record with no
        /// VitalDate makes both comparisons false.
        /// </summary>
        private Func<PatientVital, System.DateTime, bool, bool> GetFilter()
        {
            return new Func<PatientVital, DateTime, bool, bool>((problem, date, isGreater) =>
            {
                if (!isGreater)
                    return problem.VitalDate <= date;
                else
                    return problem.VitalDate > date;
            });
        }

        /// <summary>
        /// Gets the vital signs.
        /// </summary>
        public List<VitalSign> GetVitalSigns(DateRange dateRange)
        {
            var vitalSigns = new List<VitalSign>();
            // Deleted vitals are excluded before date filtering, and the list is materialised so
            // the filtered result can replace it.
            var patientVitals = _patient.PatientVitals.Where(p => !p.IsDeleted).ToList();
            patientVitals = FilterDataByDateRange(patientVitals, dateRange, GetFilter());

            #region Maps to CCDA objects
            foreach (var item in patientVitals)
            {
                var vitalSign = new VitalSign();

                // Low and high are set to the same instant, so each entry describes a single point
                // in time rather than a span, and records without VitalDate use ModifiedDate
                // instead.
                if (item.VitalDate.HasValue)
                {
                    vitalSign.effectiveTimeHigh = item.VitalDate.Value.ToString(DateFullFormat);
                    vitalSign.effectiveTimeLow = item.VitalDate.Value.ToString(DateFullFormat);
                }
                else
                {
                    vitalSign.effectiveTimeHigh = item.ModifiedDate.ToString(DateFullFormat);
                    vitalSign.effectiveTimeLow = item.ModifiedDate.ToString(DateFullFormat);
                }

                // Height wins over length: LengthInCm is used only when HeightInCm is not above
                // zero, so at most one height observation is added, and both share the
                // vital_Height_ id.
                if (item.HeightInCm > 0)
                {
                    vitalSign.Observation.Add(GetHeightVitalSignObs(item, item.HeightInCm));
                }
                else if (item.LengthInCm > 0)
                {
                    vitalSign.Observation.Add(GetHeightVitalSignObs(item, item.LengthInCm));
                }

                // Each measurement below is added only when greater than zero, so a null or zero
                // value produces no observation. With record ID 42, this one gets id
                // vital_Weight_42 and unit kg.
                if (item.WeightInKg > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_Weight_" + item.ID,
                        codeCode = "29463-7",
                        codeDisplayName = "Patient Body Weight - Measured",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.WeightInKg.ToString(),
                        valueUnit = "kg"
                    });
                }

                // A comparison with a nullable value is false for null, so .Value below is reached
                // only when a systolic reading exists.
                if (item.MainSystolic > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_BPSystolic_" + item.ID,
                        codeCode = "8480-6",
                        codeDisplayName = "BP Systolic",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.MainSystolic.Value.ToString(),
                        valueUnit = "mm[Hg]"
                    });
                }

                // Diastolic follows systolic: a nullable guard, then .Value, and unit mm[Hg].
                if (item.MainDiastolic > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_BPDiastolic_" + item.ID,
                        codeCode = "8462-4",
                        codeDisplayName = "BP Diastolic",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.MainDiastolic.Value.ToString(),
                        valueUnit = "mm[Hg]"
                    });
                }

                // BMI is written as stored with unit kg/m2, and it is not computed from the height
                // and weight above.
                if (item.BMI > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_BMI_" + item.ID,
                        codeCode = "39156-5",
                        codeDisplayName = "BMI (Body Mass Index)",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.BMI.ToString(),
                        valueUnit = "kg/m2"
                    });
                }

                // The null-conditional access makes the test false when Vital itself is null, so
                // records without a linked Vital get no heart rate observation.
                if (item.Vital?.Pulse > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_HeartRate_" + item.ID,
                        codeCode = "8867-4",
                        codeDisplayName = "Heart Rate",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.Vital.Pulse.Value.ToString(),
                        valueUnit = "/min"
                    });
                }

                if (item.O2Saturation > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_O2Saturation_" + item.ID,
                        codeCode = "59408-5",
                        codeDisplayName = "O2 % BldC Oximetry",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.O2Saturation.ToString(),
                        valueUnit = "%"
                    });
                }

                // Presence is judged from Temperature, while the value written is TemperatureInC
                // with unit Cel.
                if (item.Temperature > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_Temperature_" + item.ID,
                        codeCode = "8310-5",
                        codeDisplayName = "Body Temperature",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.TemperatureInC.ToString(),
                        valueUnit = "Cel"
                    });
                }

                // Respiratory rate shares the /min unit with heart rate.
                if (item.RespiratoryRate > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_RespiratoryRate_" + item.ID,
                        codeCode = "9279-1",
                        codeDisplayName = "Respiratory Rate",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.RespiratoryRate.ToString(),
                        valueUnit = "/min"
                    });
                }
                // Inhaled oxygen, like O2 saturation and the three percentile measures below, is
                // written with unit %.
                if (item.InhaledOxygen > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_InhaledOxygen_" + item.ID,
                        codeCode = "3150-0",
                        codeDisplayName = "Inhaled Oxygen Concentration",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.InhaledOxygen.ToString(),
                        valueUnit = "%"
                    });
                }

                // Percentile observations follow the same greater-than-zero rule, so a percentile
                // of exactly zero is omitted.
                if (item.BMIPercentile > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_BMIPercentile_" + item.ID,
                        codeCode = "59576-9",
                        codeDisplayName = "Body mass index (BMI) [Percentile] Per age and sex",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.BMIPercentile.ToString(),
                        valueUnit = "%",
                    });
                }

                if (item.HeadCircumferencePercentile > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_HeadCircumferencePercentile_" + item.ID,
                        codeCode = "8289-1",
                        codeDisplayName = "Head Occipital-frontal circumference Percentile",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.HeadCircumferencePercentile.ToString(),
                        valueUnit = "%",
                    });
                }

                if (item.WeightForLengthPercentile > 0)
                {
                    vitalSign.Observation.Add(new VitalSignObs
                    {
                        id = "vital_WeightForLengthPercentile_" + item.ID,
                        codeCode = "77606-2",
                        codeDisplayName = "Weight-for-length Per age and sex",
                        status = "completed",
                        effectiveTime = GetEffectiveTime(item),
                        valueValue = item.WeightForLengthPercentile.ToString(),
                        valueUnit = "%",
                    });
                }

                // An entry is added for every filtered record even when no measurement passed its
                // test, which leaves an empty observation list.
                vitalSigns.Add(vitalSign);
            }

            #endregion

            return vitalSigns;
        }

        /// <summary>
        /// Builds the single height observation from whichever value the caller chose, converting
        /// the nullable decimal to text with unit cm.
        /// </summary>
        private static VitalSignObs GetHeightVitalSignObs(PatientVital item, decimal? height)
        {
            return new VitalSignObs
            {
                id = "vital_Height_" + item.ID,
                codeCode = "8302-2",
                codeDisplayName = "Height",
                status = "completed",
                effectiveTime = GetEffectiveTime(item),
                valueValue = height.ToString(),
                valueUnit = "cm"
            };
        }

        /// <summary>
        /// The entry's time range falls back to ModifiedDate, but an observation for a record
        /// without VitalDate is stamped with the current local time, so repeated exports can give
        /// it different times.
        /// </summary>
        private static string GetEffectiveTime(PatientVital item)
        {
            if (item.VitalDate == null)
            {
                return System.DateTime.Now.ToString(DateFullFormat);
            }

            return item.VitalDate.Value.ToString(DateFullFormat);
        }
    }
}
