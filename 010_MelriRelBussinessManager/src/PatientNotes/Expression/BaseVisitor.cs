/*
 * Base class for parse-tree visitors over note expressions. It keeps the document, data context,
 * custom tabs and preview flag from a VisitorData, plus the patient the note is evaluated for.
 * Derived visitors use one of two protected constructors: one loads the patient by ID through
 * PatientMgr, the other takes a patient that is already loaded. Both run the private constructor
 * first, which copies the VisitorData. GetFieldGroupIDs walks from a parse-tree node up through
 * its parents to collect the field groups in scope at that node.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class BaseVisitor<Result> : NoteExpressionParserBaseVisitor<Result>
    {
        #region Properties

        protected readonly int _patientID;

        protected readonly Document _doc;

        protected readonly IDataContextWrapper _dc;

        public Document Document
        {
            get
            {
                return _doc;
            }
        }

        public IDataContextWrapper Dc
        {
            get
            {
                return _dc;
            }
        }

        public IList<SlimCustomTab> Tabs { get; private set; }

        public Patient Patient { get; private set; }

        public bool IsPreview
        {
            get
            {
                return VisitorData.IsPreview;
            }
        }

        public VisitorData VisitorData { get; private set; }

        #endregion

        private BaseVisitor(VisitorData visitorData)
        {
            _doc = visitorData.Document;

            _dc = visitorData.Dc;

            Tabs = visitorData.Tabs;

            VisitorData = visitorData;
        }

        protected BaseVisitor(VisitorData visitorData, int patientID)
            : this(visitorData)
        {

            // The patient is loaded through the context carried by the VisitorData.
            Patient = PatientMgr.GetSingle(visitorData.Dc, patientID, false);

            _patientID = patientID;
        }

        protected BaseVisitor(VisitorData visitorData, Patient patient)
            : this(visitorData)
        {
            Patient = patient;

            // patient.ID is read here, so a null patient throws NullReferenceException.
            _patientID = patient.ID;
        }

        /// <summary>
        /// Collects groups from the innermost scope outward. Each ancestor that implements
        /// IScopeRuleContext adds its FieldGroupIDs, and reaching a ProgramContext adds the
        /// demographic and practice groups. For a field nested in one scope, the result is that
        /// scope's groups followed by Demographic_Practice. Duplicates are kept. A null context
        /// yields only the demographic and practice groups.
        /// </summary>
        protected IList<FieldGroupID> GetFieldGroupIDs(ParserRuleContext context)
        {
            if (context == null)
            {
                return FieldGroupID.Demographic_Practice;
            }

            RuleContext con = context;

            var list = new List<FieldGroupID>();

            while (con != null)
            {
                // This is an exact type comparison, so a subclass of ProgramContext falls through
                // to the IScopeRuleContext test instead.
                if (con.GetType() == typeof(NoteExpressionParser.ProgramContext))
                {
                    list.AddRange(FieldGroupID.Demographic_Practice);
                }
                else
                {
                    var ruleContext = con as IScopeRuleContext;
                    if (ruleContext != null)
                    {
                        IScopeRuleContext c = ruleContext;

                        list.AddRange(c.FieldGroupIDs);
                    }
                }

                con = con.Parent;
            }

            return list;
        }
    }
}
