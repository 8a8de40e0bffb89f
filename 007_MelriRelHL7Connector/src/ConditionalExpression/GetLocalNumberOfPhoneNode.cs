/*
 * Extracts the local number from the phone value that PhoneNode prepares, using GetNumericPart on
 * the text after the first ')'.
 */
using System;
using MelriRel.DataAccess.BizEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.HL7Connector.ConditionalExpression
{
        class GetLocalNumberOfPhoneNode : PhoneNode
        {
            public GetLocalNumberOfPhoneNode(ConditionalExpressionData data, INode value) : base(data, value)
            {
            }

            public override NodeResult Eval()
            {
                if (StringHelper.IsBlank(_phone))
                {
                    return NodeResult.True(null);
                }
                string[] temp = _phone.Split(')');
                // A phone with no ')' splits into a single piece, so there is no local part and
                // the result is null.
                if (temp.Length == 0 || temp.Length == 1)
                {
                    return NodeResult.True(null);
                }

                // Only the segment between the first and second ')' is used, so "(555)123)9" takes
                // the numeric part of "123".
                string result = GetNumericPart(temp[1]);
                return NodeResult.True(result.Length == 0 ? null : result);
            }
        }
    
}
