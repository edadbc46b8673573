/*
 * Maps each prefab assigned in the inspector by its GameObject name so it can be looked up by
 * string. GetObject returns null for a null name or a name that is not present.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabManager : MonoBehaviour
{
    Dictionary<string, GameObject> ListPrefabs = new Dictionary<string, GameObject>();
    [SerializeField]
    GameObject[] PrebObj;
    private void Awake()
    {
        for (int i = 0; i < PrebObj.Length; i++)
        {
            // Dictionary.Add throws if two prefabs share a name.
            ListPrefabs.Add(PrebObj[i].name, PrebObj[i]);
        }
    }

    public GameObject GetObject(string name)
    {
        if(name == null)
            return null;
        if (ListPrefabs.ContainsKey(name) == false)
            return null;
        else
            return ListPrefabs[name];
    }
}
