/*
 * Parses and evaluates a conditional expression with an ANTLR lexer and parser built from the
 * expression text and the evaluator's data. Eval first runs a full parse through GetErrors to
 * collect syntax errors and returns False if there are any. Otherwise it rewinds the parser and
 * parses again to evaluate the resulting node tree, so a successful evaluation parses the
 * expression twice.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Antlr4.Runtime;
using HL7Lib.Base;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.PatientNotes;
using WinApp.Objects;
using ConditionalExpressionData = MelriRel.DataAccess.BizEntities.ConditionalExpressionData;

namespace MelriRel.HL7Connector.ConditionalExpression
{
	public class HL7ConditionalExpressionEvaluator : ExpressionEvaluator
	{
		public HL7ConditionalExpressionEvaluator(DcPatient dcPatient, IIDEntity entity, string conditionalExpression,
			Segment segment, string mappingSequence, HL7SequenceMappingWrap mappingWrap, MessageTraverse traverse,
			HL7GlobalCache cache)
			: base(dcPatient, entity, conditionalExpression, segment, mappingSequence, mappingWrap, traverse, cache)
		{
		}

		public HL7ConditionalExpressionEvaluator(ConditionalExpressionData data, string conditionalExpression)
			: base(data, conditionalExpression)
		{
		}

		/// <summary>
		/// Same as the full constructor, but with no mapping sequence or mapping wrap.
		/// </summary>
		public HL7ConditionalExpressionEvaluator(DcPatient dcPatient, IIDEntity entity, string conditionalExpression, Segment segment,
			MessageTraverse traverse, HL7GlobalCache cache)
			: this(dcPatient, entity, conditionalExpression, segment, null, null, traverse, cache)
		{
		}

		public override ReadOnlyCollection<string> GetErrors()
		{
			// Both listeners are attached before prog() runs so that lexer and parser errors
			// raised during that parse are captured. Parser errors come first in the returned
			// list.
			HL7ConditionalExpressionParserErrorListener parserErrorListener = new HL7ConditionalExpressionParserErrorListener();
			Parser.AddErrorListener(parserErrorListener);

			HL7ConditionalExpressionLexerErrorListener lexerErrorListener = new HL7ConditionalExpressionLexerErrorListener();
			Lexer.AddErrorListener(lexerErrorListener);

			// Rewinds the token stream so this parse starts at the beginning of the expression,
			// even after an earlier parse.
			Parser.Reset();
			((HL7ConditionalExpressionParser)Parser).prog();

			List<string> result = new List<string>();
			result.AddRange(parserErrorListener.Errors);
			result.AddRange(lexerErrorListener.Errors);
			return result.AsReadOnly();
		}

		public override NodeResult Eval()
		{
			if (GetErrors().Count > 0)
			{
				return NodeResult.False;
			}
			//Rollback lexer & parser 
			//Parser, Lexer's state can't rollback and initial like creating a new instance
			Parser.Reset();
			// A second parse is needed because the tree built in GetErrors is discarded.
			var result = ((HL7ConditionalExpressionParser) Parser).prog();
			return result.n.Eval();
		}

		protected override Lexer CreateLexer()
		{
			return new HL7ConditionalExpressionLexer(new AntlrInputStream(_conditionalExpression));
		}

		protected override Parser CreateParser()
		{
			return new HL7ConditionalExpressionParser(_data, new CommonTokenStream(Lexer));
		}
	}
}
