using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reusable copies of one prefab. Objects come back through Store (called from their OnDisable)
/// and are handed out again before any new copy is made.
/// Store is tolerant: null, destroyed and already stored objects are ignored, and so are the
/// disables that happen while a new copy is being made.
/// </summary>
public class Pool
{
    public GameObject prefab;

    private List<object> listStored = new List<object>();

    private bool isCreating;

    public Pool(GameObject prefab)
    {
        this.prefab = prefab;
    }

    public void Store(object obj)
    {
        if (isCreating || IsDestroyed(obj))
            return;

        if (listStored.Contains(obj))
            return;

        listStored.Add(obj);
    }

    /// <summary>
    /// Oldest stored object that is still alive and inactive, or null.
    /// </summary>
    public object Take()
    {
        while (listStored.Count > 0)
        {
            object obj = listStored[0];
            listStored.RemoveAt(0);

            if (IsDestroyed(obj))
                continue;

            GameObject gameObj = GetGameObject(obj);
            // Something took it back into play without the pool: leave it.
            if (gameObj != null && gameObj.activeSelf)
                continue;

            return obj;
        }

        return null;
    }

    /// <summary>
    /// A new inactive copy of the prefab. prepare runs on the copy before it is switched off (so
    /// an OnDisable finds its pool key); disables during creation are not stored.
    /// </summary>
    public GameObject Create(Action<GameObject> prepare)
    {
        if (prefab == null)
            return null;

        isCreating = true;
        try
        {
            GameObject obj = UnityEngine.Object.Instantiate(prefab);
            if (prepare != null)
                prepare(obj);
            if (obj.activeSelf)
                obj.SetActive(false);
            return obj;
        }
        finally
        {
            isCreating = false;
        }
    }

    private static bool IsDestroyed(object obj)
    {
        if (obj == null)
            return true;

        UnityEngine.Object unityObj = obj as UnityEngine.Object;
        // Unity's == treats a destroyed object as null.
        if (!ReferenceEquals(unityObj, null) && unityObj == null)
            return true;

        return false;
    }

    private static GameObject GetGameObject(object obj)
    {
        GameObject gameObj = obj as GameObject;
        if (gameObj != null)
            return gameObj;

        Component component = obj as Component;
        if (component != null)
            return component.gameObject;

        return null;
    }
}
