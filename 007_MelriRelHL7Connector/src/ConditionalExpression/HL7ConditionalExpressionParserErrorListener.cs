/*
 * Collects parser diagnostics for the HL7 conditional-expression grammar and turns path-like
 * identifier strings into the segment path, segment name and sequence used to find HL7 components.
 * The error listener stores distinct messages and exposes them as a snapshot. Both path classes
 * split the identifier on '/', '[' and ']', drop blank pieces, and search from the end for a
 * marker node. For the "without each" form the marker is a node starting with '-', and for the
 * "each" form it is the word "each"; the pieces before the marker become a '$'-joined path.
 * GetComponent and GetComponents pass that path and segment name to the data's Traverse and then
 * look up the component by ID in the returned segments.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Dfa;
using Antlr4.Runtime.Misc;
using Sharpen = Antlr4.Runtime.Sharpen;
using MelriRel.DataAccess.HL7;
using WinApp.DataHelpers;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class HL7ConditionalExpressionParserErrorListener : BaseErrorListener
    {
        static HL7ConditionalExpressionParserErrorListener()
        {
        }
        /// <summary>
        /// Maps every lexer token name and rule name, padded with one space on each side, to its
        /// form split at capital letters. One-character names are skipped. A padded name that is
        /// already present keeps its first mapping, so a token name wins over a rule name with the
        /// same spelling.
        /// </summary>
        public static IDictionary<string, string> PrettyRulesAndTokens()
        {
            var result = new Dictionary<string, string>(128);

            foreach (var ruleName in HL7ConditionalExpressionLexer.tokenNames)
            {
                string rule = " " + ruleName + " ";
                if (ruleName.Length > 1 && result.ContainsKey(rule) == false)
                {
                    result.Add(rule, ruleName.BreakWordByCapitalLetter());
                }
            }

            foreach (var ruleName in HL7ConditionalExpressionLexer.ruleNames)
            {
                string rule = " " + ruleName + " ";
                if (ruleName.Length > 1 && result.ContainsKey(rule) == false)
                {
                    result.Add(rule, ruleName.BreakWordByCapitalLetter());
                }
            }

            return result;
        }

        #region members
        /// <summary>
        /// A set, so an error reported several times is stored once; the order in Errors is
        /// whatever the set enumerates, not necessarily report order.
        /// </summary>
        private readonly HashSet<string> _errors = new HashSet<string>();
        #endregion

        #region Properties

        public ReadOnlyCollection<string> Errors
        {
            // Builds a new list on every read, so a collection handed out earlier does not change
            // when more errors arrive.
            get { return new ReadOnlyCollection<string>(_errors.ToList()); }
        }

        #endregion

        #region methods

        public override void ReportAmbiguity(Antlr4.Runtime.Parser recognizer, Antlr4.Runtime.Dfa.DFA dfa,
            int startIndex, int stopIndex, bool exact, Sharpen.BitSet ambigAlts, ATNConfigSet configs)
        {
            // Stores a fixed marker instead of details, so any ambiguity is enough to make Errors
            // non-empty.
            _errors.Add("ReportAmbiguity");
        }

        public override void ReportAttemptingFullContext(Parser recognizer, DFA dfa, int startIndex, int stopIndex,
            Sharpen.BitSet conflictingAlts, SimulatorState conflictState)
        {
            _errors.Add("ReportAttemptingFullContext");
        }

        /// <summary>
        /// Left empty, so context-sensitivity reports never count as errors.
        /// </summary>
        public override void ReportContextSensitivity(Parser recognizer, DFA dfa, int startIndex, int stopIndex,
            int prediction, SimulatorState acceptState)
        {
        }

        public override void SyntaxError(IRecognizer recognizer, IToken offendingSymbol,
            int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // Blank messages are dropped so they never appear as empty entries in Errors.
            if (msg.IsBlank()) { return; }
            _errors.Add(msg);
        }

        #endregion
    }

    public class XPathWithoutEachComponentID : XPathWithEachComponentID
    {
        public string SegmentRepeatedIndex { get; set; }

        public static XPathWithoutEachComponentID CreateInstanceWithoutEach(string value)
        {
            IList<string> nodes = value.Split(new[] { '/', '[', ']' })
                .Where(x => !x.IsBlank()).ToList();
            int index = -1;

            // Scans from the end, so when several nodes start with '-' the last one is taken as
            // the sequence.
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                if (nodes[i].Trim().StartsWith('-'.ToString()))
                {
                    index = i;
                    break;
                }
            }

            // With no '-' node, the last node is expected to hold the segment name and sequence
            // together. For example, "MSH/PID-3" gives nodes ["MSH","PID-3"], XPath "MSH$PID",
            // SegmentName "PID", repetition "1" and Sequence "-3".
            if (index == -1)
            {
                var sequence = nodes[nodes.Count - 1];
                string segName = sequence.Substring(0, sequence.IndexOf('-'));

                return new XPathWithoutEachComponentID
                {
                    XPath = string.Join("$", nodes.Take(nodes.Count - 1).ToArray()) + "$" + segName,
                    SegmentName = segName,
                    SegmentRepeatedIndex = "1",
                    Sequence = sequence.Substring(sequence.IndexOf('-'))
                };
            }

            // The two nodes before the marker are the segment name and its repetition. For
            // example, "MSH/PID[2]/-3.1" gives nodes ["MSH","PID","2","-3.1"] and index 3, so
            // XPath is "MSH$PID", SegmentName "PID", repetition "2" and Sequence "-3.1". This
            // needs index ≥ 2.
            return new XPathWithoutEachComponentID
            {
                XPath = string.Join("$", nodes.Take(index - 1).ToArray()),
                SegmentName = nodes[index - 2],
                SegmentRepeatedIndex = nodes[index - 1]?.Trim(),
                Sequence = string.Join("", nodes.Skip(index).ToArray()),
            };
        }

        public HL7Lib.Base.Component GetComponent(MelriRel.DataAccess.BizEntities.ConditionalExpressionData data)
        {
            var messageSegments = data.Traverse.GetRepeatedSegments(this.XPath, this.SegmentName);

            return GetComponent(messageSegments, this.ComponentID, this.SegmentRepeatedIndex);
        }

        /// <summary>
        /// Takes the segment name and repetition number from a ComponentID parsed from the
        /// identifier. The search is relative to data.Segment rather than a stored XPath.
        /// </summary>
        public static HL7Lib.Base.Component GetComponent(
            MelriRel.DataAccess.BizEntities.ConditionalExpressionData data, string identifierName)
        {
            HL7Lib.Base.ComponentID componentID = new HL7Lib.Base.ComponentID(identifierName);
            var messageSegments = data.Traverse.GetRepeatedSegments(data.Segment, componentID.SegmentName);

            return GetComponent(messageSegments, componentID, componentID.RepeatingSegmentIndex.ToString());
        }

        /// <summary>
        /// Picks the segment whose 1-based position, as text, equals segmentRepeatedIndex. Because
        /// the match is textual, "01" does not match position 1. An index outside the list, or a
        /// null index, returns null.
        /// </summary>
        private static HL7Lib.Base.Component GetComponent(IList<HL7Lib.Base.Segment> repeatedSegments,
            HL7Lib.Base.ComponentID componentID, string segmentRepeatedIndex)
        {
            if (repeatedSegments == null || repeatedSegments.Count == 0) { return null; }

            for (int i = 0; i < repeatedSegments.Count; i++)
            {
                if ((i + 1).ToString() == segmentRepeatedIndex)
                {
                    return repeatedSegments[i]?.GetByID(componentID.IDWithoutSegmentRepeatingIndex);
                }
            }

            return null;
        }
    }

    public class XPathWithEachComponentID
    {
        public string XPath { get; set; }
        public string SegmentName { get; set; }
        public string Sequence { get; set; }

        /// <summary>
        /// Rebuilt on every access from SegmentName plus Sequence, for example "PID" + "-3" becomes
        /// "PID-3".
        /// </summary>
        public HL7Lib.Base.ComponentID ComponentID
        {
            get { return new HL7Lib.Base.ComponentID(this.SegmentName + this.Sequence); }
        }

        public static XPathWithEachComponentID CreateWithEachInstance(string value)
        {
            IList<string> nodes = value.Split(new[] { '/', '[', ']' })
                .Where(x => !x.IsBlank()).ToList();
            int index = -1;

            // Takes the last "each" node, compared case-insensitively under the current culture.
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                if ("each".Equals(nodes[i], StringComparison.CurrentCultureIgnoreCase))
                {
                    index = i;
                    break;
                }
            }

            // For example, "MSH/PID/each/-3" gives nodes ["MSH","PID","each","-3"] and index 2.
            // That yields XPath "MSH$PID" (the segment name is included in it), SegmentName "PID"
            // and Sequence "-3". The "each" node must not be first.
            return new XPathWithEachComponentID
            {
                XPath = string.Join("$", nodes.Take(index).ToArray()),
                SegmentName = nodes[index - 1],
                Sequence = string.Join("", nodes.Skip(index + 1).ToArray()),
            };
        }

        /// <summary>
        /// Returns one component per repeated segment, with missing ones filtered out. It returns
        /// an empty list, never null, when no segments are found.
        /// </summary>
        public IList<HL7Lib.Base.Component> GetComponents(MelriRel.DataAccess.BizEntities.ConditionalExpressionData data)
        {
            var messageSegments = data.Traverse.GetRepeatedSegments(this.XPath, this.SegmentName);
            var componentID = new HL7Lib.Base.ComponentID(this.SegmentName + this.Sequence);
            var components = 
                messageSegments?.Select(seg => seg.GetByID(componentID.IDWithSegName)).ToList()
                    ?.Where(x => x != null).ToList();

            return components ?? new List<HL7Lib.Base.Component>();
        }
    }
}
