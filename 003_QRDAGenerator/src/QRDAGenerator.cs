/*
 * Holds the data for a quality report as public fields, then turns it into a finished report in
 * two steps. First XmlSerializer writes the QRDA object and its nested record classes to an XML
 * string in the urn:hl7-org:v3 namespace. Then an XSL stylesheet embedded in the assembly reshapes
 * that XML, and two namespace declarations are cut from the text. Callers fill the fields and
 * lists first, then call GenerateQRDA1 or GenerateQRDA3. Both serialize the current field values
 * at call time, so changes made later need another call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml.Xsl;

namespace QRDAGenerator
{
  /// <summary>
  /// QRDA is an XML object which contains all the details regarding the report.
  /// </summary>
  [XmlRoot(Namespace = "urn:hl7-org:v3", IsNullable = false)]
  [Serializable()]
  public class QRDA
  {
    /// <summary>
    /// Creates every single-object field and every list up front, so callers can set members or
    /// call Add without null checks. numeratorDenominatorValues is not created here and stays null
    /// until assigned, so XmlSerializer leaves it out of the XML.
    /// </summary>
    public QRDA()
    {
      patientRoleObj = new PatientRole();
      authorObj = new Author();
      custodianObj = new Custodian();
      legalObj = new LegalAuthenticator();
      reportingParametersObj = new ReportingParameters();
      interventionColl = new List<Intervention>();
      observationObjColl = new List<Observation>();
      labresultsObjColl = new List<Labresults>();
      labordersObjColl = new List<Laborders>();
      ProcedureresultsObjColl = new List<Procedureresults>();
      FunctionalstatusObjColl = new List<Functionalstatus>();
      DiagnosticstudyresultObjColl = new List<Diagnosticstudyresult>();
      procedureColl = new List<Procedure>();
      physicalExamFindingsColl = new List<PhysicalExamFinding>();
      EncounterColl = new List<Encounter>();
      ProblemObservationColl = new List<ProblemObservation>();
      medicationOrderObjColl = new List<MedicationOrder>();
      medicationAdministeredObjColl = new List<MedicationAdministered>();
      medicationDispensedObjColl = new List<MedicationDispensed>();
      medicationActiveObjColl = new List<MedicationActive>();
      providerToProviderCommunicationColl = new List<ProviderToProviderCommunication>();
      riskCategoryAssessmentsColl = new List<RiskCategoryAssessments>();
      patientCharPayerObj = new List<PatientCharacteristicPayer>();
      patientCharacteristicColl = new List<PatientCharacteristic>();
      diagnosticStudiesColl = new List<DiagnosticStudies>();
      diagnosticStudiesOrderColl = new List<DiagnosticStudiesOrder>();
      // CQMCounts also has a field initializer, so the constructor replaces that first instance
      // with a second empty one before any caller can use it.
      CQMCounts = new SerializableDictionary<string, string>();
    }

    #region Data Members
    /// <summary>
    /// Dates and times are plain strings. Whatever text the caller supplies reaches the stylesheet
    /// unchanged, with no format check.
    /// </summary>
    public string documentGeneratedDatetime;

    public string NQFNumber;

    public string CQMNumber;

    public string authorName;

    public string contactInfo;
    #endregion

    #region Collections
    public PatientRole patientRoleObj;

    public Author authorObj;

    public Custodian custodianObj;

    public LegalAuthenticator legalObj;

    public List<Intervention> interventionColl;

    public List<Observation> observationObjColl;

    public List<Labresults> labresultsObjColl;

    public List<Laborders> labordersObjColl;

    public List<Diagnosticstudyresult> DiagnosticstudyresultObjColl;

    public List<Functionalstatus> FunctionalstatusObjColl;

    public List<Procedureresults> ProcedureresultsObjColl;

    public ReportingParameters reportingParametersObj;

    public List<Procedure> procedureColl;

    public List<PhysicalExamFinding> physicalExamFindingsColl;

    public List<Encounter> EncounterColl;

    public List<ProblemObservation> ProblemObservationColl;

    public List<MedicationOrder> medicationOrderObjColl;

    public List<MedicationAdministered> medicationAdministeredObjColl;

    public List<MedicationDispensed> medicationDispensedObjColl;

    public List<MedicationActive> medicationActiveObjColl;

    public List<ProviderToProviderCommunication> providerToProviderCommunicationColl;

    public List<RiskCategoryAssessments> riskCategoryAssessmentsColl;

    public List<PatientCharacteristicPayer> patientCharPayerObj;

    public List<PatientCharacteristic> patientCharacteristicColl;

    public List<DiagnosticStudies> diagnosticStudiesColl;

    public List<DiagnosticStudiesOrder> diagnosticStudiesOrderColl;

    /// <summary>
    /// Unlike the other members, this one is not created by the constructor, so it is only
    /// serialized once a caller assigns it.
    /// </summary>
    public NumeratorDenominatorValues numeratorDenominatorValues;
    #endregion

    #region Serializable Dictionary
    /// <summary>
    /// A custom dictionary type is used because XmlSerializer cannot serialize types that implement
    /// IDictionary, such as Dictionary&lt;TKey,TValue&gt;.
    /// </summary>
    public SerializableDictionary<string, string> CQMCounts = new SerializableDictionary<string, string>();

    #endregion

    #region Methods
    /// <summary>
    /// To Serialize the Qrda object.
    /// </summary>
    /// <returns></returns>
    public string SerializeThisObject()
    {
      // Builds a new serializer on every call. Every public field of QRDA and of the record types
      // it reaches becomes an element named after the field, so renaming a field changes the XML
      // that the stylesheets read.
      XmlSerializer mySerializer = new XmlSerializer(typeof(QRDA));
      string xml = string.Empty;
      MemoryStream mystream = new MemoryStream();
      // With Encoding.UTF8 the writer emits a byte-order mark. The StreamReader below detects the
      // mark and drops it, so the returned string starts at the XML declaration.
      StreamWriter sw = new StreamWriter(mystream, Encoding.UTF8);
      mySerializer.Serialize(sw, this);
      // Writing leaves the stream positioned at its end, so without this rewind ReadToEnd would
      // return an empty string.
      mystream.Position = 0;
      StreamReader sr = new StreamReader(mystream);
      xml = sr.ReadToEnd();
      return xml;
    }

    /// <summary>
    /// To Generate the QRDA reports depending upon the xsl files.
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private string GenerateQRDA(string type)
    {
      // Serializes first, so the transform always sees the field values as they are at the moment
      // of the call.
      string qrda = SerializeThisObject();
      XslCompiledTransform QrdaTransform = new XslCompiledTransform();
      // Resource names are case-sensitive, so the type is upper-cased before the lookup. For
      // example, "qrda3" looks up "QRDAGenerator.QRDA3.xsl". If no resource has that name, the
      // stream is null and XmlReader.Create throws ArgumentNullException before any transform
      // runs.
      using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("QRDAGenerator." + type.ToUpper() + ".xsl"))
      using (var reader = XmlReader.Create(stream))
      {
        QrdaTransform = new XslCompiledTransform();
        // Loading inside the using blocks lets the resource stream and its reader be disposed
        // right away. The compiled stylesheet keeps no hold on either of them.
        QrdaTransform.Load(reader);
      }
      StringReader sr = null;
      StringWriter sw = null;
      StringBuilder output = new StringBuilder();
      string resulttag = string.Empty;
      try
      {
        #region Transform document using XSLCompiled Transform
        sr = new StringReader(qrda);
        XmlReaderSettings settings = new XmlReaderSettings();
        XmlReader reader = XmlReader.Create(sr, settings);
        sw = new StringWriter(output);
        // An empty XsltArgumentList means the stylesheet receives no parameters, so it works only
        // from the serialized QRDA XML.
        QrdaTransform.Transform(reader, new XsltArgumentList(), sw);
        resulttag = output.ToString();
        // Plain text replacement of every literal occurrence, wherever it appears, including
        // inside data values. For example, `<entry xmlns="">` becomes `<entry >`.
        resulttag = resulttag.Replace(@"xmlns=""""", "");
        // Same text removal for the n1 prefix declaration. Any element that still uses the n1:
        // prefix after this would be left with an undeclared prefix.
        resulttag = resulttag.Replace(@"xmlns:n1=""urn:hl7-org:v3""", "");
        #endregion Transform document using XSLCompiled Transform
      }
      catch (Exception ex)
      {
        ex.ToString();
        // A bare throw rethrows the same exception with its original stack trace. The finally
        // block still runs while the exception propagates.
        throw;
      }
      finally
      {
        // The transformed text has already been copied into resulttag, so closing the writer here
        // loses nothing from the result.
        if (sr != null)
        {
          sr.Close();
          sr = null;
        }
        if (sw != null)
        {
          sw.Close();
          sw = null;
        }
      }
      return resulttag;
    }

    /// <summary>
    /// Method to generate QRDA1.
    /// </summary>
    /// <returns></returns>
    public string GenerateQRDA1()
    {
      // Uses the embedded stylesheet resource "QRDAGenerator.QRDA1.xsl".
      return GenerateQRDA("QRDA1");
    }

    /// <summary>
    /// Method to generate QRDA3.
    /// </summary>
    /// <returns></returns>
    public string GenerateQRDA3()
    {
      // Uses the embedded stylesheet resource "QRDAGenerator.QRDA3.xsl". It serializes the same
      // QRDA fields as GenerateQRDA1; only the stylesheet differs.
      return GenerateQRDA("QRDA3");
    }

    #endregion
  }

  #region IntermediateObject
  /// <summary>
  /// The record classes below are plain holders of public string fields. XmlSerializer writes each
  /// non-null field as a child element in declaration order and omits null fields. It ignores the
  /// Serializable attribute and relies on the implicit public parameterless constructor.
  /// </summary>
  [Serializable()]
  public class Intervention
  {
    public string text;
    public string id;
    public string statusCode;
    /// <summary>
    /// Low and high bounds are separate, unchecked strings. Nothing here requires the low bound to
    /// come before the high bound, or either to be set.
    /// </summary>
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string snomedCode;
    public string valueSet;
  }

  [Serializable()]
  public class Observation
  {
    public string statusCode;
    public string id;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string originalText;
    public string value;
    public string valueSet;
  }

  /// <summary>
  /// Several value-describing fields, such as valuetype and unit, travel as free text. How they are
  /// combined is decided by the stylesheet, not by this class.
  /// </summary>
  [Serializable()]
  public class Labresults
  {
    public string effectiveTimeLow;
    public string id;
    public string effectiveTimeHigh;
    public string text;
    public string value;
    public string valuetype;
    public string valueCode;
    public string valueCodeSystem;
    public string valueValueset;
    public string unit;
    public string valueSet;
    public string loincCode;
    public string statusCode;
  }

  [Serializable()]
  public class Laborders
  {
    public string time;
    public string id;
    public string text;
    public string CodeSystem;
    public string valueSet;
    public string Code;
    public string statusCode;
  }

  [Serializable()]
  public class Diagnosticstudyresult
  {
    public string effectiveTimeLow;
    public string id;
    public string effectiveTimeHigh;
    public string Diagnosticstudyresulttext;
    public string valuetext;
    public string valuecode;
    public string valuetype;
    public string valueSet;
    public string unit;
    public string valuecodeSystem;
    public string DiagnosticstudyresultvalueSet;
    public string DiagnosticstudyresultCode;
    public string DiagnosticstudyresultCodeSystem;
    public string statusCode;
  }

  [Serializable()]
  public class Functionalstatus
  {
    public string effectiveTimeLow;
    public string id;
    public string effectiveTimeHigh;
    public string text;
    public string valueSet;
    public string loincCode;
    public string statusCode;
    public string valuetext;
    public string valuetype;
    public string valueValueSet;
    public string valuecodeSystem;
    public string valuecode;
    public string unit;
  }

  [Serializable()]
  public class Procedureresults
  {
    public string effectiveTimeLow;
    public string id;
    public string effectiveTimeHigh;
    public string proceduretext;
    public string procedureresultcode;
    public string procedureresultcodeSystem;
    public string procedureresultvalueSet;
    public string procedurevalueSet;
    public string procedurecode;
    public string procedurecodeSystem;
    public string statusCode;
    public string procedureresulttext;
  }

  /// <summary>
  /// Every population figure is a string, so counts are written exactly as supplied, with no
  /// numeric check.
  /// </summary>
  [Serializable()]
  public class NumeratorDenominatorValues
  {
    public string initialPatientPopulationCount;
    public string denominator;
    /// <summary>
    /// As a string array, numerator serializes as a numerator element containing one string child
    /// per entry. A null array omits the element, and an empty array writes an empty element.
    /// </summary>
    public string[] numerator;
    public string exception;
    public string denominatorException;
  }

  [Serializable()]
  public class DiagnosticStudies
  {
    public string text;
    public string id;
    public string loincCode;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string valueSet;
  }

  [Serializable()]
  public class DiagnosticStudiesOrder
  {
    public string text;
    public string id;
    public string loincCode;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string valueSet;
  }

  [Serializable()]
  public class ProviderToProviderCommunication
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string snomedCode;
    public string valueSet;
  }

  /// <summary>
  /// Each Procedure carries its own coded fields plus a rejected-reason code pair. All of these
  /// fields are optional and are simply omitted when null.
  /// </summary>
  [Serializable()]
  public class Procedure
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string procedurecode;
    public string procedurecodeSystem;
    public string valueSet;
    public string rejectedreasoncode;
    public string rejectedreasoncodeSystem;
  }

  [Serializable()]
  public class RiskCategoryAssessments
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string loincCode;
    public string valueSet;
    public string valuetype;
    public string unit;
    public string resultvalueSet;
    public string resulttext;
    public string resultcode;
    public string resultcodeSystem;
  }

  [Serializable()]
  public class MedicationOrder
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string code;
    public string codeSystem;
    public string valueSet;
  }

  [Serializable()]
  public class MedicationAdministered
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string code;
    public string codeSystem;
    public string valueSet;
  }

  [Serializable()]
  public class MedicationActive
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string code;
    public string codeSystem;
    public string valueSet;
  }

  [Serializable()]
  public class MedicationDispensed
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string code;
    public string codeSystem;
    public string valueSet;
  }

  /// <summary>
  /// Custodian is a single object created by the QRDA constructor, so it always exists. Its fields
  /// stay null until set.
  /// </summary>
  [Serializable()]
  public class Custodian
  {
    public string name;
    public string telecom;
    public string streetAddressLine;
    public string city;
    public string state;
    public string postalCode;
    public string country;
  }

  /// <summary>
  /// Underscores in field names are kept as they are in the element names XmlSerializer writes, for
  /// example assignedPerson_givenName.
  /// </summary>
  [Serializable()]
  public class LegalAuthenticator
  {
    public string time;
    public string assignedEntity;
    public string streetAddressLine;
    public string city;
    public string state;
    public string postalCode;
    public string country;
    public string telecom;
    public string assignedPerson_givenName;
    public string assignedPerson_familyName;
    public string representedOrganization_name;
  }

  /// <summary>
  /// Author is created by the QRDA constructor as a single object. Its five identifier and name
  /// fields are free text.
  /// </summary>
  [Serializable()]
  public class Author
  {
    public string fname;
    public string lname;
    public string NPI;
    public string CCN;
    public string TIN;
  }

  /// <summary>
  /// PatientRole is the single patient record for the report. All its demographic and address
  /// fields are optional strings.
  /// </summary>
  [Serializable()]
  public class PatientRole
  {
    public string streetAddressLine;
    public string id;
    public string city;
    public string state;
    public string postalCode;
    public string country;
    public string telecom;
    public string patientGivenName;
    public string patientFamilyName;
    public string administrativeGenderCode;
    public string birthTime;
    public string raceCode;
    public string raceCodeDisplayName;
    public string ethnicGroupCode;
    public string ethnicGroupCodeDisplayName;
    public string languageCommunication;
    public string insuranceProvider;
  }

  [Serializable()]
  public class PatientCharacteristic
  {
    public string text;
    public string id;
    public string snomedCode;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string valueSet;
  }

  /// <summary>
  /// Stored in the list field patientCharPayerObj, so a report can carry any number of these
  /// entries, including none.
  /// </summary>
  [Serializable()]
  public class PatientCharacteristicPayer
  {
    public string displayName;
    public string id;
    public string statusCode;
    public string snomedCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string valueSet;
  }

  [Serializable()]
  public class ProblemObservation
  {
    public string text;
    public string id;
    public string Code;
    public string CodeSystem;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string displayNameActiveStatus;
    public string valueSet;
  }

  [Serializable()]
  public class Encounter
  {
    public string text;
    public string id;
    public string statusCode;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string Code;
    public string CodeSystem;
    public string valueSet;
  }

  [Serializable()]
  public class PhysicalExamFinding
  {
    public string text;
    public string id;
    public string statusCode;
    public string codeSystem;
    public string code;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
    public string value;
    public string unit;
    public string valueSet;
  }

  /// <summary>
  /// ReportingParameters is created by the QRDA constructor. Its title and time bounds stay null,
  /// and so are left out of the XML, until set.
  /// </summary>
  [Serializable()]
  public class ReportingParameters
  {
    public string title;
    public string effectiveTimeLow;
    public string effectiveTimeHigh;
  }

  /// <summary>
  /// A plain holder of five string fields with no behavior. Values are stored as given, without
  /// validation.
  /// </summary>
  [Serializable()]
  public class MeasureSection
  {
    public string id;
    public string title;
    public string versionNeutralIdentifier;
    public string versionNumber;
    public string versionIdentifier;
  }

  /// <summary>
  /// Holds five string fields with no behavior, so any figures are kept as text exactly as
  /// supplied.
  /// </summary>
  [Serializable()]
  public class CMS165v2
  {
    public string IPP;
    public string DEN;
    public string DENExcluison;
    public string NUM;
    public string Exceptions;
  }
  #endregion
}
