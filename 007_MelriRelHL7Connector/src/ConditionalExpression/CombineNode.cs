/*
 * Concatenates the values of its value-producing child nodes into one string, in child order, with
 * no separator between one child's output and the next.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MelriRel.DataAccess.BizEntities;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public class CombineNode : BaseNode, IGetValueNode, INode
    {
        private readonly IList<IGetValueNode> _nodes;

        public CombineNode(ConditionalExpressionData data, IList<INode> nodes)
            : base(data)
        {
            // Children that are not IGetValueNode are dropped here.
            _nodes = nodes.OfType<IGetValueNode>().ToList();
        }

        public override NodeResult Eval()
        {
            if (_nodes == null || _nodes.Count == 0)
            {
                // No value children gives NodeResult.False; children whose evaluation fails are
                // skipped below.
                return NodeResult.False;
            }

            var sb = new StringBuilder();
            foreach (var node in _nodes)
            {
                var retVal = node.Eval();
                if (!retVal.Success)
                {
                    continue;
                }

                var components = retVal.Result as IList<HL7Lib.Base.Component>;
                if (components != null)
                {
                    // Components are joined by line breaks with none after the last: values A and
                    // B give "A", a newline, then "B".
                    for (int i = 0; i < components.Count; i++)
                    {
                        var item = components[i];
                        sb.Append(item.Value);
                        if (i != components.Count - 1)
                        {
                            sb.AppendLine();
                        }
                    }
                }
                else
                {
                    // Any other result is cast to string, which throws for a non-string object.
                    sb.Append((string)retVal.Result);
                }
            }

            return NodeResult.True(sb.ToString());
        }
    }
}
