/*
 * Extracts the area code from the phone value that PhoneNode prepares, using GetNumericPart on the
 * text before the first ')'.
 */
using System;
using MelriRel.DataAccess.BizEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    class GetAreaCodeOfPhoneNode : PhoneNode
    {
        public GetAreaCodeOfPhoneNode(ConditionalExpressionData data, INode value) : base(data, value)
        {
        }

        public override NodeResult Eval()
        {
            if (StringHelper.IsBlank(_phone))
            {
                return NodeResult.True(null);
            }
            // With no ')', temp[0] is the whole phone. A blank phone or an empty numeric part
            // gives a successful null.
            string[] temp = _phone.Split(')');
            if (temp.Length == 0)
            {
                return NodeResult.True(null);
            }

            string result = GetNumericPart(temp[0]);
            return NodeResult.True(result.Length == 0 ? null : result);
        }       
    }
}
