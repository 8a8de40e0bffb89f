/*
 * Bundles an optional start action that takes a message with an optional end action. If an action
 * is null, its Invoke method does nothing.
 */
using System;

namespace WinApp.Objects
{
  public class ActionPair
  {
    #region properties

    public Action<string> Before { get; private set; }

    public Action End { get; private set; }
    #endregion

    public ActionPair(Action<string> before, Action end)
    {
      this.Before = before;
      this.End = end;
    }

    public void InvokeBefore(string msg)
    {
      Before?.Invoke(msg);
    }

    public void InvokeEnd()
    {
      End?.Invoke();
    }
  }


}
