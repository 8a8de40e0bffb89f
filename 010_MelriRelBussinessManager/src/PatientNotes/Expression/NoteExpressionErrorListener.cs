/*
 * Collects parser syntax errors as NoteErrorInfo entries. Messages reported at end of input have
 * the "at '<EOF>'" text removed. Their first grammar token or rule name found is then replaced by
 * a readable form from a static table. That table is built once from the lexer's token and rule
 * names, with each key padded by spaces. Other messages are stored once per distinct text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Antlr4.Runtime;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
	public class NoteExpressionErrorListener : BaseErrorListener
	{
		/// <summary>
		/// The empty initializer is replaced by the static constructor's table before any instance
		/// is used.
		/// </summary>
		private static readonly IDictionary<string, string> Rules = new Dictionary<string, string>(64);
		static NoteExpressionErrorListener()
		{
			Rules = PrettyRulesAndTokens();
		}

		private static IDictionary<string, string> PrettyRulesAndTokens()
		{
			var rules = new Dictionary<string, string>(128);
			foreach (var tokenName in NoteExpressionLexer.tokenNames)
			{
				var ruleNameWithSpace = " " + tokenName + " ";
				// Single-character names are skipped. For a duplicate name the first entry wins,
				// and token names are added before rule names.
				if (tokenName.Length > 1 && !rules.ContainsKey(ruleNameWithSpace))
				{
					rules.Add(ruleNameWithSpace, StringHelper.BreakWordByCapitalLetter(tokenName));
				}
			}
			foreach (var ruleName in NoteExpressionLexer.ruleNames)
			{
				var ruleNameWithSpace = " " + ruleName + " ";
				if (ruleName.Length > 1 && !rules.ContainsKey(ruleNameWithSpace))
				{
					rules.Add(ruleNameWithSpace, StringHelper.BreakWordByCapitalLetter(ruleName));
				}
			}
			return rules;
		}

		private readonly HashSet<NoteErrorInfo> _errors = new HashSet<NoteErrorInfo>();

		public ReadOnlyCollection<NoteErrorInfo> Errors
		{
			// Each call returns a new read-only snapshot, so later errors do not appear in a copy
			// already taken.
			get { return new ReadOnlyCollection<NoteErrorInfo>(_errors.ToList()); }
		}

		public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
		{
			if (StringHelper.IsBlank(msg))
			{
				return;
			}

			// Only end-of-input messages go through the name rewriting.
			if (msg.IndexOf("at '<EOF>'", System.StringComparison.Ordinal) >= 0)
			{
				var modifiedMsg = msg.Replace("at '<EOF>'", string.Empty);
				var hasAdded = false;
				if (!StringHelper.IsBlank(modifiedMsg))
				{
					foreach (var rule in Rules.Keys)
					{
						// The match tests the trimmed name anywhere in the message, but Replace
						// uses the space-padded key. A name at the very end or inside a longer
						// word therefore stays unchanged, yet the error is still added and the
						// search stops.
						if (modifiedMsg.Contains(rule.Trim()))
						{
							modifiedMsg = modifiedMsg.Replace(rule, " " + Rules[rule]);
							_errors.Add(new NoteErrorInfo(modifiedMsg, line, charPositionInLine));
							hasAdded = true;
							break;
						}
					}
				}
				// Reached when the stripped message is blank or contains no known name; the
				// message is stored without rewriting.
				if (!hasAdded)
				{
					_errors.Add(new NoteErrorInfo(modifiedMsg, line, charPositionInLine));
				}
			}
			else if (!_errors.Any(x => x.Description == msg))
			{
				// Duplicates are found by comparing description text, unlike the end-of-input
				// branch, which relies only on the set.
				_errors.Add(new NoteErrorInfo(msg, line, charPositionInLine));
			}
		}
	}
}
