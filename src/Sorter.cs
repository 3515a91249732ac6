/*
 * Keeps items in ascending order of a comparable key by inserting each one in its place, and hands
 * out the order as a fresh list copy. UIManager uses it to walk touchable elements by depth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sorter<T, C, L>
where C : IComparable<C>
where L : IList<T>
{
    private IList<ComparableNode> list;

    public Sorter()
    {
        list = new List<ComparableNode>();
    }

    public IList<T> sortedList
    {
        get
        {
            // A new list on each read, so callers can add or remove items during iteration without
            // disturbing their loop.
            var items = new List<T>();
            foreach (var cnode in list)
            {
                items.Add(cnode.data);
            }
            return items;
        }
    }

    public T Get(int i)
    {
        return list[i].data;
    }

    public bool Remove(T item)
    {
        for (var i = 0; i < list.Count; i++)
        {
            // Only the first match is removed; an item added twice stays in once.
            if (item.Equals(list[i].data))
            {
                return list.Remove(list[i]);
            }
        }
        return false;
    }

    public void Add(T item, C comparer)
    {
        var cnode = new ComparableNode();
        cnode.data = item;
        cnode.comparer = comparer;
        for (var i = 0; i < list.Count; i++)
        {
            // Inserts before the first strictly greater key, so equal keys keep insertion order:
            // keys added as 5, 2, 5, 1 end up as 1, 2, 5 (first), 5 (second).
            if (list[i].CompareTo(comparer) > 0)
            {
                list.Insert(i, cnode);
                return;
            }
        }
        list.Add(cnode);
    }

    public class ComparableNode : IComparable<C>
    {
        public T data;
        public C comparer;

        public ComparableNode()
        {
        }

        public int CompareTo(C other)
        {
            return comparer.CompareTo(other);

        }
    }
}
