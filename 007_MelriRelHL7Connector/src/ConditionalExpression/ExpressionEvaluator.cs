/*
 * Abstract base for checking and evaluating a conditional expression string with an ANTLR lexer
 * and parser that each subclass supplies. The expression text and a ConditionalExpressionData
 * context (patient, segment, entity, mapping, traversal and cache) are fixed at construction. The
 * lexer and parser are created lazily on first use and reused afterwards. The logging Eval
 * overload runs the abstract Eval only when GetErrors reports nothing, so syntax problems are
 * logged instead of evaluated.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using WinApp.DataHelpers;
using WinApp.Objects;
using Segment = HL7Lib.Base.Segment;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public abstract class ExpressionEvaluator
    {
        /// <summary>
        /// Token type that the generated lexer gives to internal full field names;
        /// GetAllInternalFieldFullNameTokenNames filters on it.
        /// </summary>
        private const int FieldFullNameTokenType = HL7ConditionalExpressionLexer.INTERNALFIELDFULLNAME;

        protected readonly string _conditionalExpression;
        protected readonly ConditionalExpressionData _data;

        protected Lexer _lexer;
        protected Parser _parser;

        #region Constructors
        /// <summary>
        /// Builds the evaluation context from the raw parts through
        /// ConditionalExpressionData.Create, so callers do not have to assemble it first.
        /// </summary>
        protected ExpressionEvaluator(DcPatient dcPatient, IIDEntity entity, string conditionalExpression,
            Segment segment, string mappingSequence, HL7SequenceMappingWrap mappingWrap, MessageTraverse traverse, HL7GlobalCache cache)
        {
            _conditionalExpression = conditionalExpression;
            _data = ConditionalExpressionData.Create(dcPatient, segment, entity, mappingWrap, mappingSequence, traverse, cache);
        }

        /// <summary>
        /// Takes an already built context, which lets a caller such as ParserBase create the data
        /// once and hand it over directly.
        /// </summary>
        protected ExpressionEvaluator(ConditionalExpressionData data, string conditionalExpression)
        {
            _conditionalExpression = conditionalExpression;
            _data = data;
        }
        #endregion


        #region Methods
        public abstract NodeResult Eval();
        public abstract ReadOnlyCollection<string> GetErrors();

        protected abstract Lexer CreateLexer();
        protected abstract Parser CreateParser();

        /// <summary>
        /// GetAllTokens reads the cached lexer to the end of its input, and only the text of tokens
        /// of the field-name type is kept. An expression with no such tokens yields an empty
        /// collection.
        /// </summary>
        public ReadOnlyCollection<string> GetAllInternalFieldFullNameTokenNames()
        {
            var tokenNames = new List<string>();
            var tokens = Lexer.GetAllTokens();

            foreach (var token in tokens)
            {
                if (token.Type == FieldFullNameTokenType)
                {
                    tokenNames.Add(token.Text);
                }
            }

            return tokenNames.AsReadOnly();
        }

        /// <summary>
        /// The result of Eval() is discarded, so this overload only triggers the evaluation's side
        /// effects. Both the logger and segment.Connection may be null: no log line is written
        /// without a logger, and a null connection name is passed along.
        /// </summary>
        public void Eval(IHL7JobLogger logger, HL7ConnectionSegment segment, HL7SegmentSequenceMapping mapping)
        {
            if (GetErrors().Count == 0)
            {
                logger?.Log("Evaling Expression: Segment.Code-" + segment.Code + ", Sequence-$" + mapping.Sequence + ", Expression:" + mapping.ConditionalExpression,
                    segment.Connection?.Name);

                Eval();
            }
            else
            {
                logger?.Log("Segment.Code-" + segment.Code + " Sequence-" + mapping.Sequence + " has bad logic:" + mapping.ConditionalExpression,
                    segment.Connection?.Name);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Created on first access through the subclass factory and then reused, so every caller
        /// shares one lexer instance.
        /// </summary>
        protected Lexer Lexer
        {
            get
            {
                if (_lexer == null)
                {
                    _lexer = CreateLexer();
                }

                return _lexer;
            }
        }

        protected Parser Parser
        {
            get
            {
                if (_parser == null)
                {
                    _parser = CreateParser();
                }

                return _parser;
            }
        }
        #endregion
    }
}
