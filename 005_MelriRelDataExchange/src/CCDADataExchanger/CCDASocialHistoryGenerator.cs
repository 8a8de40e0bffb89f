/*
 * Flattens a patient's diet, drug use, drinking, smoking and exercise records into one list of
 * CCDA social history entries. Categories are appended in that fixed order. Each entry's id is a
 * category prefix plus the record ID, so records with the same ID in different categories stay
 * distinct, for example diet_5 and exercise_5. Drug use and drinking records need a StatusID, and
 * smoking records need a status found in ConstantList.SmokingStatusTypes. Diet and exercise
 * records are always included.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using BelneTor.CCDA;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDASocialHistoryGenerator : CCDABase
    {
        public CCDASocialHistoryGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient)
        {
        }

        public List<SocialHistory> GetSocialHistories()
        {
            var items = new List<SocialHistory>();

            #region Diet
            // Every diet record is added with no filter, and its time is the last modification
            // date formatted with DateFullFormat.
            foreach (var item in _patient.PatientDiets)
            {
                items.Add(new SocialHistory
                {
                    valueDisplayName = string.Format("Diets: {0} Period: {1}", item.Diet, item.DietPeriodText),
                    valueCode = "8517006",
                    effectiveTimeLow = item.ModifiedDate.ToString(DateFullFormat),
                    id = "diet_" + item.ID
                });
            }

            #endregion

            #region Drugs
            foreach (var item in _patient.PatientDrugUses)
            {
                // Records without a StatusID produce no entry, and the display text is built from
                // StatusName and PeriodText.
                if (item.StatusID.HasValue)
                {
                    items.Add(new SocialHistory
                    {
                        status = item.StatusName,
                        valueCode = "8517006",
                        effectiveTimeLow = item.ModifiedDate.ToString(DateFullFormat),
                        valueDisplayName = string.Format("Drug Status: {0}, Period: {1}, Amount/Per Day"
                                                        , item.StatusName
                                                        , item.PeriodText),
                        id = "druguse_" + item.ID
                    });
                }
            }
            #endregion

            #region Drinks/Alcohol
            foreach (var item in _patient.PatientDrinkings)
            {
                // Same rule as drug use: a drinking record needs a StatusID to produce an entry.
                if (item.StatusID.HasValue)
                {
                    items.Add(new SocialHistory
                    {
                        status = item.StatusName,
                        effectiveTimeLow = item.ModifiedDate.ToString(DateFullFormat),
                        valueCode = "8517006",
                        valueDisplayName = string.Format("Alcohol Status: {0}, Period: {1}, Amount/Per Day"
                                                        , item.StatusName
                                                        , item.PeriodText),
                        id = "drinking_" + item.ID
                    });
                }
            }
            #endregion

            #region Smoking
            foreach (var item in _patient.PatientSmokings)
            {
                // Looks up the smoking status by StatusID, and an unmatched or null StatusID gives
                // null, so the record is skipped.
                var smokingTypes = ConstantList.SmokingStatusTypes.FirstOrDefault(p => p.ID == item.StatusID);

                if (smokingTypes != null)
                {
                    // Unlike the other categories, the value code comes from the matched status
                    // type rather than the fixed code, and the time prefers StartDate, falling
                    // back to ModifiedDate.
                    items.Add(new SocialHistory
                    {
                        status = smokingTypes.Name,
                        valueCode = smokingTypes.Code,
                        effectiveTimeLow = (item.StartDate.HasValue) ? item.StartDate.Value.ToString(DateFullFormat)
                                            : item.ModifiedDate.ToString(DateFullFormat),
                        valueDisplayName = "Smoking Status: " + smokingTypes.Name,
                        id = "smoking_" + item.ID
                    });
                }
            }
            #endregion

            #region Exercise
            foreach (var item in _patient.PatientExercises)
            {
                // Exercise records, like diets, are added unconditionally.
                items.Add(new SocialHistory
                {
                    valueDisplayName = string.Format("Exercises: {0}, Period: {1}",
                                                     item.Exercise, item.PeriodText),
                    effectiveTimeLow = item.ModifiedDate.ToString(DateFullFormat),
                    valueCode = "8517006",
                    id = "exercise_" + item.ID
                });
            }
            #endregion
            return items;
        }
    }
}
