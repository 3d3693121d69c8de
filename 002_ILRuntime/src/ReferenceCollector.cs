/*
 * Lets code fetch Unity objects by string key from a list serialized on this component. After
 * Unity deserializes the list, OnAfterDeserialize rebuilds the lookup dictionary. Get reads only
 * that dictionary, so changes made to data at runtime are not seen until the next deserialization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ReferenceCollectorData
{
    public string key;
    public UnityEngine.Object gameObject;
    public string typeName;
}

public class ReferenceCollectorDataComparer: IComparer<ReferenceCollectorData>
{
    public int Compare(ReferenceCollectorData x, ReferenceCollectorData y)
    {
        // Ordinal comparison, so the ordering does not depend on culture.
        return string.Compare(x.key, y.key, StringComparison.Ordinal);
    }
}

public class ReferenceCollector : MonoBehaviour, ISerializationCallbackReceiver
{
    public List<ReferenceCollectorData> data = new List<ReferenceCollectorData>();
    private readonly Dictionary<string, UnityEngine.Object> dict = new Dictionary<string, UnityEngine.Object>();

    public T Get<T>(string key) where T : class
    {
        UnityEngine.Object dictGO;

        if (!this.dict.TryGetValue(key, out dictGO))
        {
            return null;
        }

        // Returns null both for an unknown key and when the stored object is not a T.
        return dictGO as T;
    }

    public void OnBeforeSerialize()
    {
    }

    public void OnAfterDeserialize()
    {
        this.dict.Clear();

        foreach (ReferenceCollectorData referenceCollectorData in this.data)
        {
            // When keys repeat, the first entry in list order wins and later ones are skipped.
            if (this.dict.ContainsKey(referenceCollectorData.key))
            {
                continue;
            }

            this.dict.Add(referenceCollectorData.key, referenceCollectorData.gameObject);
        }
    }
}
