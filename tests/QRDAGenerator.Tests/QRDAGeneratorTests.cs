/*
 * Checks the XML text that QRDA's two generators return, by parsing it with LINQ to XML and
 * querying elements in the urn:hl7-org:v3 namespace. PatientModel fills one patient with one
 * encounter, one diagnosis, one exam finding and a reporting period. The GenerateQRDA1 test reads
 * those values back from the patient and its entries, and the GenerateQRDA3 test adds population
 * counts and reads them back in order. The last two tests cover a model with nothing set and a
 * value that XML cannot hold.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace QRDAGenerator.Tests
{
  public class QRDAGeneratorTests
  {
    /// <summary>
    /// Every element name is qualified with V3, since a bare name such as "section" would match
    /// nothing; Sdtc qualifies only the valueSet attribute on the encounter's code.
    /// </summary>
    private static readonly XNamespace V3 = "urn:hl7-org:v3";
    private static readonly XNamespace Sdtc = "urn:hl7-org:sdtc";

    /// <summary>
    /// Each collection gets exactly one item, so the patient data section is expected to hold three
    /// entries; times are strings running from year to seconds.
    /// </summary>
    private static QRDA PatientModel()
    {
      var q = new QRDA();
      q.documentGeneratedDatetime = "20260105093000";
      q.CQMNumber = "CMS165";
      q.patientRoleObj.id = "a1b2c3";
      q.patientRoleObj.patientGivenName = "Ann";
      q.patientRoleObj.patientFamilyName = "Smith";
      q.patientRoleObj.administrativeGenderCode = "F";
      q.patientRoleObj.birthTime = "19600214000000";
      q.reportingParametersObj.effectiveTimeLow = "20250101000000";
      q.reportingParametersObj.effectiveTimeHigh = "20251231235900";
      q.EncounterColl.Add(new Encounter { id = "e-1", text = "Encounter, Performed: Office Visit", Code = "99213", CodeSystem = "2.16.840.1.113883.6.12", valueSet = "2.16.840.1.113883.3.464.1003.101.12.1001", statusCode = "completed", effectiveTimeLow = "20250310090000", effectiveTimeHigh = "20250310093000" });
      q.ProblemObservationColl.Add(new ProblemObservation { id = "p-1", text = "Diagnosis, Active: Essential Hypertension", Code = "59621000", CodeSystem = "2.16.840.1.113883.6.96", statusCode = "completed" });
      q.physicalExamFindingsColl.Add(new PhysicalExamFinding { id = "v-1", text = "Physical Exam, Finding: Systolic Blood Pressure", code = "8480-6", codeSystem = "2.16.840.1.113883.6.1", value = "128", unit = "mmHg", statusCode = "completed" });
      return q;
    }

    /// <summary>
    /// Finds the section by its templateId root rather than its position; Single throws when no
    /// section, or more than one, carries that root.
    /// </summary>
    private static XElement PatientDataSection(XDocument doc)
    {
      return doc.Descendants(V3 + "section").Single(s => s.Elements(V3 + "templateId").Any(t => (string)t.Attribute("root") == "2.16.840.1.113883.10.20.24.2.1"));
    }

    [Fact]
    public void GenerateQRDA1_WritesThePatientAndItsEntries()
    {
      var doc = XDocument.Parse(PatientModel().GenerateQRDA1());

      Assert.Equal(V3 + "ClinicalDocument", doc.Root.Name);
      Assert.Contains(doc.Root.Elements(V3 + "templateId"), t => (string)t.Attribute("root") == "2.16.840.1.113883.10.20.24.1.2");
      var patientRole = doc.Root.Element(V3 + "recordTarget").Element(V3 + "patientRole");
      Assert.Equal("a1b2c3", (string)patientRole.Element(V3 + "id").Attribute("extension"));
      var patient = patientRole.Element(V3 + "patient");
      Assert.Equal("Ann", (string)patient.Element(V3 + "name").Element(V3 + "given"));
      Assert.Equal("Smith", (string)patient.Element(V3 + "name").Element(V3 + "family"));
      Assert.Equal("F", (string)patient.Element(V3 + "administrativeGenderCode").Attribute("code"));
      Assert.Equal("19600214000000", (string)patient.Element(V3 + "birthTime").Attribute("value"));
      Assert.Contains(doc.Descendants(V3 + "externalDocument"), d => (string)d.Element(V3 + "id").Attribute("extension") == "CMS165");
      // Single expects exactly one act element in the whole document, the one holding the
      // reporting period's low and high times.
      var period = doc.Descendants(V3 + "act").Single().Element(V3 + "effectiveTime");
      Assert.Equal("20250101000000", (string)period.Element(V3 + "low").Attribute("value"));
      Assert.Equal("20251231235900", (string)period.Element(V3 + "high").Attribute("value"));

      // Each entry is expected to wrap exactly one child, so Single throws on an empty entry or
      // one with several children.
      var entries = PatientDataSection(doc).Elements(V3 + "entry").Select(e => e.Elements().Single()).ToList();
      Assert.Equal(3, entries.Count);
      var encounter = entries.Single(e => e.Name == V3 + "encounter");
      Assert.Equal("99213", (string)encounter.Element(V3 + "code").Attribute("code"));
      Assert.Equal("2.16.840.1.113883.3.464.1003.101.12.1001", (string)encounter.Element(V3 + "code").Attribute(Sdtc + "valueSet"));
      Assert.Equal("20250310090000", (string)encounter.Element(V3 + "effectiveTime").Element(V3 + "low").Attribute("value"));
      // The encounter is found by its element name, while the diagnosis and the exam finding are
      // told apart by their templateId roots.
      var diagnosis = entries.Single(e => (string)e.Element(V3 + "templateId").Attribute("root") == "2.16.840.1.113883.10.20.24.3.11");
      Assert.Equal("59621000", (string)diagnosis.Element(V3 + "value").Attribute("code"));
      var exam = entries.Single(e => (string)e.Element(V3 + "templateId").Attribute("root") == "2.16.840.1.113883.10.20.24.3.57");
      Assert.Equal("128", (string)exam.Element(V3 + "value").Attribute("value"));
      Assert.Equal("mmHg", (string)exam.Element(V3 + "value").Attribute("unit"));
    }

    [Fact]
    public void GenerateQRDA3_WritesThePopulationCounts()
    {
      var q = PatientModel();
      // numerator holds two values, and the expected list has one NUMER observation for each, in
      // order, after DENOM and before DENEXCEP.
      q.numeratorDenominatorValues = new NumeratorDenominatorValues { initialPatientPopulationCount = "40", denominator = "35", numerator = new[] { "20", "12" }, denominatorException = "2" };
      // An extra count added through CQMCounts is expected last, after the fixed population
      // counts.
      q.CQMCounts.Add("NUMEX", "1");

      var doc = XDocument.Parse(q.GenerateQRDA3());

      Assert.Contains(doc.Root.Elements(V3 + "templateId"), t => (string)t.Attribute("root") == "2.16.840.1.113883.10.20.27.1.1");
      // This document is expected to carry no patient element at all.
      Assert.Null(doc.Descendants(V3 + "patient").FirstOrDefault());
      // Each count reads as "code=number": the code from the observation's own value, the number
      // from the value of the single observation nested inside it.
      var counts = doc.Descendants(V3 + "observation")
        .Where(o => (string)o.Element(V3 + "templateId").Attribute("root") == "2.16.840.1.113883.10.20.27.3.5")
        .Select(o => (string)o.Element(V3 + "value").Attribute("code") + "=" + (string)o.Descendants(V3 + "observation").Single().Element(V3 + "value").Attribute("value"));
      Assert.Equal(new[] { "IPP=40", "DENOM=35", "NUMER=20", "NUMER=12", "DENEXCEP=2", "NUMEX=1" }, counts);
    }

    [Fact]
    public void EmptyModel_GivesADocumentWithNoEntriesAndNoCounts()
    {
      // A model with no fields set; both generators must still return XML that parses.
      var q = new QRDA();

      Assert.Empty(PatientDataSection(XDocument.Parse(q.GenerateQRDA1())).Elements(V3 + "entry"));
      // No observation coded MSRAGG may be written when there are no counts.
      Assert.DoesNotContain(XDocument.Parse(q.GenerateQRDA3()).Descendants(V3 + "observation"), o => (string)o.Element(V3 + "code").Attribute("code") == "MSRAGG");
    }

    [Fact]
    public void ModelTheTransformCannotRead_Throws()
    {
      var q = PatientModel();
      // U+0001 is a control character that XML 1.0 text cannot hold, so generation is expected to
      // throw XmlException rather than return a string.
      q.patientRoleObj.patientFamilyName = "Smith\u0001";

      Assert.Throws<System.Xml.XmlException>(() => q.GenerateQRDA1());
    }
  }
}
