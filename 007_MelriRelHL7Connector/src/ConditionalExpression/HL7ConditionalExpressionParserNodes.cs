/*
 * Defines the nodes of an evaluation tree for conditional expressions over an HL7 message. Each
 * node shares one ConditionalExpressionData and answers Eval with a NodeResult, where Success
 * false means no value. Leaf nodes read message or segment components, entity fields or literals.
 * Operator nodes such as equality, if and trim evaluate their children and inspect the runtime
 * type of the results: strings, bools, a Component or a list of Components. Assignment writes
 * through ICanAssignNode.SetValue, and a statement list evaluates its children in order, keeping
 * the last result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using HL7Lib.Base;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.BizEntities;
using WinApp.DataHelpers;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.BussinessManager.HL7;

using static MelriRel.DataAccess.BizEntities.ConditionalExpressionData;

namespace MelriRel.HL7Connector.ConditionalExpression
{
	/// <summary>
	/// Both Eval and SetValue call GetComponent again, so each call resolves against the message's
	/// current state. Eval succeeds with the component's value, or an empty string when that value
	/// is null, and fails only when no component is found.
	/// </summary>
	public abstract class CanAssignNode : BaseNode, ICanAssignNode
	{
		protected CanAssignNode(ConditionalExpressionData data) : base(data) { }
		public abstract Component GetComponent();
		public sealed override NodeResult Eval()
		{
			Component component = GetComponent();
			return (component != null) ? NodeResult.True(component.Value ?? string.Empty) : NodeResult.False;
		}
		public void SetValue(object value)
		{
			Component component = GetComponent();
			// A value that is not a string is written as null because of the 'as' cast. A missing
			// component makes the call do nothing.
			if (component != null) { component.Value = value as string; }
		}
	}

	[System.Diagnostics.DebuggerDisplay("{Result}")]
	public struct NodeResult
	{
		/// <summary>
		/// Failure carries a null Result; success always goes through True.
		/// </summary>
		public static readonly NodeResult False = new NodeResult(false, null);
		public static NodeResult True(object result)
		{
			// Rejects wrapping one result inside another, so Result never holds a NodeResult.
			if(result is NodeResult) { throw new ArgumentException(); };
			return new NodeResult(true, result);
		}

		NodeResult(bool success, object result)
		{
			this.Success = success;
			this.Result = result;
		}

		public bool Success { get; }

		public object Result { get; }

	}

	class EqNode : BaseNode
	{
		readonly INode _left;
		readonly INode _value;
		public EqNode(ConditionalExpressionData data, INode left, INode value) : base(data)
		{
			_value = value;
			_left = left;
		}

		public override NodeResult Eval()
		{
			// A missing right operand yields failure rather than an exception.
			if(_value == null) { return NodeResult.False; }
			NodeResult l = this._left.Eval();
			NodeResult r = this._value.Eval();
			if(!l.Success || !r.Success) { return NodeResult.False; }
			// The runtime type of the right result picks the comparison. A string is compared
			// case-insensitively with the left result's ToString, with null treated as "", so
			// "abc" against "ABC" gives True(true). A bool requires the left result to be a bool
			// as well. Any other type, such as a component list, yields failure.
			if(r.Result is string) {
				if(string.Compare((l.Result?.ToString() ?? ""), (string)r.Result, true) == 0) {
					return NodeResult.True(true);
				} else {
					return NodeResult.True(false);
				}
			} else if(r.Result is bool) {
				if((bool)l.Result == (bool)r.Result) {
					return NodeResult.True(true);
				} else {
					return NodeResult.True(false);
				}
			} else {
				return NodeResult.False;
			}
		}
	}

	class NotEqNode : BaseNode
	{
		readonly INode _left;
		readonly INode _value;
		public NotEqNode(ConditionalExpressionData data, INode left, INode value) : base(data)
		{
			_value = value;
			_left = left;
		}

		public override NodeResult Eval()
		{
			if(_value == null) { return NodeResult.False; }
			NodeResult l = this._left.Eval();
			NodeResult r = this._value.Eval();
			// Both results are compared as strings, case-insensitively; the result is true when
			// they differ.
			return (l.Success && r.Success)
				? NodeResult.True(string.Compare((string)l.Result, (string)r.Result, true) != 0)
				: NodeResult.False;
		}
	}

	class IfNode : BaseNode
	{
		readonly INode _test;
		readonly INode _ifTrue;
		readonly INode _ifFalse;
		public IfNode(ConditionalExpressionData data, INode test, INode ifTrue, INode ifFalse) : base(data)
		{
			this._test = test;
			this._ifTrue = ifTrue;
			this._ifFalse = ifFalse;
		}
		/// <summary>
		/// The test must succeed and yield a bool. A true test with no true branch fails. A false
		/// test with no false branch returns the test result itself, which is True(false). A failed
		/// test fails the whole node.
		/// </summary>
		public override NodeResult Eval()
		{
			NodeResult testResult = this._test.Eval();
			if(testResult.Success) {
				if((bool)testResult.Result) {
					if(this._ifTrue != null) {
						return this._ifTrue.Eval();
					} else {
						return NodeResult.False;
					}
				} else {
					if(this._ifFalse != null) {
						return this._ifFalse.Eval();
					} else {
						return testResult;
					}
				}
			} else {
				return NodeResult.False;
			}
		}
	}

	abstract class BinaryNode : BaseNode
	{
		protected readonly INode left;
		protected readonly INode right;
		protected BinaryNode(ConditionalExpressionData data, INode l, INode r) : base(data)
		{
			this.left = l;
			this.right = r;
		}
	}

	class SequenceNode : CanAssignNode, IGetValueNode
	{
		readonly string _identifierName;
		public SequenceNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			// The name is normalised once with TrimIndentifierName; the component ID is rebuilt
			// from it on every lookup.
			this._identifierName = BaseNode.TrimIndentifierName(identifierName);
		}

		/// <summary>
		/// Searches the whole message by an ID with the segment repetition removed and takes the
		/// first match, so only the first repetition is ever read or written.
		/// </summary>
		public sealed override Component GetComponent()
		{
			if(_data.Message == null) { return null; }
			string s = new ComponentID(this._identifierName).GetIDWithoutSegmentRepeatingIndex();
			var components = _data.Message.GetByID(s);
			if (components.Count > 0) { return components[0]; } else { return null; }
		}
	}
	class SequenceOfThisSegmentNode : CanAssignNode, IGetValueNode
	{
		readonly string _identifierName;
		/// <summary>
		/// Strips a trailing "OF THIS SEGMENT", case-insensitive and with any spacing, before the
		/// ID is parsed.
		/// </summary>
		static readonly Regex s_ofThisSegmentRegex = new Regex(@"\s*OF\s*THIS\s*SEGMENT\s*$",
													RegexOptions.IgnoreCase);
		public SequenceOfThisSegmentNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			this._identifierName = BaseNode.TrimIndentifierName(identifierName);
		}

		/// <summary>
		/// Looks up the component only inside the current segment; both the segment and the message
		/// must be set.
		/// </summary>
		public sealed override Component GetComponent()
		{
			if(_data.Segment == null || _data.Message == null) { return null; }
			string s = new ComponentID(s_ofThisSegmentRegex.Replace(this._identifierName, string.Empty)).GetIDWithoutSegmentRepeatingIndex();
			return _data.Segment.GetByID(s);
		}
	}
	public class SequenceOfThisGroupNode : CanAssignNode, IGetValueNode
	{
		readonly string _identifierName;
		static readonly Regex s_ofThisGroupRegex = new Regex(@"\s*OF\s*THIS\s*GROUP\s*$",
													RegexOptions.IgnoreCase);

		public SequenceOfThisGroupNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			this._identifierName = RemoveOfThisGroup(identifierName);
		}

		/// <summary>
		/// Trims the name first, then removes a trailing "OF THIS GROUP".
		/// </summary>
		public static string RemoveOfThisGroup(string identifierName)
		{
			return s_ofThisGroupRegex.Replace(BaseNode.TrimIndentifierName(identifierName), string.Empty);
		}

		/// <summary>
		/// Delegates to the static XPathWithoutEachComponentID.GetComponent. It finds repeated
		/// segments relative to the current segment and uses the repetition number parsed from the
		/// identifier.
		/// </summary>
		public sealed override Component GetComponent()
		{
			if(_data.Segment == null || _data.Message == null) { return null; }

			var result = XPathWithoutEachComponentID.GetComponent(this._data, _identifierName);

			return result;
		}

	}
	class MeFieldNode : BaseNode, IGetValueNode, ICanAssignNode
	{
		/// <summary>
		/// Stays null when the data has no MappingWrap, and Eval then fails through the IsBlank
		/// check.
		/// </summary>
		readonly string _internalFieldID;

		public MeFieldNode(ConditionalExpressionData data) : base(data)
		{
			MappingWrap m = data.MappingWrap;
			if(m != null) { this._internalFieldID = m.InternalFieldID; }
		}

		public override NodeResult Eval()
		{
			if (this._data.Dc == null || this._data.Patient == null || this._data.Entity == null ||
					this._internalFieldID.IsBlank()) { return NodeResult.False; }

			var item = new ConcatenateFieldID(this._internalFieldID);
			if (item.FieldID == null) { return NodeResult.False; }

			return GetEntityPropertyValue(item);
		}

		/// <summary>
		/// Resolves the target entity for the field group with index 0. It writes only when that
		/// entity exists and the raw command implements IHL7WritePropertyCommand; otherwise it does
		/// nothing. The value reaches the command as an HL7Value built from a string cast.
		/// </summary>
		public void SetValue(object value)
		{
			var item = new ConcatenateFieldID(this._internalFieldID);
			if (item.FieldID == null) { return; }

			var fieldGroupId = new HL7FieldGroupID(item);

            var entity = fieldGroupId.GetEntity(_data.Dc, _data.Patient, _data.Entity, 0);
            if (entity == null)
            {
                return;
            }

            var command = HL7FieldCommandHelper.GetRawCommand(item.ID, _data.Dc);
			if(command is IHL7WritePropertyCommand cmd) {
				cmd.WriteProperty_HL7(_data.Patient, _data.Entity, _data.Cache, _data.MappingWrap, new HL7Value(value as string));
			}
		}
	}
	class InternalFieldNode : BaseNode, IGetValueNode
	{
		readonly string _internalFieldName;
		/// <summary>
		/// These are copied at construction, so later changes to the data object are not seen by
		/// Eval.
		/// </summary>
		readonly IDataContextWrapper _dc;
		readonly Patient _patient;
		readonly WinApp.Objects.IIDEntity _entity;
		readonly IList<FieldID> _fixedFieldIDs;

		public InternalFieldNode(ConditionalExpressionData data, string internalFieldName) : base(data)
		{
			this._internalFieldName = internalFieldName.Trim(new char[] { '{', '}' });
			this._dc = data?.Dc;
			this._patient = data?.Patient;
			this._entity = data?.Entity;
			this._fixedFieldIDs = data?.FixedFieldIDs;
		}

		public override NodeResult Eval()
		{
			if (this._dc == null || this._patient == null || this._entity == null ||
				this._internalFieldName.IsBlank()) { return NodeResult.False; }

			// The braces are already trimmed, so "{A.B}" becomes ["A","B"]. Two parts go through
			// GetFieldID and three parts through GetNestedFieldID; any other count fails.
			string[] names = this._internalFieldName.Split(new string[] { "." }, Int32.MaxValue,
															StringSplitOptions.RemoveEmptyEntries);
			if (names.Length != 2 && names.Length != 3) { return NodeResult.False; }

			FieldID fieldID;
			ConcatenateFieldID item;
			int keyValue;
			if (names.Length == 2) {
				fieldID = InternalFieldInfo.HL7.GetFieldID(this._fixedFieldIDs, names[0], names[1]);
				if (fieldID == null) { return NodeResult.False; }
				keyValue = fieldID.ID;
				item = new ConcatenateFieldID(keyValue.ToString());

				return GetEntityPropertyValue(item);

			} else {
				var pair = InternalFieldInfo.HL7.GetNestedFieldID(this._fixedFieldIDs, names[0], names[1], names[2]);
				if (pair?.Item1 == null || pair.Item2 == null) { return NodeResult.False; }

				item = new ConcatenateFieldID(pair.Item1, pair.Item2);

				return GetEntityPropertyValue(item);
			}

		}
	}

	class EachSequenceNode : BaseNode, IGetValueNode
	{
		readonly string _identifierName;

		public EachSequenceNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			this._identifierName = identifierName;
		}

		public override NodeResult Eval()
		{
			// With no message, the node returns success with an empty list rather than failure, so
			// consumers such as TrimNode still receive a list.
			if(this._data?.Segment?.Message == null) { return NodeResult.True(new List<Component>()); }
			var xpathInstance = XPathWithEachComponentID.CreateWithEachInstance(this._identifierName);

			return NodeResult.True(GetComponents(_data, xpathInstance.ComponentID));
		}

		/// <summary>
		/// Collects every field repetition at the field index across all repeated segments, takes
		/// the component at the component index from each, and drops nulls.
		/// </summary>
		static IList<Component> GetComponents(ConditionalExpressionData data, ComponentID componentID)
		{
			var segments = data.Traverse.GetRepeatedSegments(data.Segment, componentID.SegmentName);

			var components =
				 segments.SelectMany(x => x.GetFields(componentID.FieldIndex)).ToList()
				.Select(seg => seg.GetComponent(componentID.ComponentIndex)).ToList()
				.Where(x => x != null).ToList();

			return components;
		}
	}

	class SequenceXPathNode : CanAssignNode, IGetValueNode
	{
		readonly string _identifierName;

		public SequenceXPathNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			this._identifierName = identifierName;
		}

		public sealed override Component GetComponent()
		{
			if(_data.Message == null) { return null; }

			// The identifier is parsed again on every call rather than once in the constructor.
			var component = XPathWithoutEachComponentID.CreateInstanceWithoutEach(this._identifierName);

			return component?.GetComponent(this._data);
		}
	}

	class EachSequenceXPathNode : BaseNode, IGetValueNode
	{
		readonly string _identifierName;

		public EachSequenceXPathNode(ConditionalExpressionData data, string identifierName) : base(data)
		{
			this._identifierName = identifierName;
		}

		public override NodeResult Eval()
		{
			// As with EachSequenceNode, a missing message gives an empty list, not failure.
			if(_data.Message == null) { return NodeResult.True(new List<Component>()); }
			var xpathInstance = XPathWithEachComponentID.CreateWithEachInstance(this._identifierName);
			var components = xpathInstance.GetComponents(this._data);

			return NodeResult.True(components);
		}
	}

	class MeNode : CanAssignNode, IGetValueNode
	{
		public MeNode(ConditionalExpressionData data) : base(data) { }

		public sealed override Component GetComponent()
		{
			if(_data.Segment == null) { return null; }
			// Builds the ID from the current segment and the mapping sequence, for example "PID"
			// and "3" become "PID-3".
			string s = this._data.Segment.Name + "-" + this._data.MappingSequence;
			return _data.Segment.GetByID(s);
		}
	}

	class AssignNode : BaseNode
	{
		readonly INode _value;
		readonly ICanAssignNode _id;
		public AssignNode(ConditionalExpressionData data, ICanAssignNode id, INode value) : base(data)
		{
			this._value = value;
			this._id = id;
		}

		/// <summary>
		/// Compiles only because SegmentOrFieldIdentifierNode and GetFirstSegmentNode convert to
		/// ICanAssignNode and INode.
		/// </summary>
		public AssignNode(ConditionalExpressionData data, SegmentOrFieldIdentifierNode id,
			GetFirstSegmentNode value) : base(data)
		{
			this._id = id;
			this._value = value;
		}

		public override NodeResult Eval()
		{
			// The value is written even when its evaluation failed, in which case Result is null,
			// and the node reports True(null) whatever happened.
			if(_value == null || _id == null) { return NodeResult.False; }
			var v = this._value.Eval();
			this._id.SetValue(v.Result);
			return NodeResult.True(null);
		}
	}

	public class StatementsNode : BaseNode
	{
		readonly IList<INode> _nodes = new List<INode>();
		public StatementsNode(ConditionalExpressionData data) : base(data) { }
		public void Add(INode node) { if(node != null) { this._nodes.Add(node); } }
		/// <summary>
		/// Returns the last statement's result; an empty list returns True(null). Nulls never enter
		/// the list because Add skips them.
		/// </summary>
		public override NodeResult Eval()
		{
			NodeResult r = NodeResult.True(null);
			foreach(var node in this._nodes) { r = node.Eval(); }
			return r;
		}
	}

	public class ProgramNode : StatementsNode
	{
		public ProgramNode(ConditionalExpressionData data) : base(data) { }
	}

	class ValueNode : BaseNode, IGetValueNode
	{
		readonly string _value = string.Empty;
		public ValueNode(ConditionalExpressionData data, string value) : base(data)
		{
			// Drops the first and last characters of the literal, so "'abc'" becomes "abc". A null
			// or empty value stays empty.
			if(!string.IsNullOrEmpty(value)) {
				this._value = value;
				this._value = this._value.Substring(1);
				this._value = this._value.Substring(0, this._value.Length - 1);
			}
		}

		public override NodeResult Eval() => NodeResult.True(this._value);
	}
	class NewLineNode : BaseNode, IGetValueNode
	{
		public NewLineNode(ConditionalExpressionData data) : base(data) { }
		public override NodeResult Eval() { return NodeResult.True(Environment.NewLine); }
	}

	abstract class PhoneNode : BaseNode, IGetValueNode
	{
		protected readonly string _phone = string.Empty;
		/// <summary>
		/// The phone node is evaluated once, here in the constructor, and formatted with the edit
		/// mask. A failed result leaves the empty string, while a null Result is formatted as an
		/// empty string.
		/// </summary>
		protected PhoneNode(ConditionalExpressionData data, INode phone) : base(data)
		{
			if(phone != null) {
				var result = phone.Eval();
				if(result.Success) {
					this._phone = (result.Result == null) ? string.Empty : result.Result.ToString();
					this._phone = PhoneNumberFormatter.FormatWithEditMask(this._phone);
				}
			}
		}
		protected string GetNumericPart(string value)
		{
			var sb = new StringBuilder();
			// char.IsNumber also accepts non-ASCII digits and other numeric characters, not only
			// 0–9.
			foreach(char c in value) { if(char.IsNumber(c)) { sb.Append(c.ToString()); } }
			return sb.ToString();
		}
	}

	class TrimNode : BaseNode, IGetValueNode
	{
		readonly INode _value;
		public TrimNode(ConditionalExpressionData data, INode value) : base(data)
		{
			this._value = value;
		}

		/// <summary>
		/// Accepts a string, a component list, which becomes a list of trimmed values that may
		/// contain nulls, or a single component. Any other result, including failure, becomes
		/// True("").
		/// </summary>
		public override NodeResult Eval()
		{
			var sr = this._value.Eval();
			string sz = sr.Result as string;
			if (sz != null) { return NodeResult.True(sz.Trim()); }
			var components = sr.Result as IList<Component>;
			if (components != null) {
				return NodeResult.True(components.Select(x => x.Value?.Trim()).ToList());
			}
			var component = sr.Result as Component;
			if (component != null) { return NodeResult.True(component.Value?.Trim()); }

			return NodeResult.True(string.Empty);
		}
	}
}
