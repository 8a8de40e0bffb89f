// Reads and writes of the reference dictionaries (codes, names, copies) used by the patient records.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class AttorneyDAO
    {
        /// <summary>
        /// Reads by primary key through the dc the caller passes in, so the row comes from that
        /// caller's context; every DAO below that has GetSingle uses this same shape.
        /// </summary>
        public static Attorney GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Attorney>(dc, id);
        }

        /// <summary>
        /// Builds its own DataContextWrapper, constructed with false, for this single read. When
        /// the read has to run in a context the caller already holds, call the overload that takes
        /// dc instead. Each DAO in this file repeats the same pair of overloads.
        /// </summary>
        public static Attorney GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Attorney GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            // The column is named by the string "Code", so renaming the Code property still
            // compiles but breaks this lookup at run time. The same holds for every "Name" string
            // passed in these DAOs.
            return DAOHelper.GetSingleBy<Attorney>(dc, "Code", code);
        }

        public static Attorney GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            // Looks up by the Name column through DAOHelper's white-space-insensitive lookup.
            // GuarantorDAO does not use this helper: its version of this method compares names in
            // memory instead.
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<Attorney>(dc, "Name", name);
        }

        /// <summary>
        /// isCopy is passed straight to DAOHelper.Add, and the int it returns comes back unchanged.
        /// Attorney, PatientCode, PatientType and Guarantor have Add and Update here. Employer,
        /// Facility, Location, LabFacility, InsuranceCompany and DiagnosisCode have neither.
        /// </summary>
        public static int Add(IDataContextWrapper dc, Attorney entity, bool isCopy)
        {
            return DAOHelper.Add(dc, entity, isCopy);
        }

        /// <summary>
        /// Unlike Add, Update takes no isCopy flag, only the context and the entity.
        /// </summary>
        public static int Update(IDataContextWrapper dc, Attorney entity)
        {
            return DAOHelper.Update(dc, entity);
        }
    }

    public partial class EmployerDAO
    {
        /// <summary>
        /// Employer, Facility, Location and LabFacility repeat AttorneyDAO's four reads (by ID, by
        /// code with and without a context, and by name), with no write methods in this file.
        /// </summary>
        public static Employer GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Employer>(dc, id);
        }

        public static Employer GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Employer GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<Employer>(dc, "Code", code);
        }

        public static Employer GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<Employer>(dc, "Name", name);
        }
    }

    public partial class FacilityDAO
    {
        public static Facility GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Facility>(dc, id);
        }

        public static Facility GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Facility GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<Facility>(dc, "Code", code);
        }

        public static Facility GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<Facility>(dc, "Name", name);
        }
    }

    public partial class LocationDAO
    {
        public static Location GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Location>(dc, id);
        }

        public static Location GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Location GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<Location>(dc, "Code", code);
        }

        public static Location GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<Location>(dc, "Name", name);
        }
    }

    public partial class LabFacilityDAO
    {
        public static LabFacility GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<LabFacility>(dc, id);
        }

        public static LabFacility GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static LabFacility GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<LabFacility>(dc, "Code", code);
        }

        public static LabFacility GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<LabFacility>(dc, "Name", name);
        }
    }

    public partial class InsuranceCompanyDAO
    {
        /// <summary>
        /// InsuranceCompanyDAO has no GetSingle by ID. In this document its only read by ID is
        /// GetSingleForCopy.
        /// </summary>
        public static InsuranceCompany GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static InsuranceCompany GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<InsuranceCompany>(dc, "Code", code);
        }

        public static InsuranceCompany GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<InsuranceCompany>(dc, "Name", name);
        }

        /// <summary>
        /// GetSingleForCopy and Delete take only the ID and no data context, so, unlike Get, Add
        /// and Update, they cannot be handed the caller's dc. The same is true in PatientCode,
        /// PatientType, Guarantor and DiagnosisCode.
        /// </summary>
        public static InsuranceCompany GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<InsuranceCompany>(id);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<InsuranceCompany>(id);
        }
    }

    public partial class PatientCodeDAO
    {
        public static PatientCode GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientCode>(dc, id);
        }

        public static PatientCode GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static PatientCode GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<PatientCode>(dc, "Code", code);
        }

        public static PatientCode GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<PatientCode>(dc, "Name", name);
        }

        /// <summary>
        /// This cached lookup takes IDataContextWrapper rather than IGetSequenceNumber, so a caller
        /// holding only an IGetSequenceNumber cannot use it. PatientCode and PatientType are the
        /// two DAOs here with a cached name lookup.
        /// </summary>
        public static PatientCode GetCachedSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return DAOHelper.GetCachedSingleByWhiteSpaceInsensitive<PatientCode>(dc, "Name", name);
        }

        public static PatientCode GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<PatientCode>(id);
        }

        public static int Add(IDataContextWrapper dc, PatientCode entity, bool isCopy)
        {
            return DAOHelper.Add(dc, entity, isCopy);
        }

        public static int Update(IDataContextWrapper dc, PatientCode entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<PatientCode>(id);
        }
    }

    public partial class PatientTypeDAO
    {
        public static PatientType GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientType>(dc, id);
        }

        public static PatientType GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static PatientType GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<PatientType>(dc, "Code", code);
        }

        public static PatientType GetSingleByWhiteSpaceInsensitiveName(IGetSequenceNumber dc, string name)
        {
            return DAOHelper.GetSingleByWhiteSpaceInsensitive<PatientType>(dc, "Name", name);
        }

        /// <summary>
        /// Same cached lookup as PatientCodeDAO's, over PatientType rows by Name.
        /// </summary>
        public static PatientType GetCachedSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            return DAOHelper.GetCachedSingleByWhiteSpaceInsensitive<PatientType>(dc, "Name", name);
        }

        public static PatientType GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<PatientType>(id);
        }

        public static int Add(IDataContextWrapper dc, PatientType entity, bool isCopy)
        {
            return DAOHelper.Add(dc, entity, isCopy);
        }

        public static int Update(IDataContextWrapper dc, PatientType entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<PatientType>(id);
        }
    }

    public partial class GuarantorDAO
    {
        /// <summary>
        /// GuarantorDAO has no name lookup in this part of the class. Its
        /// GetSingleByWhiteSpaceInsensitiveName sits with the other guarantor reads and scans rows
        /// in memory instead of calling DAOHelper.
        /// </summary>
        public static Guarantor GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<Guarantor>(dc, id);
        }

        public static Guarantor GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static Guarantor GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            return DAOHelper.GetSingleBy<Guarantor>(dc, "Code", code);
        }

        /// <summary>
        /// From here on, Guarantor has the same copy, add, update and delete methods as PatientCode
        /// and PatientType.
        /// </summary>
        public static Guarantor GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<Guarantor>(id);
        }

        public static int Add(IDataContextWrapper dc, Guarantor entity, bool isCopy)
        {
            return DAOHelper.Add(dc, entity, isCopy);
        }

        public static int Update(IDataContextWrapper dc, Guarantor entity)
        {
            return DAOHelper.Update(dc, entity);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<Guarantor>(id);
        }
    }

    public partial class DiagnosisCodeDAO
    {
        /// <summary>
        /// DiagnosisCodeDAO has no static GetSingle. Reads by ID go through the instance method,
        /// reached via DiagnosisCodeDAO.Instance.
        /// </summary>
        public static DiagnosisCode GetSingleByCode(string code)
        {
            return GetSingleByCode(new DataContextWrapper(false), code);
        }

        public static DiagnosisCode GetSingleByCode(IGetSequenceNumber dc, string code)
        {
            // Looks up by the Code column. The ICD-9 and ICD-10 columns have their own
            // white-space-insensitive lookups alongside the instance GetSingle.
            return DAOHelper.GetSingleBy<DiagnosisCode>(dc, "Code", code);
        }

        public static DiagnosisCode GetSingleForCopy(int id)
        {
            return DAOHelper.GetSingleForCopy<DiagnosisCode>(id);
        }

        public static void Delete(int id)
        {
            DAOHelper.Remove<DiagnosisCode>(id);
        }
    }
}
