using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Net.Sockets;

using WinApp;
using WinApp.DataAccess.Connection;
using WinApp.Objects;


using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Accessor.HL7;


namespace MelriRel.BussinessManager.HL7
{
    /// <summary>
    /// Matched patient or single patient
    /// Read-only now!
    /// </summary>
    public class MatchedPatient 
    {
        /// <summary>
        /// Shared instance with no patients and no providers. Its null lists read back as empty
        /// collections, so PatientMatched is false.
        /// </summary>
        public static readonly MatchedPatient Emtpy = new MatchedPatient(null, null);

        /// <summary>
        /// The function used to create this matched patient.
        /// </summary>
        public Function Function { get; set; }

        /// <summary>
        /// Whether there are patients in the database.
        /// </summary>
        public bool PatientMatched
        {
            get
            {
                // True only when at least one patient was supplied. Each read builds a new ID
                // list.
                return this.PatientIDs.Count > 0;
            }
        }
      
        /// <summary>
        /// All of the patient IDs in the database.
        /// </summary>
        public ReadOnlyCollection<int> PatientIDs
        {
            get
            {
                // A null patient list passed at creation reads as an empty collection, so callers
                // never get null.
                if (_patients != null)
                {
                    // Projects a new snapshot on each call. The constructor keeps the caller's
                    // list without copying it, so later changes to that list show up on the next
                    // read.
                    return (from x in _patients
                            select x.ID).ToList().AsReadOnly();
                }
                return new List<int>().AsReadOnly();
            }
        }        

        /// <summary>
        /// All of the provider IDs in the database.
        /// </summary>
        public ReadOnlyCollection<int> ProviderIDs
        {
            get
            {
                if (_providers != null)
                {
                    return (from x in _providers
                            select x.ID).ToList().AsReadOnly();
                }
                return new List<int>().AsReadOnly();
            }
        }

        /// <summary>
        /// All of the patients.
        /// </summary>
        public ReadOnlyCollection<IDName> Patients
        {
            get
            {
                if (_patients != null)
                {
                    // The list is copied, so the returned collection cannot be used to change the
                    // stored list.
                    return _patients.ToList().AsReadOnly();
                }
                return new List<IDName>().AsReadOnly();
            }
        }

        /// <summary>
        /// All of the providers.
        /// </summary>
        public ReadOnlyCollection<IDName> Providers
        {
            get
            {
                if (_providers != null)
                {
                    return _providers.ToList().AsReadOnly();
                }
                return new List<IDName>().AsReadOnly();
            }
        }


        /// <summary>
        /// Gets the matched patients collection.
        /// </summary>
        /// <param name="patientIDs">The patient IDs.</param>
        /// <param name="providerIDs">The provider IDs.</param>
        /// <returns></returns>
        public static MatchedPatient CreateInstance(IList<IDName> patientIDs, IList<IDName> providerIDs)
        {
            return new MatchedPatient(patientIDs, providerIDs);
        }

        /// <summary>
        /// Gets the matched patient collection.
        /// </summary>
        /// <param name="patientIDs">The patient IDs.</param>
        /// <param name="providerIDs">The provider IDs.</param>
        /// <param name="function">The function( i.e. used to create this matched patient).</param>
        /// <returns></returns>
        public static MatchedPatient CreateInstance(IList<IDName> patientIDs, IList<IDName> providerIDs, 
            Function function)
        {
            return new MatchedPatient(patientIDs, providerIDs, function);
        }

        private readonly IList<IDName> _patients;
        private readonly IList<IDName> _providers;

        /// <summary>
        /// Stores both lists by reference. Null is allowed and means no matches.
        /// </summary>
        private MatchedPatient(IList<IDName> patientIDs, IList<IDName> providerIDs)
        {            
            _patients = patientIDs;
            _providers = providerIDs;                        
        }

        /// <summary>
        /// Function stays null when the instance comes from the two-argument CreateInstance.
        /// </summary>
        protected MatchedPatient(IList<IDName> patientIDs, IList<IDName> providerIDs, Function function)
            : this(patientIDs, providerIDs) 
        {
            this.Function = function;
        }

    }
}
