/*
 * Checks entity field values against the length limits in DataConstraints and reports failures as
 * a ModelStateDictionary. Nearly every method forwards to Validator.ValidateLength with the
 * field's value, its display name and one maximum, so the limits live in DataConstraints and not
 * here. The SSN check differs: it requires an exact length and is built here rather than in
 * Validator.
 */
using WinApp.DataAccess.Constants;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using WinApp.Resources;

namespace WinApp.DataAccess
{
    public static class EntityFieldValidator
    {
        #region Name

        /// <summary>
        /// Every method returns the dictionary produced for that one field, so callers can merge
        /// the results of several checks.
        /// </summary>
        public static ModelStateDictionary ValidateCommonNameLength(string fieldValue, string fieldName)
        {
            return Validator.ValidateLength(fieldValue, fieldName, DataConstraints.Max_Common_Name_Length);
        }

        #endregion

        #region Code
        public static ModelStateDictionary ValidateCommonCodeLength(string fieldValue, string fieldName)
        {
            return Validator.ValidateLength(fieldValue, fieldName, DataConstraints.Max_Common_Code_Length);
        }

        public static ModelStateDictionary ValidateCodeLength(string fieldValue, string fieldName)
        {
            return Validator.ValidateLength(fieldValue, fieldName, DataConstraints.Max_Code_Length);
        }

        #endregion

        #region Phone

        //no format, only length
        public static ModelStateDictionary ValidatePhoneLength(string phone, string phoneName)
        {
            return Validator.ValidateLength(phone, phoneName, DataConstraints.Max_Phone_Length);
        }

        #endregion

        #region Email

        /// <summary>
        /// Uses the phone extension limit, not an email limit, although it sits in the Email
        /// region.
        /// </summary>
        public static ModelStateDictionary ValidatePhoneExtLength(string phoneExt, string phoneExtName)
        {
            return Validator.ValidateLength(phoneExt, phoneExtName, DataConstraints.Max_Phone_Ext_Length);
        }

        public static ModelStateDictionary ValidateEmailLength(string email, string emailName)
        {
            return Validator.ValidateLength(email, emailName, DataConstraints.Max_Email_Length);
        }
        #endregion

        #region Address / Zip
        public static ModelStateDictionary ValidateAddressLength(string address, string addressName)
        {
            return Validator.ValidateLength(address, addressName, DataConstraints.Max_Adrress_Length);
        }

        #endregion

        #region SSN
        /// <summary>
        /// A blank SSN yields an empty dictionary, so the field is optional; a non-blank value must
        /// have exactly DataConstraints.SSN_Length characters, shorter or longer alike.
        /// </summary>
        public static ModelStateDictionary ValidateSSNLength(string ssn, string fieldName)
        {
            ModelStateDictionary modelStateDictionary = new ModelStateDictionary();
            if (!ssn.IsBlank())
            {
                // On a mismatch one error is added under fieldName, carrying the required length.
                if (ssn.Length != DataConstraints.SSN_Length)
                    modelStateDictionary.AddModelError(
                        fieldName, new NotExactLenghException(DataConstraints.SSN_Length, fieldName));
            }
            return modelStateDictionary;
        } 
        #endregion

    }
}
