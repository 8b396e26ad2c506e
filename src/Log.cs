/*
 * Static delegates that route debug, error, warning and break calls to Unity's Debug methods;
 * being public fields, they can be reassigned.
 */
using UnityEngine;
using System;

public class Log {
    public delegate void LogFunc(String str);
    public delegate void BreakFunc();

    public static LogFunc Debug = UnityEngine.Debug.Log;
    public static LogFunc Error = UnityEngine.Debug.LogError;
    public static LogFunc Warn = UnityEngine.Debug.LogWarning;
    public static BreakFunc Break = UnityEngine.Debug.Break;
}
