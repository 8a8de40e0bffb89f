/*
 * Shows validation failures to the user. A ValidationException with the default message type opens
 * this dialog, with the required-field text and the other details in two read-only boxes. Any
 * other type shows only the exception's Message in an error box titled Warning.
 */
using System.Windows.Forms;
using WinApp.Exceptions;
using WinApp.UICommon;

namespace WinApp.Editors.Forms {
    public partial class ValidationResultDialog :CloseDialog {
        public ValidationResultDialog(string missingRequiredFieldsMessage, string otherMessage) {
            InitializeComponent();
            this.txtMessage.Text = missingRequiredFieldsMessage;
            this.txtOtherValidationDetail.Text = otherMessage;
        }

        public static void ShowValidationResult(Form parentForm, ValidationException ex) {
            if(ex.ValidationMessageType==Enums.ValidationMessageType.DefaultMessage) {
                ValidationResultDialog dialog = new ValidationResultDialog(ex.MissingRequiredFieldsMessage, ex.OtherMessage);
                dialog.ShowDialog(parentForm);
            } else {
                Messager.ShowError(parentForm, ex.Message, "Warning");
            }
        }
        /// <summary>
        /// Wraps the model state in a default-message exception, so this overload always takes the
        /// dialog path.
        /// </summary>
        public static void ShowValidationResult(Form parentForm, DataHelpers.ModelStateDictionary modelState) {
            ValidationException ex = new ValidationException(modelState, Enums.ValidationMessageType.DefaultMessage);
            ShowValidationResult(parentForm, ex);
        }
    }
}
