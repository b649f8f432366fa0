/*
 * Dictionary kept as two parallel lists, where the key at index i belongs to the value at index i;
 * every add and remove touches both lists together to keep that pairing. Lookups scan the keys
 * linearly with List.IndexOf, so cost grows with the entry count, and enumeration yields entries
 * in insertion order. Add does not check for an existing key, so duplicates are stored and lookups
 * see only the first.
 */
using System;
using System.Collections.Generic;

namespace System.Collections.Generic
{
    [Serializable]
    public class IndexedDictionary<TKey, TRow> : IDictionary<TKey, TRow>
    {
        List<TKey> _keys = new List<TKey>();
        List<TRow> _data = new List<TRow>();

        /// <summary>
        /// Returns the live key list; changing it without the matching change to DataList breaks
        /// the index pairing.
        /// </summary>
        public List<TKey> KeyList
        {
            get { return _keys; }
        }

        public List<TRow> DataList
        {
            get { return _data; }
        }

        #region IDictionary<TKey,TRow> Members

        /// <summary>
        /// Example: Add(a,1) then Add(a,2) gives Count 2, and this[a] returns 1 because IndexOf
        /// finds the first a.
        /// </summary>
        public void Add(TKey key, TRow value)
        {
            _keys.Add(key);
            _data.Add(value);
        }

        public bool ContainsKey(TKey key)
        {
            return _keys.Contains(key);
        }

        /// <summary>
        /// Returns the live key list rather than a copy, so it reflects later adds and removes.
        /// </summary>
        public ICollection<TKey> Keys
        {
            get { return _keys; }
        }

        /// <summary>
        /// Removes only the first entry with this key; a duplicate key later in the list stays and
        /// becomes visible to lookups.
        /// </summary>
        public bool Remove(TKey key)
        {
            int i = _keys.IndexOf(key);
            if (i >= 0)
            {
                _keys.RemoveAt(i);
                _data.RemoveAt(i);
                return true;

            }
            return false;
        }

        /// <summary>
        /// Unlike the indexer, a miss is distinguishable from a stored default(TRow) because the
        /// method returns false.
        /// </summary>
        public bool TryGetValue(TKey key, out TRow value)
        {
            try
            {
                int i = _keys.IndexOf(key);
                if (i >= 0)
                {
                    value = _data[i];
                    return true;
                }
            }
            catch
            { }

            value = default(TRow);
            return false;
        }

        public ICollection<TRow> Values
        {
            get { return _data; }
        }

        /// <summary>
        /// Unlike Dictionary, reading a missing key returns default(TRow) instead of throwing;
        /// writing a missing key adds it.
        /// </summary>
        public TRow this[TKey key]
        {
            get
            {
                int i = _keys.IndexOf(key);
                if (i >= 0)
                {
                    return _data[i];
                }
                return default(TRow);
            }
            set
            {
                // Setting an existing key overwrites the value in place, keeping its position in
                // the enumeration order.
                int i = _keys.IndexOf(key);
                if (i >= 0)
                {
                    _data[i] = value;
                }
                else
                {
                    Add(key, value);
                }
            }
        }

        #endregion

        #region ICollection<KeyValuePair<TKey,TRow>> Members

        public void Add(KeyValuePair<TKey, TRow> item)
        {
            _keys.Add(item.Key);
            _data.Add(item.Value);
        }

        public void Clear()
        {
            _keys.Clear();
            _data.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TRow> item)
        {
            int i = _keys.IndexOf(item.Key);
            // Values are compared with the default equality comparer for TRow, and only against
            // the first entry with that key.
            return i >= 0 && EqualityComparer<TRow>.Default.Equals(_data[i], item.Value);
        }

        /// <summary>
        /// Writes every entry, the first at arrayIndex.
        /// </summary>
        public void CopyTo(KeyValuePair<TKey, TRow>[] array, int arrayIndex)
        {
            // No bounds check: array must have at least arrayIndex + Count slots, e.g. 3 entries
            // from index 2 fill slots 2 to 4.
            for (int i = 0; i < _keys.Count; i++)
            {
                array[arrayIndex + i] = new KeyValuePair<TKey, TRow>(_keys[i], _data[i]);
            }
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the entry only when both its key and its value match.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TRow> item)
        {
            int i = _keys.IndexOf(item.Key);
            if (i >= 0 && EqualityComparer<TRow>.Default.Equals(_data[i], item.Value))
            {
                _keys.RemoveAt(i);
                _data.RemoveAt(i);
                return true;
            }
            return false;
        }

        #endregion

        #region IEnumerable<KeyValuePair<TKey,TRow>> Members

        public IEnumerator<KeyValuePair<TKey, TRow>> GetEnumerator()
        {
            for (int i = 0; i < _keys.Count; i++)
            {
                yield return new KeyValuePair<TKey, TRow>(_keys[i], _data[i]);
            }
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion



    }
}
