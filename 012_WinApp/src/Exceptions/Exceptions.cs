/*
 * BaseException adds the CanBeIgnored flag that ModelError reads to tell warnings from blocking
 * errors. The other types build their messages from their arguments and keep those arguments as
 * properties. ValidationException carries the ModelStateDictionary that raised it, takes its
 * message from GetErrorMessage, and splits the errors into missing required field names and other
 * messages.
 */
using System;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.Enums;

namespace WinApp.Exceptions
{
    public class BaseException : Exception
    {
        /// <summary>
        /// Exceptions made through this constructor and the next cannot be ignored.
        /// </summary>
        public BaseException(string message)
            : this(message, false, null)
        {
        }

        public BaseException(string message, Exception innerException)
            : this(message, false, innerException)
        {
        }

        /// <summary>
        /// This is the only constructor that sets the flag, and the others chain to it.
        /// </summary>
        public BaseException(string message, bool canBeIgnored, Exception innerException)
            : base(message, innerException)
        {
            CanBeIgnored = canBeIgnored;
        }

        // An error the user may accept and go on (a warning).
        public bool CanBeIgnored { get; private set; }
    }

    public class SimpleException : BaseException
    {
        public SimpleException(string message)
            : base(message)
        {
        }

        public SimpleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Passing canBeIgnored as true raises a warning that ThrowException skips except for Warn
        /// and Warning.
        /// </summary>
        public SimpleException(string message, bool canBeIgnored)
            : base(message, canBeIgnored, null)
        {
        }
    }

    public class BlankRequiredFieldException : BaseException
    {
        public BlankRequiredFieldException(string fieldName)
            : this(fieldName, false)
        {
        }

        public BlankRequiredFieldException(string fieldName, bool canBeIgnored)
            : base(string.Format("{0} is required.", fieldName), canBeIgnored, null)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
    }

    public class NotExactLenghException : BaseException
    {
        public NotExactLenghException(int length, string fieldName)
            : base(string.Format("The length of {0} must be exactly {1}.", fieldName, length))
        {
            Length = length;
            FieldName = fieldName;
        }

        public int Length { get; private set; }

        public string FieldName { get; private set; }
    }

    public class DeleteAttachedEntityException : BaseException
    {
        public DeleteAttachedEntityException(string entityName, int entityID, string message)
            : base(StringHelper.IsBlank(message) ? string.Format("{0} cannot be deleted because it is in use.", entityName) : message)
        {
            EntityName = entityName;
            EntityID = entityID;
        }

        public string EntityName { get; private set; }

        public int EntityID { get; private set; }
    }

    public class MethodOrPropertyNotImplementException : BaseException
    {
        public MethodOrPropertyNotImplementException(Type type, string memberName)
            : base(string.Format("{0}.{1} is not implemented.", type?.FullName, memberName))
        {
        }
    }

    public class InvalidArgumentTypeException : BaseException
    {
        public InvalidArgumentTypeException(string methodName, string argumentName, Type expectedType)
            : base(string.Format("{0}: the argument {1} must be of type {2}.", methodName, argumentName, expectedType?.FullName))
        {
        }

        public InvalidArgumentTypeException(string methodName, string argumentName, Type expectedType, Type actualType)
            : base(string.Format("{0}: the argument {1} must be of type {2}, not {3}.", methodName, argumentName, expectedType?.FullName, actualType?.FullName))
        {
        }
    }

    public class ValidationException : BaseException
    {
        public ValidationException(ModelStateDictionary modelState, ValidationMessageType validationMessageType)
            : base(modelState?.GetErrorMessage())
        {
            // The null case is replaced by an empty dictionary so the message properties below can
            // still enumerate it.
            ModelState = modelState ?? new ModelStateDictionary();
            ValidationMessageType = validationMessageType;
        }

        public ModelStateDictionary ModelState { get; private set; }

        public ValidationMessageType ValidationMessageType { get; private set; }

        public string MissingRequiredFieldsMessage
        {
            get
            {
                // Lists one field name per line, only for errors whose exception is a
                // BlankRequiredFieldException, ignorable ones included.
                var fields = ModelState.AllErrors.Select(e => e.Exception).OfType<BlankRequiredFieldException>().Select(e => e.FieldName);
                return string.Join(Environment.NewLine, fields);
            }
        }

        public string OtherMessage
        {
            get
            {
                // Takes every other error's message, with no filtering of empty text or ignorable
                // errors.
                var messages = ModelState.AllErrors.Where(e => !(e.Exception is BlankRequiredFieldException)).Select(e => e.ErrorMessage);
                return string.Join(Environment.NewLine, messages);
            }
        }
    }
}
