/*
 * Abstract base for condition nodes. It keeps the shared ConditionalExpressionData that subclasses
 * read, and offers helpers to read a field's value from an entity and to strip brackets from
 * identifier names.
 */
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using WinApp.Objects;
using MelriRel.DataAccess.HL7;
using MelriRel.DataAccess.FieldCommands;

namespace MelriRel.HL7Connector.ConditionalExpression
{
    public abstract class BaseNode : INode
    {
        protected readonly ConditionalExpressionData _data;

        protected BaseNode(ConditionalExpressionData data)
        {
            _data = data;
        }

        public abstract NodeResult Eval();

        /// <summary>
        /// Finds the owning entity for the field group from the data's Dc, Patient and Entity, then
        /// reads the value through the field's raw command. A missing FieldID, owner or command
        /// each yields NodeResult.False.
        /// </summary>
        protected NodeResult GetEntityPropertyValue(ConcatenateFieldID concatenateFieldId)
        {
            if (concatenateFieldId.FieldID == null)
            {
                return NodeResult.False;
            }

            var owner = (new HL7FieldGroupID(concatenateFieldId)).GetEntity(_data.Dc, _data.Patient, _data.Entity, 0);

            if (owner == null)
            {
                return NodeResult.False;
            }

            FixedFieldCommandBase fixedFieldCommand = HL7FieldCommandHelper.GetRawCommand(concatenateFieldId.ID, _data.Dc);

            if (fixedFieldCommand == null)
            {
                return NodeResult.False;
            }

            return NodeResult.True(fixedFieldCommand.GetValue(owner, true));
        }

        protected static string TrimIndentifierName(string identifierName)
        {
            // Removes every leading '[' and trailing ']' before trimming spaces, so "[[ Age ]]"
            // becomes "Age", while " [Age]" becomes "[Age]" because the space comes first.
            return identifierName.TrimStart('[').TrimEnd(']').Trim();
        }
    }
}
