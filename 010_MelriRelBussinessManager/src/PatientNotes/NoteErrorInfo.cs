/*
 * Builds error entries for a patient note, each pinned either to a line and column or to a span
 * between two document ranges. The factory methods turn a field's parser token, or the errors in a
 * model state, into entries. Model state errors marked ignorable are skipped. ToString picks its
 * format from whichever position data is set, and Description shows that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.DataHelpers;
using MelriRel.DataAccess.PatientNotes.DocumentModel;

namespace MelriRel.BussinessManager.PatientNotes
{
    public sealed class NoteErrorInfo
    {
        private readonly string _errorMessage;

        private readonly int? _line;

        private readonly DocumentRange _endRange;

        private readonly DocumentRange _startRange;

        private readonly int? _column;

        private const string template = "{0}(Ln {1},Col {2})";
        public NoteErrorInfo(Exception exception, int? line, int? column)
        {
            _errorMessage = exception.Message;
            _line = line;
            _column = column;
        }
        public NoteErrorInfo(string errorMessage, int? line, int? column)
        {
            _errorMessage = errorMessage;
            _line = line;
            _column = column;
        }
        /// <summary>
        /// Line and column stay null here, so ToString falls through to the span format when both
        /// ranges are set.
        /// </summary>
        private NoteErrorInfo(DocumentRange startRange, Exception exception, DocumentRange endRange)
        {
            _errorMessage = exception.Message;
            _startRange = startRange;
            _endRange = endRange;
        }
        public static NoteErrorInfo CreateInstanceForDoesNotExistField(AntlrFieldBase field)
        {
            IToken token = field.Token.Symbol;
            string errorMessage = string.Format("{0}(Ln {1},Col {2}) doesn't exist", field.FieldName, token.Line, token.Column);
            return new NoteErrorInfo(errorMessage, token.Line, token.Column);
        }
        public static NoteErrorInfo CreateInstanceForReadOnlyField(AntlrFieldBase field)
        {
            IToken token = field.Token.Symbol;
            string errorMessage = string.Format("{0}(Ln {1},Col {2}) is readonly.", field.FieldName, token.Line, token.Column);
            return new NoteErrorInfo(errorMessage, token.Line, token.Column);
        }
        public static IList<NoteErrorInfo> CreateInstances(ModelStateDictionary modelState, int? line, int? col)
        {
            // A null or empty dictionary yields a new empty list rather than null, so callers can
            // iterate without checks.
            if (modelState == null || modelState.Count == 0) return new List<NoteErrorInfo>();
            IList<NoteErrorInfo> instances = new List<NoteErrorInfo>();
            // Errors from every model state entry are flattened into one sequence. Each resulting
            // entry shares the same line and column.
            IEnumerable<ModelError> errors = modelState.Values.SelectMany(x => x.Errors);
            foreach (ModelError error in errors)
            {
                // Only errors whose CanBeIngored flag is false become entries.
                if (!error.CanBeIngored)
                {
                    instances.Add(new NoteErrorInfo(error.Exception, line, col));
                }
            }
            return instances;
        }
        public static IList<NoteErrorInfo> CreateInstances(DocumentRange startRange, ModelStateDictionary modelState, DocumentRange endRange)
        {
            if (modelState == null || modelState.Count == 0) return new List<NoteErrorInfo>();
            IList<NoteErrorInfo> instances = new List<NoteErrorInfo>();
            IEnumerable<ModelError> errors = modelState.Values.SelectMany(x => x.Errors);
            foreach (ModelError error in errors)
            {
                // Errors are filtered the same way as in the line-based overload, but these
                // entries carry the ranges instead of a line and column.
                if (!error.CanBeIngored)
                {
                    instances.Add(new NoteErrorInfo(startRange, error.Exception, endRange));
                }
            }
            return instances;
        }
        public int? Line
        {
            get
            {
                return _line;
            }
        }
        public int? Column
        {
            get
            {
                return _column;
            }
        }
        /// <summary>
        /// Always 0, so every entry uses the same image.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                return 0;
            }
        }
        public string ExceptionMessage
        {
            get
            {
                return _errorMessage;
            }
        }
        public string Description
        {
            get
            {
                return ToString();
            }
        }
        public override string ToString()
        {
            // The checks run in this order. A column without a line matches neither line branch,
            // so it falls through to the span or the bare message.
            if (_line != null && _column != null)
            {
                return string.Format("{0} Ln {1} Col {2}", _errorMessage, _line.Value, _column.Value);
            }
            if (_line != null && _column == null)
            {
                return string.Format("{0} Ln {1}", _errorMessage, _line.Value);
            }
            if (_startRange != null && _endRange != null)
            {
                // The span runs from the start of the first range to the end of the second, both
                // as integer positions.
                return string.Format("{0} Span {1},{2}", _errorMessage, _startRange.Start.ToInt(), _endRange.End.ToInt());
            }
            return _errorMessage;
        }
    }
}
