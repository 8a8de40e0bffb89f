// Edits a segment's conditional expression; OK is refused while the expression does not parse.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelriRel.DataAccess.BizEntities;
using MelriRel.HL7Connector.ConditionalExpression;
using WinApp.Editors.Forms;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// A fixed OK/Cancel dialog whose only content is a memo editor; the edited text is read back
    /// through ConditionalExpression, and DoValidation checks it with GetErrors.
    /// </summary>
    public class ConditionalExpressionDialog : OKCancelFixedDialog
    {
        private readonly MemoEdit _txtExpression = new MemoEdit { Dock = DockStyle.Fill };

        public ConditionalExpressionDialog(string conditionalExpression, HL7MessageType messageType)
        {
            MessageType = messageType;
            // With a message type whose EventType is S12 the title reads "Conditional Expression -
            // S12"; a null message type leaves the plain title.
            Text = "Conditional Expression" + (messageType == null ? string.Empty : " - " + messageType.EventType);
            Size = new System.Drawing.Size(640, 420);
            Controls.Add(_txtExpression);
            // Bringing the Fill-docked editor to the front makes it dock last, so it takes only
            // the space that the base dialog's other docked controls leave.
            _txtExpression.BringToFront();
            _txtExpression.Text = conditionalExpression;
        }

        public HL7MessageType MessageType { get; }

        public string ConditionalExpression => _txtExpression.Text;

        protected override bool DoValidation(out string errorText)
        {
            // Each error goes on its own line; with no errors the joined text is empty.
            errorText = string.Join(System.Environment.NewLine, GetErrors(ConditionalExpression).ToArray());
            // The base validation runs only when the expression has no errors, and it may then
            // replace the empty error text.
            return errorText.Length == 0 && base.DoValidation(out errorText);
        }

        // The syntax errors of an expression; a blank expression has none.
        public static System.Collections.Generic.IList<string> GetErrors(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                return new string[0];
            // The evaluator gets data built from nulls only, so the errors it returns come from
            // the expression text alone.
            var data = ConditionalExpressionData.Create(null, null, null, null, null, null, null);
            return new HL7ConditionalExpressionEvaluator(data, expression).GetErrors();
        }
    }
}
