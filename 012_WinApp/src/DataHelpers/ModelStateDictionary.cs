/*
 * Gathers validation errors per field key. ModelError pairs an exception with its message,
 * ModelState holds a key's errors and value, and ModelStateDictionary maps keys to states without
 * regard to case. A state is created the first time an error is added for its key. Validators
 * return small dictionaries that callers merge with AddAll. The caller then asks for messages or
 * calls ThrowException, which raises a ValidationException carrying the dictionary. Errors whose
 * exception can be ignored count toward ErrorCount and IsValid but not toward FatalErrorCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WinApp.Enums;
using WinApp.Exceptions;

namespace WinApp.DataHelpers
{
    public class ModelError
    {
        /// <summary>
        /// The message is taken from the exception; a null exception leaves the message empty
        /// through the next constructor.
        /// </summary>
        public ModelError(Exception exception)
            : this(exception, exception?.Message)
        {
        }

        public ModelError(Exception exception, string errorMessage)
        {
            Exception = exception;
            // A null message is stored as empty, so the GetErrorMessage overloads drop it from
            // their output.
            ErrorMessage = errorMessage ?? string.Empty;
        }

        // The message also stands as the error's exception, which the logs read.
        public ModelError(string errorMessage)
            : this(new Exception(errorMessage ?? string.Empty), errorMessage)
        {
        }

        public Exception Exception { get; private set; }

        public string ErrorMessage { get; private set; }

        // Only a BaseException raised as ignorable (a warning) can be ignored.
        public bool CanBeIngored => (Exception as BaseException)?.CanBeIgnored == true;
    }

    public class ModelErrorCollection : Collection<ModelError>
    {
        public void Add(Exception exception)
        {
            Add(new ModelError(exception));
        }

        public void Add(string errorMessage)
        {
            Add(new ModelError(errorMessage));
        }
    }

    public class ModelState
    {
        public ModelErrorCollection Errors { get; } = new ModelErrorCollection();

        public object Value { get; set; }
    }

    public class ModelStateDictionary : IDictionary<string, ModelState>
    {
        /// <summary>
        /// With OrdinalIgnoreCase, "Name" and "name" share one ModelState, for AddModelError as
        /// well as for the indexer, Add and TryGetValue.
        /// </summary>
        private readonly Dictionary<string, ModelState> _innerDictionary = new Dictionary<string, ModelState>(StringComparer.OrdinalIgnoreCase);

        public ModelStateDictionary()
        {
        }

        /// <summary>
        /// Builds a new dictionary from another through AddAll. The ModelState objects are new, but
        /// the same ModelError instances are added to them. A null argument leaves the dictionary
        /// empty.
        /// </summary>
        public ModelStateDictionary(ModelStateDictionary dictionary)
        {
            AddAll(dictionary);
        }

        /// <summary>
        /// Ignorable errors count here. A dictionary holding only warnings is not valid, yet
        /// ThrowException with DefaultMessage does not throw for it.
        /// </summary>
        public bool IsValid => ErrorCount == 0;

        public int ErrorCount => Values.Sum(v => v.Errors.Count);

        /// <summary>
        /// Example: one blocking error and one ignorable error give an ErrorCount of 2 and a
        /// FatalErrorCount of 1.
        /// </summary>
        public int FatalErrorCount => Values.Sum(v => v.Errors.Count(e => !e.CanBeIngored));

        public IEnumerable<ModelError> AllErrors => Values.SelectMany(v => v.Errors);

        /// <summary>
        /// A null key throws ArgumentNullException from GetModelStateForKey.
        /// </summary>
        public void AddModelError(string key, Exception exception)
        {
            GetModelStateForKey(key).Errors.Add(exception);
        }

        public void AddModelError(string key, string errorMessage)
        {
            GetModelStateForKey(key).Errors.Add(errorMessage);
        }

        /// <summary>
        /// Errors are appended and never merged, so adding the same dictionary twice doubles its
        /// errors. A value is copied only when the source value is not null. Example: a target
        /// value of 5 and a source value of null leave 5 in place.
        /// </summary>
        public void AddAll(ModelStateDictionary dictionary)
        {
            if (dictionary == null)
                return;
            foreach (var entry in dictionary)
            {
                var state = GetModelStateForKey(entry.Key);
                foreach (var error in entry.Value.Errors)
                    state.Errors.Add(error);
                if (entry.Value.Value != null)
                    state.Value = entry.Value.Value;
            }
        }

        /// <summary>
        /// An unknown key counts as valid, since it has no errors.
        /// </summary>
        public bool IsValidField(string key)
        {
            return !TryGetValue(key, out var state) || state.Errors.Count == 0;
        }

        /// <summary>
        /// Ignorable errors are included here, and messages come out in the dictionary's
        /// enumeration order.
        /// </summary>
        public string GetErrorMessage()
        {
            return string.Join(Environment.NewLine, AllErrors.Select(e => e.ErrorMessage).Where(m => !string.IsNullOrEmpty(m)));
        }

        // The messages, with the key before each when withKeys, leaving out errors that can be ignored unless includeIgnorable.
        public string GetErrorMessage(bool withKeys, bool includeIgnorable)
        {
            return string.Join(Environment.NewLine, this.SelectMany(p => p.Value.Errors.Where(e => includeIgnorable || !e.CanBeIngored)
                .Select(e => withKeys ? p.Key + ": " + e.ErrorMessage : e.ErrorMessage)).Where(m => !string.IsNullOrEmpty(m)));
        }

        public void ThrowException()
        {
            ThrowException(ValidationMessageType.DefaultMessage);
        }

        // Errors that can be ignored stop the call only when warnings are asked for.
        public void ThrowException(ValidationMessageType validationMessageType)
        {
            // Warn and Warning both count every error, so a single ignorable error throws. Any
            // other type counts only the errors that cannot be ignored.
            int count = validationMessageType == ValidationMessageType.Warning || validationMessageType == ValidationMessageType.Warn
                ? ErrorCount
                : FatalErrorCount;
            if (count > 0)
                throw new ValidationException(this, validationMessageType);
        }

        private ModelState GetModelStateForKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));
            if (!_innerDictionary.TryGetValue(key, out var state))
            {
                state = new ModelState();
                _innerDictionary[key] = state;
            }
            return state;
        }

        #region IDictionary

        public ModelState this[string key]
        {
            // A missing key returns null instead of throwing KeyNotFoundException. The setter
            // replaces any state already stored for the key.
            get { return _innerDictionary.TryGetValue(key, out var state) ? state : null; }
            set { _innerDictionary[key] = value; }
        }

        public ICollection<string> Keys => _innerDictionary.Keys;

        public ICollection<ModelState> Values => _innerDictionary.Values;

        public int Count => _innerDictionary.Count;

        public bool IsReadOnly => false;

        /// <summary>
        /// A key that is already present makes Dictionary.Add throw ArgumentException. Use the
        /// indexer to replace a state.
        /// </summary>
        public void Add(string key, ModelState value) => _innerDictionary.Add(key, value);

        public void Add(KeyValuePair<string, ModelState> item) => Add(item.Key, item.Value);

        public void Clear() => _innerDictionary.Clear();

        /// <summary>
        /// ModelState does not override Equals, so a pair matches only when it holds the very same
        /// ModelState instance.
        /// </summary>
        public bool Contains(KeyValuePair<string, ModelState> item) => ((ICollection<KeyValuePair<string, ModelState>>)_innerDictionary).Contains(item);

        public bool ContainsKey(string key) => _innerDictionary.ContainsKey(key);

        public void CopyTo(KeyValuePair<string, ModelState>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, ModelState>>)_innerDictionary).CopyTo(array, arrayIndex);

        public bool Remove(string key) => _innerDictionary.Remove(key);

        public bool Remove(KeyValuePair<string, ModelState> item) => ((ICollection<KeyValuePair<string, ModelState>>)_innerDictionary).Remove(item);

        public bool TryGetValue(string key, out ModelState value) => _innerDictionary.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<string, ModelState>> GetEnumerator() => _innerDictionary.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        #endregion
    }
}
