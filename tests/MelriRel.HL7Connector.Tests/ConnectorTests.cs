/*
 * Covers four parts of the HL7 connector without a live database: splitting a multi-message file
 * and choosing a parser per message type, branch patient matching with include and exclude rules,
 * exporting a super bill as an HL7 DFT message, and the round trip of connection definitions
 * through XML. FilterPatients replaces the SQL patient query, so matching runs over the two fixed
 * patients in s_patients. The split and DFT tests install their own Ninject kernel as the global
 * service locator before calling code that resolves services.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using HL7Lib.Base;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;
using MelriRel.HL7Connector.Core;
using MelriRel.HL7Connector.EntityMatchers;
using Ninject;
using WinApp.Objects;
using WinApp.UICommon;
using Xunit;

namespace MelriRel.HL7Connector.Tests
{
    public class ConnectorTests
    {
        [Fact]
        public void Import_SplitsAFileByMSH_AndEachMessageGetsTheParserOfItsType()
        {
            var kernel = new StandardKernel(new NinjectHL7ConnectorModule());
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hl7-" + Guid.NewGuid().ToString("N"))).FullName;
            var path = Path.Combine(dir, "batch.hl7");
            // Segments are joined with carriage returns, the HL7 segment separator, and each MSH
            // starts a new message, giving three: ADT^A04, SIU^S12 and ORU^R01.
            File.WriteAllText(path, string.Join("\r",
                "MSH|^~\\&|EHR|FAC|||20260105||ADT^A04|1|P|2.5", "PID|1||123^^^MR||Doe^Ann",
                "MSH|^~\\&|EHR|FAC|||20260105||SIU^S12|2|P|2.5", "SCH|1|77", "PID|1||123^^^MR||Doe^Ann",
                "MSH|^~\\&|LAB|FAC|||20260105||ORU^R01|3|P|2.5", "PID|1||123^^^MR||Doe^Ann", "OBR|1||A1|CBC", "OBX|1|ST|WBC||5.0"));

            // The asserts below expect the batch file to be gone and replaced by one file per
            // message in the same folder.
            HL7ParserHelper.SplitFileByMSH(path, "Data Source=127.0.0.1;Initial Catalog=Practice");

            Assert.False(File.Exists(path));
            var files = Directory.GetFiles(dir);
            Assert.Equal(3, files.Length);
            // Each file is wrapped in an HL7File and the factory picks a parser by message type;
            // the remaining arguments are null or an empty connection.
            var parsers = files.Select(x => HL7ParserFactory.CreateParser(null, new HL7File(x), new HL7Connection(), null)).ToList();
            Assert.Single(parsers.OfType<ADTA0408Parser>());
            Assert.Single(parsers.OfType<SIUParser>());
            // ORU messages get a dispatcher rather than a plain parser.
            Assert.Single(parsers.OfType<ORUParserDispatcher>());
            // PID-5-2 is the given name in Doe^Ann.
            Assert.Equal("Ann", parsers.OfType<ADTA0408Parser>().Single().Message.GetByID("PID-5-2")[0].Value);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The rules compare Code (MRN) and LastName, so only those fields matter here.
        /// </summary>
        private static readonly vPatientList[] s_patients =
        {
            new vPatientList { ID = 1, Name = "Ann Doe", Code = "123", LastName = "Doe" },
            new vPatientList { ID = 2, Name = "Bob Roe", Code = "456", LastName = "Roe" },
        };

        // Stands where PatientMatchingSqlBuilder.GetPatients queries vPatientList: the same rules over a list.
        private static IList<IDName> FilterPatients(IDataContextWrapper dc, HL7Message message, HL7Connection connection,
            IList<HL7ConnectionEntityMatching> rules, HL7GlobalCache cache, IHL7JobLogger logger, bool negationIfFiltered)
        {
            // A patient passes only if every rule's message value equals its field: rule ID 1
            // against Code, any other ID against LastName; Single throws unless each rule yields
            // exactly one non-empty field.
            var matched = s_patients.Where(p => rules.All(r =>
            {
                var value = r.GetHL7Value(r.GetNotEmptyFields(message).Single()) as string;
                return r.InternalFieldID == 1 ? p.Code == value : p.LastName == value;
            })).ToList();
            // With negationIfFiltered the patients not matched are returned instead of the matched
            // ones.
            return (negationIfFiltered ? s_patients.Except(matched) : matched).Select(x => new IDName(x.ID, x.Name)).ToList();
        }

        private static MatchedEntity Match(string pid3, string pid5)
        {
            var connection = new HL7Connection();
            // Setting Connection is the only thing that ties each rule to the connection; nothing
            // else keeps a reference to the rule.
            new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Patient, Sequence = "PID-3-1", InternalFieldID = 1, IsBranch = true, Function = (int)Function.Include }.Connection = connection;
            // The exclude rule reads PID-5-1, the family name, which FilterPatients compares with
            // LastName.
            new HL7ConnectionEntityMatching { Type = (int)HL7EntityMatchingType.Patient, Sequence = "PID-5-1", InternalFieldID = 2, IsBranch = true, Function = (int)Function.Exclude }.Connection = connection;
            // pid3 fills the MRN component and pid5 the family name; ^X is a given name that no
            // rule reads.
            var message = new HL7Message("MSH|^~\\&|EHR|FAC|||20260105||ADT^A08|1|P|2.5\rPID|1||" + pid3 + "^^^MR||" + pid5 + "^X");
            return MatchedFinderHelper.FindBranchMatchedEntities(null, message, connection, HL7EntityMatchingType.Patient, null, null, FilterPatients);
        }

        [Fact]
        public void EntityMatcher_IncludeRuleWins_ElseExcludeRuleDecides()
        {
            // MRN 456 hits Bob through the include rule, so the result is Include with only
            // patient 2, even though the family name Doe would match Ann.
            var include = Match("456", "Doe");
            Assert.Equal(Function.Include, include.Function);
            Assert.Equal(new[] { 2 }, include.Entities.Select(x => x.ID));

            // No include hit: an exclude rule that leaves patients over gives All with no patient.
            var all = Match("999", "Doe");
            Assert.Equal(Function.All, all.Function);
            Assert.Empty(all.Entities);
        }

        [Fact]
        public void DFTExporter_WritesTheSuperBillAsOneDFTMessage()
        {
            var kernel = new StandardKernel(new BelneTorDataAccessNinjectModule());
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            WinApp.DataAccess.Connection.ConfigHelper.ConnString = "Data Source=127.0.0.1;Initial Catalog=Practice";
            // The bill, its patient, codes and procedure exist only in memory.
            var bill = new SuperBillMain { ID = 42, DateOfService = new DateTime(2026, 1, 5) };
            bill.Patient = new Patient { PersOrg = new PersOrg { Code = "P001", LastName = "Doe", FirstName = "Ann" }, Sex = (byte)SexEntity.Female };
            bill.SuperBillDiagnosisCodes.Add(new SuperBillDiagnosisCode { DiagnosisCode = new DiagnosisCode { Code = "J06", ICD10Code = "J06.9", Name = "URI" } });
            bill.SuperBillDiagnosisCodes.Add(new SuperBillDiagnosisCode { DiagnosisCode = new DiagnosisCode { Code = "R05", ICD10Code = "R05.9", Name = "Cough" } });
            bill.SuperBillProcedureCodes.Add(new SuperBillProcedureCode { ProcedureCode = new ProcedureCode { CPTCode = "99213", Name = "Office visit" }, Unit = 1, M1 = "25" });

            // The export is parsed back into an HL7Message so that segments and fields can be read
            // by ID.
            var message = new HL7Message(new DFTExporter().ExportMsg(bill).GetMessage());

            // One FT1 for the single procedure and one DG1 per diagnosis, in the order they were
            // added.
            Assert.Equal(new[] { "MSH", "EVN", "PID", "PV1", "FT1", "DG1", "DG1", "GT1" }, message.Segments.Select(x => x.Name));
            Assert.Equal("P03", message.GetByID("MSH-9-2")[0].Value);
            Assert.Equal("Doe", message.GetByID("PID-5-1")[0].Value);
            // FT1-25 carries the CPT code.
            Assert.Equal("99213", message.GetByID("FT1-25-1")[0].Value);
            // DG1-3 carries the ICD-10 codes, not the short Code values.
            Assert.Equal(new[] { "J06.9", "R05.9" }, message.GetByID("DG1-3-1").Select(x => x.Value));
        }

        // Two connections with segments, mappings (one an ID generator) and MSH mappings go to XML and come back whole.
        [Fact]
        public void HL7ConnectionXml_ExportsConnectionsWithMappingsAndImportsThemBack()
        {
            var connections = new List<HL7Connection>();
            foreach (var name in new[] { "Front desk", "Scheduler" })
            {
                var connection = new HL7Connection { Name = name, MessageType = "SIU_S12", Version = "2.5", Destination = (int)HL7Destination.Out };
                // MSH-10 gets a UUID generator, which the round trip must keep.
                connection.MSHMappings.Add(new HL7ConnectionMSHMapping { Sequence = "10", DataTypeID = HL7DataType.UUID.ID, HL7IDGenerator = HL7IDGenerator.CreateHL7IDGenerator(HL7DataType.UUID, null) });
                var segment = new HL7ConnectionSegment { Code = "PID", SegmentType = 1 };
                // PID 5-1 maps to internal field 1004, with an auto-increment generator given the
                // argument "1".
                segment.SequenceMappings.Add(new HL7SegmentSequenceMapping { Sequence = "5-1", InternalFieldID = "1004", HL7IDGenerator = HL7IDGenerator.CreateHL7IDGenerator(HL7DataType.RepeatingSegmentAutoIncrement, "1") });
                connection.Segments.Add(segment);
                connections.Add(connection);
            }
            var file = Path.Combine(Path.GetTempPath(), "hl7-connections-" + Guid.NewGuid().ToString("N") + ".xml");

            // Export and Import use the same file and the same null and false arguments.
            MelriRel.HL7Connector.Forms.HL7ConnectionXml.Export(file, connections, null, false);
            var read = MelriRel.HL7Connector.Forms.HL7ConnectionXml.Import(file, null, false);
            File.Delete(file);

            // Item1 is the success flag and Item2 the connections read back.
            Assert.True(read.Item1);
            // Each connection is flattened to name, segment code, mapping sequence, field ID and
            // MSH sequence, and every Single also checks there is exactly one of each.
            Assert.Equal(new[] { "Front desk|PID|5-1|1004|10", "Scheduler|PID|5-1|1004|10" }, read.Item2.Select(c =>
                c.Name + "|" + c.Segments.Single().Code + "|" + c.Segments.Single().SequenceMappings.Single().Sequence + "|" + c.Segments.Single().SequenceMappings.Single().InternalFieldID + "|" + c.MSHMappings.Single().Sequence));
        }
    }
}
