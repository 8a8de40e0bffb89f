using System.Collections.Generic; 

using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using WinApp.DataHelpers;

namespace MelriRel.HL7Connector.Core
{ 
    /// <summary>
    /// Common base so callers can test for nothing to save without knowing whether the result holds
    /// lab or text-lab entities.
    /// </summary>
    public abstract class SaveOrUpdateValidationResult
    {
        /// <summary>
        /// Indicates whether the required entities to be validated are empty.
        /// </summary>
        public abstract bool EmptyValidates { get; }
    } 
     
    public class LabSaveOrUpdateValidationResult : SaveOrUpdateValidationResult
    {
        /// <summary>
        /// Gets the entities that has been validated.
        /// </summary>
        public IList<PatientLabResultAggregation> Validateds { get; private set; } 
        
        /// <summary>
        /// Gets the status of all the entities validated.
        /// </summary>
        public ModelStateDictionary ModelState { get; private set; }

        /// <summary>
        /// Both arguments are stored as given; a null list is allowed and reads as empty through
        /// EmptyValidates.
        /// </summary>
        public LabSaveOrUpdateValidationResult(IList<PatientLabResultAggregation> validateds, ModelStateDictionary modelState)
        {
            this.Validateds = validateds;
            this.ModelState = modelState;
        }

        #region SaveOrUpdateValidationResult Members

        /// <summary>
        /// True for both a null list and an empty list, so callers need no separate null check
        /// before skipping a save.
        /// </summary>
        public override bool EmptyValidates
        {
            get { return this.Validateds == null || this.Validateds.Count == 0; }
        }

        #endregion
    } 


    public class TextLabSaveOrUpdateValidationResult : SaveOrUpdateValidationResult
    {
        /// <summary>
        /// Gets the entities that has been validated.
        /// </summary>
        public IList<PatientTextLabResult> Validateds { get; private set; }
        
        /// <summary>
        /// Gets or set whether the validated has been saved.
        /// </summary>
        public bool Saved { get; set; }

        /// <summary>
        /// A null list is allowed and counts as empty; Saved starts false until a caller sets it.
        /// </summary>
        public TextLabSaveOrUpdateValidationResult(IList<PatientTextLabResult> validateds)
        {
            this.Validateds = validateds;
        }

        #region SaveOrUpdateValidationResult Members

        /// <summary>
        /// Treats null and zero entities the same, matching the lab result.
        /// </summary>
        public override bool EmptyValidates
        {
            get { return this.Validateds == null || this.Validateds.Count == 0; }
        }

        #endregion
    }
}
