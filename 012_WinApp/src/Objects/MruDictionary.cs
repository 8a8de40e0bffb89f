using System;
using System.Collections.Generic;

namespace WinApp.Objects
{
  /// <summary>
  /// Size-limited cache: adding at capacity evicts the least recently used entry, and a successful
  /// TryGetValue makes that entry most recent. There is no locking.
  /// </summary>
  public class MruDictionary<TKey, TValue>
  {
    /// <summary>
    /// Linked list of items, most recently used first
    /// </summary>
    private readonly LinkedList<MruItem> items;
    /// <summary>
    /// Index of items by key, with links into the linked list
    /// </summary>
    private readonly Dictionary<TKey, LinkedListNode<MruItem>> itemIndex;
    private readonly int maxCapacity;

    /// <summary>
    /// A negative cap makes the Dictionary constructor throw.
    /// </summary>
    public MruDictionary(int cap)
    {
      maxCapacity = cap;
      items = new LinkedList<MruItem>();
      itemIndex = new Dictionary<TKey, LinkedListNode<MruItem>>(maxCapacity);
    }

    public void Add(TKey key, TValue value)
    {
      // Existing keys are never overwritten. An entry leaves only by eviction.
      if (itemIndex.ContainsKey(key))
      {
        throw new ArgumentException("An item with the same key already exists.");
      }

      // Check if we need to free up some space
      if (itemIndex.Count == maxCapacity)
      {
        // Evict LRU item
        var last = items.Last;
        // Example with cap 2: add A, add B, read A, then add C evicts B, because reading moved A
        // to the front.
        items.RemoveLast();
        itemIndex.Remove(last.Value.Key);
      }

      var mruItem = new LinkedListNode<MruItem>(new MruItem(key, value));
      items.AddFirst(mruItem);
      itemIndex.Add(key, mruItem);
    }

    public bool TryGetValue(TKey key, out TValue value)
    {
      if (itemIndex.TryGetValue(key, out LinkedListNode<MruItem> item))
      {
        value = item.Value.Value;
        // Move MRU item
        items.Remove(item);
        items.AddFirst(item);

        return true;
      }

      value = default(TValue);
      return false;
    }

    private class MruItem
    {
      public MruItem(TKey k, TValue v)
      {
        Key = k;
        Value = v;
      }

      public TKey Key { get; }

      public TValue Value { get; }
    }
  }
}
