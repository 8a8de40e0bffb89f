/*
 * The exception for a blank Updox setting; it passes its message and optional inner exception
 * straight to SimpleException.
 */
using WinApp.Exceptions;
using System;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public class BlankUpdoxSettingException : SimpleException
    {
        public BlankUpdoxSettingException(string msg)
            : base(msg)
        { }

        public BlankUpdoxSettingException(string msg, Exception innerException)
            : base(msg, innerException)
        { }
    }
}
