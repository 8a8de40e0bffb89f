/*
 * Event data for a browser navigation, carrying the target URL, frame name, status code and a
 * cancel flag. Every value is both readable and writable, so a handler can change them or set
 * Cancel, and the code that raised the event can then read them back.
 */
using System;

namespace WinApp.Editors.Controls
{
    public class WebBrowserExtendedNavigatingEventArgs : EventArgs
    {
        private string _urlValue;
        private string _frameValue;
        private int _statusCodeValue;
        private bool _cancelValue;

        /// <summary>
        /// Stores the values exactly as given; null strings are kept as null.
        /// </summary>
        public WebBrowserExtendedNavigatingEventArgs(string url, string frame, int statusCode, bool cancel)
        {
            _urlValue = url;
            _frameValue = frame;
            _statusCodeValue = statusCode;
            _cancelValue = cancel;
        }

        public string Url
        {
            get { return _urlValue; }
            set { _urlValue = value; }
        }

        public string Frame
        {
            get { return _frameValue; }
            set { _frameValue = value; }
        }

        public int StatusCode
        {
            get { return _statusCodeValue; }
            set { _statusCodeValue = value; }
        }

        /// <summary>
        /// A handler sets this to ask the raiser to stop the navigation.
        /// </summary>
        public bool Cancel
        {
            get { return _cancelValue; }
            set { _cancelValue = value; }
        }
    }
}
