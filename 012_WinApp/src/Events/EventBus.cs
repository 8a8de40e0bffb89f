/*
 * Delivers events in process, keyed by event type. Subscribe stores each action as a Subscription
 * with a token, and Unsubscribe removes entries by that token. Publish copies the matching list
 * under the lock and calls the handlers outside it, so a handler may subscribe or unsubscribe
 * without deadlock or changing the current round. PublishAsync runs Publish on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WinApp.Events
{
  public interface ISubscription
  {
    SubscriptionToken SubscriptionToken { get; }

    void Publish(EventBase eventItem);
  }

  public interface IEventBus
  {
    SubscriptionToken Subscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase;

    void Unsubscribe(SubscriptionToken token);

    void Publish<TEventBase>(TEventBase eventItem) where TEventBase : EventBase;

    void PublishAsync<TEventBase>(TEventBase eventItem) where TEventBase : EventBase;

    void PublishAsync<TEventBase>(TEventBase eventItem, AsyncCallback asyncCallback) where TEventBase : EventBase;
  }

  public class EventBus : IEventBus
  {
    /// <summary>
    /// The key is TEventBase at Subscribe but the event's runtime type at Publish. Subscribers to a
    /// base event type do not receive derived events.
    /// </summary>
    private readonly Dictionary<Type, List<ISubscription>> _subscriptions = new Dictionary<Type, List<ISubscription>>();
    private readonly object _lock = new object();

    public SubscriptionToken Subscribe<TEventBase>(Action<TEventBase> action) where TEventBase : EventBase
    {
      if (action == null)
      {
        throw new ArgumentNullException(nameof(action));
      }

      lock (_lock)
      {
        // Lists are created on first use and are not removed when they become empty.
        if (!_subscriptions.TryGetValue(typeof(TEventBase), out var list))
        {
          list = new List<ISubscription>();
          _subscriptions.Add(typeof(TEventBase), list);
        }

        var token = new SubscriptionToken(typeof(TEventBase));
        list.Add(new Subscription<TEventBase>(action, token));
        return token;
      }
    }

    public void Unsubscribe(SubscriptionToken token)
    {
      if (token == null)
      {
        throw new ArgumentNullException(nameof(token));
      }

      lock (_lock)
      {
        if (_subscriptions.TryGetValue(token.EventItemType, out var list))
        {
          // Every subscription whose token value matches is removed. An unknown token or event
          // type does nothing.
          list.RemoveAll(s => s.SubscriptionToken.Token == token.Token);
        }
      }
    }

    // Subscribers of the event's own type are called, in the order they subscribed.
    public void Publish<TEventBase>(TEventBase eventItem) where TEventBase : EventBase
    {
      if (eventItem == null)
      {
        throw new ArgumentNullException(nameof(eventItem));
      }

      List<ISubscription> targets;
      lock (_lock)
      {
        // The ToList copy is taken under the lock. A handler that throws stops the later handlers
        // and passes the exception to the caller.
        targets = _subscriptions.TryGetValue(eventItem.GetType(), out var list) ? list.ToList() : new List<ISubscription>();
      }

      foreach (var subscription in targets)
      {
        subscription.Publish(eventItem);
      }
    }

    public void PublishAsync<TEventBase>(TEventBase eventItem) where TEventBase : EventBase
    {
      PublishAsync(eventItem, null);
    }

    public void PublishAsync<TEventBase>(TEventBase eventItem, AsyncCallback asyncCallback) where TEventBase : EventBase
    {
      // Exceptions, including a null eventItem, end up in the task rather than reaching the
      // caller.
      var task = Task.Run(() => Publish(eventItem));
      if (asyncCallback != null)
      {
        // The callback runs whether the task completed or faulted, and receives the task as its
        // IAsyncResult.
        task.ContinueWith(t => asyncCallback(t));
      }
    }
  }
}
