/*
 * Drives the patient-note template engine on in-memory documents. DocumentErrorVisitor checks a
 * template and records where field reads, assignments and scope tags sit, and its delete methods
 * strip tag markers from the document. PatientNoteMgr fills section headers and footers,
 * DeletePreWordCommand edits around the selection, and WriteDatabaseVerificationVisitor turns a
 * New scope into an entity. Each visitor gets a VisitorData that wraps the document and an empty
 * custom-tab list, plus a NullNoteLetterPatient.
 */
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.PatientNotes.Commands;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.PatientNotes;
using Ninject;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.UICommon;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    // The note-template engine on the RichEdit document stand-in, for a letter written to no patient (no database).
    // It sets the process-wide service locator, so it runs apart from other tests of that collection.
    [Collection("ServiceLocator")]
    public class PatientNoteTemplateTests
    {
        /// <summary>
        /// The whole document text is the template, so the range offsets in the assertions count
        /// from its first character.
        /// </summary>
        private static Document Template(string text)
        {
            var doc = new Document();
            doc.Text = text;
            return doc;
        }

        [Fact]
        public void ErrorVisitorReportsUnknownFieldAndUnclosedScope()
        {
            var doc = Template("Age {Age}, {Agee}\r\n<NewVital>{ Weight : 70}");
            var visitor = new DocumentErrorVisitor(new VisitorData(doc, null, new List<SlimCustomTab>(), true), new NullNoteLetterPatient());

            var errors = visitor.VisitTree().Errors;

            Assert.Equal("Agee(Ln 1,Col 11) doesn't exist", errors[0].ExceptionMessage);
            Assert.Equal("missing '</ New Vital>' Ln 2 Col 24", errors[1].Description.Trim());
            Assert.Equal(2, errors.Count);
            // Only the valid read {Age} is kept as a fetch range, and the unknown field is
            // reported but not recorded.
            Assert.Equal(new[] { "Age" }, visitor.DocumentData.FetchFieldRanges.Select(x => x.Field.FieldName));
            Assert.Equal("{Age}", doc.GetText(visitor.DocumentData.FetchFieldRanges[0].DocumentRange));
        }

        [Fact]
        public void ErrorVisitorRecordsScopeAndAssignmentRanges()
        {
            var doc = Template("Hi\r\n<NewVital>Weight { Weight : 70} kg</NewVital>\r\n{ Age : 5}");
            var visitor = new DocumentErrorVisitor(new VisitorData(doc, null, new List<SlimCustomTab>(), true), new NullNoteLetterPatient()).VisitTree();

            var assigned = visitor.DocumentData.AssignFieldRanges.Single();
            Assert.Equal("{ Weight : 70}", doc.GetText(assigned.DocumentRange));
            Assert.Equal("70", assigned.Value.Text);
            Assert.Equal("Age(Ln 3,Col 0) is readonly.", visitor.Errors.Single().ExceptionMessage);

            // Only the <NewVital> and </NewVital> markers go. The assignment text, the refused
            // line and both CRLF breaks stay.
            visitor.DeleteNewCommandRanges();
            Assert.Equal("Hi\r\nWeight { Weight : 70} kg\r\n{ Age : 5}", doc.Text);
        }

        [Fact]
        public void ErrorVisitorDeletesInsertScopeMarkers()
        {
            var doc = Template("<InsertCustomTab>Tab</InsertCustomTab>\r\n<InsertPractice>Clinic</InsertPractice>");
            var visitor = new DocumentErrorVisitor(new VisitorData(doc, null, new List<SlimCustomTab>(), true), new NullNoteLetterPatient()).VisitTree();

            // Both Insert scope pairs lose their markers and keep their content, so the two lines
            // shrink to the inner text joined by the original line break.
            visitor.DeleteInsertCommandRanges();

            Assert.Equal("Tab\r\nClinic", doc.Text);
        }

        [Fact]
        public void NewNoteWithDifferentFirstAndOddEvenPagesTakesEachHeaderAndFooterOnce()
        {
            string Rtf(string text) => @"{\rtf1\ansi " + text + "}";
            var preference = new UserPreferenceHeaderFooter
            {
                HasHeader = true, HasFooter = true, IsDifferenctFirstPage = true, IsDifferentOddEvenPage = true,
                FirstPageHeader = Rtf("First"), OddPageHeader = Rtf("Odd"), EvenPageHeader = Rtf("Even"),
                FirstPageFooter = Rtf("Page one"), OddPageFooter = Rtf("Odd page"), EvenPageFooter = Rtf("Even page")
            };
            var doc = new Document();

            // With both different-first-page and different-odd/even set, the odd-page text goes
            // into the Primary header and footer, and FirstPage and Even get their own text. Each
            // part is read back once and compared after trimming.
            PatientNoteMgr.Instance.InsertHeaderFooter(preference, new PatientNote(), doc);

            var section = doc.Sections[0];
            string Text(SubDocument part) => part.GetText(part.Range).Trim();
            Assert.Equal("First", Text(section.BeginUpdateHeader(HeaderFooterType.FirstPage)));
            Assert.Equal("Odd", Text(section.BeginUpdateHeader(HeaderFooterType.Primary)));
            Assert.Equal("Even", Text(section.BeginUpdateHeader(HeaderFooterType.Even)));
            Assert.Equal("Page one", Text(section.BeginUpdateFooter(HeaderFooterType.FirstPage)));
            Assert.Equal("Odd page", Text(section.BeginUpdateFooter(HeaderFooterType.Primary)));
            Assert.Equal("Even page", Text(section.BeginUpdateFooter(HeaderFooterType.Even)));
        }

        [Fact]
        public void QuickWordReplacesTheTypedWordAndTheSelectionAfterIt()
        {
            var richEdit = new RichEditControl();
            var doc = richEdit.Document;
            doc.Text = "Weight wt old";
            // The selection covers the four characters from offset 9 to the end of the text. The
            // command removes the word typed before it together with the selection, and the field
            // is inserted at the resulting caret.
            doc.Selection = doc.CreateRange(9, 4);

            new DeletePreWordCommand(richEdit).Execute();
            doc.InsertText(doc.CaretPosition, "{Weight}");

            Assert.Equal("Weight  {Weight}", doc.Text);
        }

        /// <summary>
        /// Bound as ISlimCustomTabFactory for the verification test. Every list it returns is empty
        /// and the single lookup returns null.
        /// </summary>
        private class NoCustomTabs : ISlimCustomTabFactory
        {
            public IList<SlimCustomTab> GetList(IGMDataContextWrapper dc, int entityTypeID) => new List<SlimCustomTab>();

            public SlimCustomTab GetSingleByEntityType(IGMDataContextWrapper dc, int entityTypeID) => null;

            public IList<SlimCustomTab> GetList(IGMDataContextWrapper dc) => new List<SlimCustomTab>();
        }

        [Fact]
        public void VerificationWritesAssignedValueIntoNewScopeEntity()
        {
            var kernel = new StandardKernel();
            kernel.Bind<ISlimCustomTabFactory>().To<NoCustomTabs>();
            // The locator provider is set before VerifyEntity runs, and the kernel holds only the
            // custom-tab binding.
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            var doc = Template("<NewVital>Weight { Weight : 70} kg</NewVital>");

            // Verify returns the problems found. An empty result comes with one PatientVital whose
            // Weight holds the assigned 70 as a decimal.
            var visitor = WriteDatabaseVerificationVisitor.VerifyEntity(doc, new DcPatient(null, new NullNoteLetterPatient()), true);

            Assert.Empty(visitor.Verify());
            var vital = Assert.IsType<PatientVital>(visitor.Entities.Single());
            Assert.Equal(70m, vital.Weight);
        }
    }
}
