/*
 * Each token gets a fresh GUID and records its event type; only this assembly can create tokens.
 */
using System;

namespace WinApp.Events
{
  public class SubscriptionToken
  {
    internal SubscriptionToken(Type eventItemType)
    {
      Token = Guid.NewGuid();
      EventItemType = eventItemType;
    }

    public Guid Token { get; }

    public Type EventItemType { get; }

  }
}
