/*
 * A named variable holding either a Segment or a Field. Value nodes find it by name,
 * case-insensitively, through HasSameIdentifierName, and loops rebind it through SetValue. Eval
 * does no lookup and returns a placeholder object.
 */
using System;

using HL7Lib.Base;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class SegmentOrFieldIdentifierNode : BaseNode, ICanAssignNode, INode
    {
        public string IdentifierName { get; private set; }

        private object _value;
        public Segment Segment
        {
            get
            {
                return _value as Segment;
            }
        }

        public Field Field
        {
            get
            {
                return _value as Field;
            }
        }

        public SegmentOrFieldIdentifierNode(ConditionalExpressionData data, string identifierName)
            : base(data)
        {
            IdentifierName = identifierName;
        }

        public void SetValue(object value)
        {
            if (value as Segment != null)
            {
                this._value = value as Segment;
            }
            else
            {
                // Anything that is neither a Segment nor a Field stores null, clearing the
                // previous binding.
                this._value = value as Field;
            }
        }

        public override NodeResult Eval()
        {
            return NodeResult.True(new object());
        }

        public bool HasSameIdentifierName(SegmentOrFieldIdentifierNode node)
        {
            if (node == null)
            {
                return false;
            }
            // Uses the current culture; a null node never matches.
            return string.Equals(this.IdentifierName, node.IdentifierName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
