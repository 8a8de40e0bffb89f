/*
 * Gives event types a shared abstract base, and adds extension methods so that an event can
 * publish itself on an IEventBus and a token can unsubscribe itself. Each method passes its
 * arguments straight to the matching bus call.
 */
using System;

namespace WinApp.Events
{

  public abstract class EventBase
  {
    protected EventBase()
    {
      
    }
  }

  public static class EventBusExtensions
  {
    public static void Publish(this EventBase eventBase, IEventBus eventBus)
    {
      eventBus.Publish(eventBase);
    }

    public static void PublishAsync(this EventBase eventBase, IEventBus eventBus)
    {
      eventBus.PublishAsync(eventBase);
    }

    public static void PublishAsync(this EventBase eventBase, IEventBus eventBus, AsyncCallback asyncCallback)
    {
      eventBus.PublishAsync(eventBase, asyncCallback);
    }

    public static void Unsubscribe(this SubscriptionToken token, IEventBus eventBus)
    {
      eventBus.Unsubscribe(token);
    }
  }


}
