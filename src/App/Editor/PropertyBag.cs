/*
 * Two small editor collections. PropertyBag keeps values under unique string keys: Add refuses an
 * existing key, Store overwrites, and Filter builds a new bag from keys sharing a prefix.
 * BoundedStringSet keeps non-empty, distinct strings in list order, and trims entries from the end
 * of the list before adding once its size nears the capacity set at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace App.Editor
{
    [DefaultMember("Item")]
    public class PropertyBag : System.Collections.Generic.IEnumerable<object>
    {
        private readonly Dictionary<string, object> attr = new Dictionary<string, object>();

        /// <summary>
        /// Copies matching entries into a new bag, and the values themselves are shared between
        /// both bags; StartsWith here uses the current culture's comparison rules.
        /// </summary>
        public PropertyBag Filter(string prefix)
        {
            PropertyBag dxc = new PropertyBag();
            foreach (string k in attr.Keys)
            {
                if (k.StartsWith(prefix)) dxc.Add(k, Lookup(k));
            }
            return dxc;
        }

        /// <summary>
        /// values
        /// </summary>
        [SpecialName]
        public System.Collections.ObjectModel.Collection<object> Values()
        {
            // Returns a snapshot, so changes to the returned collection do not affect the bag.
            return new System.Collections.ObjectModel.Collection<object>(attr.Values.ToArray());
        }

        /// <summary>
        /// get attribute
        /// </summary>
        [SpecialName]
        public object Lookup(string key)
        {
            // A missing key and a key stored with a null value both yield null.
            if (attr.TryGetValue(key, out object value)) return value;
            else return null;
        }

        public IEnumerator<object> GetEnumerator()
        {
            return attr.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return attr.Values.GetEnumerator();
        }

        /// <summary>
        /// set
        /// </summary>
        public void Add(string key, object value)
        {
            // Throws on a key already present; Store is the overwriting variant.
            if (attr.ContainsKey(key)) throw new InvalidOperationException();
            else attr[key] = value;
        }

        /// <summary>
        /// set or reset
        /// </summary>
        public void Store(string key, object value)
        {
            if (!attr.ContainsKey(key)) Add(key, value);
            else attr[key] = value;
        }

        /// <summary>
        /// remove
        /// </summary>
        public void Remove(string key)
        {
            if (attr.ContainsKey(key)) attr.Remove(key);
        }

        /// <summary>
        /// remove by value
        /// </summary>
        public void RemoveByValue(object value)
        {
            // The == here compares object references, so a boxed number or a different string
            // instance with equal content is not matched. Keys are collected into a list first
            // because removing from a dictionary while enumerating it throws.
            IEnumerable<string> enumerable = attr.Where(pair => pair.Value == value).Select(pair => pair.Key).ToList();
            foreach (string key in enumerable) attr.Remove(key);
        }
    }

    [DebuggerDisplay("Count = {Count}")]
    public class BoundedStringSet : System.Collections.Generic.ICollection<string>
    {
        private readonly List<string> coll = new List<string>();

        public BoundedStringSet(int maxCount = int.MaxValue)
        {
            // A maxCount below 1 is raised to 1.
            _maximumCount = 1 > maxCount ? 1 : maxCount;
        }

        public int Count
        {
            get => coll.Count;
        }

        /// <summary>최대 갯수</summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int _maximumCount = int.MaxValue;

        /// <summary>최대 갯수</summary>
        [SpecialName]
        public int Capacity()
        {
            return _maximumCount;
        }

        public bool IsReadOnly
        {
            get => false;
        }

        public void Add(string line)
        {
            if (string.IsNullOrEmpty(line)) return;
            // A duplicate is ignored and keeps its old position. Before appending, entries are
            // removed from the end while Count >= Capacity - 1; with capacity 5 and 4 entries, one
            // is removed and the new one added, leaving 4.
            if (coll.Contains(line)) return;
            while (Count > 0 && !(Capacity() - 1 > Count)) RemoveOldest();
            coll.Add(line);
        }

        public void AddAll(IEnumerable<string> lines)
        {
            foreach (string line in lines) this.Add(line);
        }

        public void Clear()
        {
            coll.Clear();
        }

        public bool Contains(string line)
        {
            return coll.Contains(line);
        }

        public void CopyTo(string[] lines, int index)
        {
            coll.CopyTo(lines, index);
        }

        public IEnumerator<string> GetEnumerator()
        {
            return coll.GetEnumerator();
        }

        public void InsertLimited(int index, string line)
        {
            // Unlike Add, this moves an existing copy to the new index and does not skip null or
            // empty strings; after trimming, an index larger than Count makes List.Insert throw.
            if (coll.Contains(line)) coll.Remove(line);
            while (Count > 0 && !(Capacity() - 1 > Count)) RemoveOldest();
            coll.Insert(index, line);
        }

        public void Prepend(string line)
        {
            this.InsertLimited(0, line);
        }

        public bool Remove(string line)
        {
            return coll.Remove(line);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return coll.GetEnumerator();
        }

        public string[] toArray()
        {
            return coll.ToArray();
        }

        [SpecialName]
        public string First()
        {
            if (coll.Count == 0) return null;
            else return coll[0];
        }

        [SpecialName]
        public string Last()
        {
            if (coll.Count == 0) return null;
            else return coll[coll.Count - 1];
        }

        public void RemoveLast()
        {
            if (coll.Count == 0) return;
            coll.RemoveAt(coll.Count - 1);
        }

        public void RemoveOldest()
        {
            if (coll.Count == 0) return;
            // Removes the element at the end of the list, the same position RemoveLast and the
            // trimming loops use.
            coll.RemoveAt(coll.Count - 1);
        }
    }
}
