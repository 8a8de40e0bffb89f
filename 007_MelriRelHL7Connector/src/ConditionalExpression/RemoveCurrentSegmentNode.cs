/*
 * Blanks the current segment in place: every non-null component and sub-component value is set to
 * null, but the segment stays in the message. No current segment gives NodeResult.False; otherwise
 * the result is a success holding null.
 */
using System.Linq;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    internal class RemoveCurrentSegmentNode : BaseNode
    {
        public RemoveCurrentSegmentNode(ConditionalExpressionData data)
                : base(data)
        {

        }

        public override NodeResult Eval()
        {
            if (_data.Segment == null)
            {
                return NodeResult.False;
            }

            foreach (var f in _data.Segment.Fields.Where(x => x != null))
            {
                foreach (var component in f.Components.Where(x => x != null))
                {
                    component.Value = null;
                    // Sub-components are optional, so their list is checked before iterating.
                    if (component.SubComponents != null)
                    {
                        foreach (var x in component.SubComponents.Where(x => x != null))
                        {
                            x.Value = null;
                        }
                    }
                }
            }

            return NodeResult.True(null);
        }
    }
}
