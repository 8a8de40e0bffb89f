/*
 * Extracts the field name from the text of an assignment expression and exposes it as a read-only
 * value.
 */
using System;
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.UICommon;
using static MelriRel.BussinessManager.PatientNotes.Expression.NoteExpressionParser;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class AssignmentNode
    {
        private readonly string _fieldName;
        public string FieldName
        {
            get
            {
                return _fieldName;
            }
        }

        public AssignmentNode(string text)
        {
            // Keeps everything before the first colon, strips leading braces and spaces, then
            // trims trailing whitespace: "{ Weight : 70}" gives "{ Weight " and then "Weight".
            // Text without a colon is trimmed whole.
            string fieldName = text.Split(new char[] { ':' }, 2)[0].TrimStart('{', ' ').TrimEnd();

            _fieldName = fieldName;
        }
    }
}
