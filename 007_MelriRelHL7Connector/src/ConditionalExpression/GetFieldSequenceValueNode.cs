/*
 * Reads one component, or one sub-component, of a field bound to a named identifier. The
 * identifier given here is only a name key: Eval searches the shared identifier set for a node
 * with the same name, compared case-insensitively, that currently holds a Field, as bound by a
 * loop such as ForEachNode. Indices are one-based.
 */
using System.Collections.Generic;
using System.Linq;

using HL7Lib.Base;
using WinApp.DataHelpers;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class GetFieldSequenceValueNode : BaseNode, IGetValueNode, INode
    {
        private readonly SegmentOrFieldIdentifierNode _fieldIdentifier;
        private readonly int _componentIndex;
        private readonly int? _subComponentIndex;
        private readonly HashSet<SegmentOrFieldIdentifierNode> _fieldIdentiferNodes;

        public GetFieldSequenceValueNode(ConditionalExpressionData data,
                                            HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes,
                                            SegmentOrFieldIdentifierNode fieldIdentifier,
                                            string componentIndex,
                                            string subComponentIndex)
            : base(data)
        {
            _fieldIdentifier = fieldIdentifier;
            _componentIndex = NumericHelper.GetInt(componentIndex);
            // Values below 1 become 1: "0" or "-2" gives 1, "3" stays 3.
            _componentIndex = _componentIndex <= 1 ? 1 : _componentIndex;

            _subComponentIndex = NumericHelper.Get_Null_Int(subComponentIndex);
            // A null parse result survives because the lifted comparison null <= 1 is false; Eval
            // then uses the single-index GetComponent.
            if (_subComponentIndex <= 1)
            {
                _subComponentIndex = 1;
            }

            _fieldIdentiferNodes = segmentIdentiferNodes;
        }

        /// <summary>
        /// Defaults the sub-component index to "1".
        /// </summary>
        public GetFieldSequenceValueNode(ConditionalExpressionData data,
                                            HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes,
                                            SegmentOrFieldIdentifierNode fieldIdentifier,
                                            string componentIndex)
            : this(data, segmentIdentiferNodes, fieldIdentifier, componentIndex, "1")
        {
        }

        /// <summary>
        /// Defaults both indices to "1", so the first sub-component of the first component is read.
        /// </summary>
        public GetFieldSequenceValueNode(ConditionalExpressionData data,
                                            HashSet<SegmentOrFieldIdentifierNode> segmentIdentiferNodes,
                                            SegmentOrFieldIdentifierNode fieldIdentifier)
            : this(data, segmentIdentiferNodes, fieldIdentifier, "1", "1")
        {
        }

        public override NodeResult Eval()
        {
            if (_fieldIdentifier == null)
            {
                // With no identifier the result is an empty string; a missing component yields a
                // null result below instead.
                return NodeResult.True(string.Empty);
            }

            var field = GetField();
            if (_subComponentIndex != null)
            {
                return NodeResult.True(field.GetComponent(_componentIndex, _subComponentIndex.Value)?.Value);
            }

            return NodeResult.True(field.GetComponent(_componentIndex)?.Value);
        }

        private Field GetField()
        {
            // If several bound nodes share a name, which one is taken depends on HashSet
            // enumeration order, which is not defined.
            return _fieldIdentiferNodes.Where(x => x.HasSameIdentifierName(_fieldIdentifier))
                                        .Where(x => x.Field != null)
                                        .ToList()
                                        .FirstOrDefault()
                                        ?.Field;
        }
    }
}
