/*
 * Wraps a typed handler and its token behind ISubscription, so a bus can keep subscriptions for
 * different event types together. Publish checks the runtime type before it invokes the handler.
 */
using System;

namespace WinApp.Events
{
  internal class Subscription<TEventBase> : ISubscription where TEventBase : EventBase
  {
    public SubscriptionToken SubscriptionToken { get; }

    private readonly Action<TEventBase> _action;

    public Subscription(Action<TEventBase> action, SubscriptionToken token)
    {
      _action = action ?? throw new ArgumentNullException(nameof(action));

      SubscriptionToken = token ?? throw new ArgumentNullException(nameof(token));
    }

    public void Publish(EventBase eventItem)
    {
      // An item of another type, or a null item, fails this check and throws, so the handler never
      // receives null from the cast.
      if (!(eventItem is TEventBase))
      {
        throw new ArgumentException("Event Item is not the correct type.");
      }

      _action.Invoke(eventItem as TEventBase);
    }
  }
}
