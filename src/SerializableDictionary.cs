/*
 * Lets Unity serialize a Dictionary by copying its entries into parallel key and value arrays
 * before serialization, then rebuilding the dictionary from them after deserialization.
 */
using System.Collections.Generic;
using UnityEngine;
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue> , ISerializationCallbackReceiver {
    [SerializeField]
    private TKey[] m_keys;
    [SerializeField]
    private TValue[] m_values;
    // save the dictionary to lists
    public void OnBeforeSerialize() {
        int index = 0;
        m_keys = new TKey[Count];
        m_values = new TValue[Count];
        foreach (var kvp in this) {
            m_keys[index] = kvp.Key;
            m_values[index] = kvp.Value;
            index++;
        }
    }
    // load dictionary from lists
    public void OnAfterDeserialize() {
        // Rebuilds only when both arrays exist and have equal length; otherwise the current
        // entries stay. Duplicate keys overwrite, so the last value wins, and the arrays are then
        // released.
        if (m_keys != null && m_values != null && m_keys.Length == m_values.Length) {
            this.Clear();
        int n = m_keys.Length;
            for (int i = 0; i != n; ++i) {
                this[m_keys[i]] = m_values[i];
            }
            m_keys = null;
            m_values = null;
        }
    }
    public SerializableDictionary() {
    }
    /// <summary>
    /// Capacity is preset from the source count, and each entry is copied through the indexer.
    /// </summary>
    public SerializableDictionary(IDictionary<TKey, TValue> dict) : base(dict.Count) {
        foreach (var kvp in dict) {
            this[kvp.Key] = kvp.Value;
        }
    }
    public void CopyFrom(IDictionary<TKey, TValue> dict) {
        this.Clear();
        foreach (var kvp in dict) {
            this[kvp.Key] = kvp.Value;
        }
    }
}
