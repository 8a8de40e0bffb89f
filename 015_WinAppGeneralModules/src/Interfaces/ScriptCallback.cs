/*
 * Pairs two script callbacks, one taking a string and one taking no arguments, both fixed at
 * construction.
 */
using System;

namespace WinApp.GeneralModules.Interfaces
{
    public class ScriptCallback
    {
        public ScriptCallback(Action<string> executing, Action executed)
        {
            Executing = executing;
            Executed = executed;
        }
        public Action<string> Executing{get;private set;}
        public Action Executed{get;private set;}
    }
}
