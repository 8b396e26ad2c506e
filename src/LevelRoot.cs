/*
 * Keeps one static instance per type, shared by every caller until Clear. The key is the
 * compile-time T, so AddSystem<Base>(derived) is found only through GetSystem<Base>. Adding the
 * same T again replaces the old instance and logs a warning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class LevelRoot : MonoBehaviour
{
    private static Dictionary<Type, object> _levelSystemMap = new Dictionary<Type, object>();

    public static void Clear()
    {
        _levelSystemMap.Clear();
    }

    public static void AddSystem<T>(T system)
    {
        if (_levelSystemMap.ContainsKey(typeof(T)))
        {
            Debug.LogWarning("duplicated level system: " + typeof(T));
            _levelSystemMap.Remove(typeof(T));
        }

        _levelSystemMap.Add(typeof(T), system);
    }

    public static T GetSystem<T>()
    {
        if (_levelSystemMap.ContainsKey(typeof(T)))
        {
            return (T)_levelSystemMap[typeof(T)];
        }

        return default(T);
    }

}
