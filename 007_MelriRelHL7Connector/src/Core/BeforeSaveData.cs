using System.Collections.Generic;

using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;



namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Describe a data to perform before saving or updating data.
    /// </summary>
    public class BeforeSaveOrUpdateData 
    {
        /// <summary>
        /// Base type carrying no data; the lab and text-lab subclasses add the entities that were
        /// validated before a save or update.
        /// </summary>
        public BeforeSaveOrUpdateData() { }
    }

    /// <summary>
    /// Describe a data to perform before saving or updating a lab.
    /// </summary>
    public class BeforeLabSaveOrUpdateData : BeforeSaveOrUpdateData
    {
        /// <summary>
        /// Gets the PatientLabResultAggregations required to valide.
        /// </summary>
        public IList<PatientLabResultAggregation> Validateds { get; private set; }

        /// <summary>
        /// Keeps the same list reference as the validation result, so later changes to that list
        /// show here too; the argument must not be null.
        /// </summary>
        public BeforeLabSaveOrUpdateData(LabSaveOrUpdateValidationResult validationResult) 
        {
            this.Validateds = validationResult.Validateds;
        }
    }

    /// <summary>
    /// Describe a data to perform before saving or updating a text lab.
    /// </summary>
    public class BeforeTextLabSaveOrUpdateData : BeforeSaveOrUpdateData
    {
        /// <summary>
        /// Gets the PatientTextLabResults required to valide.
        /// </summary>
        public IList<PatientTextLabResult> Validateds { get; private set; }

        /// <summary>
        /// Keeps the text-lab validation result's list reference; the argument must not be null.
        /// </summary>
        public BeforeTextLabSaveOrUpdateData(TextLabSaveOrUpdateValidationResult validationResult)
        {
            this.Validateds = validationResult.Validateds;
        }
    }
}
