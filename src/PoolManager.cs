using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    /// <summary>
    /// Each pool is keyed by its prefab's name.
    /// </summary>
    public GameObject[] Prefabs;

    Dictionary<string, Stack<GameObject>> waiting = new Dictionary<string, Stack<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Gives back an object recycled before under this name, or a new copy of the prefab when none
    /// is waiting. The caller places it.
    /// </summary>
    public GameObject Spawn(string prefabName)
    {
        if (waiting.ContainsKey(prefabName) && waiting[prefabName].Count > 0)
        {
            GameObject go = waiting[prefabName].Pop();
            go.SetActive(true);
            return go;
        }

        GameObject prefab = System.Array.Find(Prefabs, p => p.name == prefabName);
        return (GameObject)Instantiate(prefab, prefab.transform.position, Quaternion.identity);
    }

    public void Recycle(string prefabName, GameObject go)
    {
        go.SetActive(false);

        if (waiting.ContainsKey(prefabName) == false)
        {
            waiting[prefabName] = new Stack<GameObject>();
        }
        waiting[prefabName].Push(go);
    }
}
