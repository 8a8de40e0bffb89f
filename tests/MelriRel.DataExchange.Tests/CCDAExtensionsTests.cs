/*
 * Covers the CCDA mapping extension methods in both directions without a database. Imports turn
 * BelneTor.CCDA objects into patient entities, and exports turn entities back into CCDA objects.
 * Each test builds its input in memory, calls one mapping and checks converted units, parsed
 * dates, mapped codes and text split into separate fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.CCDADataExchanger;
using Xunit;

namespace MelriRel.DataExchange.Tests
{
    public class CCDAExtensionsTests
    {
        [Fact]
        public void VitalSign_Import_StoresMetricValuesAndTheBloodPressure()
        {
            // effectiveTimeLow is an eight-digit year-month-day string; VitalDate comes out as
            // midnight of that day.
            var sign = new BelneTor.CCDA.VitalSign { effectiveTimeLow = "20240105" };
            // English units go in and the import converts them to metric and sets IsMetric: 70 in
            // × 2.54 = 177.8 cm, 154 lb × 0.45359237 ≈ 69.85 kg, and (98.6 − 32) × 5/9 = 37.0 °C.
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "8302-2", valueValue = "70", valueUnit = "in" });
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "29463-7", valueValue = "154", valueUnit = "[lb_av]" });
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "8310-5", valueValue = "98.6", valueUnit = "[degF]" });
            // The two pressure readings make this a BP vital; the systolic lands in MainSystolic
            // and the diastolic on the nested Vital record.
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "8480-6", valueValue = "120", valueUnit = "mm[Hg]" });
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "8462-4", valueValue = "80", valueUnit = "mm[Hg]" });
            sign.Observation.Add(new BelneTor.CCDA.VitalSignObs { codeCode = "9279-1", valueValue = "16", valueUnit = "/min" });

            var vital = sign.ToPatientVital();

            Assert.True(vital.IsMetric);
            Assert.True(vital.IsBPVital);
            Assert.Equal(new DateTime(2024, 1, 5), vital.VitalDate);
            Assert.Equal(177.8m, vital.Height);
            Assert.Equal(69.85m, vital.Weight);
            Assert.Equal(37.0m, vital.Temperature);
            Assert.Equal(120, vital.MainSystolic);
            Assert.Equal(80, vital.Vital.Diastolic);
            Assert.Equal(16, vital.RespiratoryRate);
        }

        [Fact]
        public void SocialHistory_Import_ReadsTheStatusCodeOrTheAmountPerDayText()
        {
            // The coded row takes its StatusID from valueCode and its StartDate from
            // effectiveTimeLow.
            var coded = new BelneTor.CCDA.SocialHistory { valueCode = "8517006", valueDisplayName = "Former smoker", effectiveTimeLow = "20100301" }.ToPatientSmoking(null);
            // With no valueCode, the display text is split: '10 cigarettes per day' gives
            // AmountPerDay 10 and Unit 'cigarettes', and the status becomes Current_every_day.
            var described = new BelneTor.CCDA.SocialHistory { valueDisplayName = "10 cigarettes per day", effectiveTimeLow = "20200101" }.ToPatientSmoking(null);

            Assert.Equal(3, coded.StatusID);
            Assert.Equal(new DateTime(2010, 3, 1), coded.StartDate);
            Assert.Equal((int)SmokingStatusType.Current_every_day, described.StatusID);
            Assert.Equal(10, described.AmountPerDay);
            Assert.Equal("cigarettes", described.Unit);
        }

        [Fact]
        public void Encounter_Import_StartsAtTheLowTime_AndADecimalAmountPerDayIsNotRead()
        {
            // Fourteen-digit timestamps carry times of day, but the encounter dates keep only the
            // day, so the 09:00 and 10:00 parts drop out.
            var encounter = new BelneTor.CCDA.Encounter { effectiveTimeLow = "20250310090000", effectiveTimeHigh = "20250312100000" }
                .ToPatientClinicalEncounter(null, new List<ProcedureCode>(), new List<BelneTor.CCDA.AssignedPerson>(), new List<Provider>());
            // '1.5 packs per day' leaves AmountPerDay null, because only a whole-number amount is
            // read.
            var decimalAmount = new BelneTor.CCDA.SocialHistory { valueDisplayName = "1.5 packs per day", effectiveTimeLow = "20200101" }.ToPatientSmoking(null);

            Assert.Equal(new DateTime(2025, 3, 10), encounter.ClinicalEncounterDateFrom);
            Assert.Equal(new DateTime(2025, 3, 12), encounter.ClinicalEncounterDateTo);
            Assert.Null(decimalAmount.AmountPerDay);
        }

        [Fact]
        public void FamilyHistory_Import_DatesConditionsFromTheAge_AndTheExportCarriesStatusAndSex()
        {
            // Two conditions go in, but only the one with a diagnosis becomes a condition row; the
            // status-only one sets the member's status.
            var history = new BelneTor.CCDA.FamilyMemberHistory
            {
                name = "Mary Smith",
                relationship = "mother",
                sexDisplayName = "Female",
                birthday = "19500301",
                conditions = new List<BelneTor.CCDA.FamilyMemberHistoryCondition>
                {
                    new BelneTor.CCDA.FamilyMemberHistoryCondition { diagnosis = "Diabetes", diagnosisCode = "44054006", atAge = "40" },
                    new BelneTor.CCDA.FamilyMemberHistoryCondition { statusCode = "419099009" }
                }
            };

            var member = history.ToPatientFamilyMember();

            var condition = member.PatientFamilyMemberConditions.Single();
            // ConditionDate is the birthday plus atAge years, here 40 years after the birthday.
            Assert.Equal(new DateTime(1990, 3, 1), condition.ConditionDate);
            Assert.Equal(1, member.MemberStatusID);
            Assert.Equal("Mother", member.RelationshipText);

            // Export reverses the mapping: 'Female' becomes sex code F, the member status comes
            // back as the condition's statusCode, and ConditionDate is written as a yyyyMMdd
            // effectiveTime.
            var exported = member.ToFamilyMemberHistory();
            Assert.Equal("F", exported.sexCode);
            Assert.Equal("419099009", exported.conditions.Single().statusCode);
            Assert.Equal("19900301", exported.conditions.Single().effectiveTime);
            Assert.Equal("44054006", exported.conditions.Single().diagnosisCode);
        }

        [Fact]
        public void Medication_Export_SplitsStrengthAndDuration_AndMarksNKDA()
        {
            // The NKDA type is what makes the export set negationInd to "true".
            var pm = new PatientMedication
            {
                TypeID = (int)MedicationPrescriptionType.NKDA,
                Strength = "10 mg",
                Duration = "take 2 then 10 days",
                Route = "Oral",
                StartDate = new DateTime(2024, 2, 1),
                Medication = new Medication { Name = "Aspirin", RxnormID = 1191 }
            };

            var med = pm.ToMedication(null);

            // Strength '10 mg' splits at the space into dose value and unit; Duration takes its
            // last number and unit, so 'take 2 then 10 days' gives 10 and days, not 2.
            Assert.Equal("true", med.negationInd);
            Assert.Equal("completed", med.status);
            Assert.Equal("10", med.doseQuantityValue);
            Assert.Equal("mg", med.doseQuantityUnit);
            Assert.Equal("10", med.effectiveTimePeriodValue);
            Assert.Equal("days", med.effectiveTimePeriodUnit);
            Assert.Equal("Oral", med.routeCodeDisplayName);
            // RxnormID is written as text into the manufactured-material code, next to the
            // medication name.
            Assert.Equal("1191", med.manufacturedMaterialObj.manufacturedMaterialCode);
            Assert.Equal("Aspirin", med.manufacturedMaterialObj.manufacturedMaterialDisplayName);
        }

        [Fact]
        public void Allergy_Export_MapsSeverityAndEndsADeletedAllergyAtItsDeleteDate()
        {
            // A deleted allergy exports as Inactive with effectiveTimeHigh from DeleteDate, while
            // DateIdentified becomes effectiveTimeLow, both as yyyyMMdd.
            var pa = new PatientAllergy
            {
                TypeID = (int)AllergyIntolType.Drug,
                DateIdentified = new DateTime(2020, 5, 6),
                PrimaryAllergySeverityID = (int)AllergySeverities.Life_Threatening,
                IsDeleted = true,
                DeleteDate = new DateTime(2023, 1, 2),
                Allergy = new Allergy { Name = "Penicillin", RxnormID = 7980 },
                PrimaryAllergyReaction = new AllergyReaction { Name = "Hives", SNOMEDCode = "247472004" }
            };

            var allergy = pa.ToAllergy(null);

            Assert.Equal("Inactive", allergy.status);
            Assert.Equal("20200506", allergy.effectiveTimeLow);
            Assert.Equal("20230102", allergy.effectiveTimeHigh);
            // The Life_Threatening severity maps to the display name 'Severe' together with its
            // code.
            Assert.Equal("Severe", allergy.severityDisplayName);
            Assert.Equal("24484000", allergy.severityCode);
            Assert.Equal("2.16.840.1.113883.6.88", allergy.codeSystem);
            // The reaction value code comes from PrimaryAllergyReaction.SNOMEDCode.
            Assert.Equal("247472004", allergy.reactionValueCode);
        }
    }
}
